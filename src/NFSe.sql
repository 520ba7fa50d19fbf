-- Tables read by the DAL classes; runs on SQL Server and on SQLite.
CREATE TABLE CNAE (
    CNAE VARCHAR(10) NOT NULL PRIMARY KEY,
    Descricao VARCHAR(255)
);

CREATE TABLE Log (
    ID INT NOT NULL,
    CNPJ VARCHAR(14) NOT NULL,
    Mensagem VARCHAR(4000),
    DataHora DATETIME NOT NULL,
    PRIMARY KEY (ID, CNPJ)
);

CREATE TABLE Lote (
    NumeroLote INT NOT NULL,
    CNPJ VARCHAR(14) NOT NULL,
    XMLLote TEXT,
    ModoComunicacao INT NOT NULL DEFAULT 0,
    CodigoSituacao INT NOT NULL DEFAULT 0,
    XMLRetorno TEXT,
    DataSituacao DATETIME NOT NULL,
    Protocolo VARCHAR(50),
    ErrosValidacaoXML TEXT,
    ErroEnvio BIT NOT NULL DEFAULT 0,
    PRIMARY KEY (NumeroLote, CNPJ)
);

CREATE TABLE Municipio (
    Codigo INT NOT NULL PRIMARY KEY,
    Municipio VARCHAR(100)
);

CREATE TABLE RPS (
    ID INT NOT NULL PRIMARY KEY,
    NumeroRPS VARCHAR(15) NOT NULL,
    SerieRPS VARCHAR(5),
    NumeroLote INT NOT NULL DEFAULT 0,
    CNPJ VARCHAR(14) NOT NULL,
    CodigoSituacao INT NOT NULL DEFAULT 0,
    ErrosValidacaoXML TEXT,
    XMLRPS TEXT,
    DataSituacao DATETIME NOT NULL
);

CREATE TABLE NFSe (
    NumeroNFSe VARCHAR(15) NOT NULL,
    IDRPS INT NOT NULL,
    CNPJ VARCHAR(14) NOT NULL,
    XMLNFSe TEXT,
    CodigoSituacao INT NOT NULL DEFAULT 0,
    SubstituidaPor VARCHAR(15),
    DataSituacao DATETIME NOT NULL,
    XMLCancelamento TEXT,
    XMLCancelamentoRetorno TEXT,
    ErroCancelamento VARCHAR(4000),
    PRIMARY KEY (NumeroNFSe, CNPJ)
);

CREATE TABLE Parametro (
    CNPJ VARCHAR(14) NOT NULL PRIMARY KEY,
    PastaEntrada VARCHAR(255),
    PastaSaida VARCHAR(255),
    PastaRecibo VARCHAR(255),
    PastaNFSe VARCHAR(255),
    PastaXSD VARCHAR(255),
    PastaImpressao VARCHAR(255),
    TempoParaLote INT NOT NULL DEFAULT 0,
    QtdeRPSPorLotesSinc INT NOT NULL DEFAULT 0,
    QtdeRPSPorLotesAssinc INT NOT NULL DEFAULT 0,
    TamMaximoLoteKB INT NOT NULL DEFAULT 0,
    Certificado VARCHAR(255),
    ModoOperacao INT NOT NULL DEFAULT 0,
    IMunicipal VARCHAR(20),
    PrxUrl VARCHAR(255),
    PrxUsr VARCHAR(100),
    PrxPsw VARCHAR(100),
    PrxDmn VARCHAR(100),
    Prx BIT NOT NULL DEFAULT 0,
    Timeout INT NOT NULL DEFAULT 120000,
    NomeImpressora VARCHAR(255),
    ImpressaoAutomatica BIT NOT NULL DEFAULT 0,
    UsaWService BIT NOT NULL DEFAULT 0,
    SincPrioritario BIT NOT NULL DEFAULT 0,
    GeraPdfAutomatico BIT NOT NULL DEFAULT 0
);
