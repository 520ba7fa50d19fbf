/*
 * Runs one test for each lookup the library offers, filling every filter field of a query object
 * and checking every property of the single row that matches. Further tests check connection
 * handling, the invoice's link to its receipt, reloading each row through both SetKey overloads,
 * and change tracking. Each test builds its own Banco, which Dispose removes.
 */
using System;
using System.Data;
using System.Linq;
using QUAVIREX.Lince;
using Xunit;

namespace QUAVIREX.NFSe.ORMAP.Tests
{
    /// <summary>
    /// One test for each job in jobs.md, called as a caller calls the library.
    /// </summary>
    public class TrabalhosTests : IDisposable
    {
        private readonly Banco banco = new Banco();

        public void Dispose()
        {
            banco.Dispose();
        }

        [Fact]
        public void ConectaELibera()
        {
            ClientEnvironment manager = banco.manager;
            // CreateManager returns an environment whose connection is already open.
            Assert.Equal(ConnectionState.Open, manager.connection.State);

            Conexao.DisposeManager(manager);
            Assert.Equal(ConnectionState.Closed, manager.connection.State);
            // A second DisposeManager on the same environment, and one on null, must not throw;
            // Banco.Dispose also calls it again later.
            Conexao.DisposeManager(manager);
            Conexao.DisposeManager(null);
        }

        [Fact]
        public void CNAE()
        {
            CNAEQry qry = new CNAEQry();
            qry.cnae = "6202-3/00";
            qry.descricao = "Consultoria";

            // The code and description together select exactly one of the two CNAE rows.
            CNAE cnae = Assert.Single(banco.Buscar<CNAE>(CNAEDAL.Instance, qry));
            Assert.Equal("6202-3/00", cnae.cnae);
            Assert.Equal("Consultoria", cnae.descricao);
        }

        [Fact]
        public void Log()
        {
            LogQry qry = new LogQry();
            // Filter fields take text even for numeric columns, so the ID goes in as "2".
            qry.id = "2";
            qry.empresa = Banco.A;
            qry.mensagem = "Lote finalizado";
            qry.FilterByDate = true;
            qry.dataHoraInicial = Banco.Dia2;
            // The same day as both bounds still finds Log 2 at 23:30, so the final bound covers
            // the whole day.
            qry.dataHoraFinal = Banco.Dia2;

            Log log = Assert.Single(banco.Buscar<Log>(LogDAL.Instance, qry));
            Assert.Equal(2, log.id);
            Assert.Equal(Banco.A, log.empresa);
            Assert.Equal("Lote finalizado", log.mensagem);
            Assert.Equal(Banco.Dia2.AddHours(23.5), log.dataHora);
        }

        [Fact]
        public void Lote()
        {
            LoteQry qry = new LoteQry();
            qry.numeroLote = "15";
            qry.empresa = Banco.A;
            qry.xmlLote = "<lote/>";
            qry.modoComunicacao = "1";
            // The codes go in as text: "1" and "2" match the Sinc and Finalizado values asserted
            // below.
            qry.codigoSituacao = "2";
            qry.xmlRetorno = "<retorno/>";
            qry.protocolo = "PROT-15";
            qry.errosValidacaoXML = "nenhum";
            qry.FilterByDate = true;
            qry.dataInicial = Banco.Dia2;
            qry.dataFinal = Banco.Dia2;

            Lote lote = Assert.Single(banco.Buscar<Lote>(LoteDAL.Instance, qry));
            Assert.Equal(15, lote.numeroLote);
            Assert.Equal(Banco.A, lote.empresa);
            Assert.Equal("<lote/>", lote.xmlLote);
            Assert.Equal(TipoModoComunicacao.Sinc, lote.modoComunicacao);
            Assert.Equal(TipoCodigoSituacaoLote.Finalizado, lote.codigoSituacao);
            // descSituacao gives the status's display text.
            Assert.Equal("Finalizado", lote.descSituacao);
            Assert.Equal("<retorno/>", lote.xmlRetorno);
            // The time must survive the round trip, so Dia2 at 09:00 comes back unchanged.
            Assert.Equal(Banco.Dia2.AddHours(9), lote.dataSituacao);
            Assert.Equal("PROT-15", lote.protocolo);
            Assert.Equal("nenhum", lote.errosValidacaoXML);
            // The stored true reads back through Convert.ToBoolean.
            Assert.True(lote.erroEnvio);
        }

        [Fact]
        public void Municipio()
        {
            MunicipioQry qry = new MunicipioQry();
            qry.codigoMunicipio = "3550308";
            // The code and the name must both match for the single result.
            qry.nomeMunicipio = "São Paulo";

            Municipio municipio = Assert.Single(banco.Buscar<Municipio>(MunicipioDAL.Instance, qry));
            Assert.Equal(3550308, municipio.codigoMunicipio);
            Assert.Equal("São Paulo", municipio.nomeMunicipio);
        }

        [Fact]
        public void NFSe()
        {
            NFSeQry qry = new NFSeQry();
            qry.numeroNFSe = "2026000001";
            qry.idRPS = "1";
            qry.empresa = Banco.A;
            qry.xmlNFSe = "<nfse/>";
            // The status filter takes the raw code as text; -1 reads back as Cancelada.
            qry.codigoSituacao = "-1";
            // numeroRPS filters on the joined receipt through alias r; receipt 1 has number 100.
            qry.numeroRPS = "100";
            qry.xmlCancelamento = "<cancelar/>";
            qry.xmlCancelamentoRetorno = "<cancelada/>";
            qry.erroCancelamento = "nenhum";
            qry.FilterByDate = true;
            qry.dataInicial = Banco.Dia2;
            qry.dataFinal = Banco.Dia2;

            NFSe nfse = Assert.Single(banco.Buscar<NFSe>(NFSeDAL.Instance, qry));
            Assert.Equal("2026000001", nfse.numeroNFSe);
            Assert.Equal(1, nfse.idRPS);
            Assert.Equal(Banco.A, nfse.empresa);
            Assert.Equal("<nfse/>", nfse.xmlNFSe);
            Assert.Equal(TipoCodigoSituacaoNFSe.Cancelada, nfse.codigoSituacao);
            Assert.Equal("Cancelada", nfse.descricaoSituacao);
            // An empty SubstituidaPor reads back as an empty string, not null.
            Assert.Equal("", nfse.substituidaPor);
            Assert.Equal(Banco.Dia2, nfse.dataSituacao);
            Assert.Equal("<cancelar/>", nfse.xmlCancelamento);
            Assert.Equal("<cancelada/>", nfse.xmlCancelamentoRetorno);
            Assert.Equal("nenhum", nfse.erroCancelamento);

            qry = new NFSeQry();
            // A second query joins a receipt number with a SubstituidaPor value and finds the
            // replaced invoice.
            qry.numeroRPS = "101";
            qry.substituidaPor = "2026000009";
            Assert.Equal("2026000002", Assert.Single(banco.Buscar<NFSe>(NFSeDAL.Instance, qry)).numeroNFSe);
        }

        [Fact]
        public void RPSDaNFSe()
        {
            NFSeQry qry = new NFSeQry();
            qry.numeroNFSe = "2026000002";

            NFSe nfse = Assert.Single(banco.Buscar<NFSe>(NFSeDAL.Instance, qry));
            // The invoice leads to its receipt through IDRPS: invoice 2026000002 has IDRPS 2.
            Assert.Equal(2, nfse.rps.id);
            // rpsNumSerie joins the receipt number and series with a dash, here 101 and A.
            Assert.Equal("101-A", nfse.rpsNumSerie);
        }

        [Fact]
        public void Parametro()
        {
            ParametroQRY qry = new ParametroQRY();
            qry.empresa = Banco.A;

            // The CNPJ filter excludes B's row, leaving only A's.
            Parametro p = Assert.Single(banco.Buscar<Parametro>(ParametroDAL.Instance, qry));
            Assert.Equal(Banco.A, p.empresa);
            Assert.Equal(new[] { "entrada", "saida", "recibo", "nfse", "xsd", "impressao" },
                new[] { p.pastaEntrada, p.pastaSaida, p.pastaRecibo, p.pastaNFSe, p.pastaXSD, p.pastaImpressao });
            Assert.Equal(new[] { 30, 50, 100, 500 }, new[] { p.tempoParaLote, p.qtdeRPSPorLotesSinc, p.qtdeRPSPorLotesAssinc, p.tamMaximoLoteKB });
            Assert.Equal("CN=Empresa A", p.certificado);
            Assert.Equal(TipoModoOperacao.Homologacao, p.modoOperacao);
            Assert.Equal("12345", p.iMunicipal);
            Assert.Equal(new[] { "http://proxy", "usuario", "senha", "dominio" }, new[] { p.prxUrl, p.prxUsr, p.prxPsw, p.prxDmn });
            // The stored 80000 reads back as Delay.Rapido.
            Assert.Equal(Delay.Rapido, p.timeout);
            Assert.Equal("Impressora", p.nomeImpressora);
            Assert.Equal(new[] { true, true, true, true, true },
                new[] { p.prx, p.impressaoAutomatica, p.usaWService, p.sincPrioritario, p.geraPdfAutomatico });
        }

        [Fact]
        public void RPS()
        {
            RPSQry qry = new RPSQry();
            qry.id = "2";
            qry.numeroRPS = "101";
            qry.serieRPS = "A";
            qry.numeroLote = "15";
            qry.empresa = Banco.A;
            // The status code goes in as text; 1000 reads back as Enviado.
            qry.codigoSituacao = "1000";
            qry.errosValidacaoXML = "nenhum";
            qry.xmlRPS = "<rps n=\"101\"/>";
            qry.FilterByDate = true;
            qry.dataInicial = Banco.Dia1;
            // The same day as both bounds still finds receipt 2 at 08:00 on Dia1.
            qry.dataFinal = Banco.Dia1;

            RPS rps = Assert.Single(banco.Buscar<RPS>(RPSDAL.Instance, qry));
            Assert.Equal(2, rps.id);
            Assert.Equal("101", rps.numeroRPS);
            Assert.Equal("A", rps.serieRPS);
            Assert.Equal(15, rps.numeroLote);
            Assert.Equal(Banco.A, rps.empresa);
            Assert.Equal(TipoCodigoSituacaoRPS.Enviado, rps.codigoSituacao);
            Assert.Equal("Enviado", rps.descricaoSituacao);
            Assert.Equal("nenhum", rps.errosValidacaoXML);
            Assert.Equal("<rps n=\"101\"/>", rps.xmlRPS);
            Assert.Equal(Banco.Dia1.AddHours(8), rps.dataSituacao);

            // Only Validado (RPS 3) and Enviado (RPS 2) are in the queue, not Finalizado (RPS 1).
            qry = new RPSQry();
            qry.RPSNaFila = true;
            // The ids are sorted before comparing, since this query sets no order the test relies
            // on.
            Assert.Equal(new[] { 2, 3 }, banco.Buscar<RPS>(RPSDAL.Instance, qry).Select(r => r.id).OrderBy(id => id));
        }

        [Fact]
        public void RecarregaPelaChave()
        {
            // Each DAL is checked with a new query object of its own type.
            Recarrega(CNAEDAL.Instance, () => new CNAEQry());
            Recarrega(LogDAL.Instance, () => new LogQry());
            Recarrega(LoteDAL.Instance, () => new LoteQry());
            Recarrega(MunicipioDAL.Instance, () => new MunicipioQry());
            Recarrega(NFSeDAL.Instance, () => new NFSeQry());
            Recarrega(ParametroDAL.Instance, () => new ParametroQRY());
            Recarrega(RPSDAL.Instance, () => new RPSQry());
        }

        private void Recarrega(DALObject dal, Func<QueryObject> novaQry)
        {
            BusinessObject[] todos = banco.Buscar<BusinessObject>(dal, novaQry());
            // More than one row is required, so a key filter that matched everything would fail
            // Assert.Single.
            Assert.True(todos.Length > 1);
            foreach (BusinessObject objeto in todos)
            {
                QueryObject porTexto = novaQry();
                // The key string from GetKeyString must reload exactly the same row through
                // SetKey(string).
                porTexto.SetKey(objeto.GetKeyString());
                Assert.Equal(objeto.GetKeyString(), Assert.Single(banco.Buscar<BusinessObject>(dal, porTexto)).GetKeyString());

                QueryObject porObjeto = novaQry();
                // SetKey with the object itself must select the same single row.
                porObjeto.SetKey(objeto);
                Assert.Equal(objeto.GetKeyString(), Assert.Single(banco.Buscar<BusinessObject>(dal, porObjeto)).GetKeyString());
            }
        }

        [Fact]
        public void RegistraAlteracao()
        {
            // Any lot will do; whichever comes first is used.
            Lote lote = banco.Buscar<Lote>(LoteDAL.Instance, new LoteQry())[0];
            // GetInstances clears isModified after building each object.
            Assert.False(lote.isModified);

            lote.protocolo = lote.protocolo;
            lote.codigoSituacao = lote.codigoSituacao;
            // Assigning a property its current value does not mark the object modified.
            Assert.False(lote.isModified);

            lote.protocolo = "PROT-99";
            // Only a real change sets isModified.
            Assert.True(lote.isModified);
        }
    }
}
