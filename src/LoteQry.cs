using System;
using System.Data;
using QUAVIREX.Lince;


namespace QUAVIREX.NFSe.ORMAP
{
    /// <summary>
    /// Classe que encapsula o comportamento de Consultas em Lote.
    /// </summary>
    public class LoteQry : QueryObject
    {
        /// <summary>
        /// Filters are held as text. Null or empty means the column is not filtered, so numeric and
        /// enum filters also take their value as a string. Dates use FilterByDate instead, because
        /// a DateTime cannot be empty.
        /// </summary>
        private string _numeroLote        ;
        private string _empresa           ;
        private string _xmlLote           ;
        private string _modoComunicacao   ;
        private string _codigoSituacao    ;
        private string _xmlRetorno        ;
        private DateTime _dataInicial;
        private DateTime _dataFinal;
        private string _protocolo         ;
        private string _errosValidacaoXML ;

        /// <summary>
        /// Off by default. When off, dataInicial and dataFinal are ignored and no ORDER BY is
        /// added.
        /// </summary>
        public bool FilterByDate = false;


        /// <summary>
        /// Construtor de LoteQry.
        /// </summary>
        public LoteQry()
            : base(String.Empty)
        {
        }

        
        /// <summary>
        /// Propriedade numeroLote
        /// </summary>
        public string numeroLote
        {
            get {return this._numeroLote;}
            set {this._numeroLote = value;}
        }


        /// <summary>
        /// Propriedade empresa
        /// </summary>
        public string empresa
        {
            get {return this._empresa;}
            set {this._empresa = value;}
        }


        /// <summary>
        /// Propriedade xmlLote
        /// </summary>
        public string xmlLote
        {
            get {return this._xmlLote;}
            set {this._xmlLote = value;}
        }


        /// <summary>
        /// Propriedade modoComunicacao
        /// </summary>
        public string modoComunicacao
        {
            get {return this._modoComunicacao;}
            set {this._modoComunicacao = value;}
        }


        /// <summary>
        /// Propriedade codigoSituacao
        /// </summary>
        public string codigoSituacao
        {
            get {return this._codigoSituacao;}
            set {this._codigoSituacao = value;}
        }


        /// <summary>
        /// Propriedade xmlRetorno
        /// </summary>
        public string xmlRetorno
        {
            get {return this._xmlRetorno;}
            set {this._xmlRetorno = value;}
        }


        /// <summary>
        /// Propriedade dataInicial
        /// </summary>
        public DateTime dataInicial
        {
            get {return this._dataInicial;}
            set {this._dataInicial = value;}
        }


        /// <summary>
        /// Propriedade dataFinal
        /// </summary>
        public DateTime dataFinal
        {
            get {return this._dataFinal;}
            set {this._dataFinal = value;}
        }


        /// <summary>
        /// Propriedade protocolo
        /// </summary>
        public string protocolo
        {
            get {return this._protocolo;}
            set {this._protocolo = value;}
        }


        /// <summary>
        /// Propriedade errosValidacaoXML
        /// </summary>
        public string errosValidacaoXML
        {
            get {return this._errosValidacaoXML;}
            set {this._errosValidacaoXML = value;}
        }

        
        /// <summary>
        /// Método que cria os parâmetros do command para a pesquisa.
        /// </summary>
        /// <param name="cmd">Command de pesquisa.</param>
        public override void CreateParameters(IDbCommand cmd)
        {
            // Each parameter must be added under exactly the same condition as its placeholder in
            // ModifySQL. A clause without its parameter, or a parameter without its clause, breaks
            // the command. numeroLote, modoComunicacao and codigoSituacao are sent as Int32 from
            // text, so they must hold digits.
            if (!string.IsNullOrEmpty(this.numeroLote))
                DALObject.CreateParameter(cmd, "@NumeroLote", DbType.Int32, this.numeroLote);

            if (!string.IsNullOrEmpty(this.empresa))
               DALObject.CreateParameter(cmd, "@CNPJ", DbType.String, this.empresa);
            
            if (!string.IsNullOrEmpty(this.xmlLote))
               DALObject.CreateParameter(cmd, "@XMLLote", DbType.String, this.xmlLote);
            
            if (!string.IsNullOrEmpty(this.modoComunicacao))
               DALObject.CreateParameter(cmd, "@ModoComunicacao", DbType.Int32, this.modoComunicacao);
            
            if (!string.IsNullOrEmpty(this.codigoSituacao))
               DALObject.CreateParameter(cmd, "@CodigoSituacao", DbType.Int32, this.codigoSituacao);
            
            if (!string.IsNullOrEmpty(this.xmlRetorno))
               DALObject.CreateParameter(cmd, "@XMLRetorno", DbType.String, this.xmlRetorno);
            
            if (FilterByDate)
            {
                // A date left at its default is skipped. DbType.DateTime keeps 1/300 s, so the
                // final bound ends at .997, which does not round up to the next day.
                if (this.dataInicial != DateTime.MinValue)
                    DALObject.CreateParameter(cmd, "@DataInicial", DbType.DateTime, this.dataInicial);

                if (this.dataFinal != DateTime.MinValue)
                    DALObject.CreateParameter(cmd, "@DataFinal", DbType.DateTime, this.dataFinal.AddHours(23).AddMinutes(59).AddSeconds(59).AddMilliseconds(997));
            }

            if (!string.IsNullOrEmpty(this.protocolo))
               DALObject.CreateParameter(cmd, "@Protocolo", DbType.String, this.protocolo);

            if (!string.IsNullOrEmpty(this.errosValidacaoXML))
               DALObject.CreateParameter(cmd, "@ErrosValidacaoXML", DbType.String, this.errosValidacaoXML);
            
        }
        
        
        /// <summary>
        /// Metodo utilizado para alterar a clausula WHERE.
        /// </summary>
        /// <param name="handler">Objeto SQLUtils.</param>
        public override void ModifySQL(SQLUtils handler)
        {
            // Every condition is prefixed with this.prefix and uses the same parameter names that
            // CreateParameters binds.
            if (!string.IsNullOrEmpty(this.numeroLote)) 
                handler.handleSQLAppendWhere(this.prefix + "NumeroLote = @NumeroLote");

            if (!string.IsNullOrEmpty(this.empresa))
                handler.handleSQLAppendWhere(this.prefix + "CNPJ = @CNPJ");
            
            if (!string.IsNullOrEmpty(this.xmlLote))
                handler.handleSQLAppendWhere(this.prefix + "XMLLote = @XMLLote");
            
            if (!string.IsNullOrEmpty(this.modoComunicacao))
                handler.handleSQLAppendWhere(this.prefix + "ModoComunicacao = @ModoComunicacao");
            
            if (!string.IsNullOrEmpty(this.codigoSituacao))
                handler.handleSQLAppendWhere(this.prefix + "CodigoSituacao = @CodigoSituacao");
            
            if (!string.IsNullOrEmpty(this.xmlRetorno))
                handler.handleSQLAppendWhere(this.prefix + "XMLRetorno = @XMLRetorno");
            
            if (FilterByDate)
            {
                if (this.dataInicial != DateTime.MinValue)
                    handler.handleSQLAppendWhere(this.prefix + "DataSituacao >= @DataInicial");

                if (this.dataFinal != DateTime.MinValue)
                    handler.handleSQLAppendWhere(this.prefix + "DataSituacao <= @DataFinal");

                // Ordering is added only when FilterByDate is on, even if both dates are defaults.
                // Otherwise no ORDER BY is added here.
                handler.handleSQLAppendOrderBy("order by DataSituacao");
            }

            if (!string.IsNullOrEmpty(this.protocolo))
                handler.handleSQLAppendWhere(this.prefix + "Protocolo = @Protocolo");

            if (!string.IsNullOrEmpty(this.errosValidacaoXML))
                handler.handleSQLAppendWhere(this.prefix + "ErrosValidacaoXML = @ErrosValidacaoXML");

        }
        
        /// <summary>
        /// Recebe um businessObject e configura a partir dele a chave 
        /// para uma pesquisa de igualdade
        /// </summary>
        /// <param name="businessObject">Objeto BusinessObject contendo 
        ///                              os valores que definem o identificador
        ///                              unico do bo.</param>
        public override void SetKey(BusinessObject businessObject)
        {
            // Any other BusinessObject type throws InvalidCastException. The lot number is copied
            // as text, and CreateParameters sends it back as Int32.
            Lote objeto = (Lote)businessObject;
            this.numeroLote = objeto.numeroLote.ToString();
            this.empresa = objeto.empresa; 
        }

        
        /// <summary>
        /// Recebe um string que representa as chaves para carregar um objeto.
        /// </summary>
        /// <param name="keyString">String contendo os valores das propriedades chave desde objeto.</param>
        public override void SetKey(String keyString)
        { 
            // Expects GetKeyString's format numeroLote|empresa, e.g. "15|X". Without a '|' the [1]
            // index throws IndexOutOfRangeException. Parts after the second are ignored.
            this.numeroLote = keyString.Split('|')[0];
            this.empresa = keyString.Split('|')[1];
        }
    }
}
