using System;

using QUAVIREX.Lince;



namespace QUAVIREX.NFSe.ORMAP
{
    /// <summary>
    /// Esta é a classe que representa um objeto do tipo RPS.
    /// </summary>
    public class RPS : BusinessObject
    {
        
        /// <summary>
        /// id is not part of GetKeyString. There, an RPS is identified by number, series, company
        /// and lot.
        /// </summary>
        private int _id;
        private string            _empresa          ;
        private string            _numeroRPS        ;
        private string            _serieRPS         ;
        private int         _numeroLote       ;
        private TipoCodigoSituacaoRPS _codigoSituacao   ;
        private string            _errosValidacaoXML;
        private string            _xmlRPS       ;
        private DateTime          _dataSituacao     ;

        #region Propriedades Publicas

        public int id
        {
            get { return this._id; }
            set { SetIfChanged(ref _id, value); }
        }
        
        /// <summary>
        /// Propriedade numeroRPS
        /// </summary>
        public string numeroRPS
        {
            get { return this._numeroRPS; }
            set { SetIfChanged(ref _numeroRPS, value); }
        }


        /// <summary>
        /// Propriedade serieRPS
        /// </summary>
        public string serieRPS
        {
            get { return this._serieRPS; }
            set { SetIfChanged(ref _serieRPS, value); }
        }


        /// <summary>
        /// Propriedade numeroLote
        /// </summary>
        public int numeroLote
        {
            get { return this._numeroLote; }
            set { SetIfChanged(ref _numeroLote, value); }
        }


        /// <summary>
        /// Propriedade empresa
        /// </summary>
        public string empresa
        {
            get { return this._empresa; }
            set { SetIfChanged(ref _empresa, value); }
        }
        
        /// <summary>
        /// Propriedade codigoSituacao
        /// </summary>
        public TipoCodigoSituacaoRPS codigoSituacao
        {
            get { return this._codigoSituacao; }
            set 
            {
                // Same pattern as Lote: the enum setter flags base.isModified itself, and only
                // when the value actually changes.
                if (this._codigoSituacao != value)
                {
                    this._codigoSituacao = value;
                    base.isModified = true;
                }
            }
        }


        /// <summary>
        /// Propriedade descricaoSituacao
        /// </summary>
        public string descricaoSituacao
        {
            // Derived from codigoSituacao on every read and not stored.
            get { return Utils.ObterDescricao(this.codigoSituacao); }
        }


        /// <summary>
        /// Propriedade errosValidacaoXML
        /// </summary>
        public string errosValidacaoXML
        {
            get { return this._errosValidacaoXML; }
            set { SetIfChanged(ref _errosValidacaoXML, value); }
        }


        /// <summary>
        /// Propriedade xmlRPS
        /// </summary>
        public string xmlRPS
        {
            get { return this._xmlRPS; }
            set { SetIfChanged(ref _xmlRPS, value); }
        }


        /// <summary>
        /// Propriedade dataSituacao
        /// </summary>
        public DateTime dataSituacao
        {
            get { return this._dataSituacao; }
            set { SetIfChanged(ref _dataSituacao, value); }
        }

        #endregion

       
        #region Metodos Publicos

        /// <summary>
        /// Retorna a implementacao do DALObject.
        /// </summary>
        public override DALObject GetDAL()
        {
            return RPSDAL.Instance;
        }
        
        /// <summary>
        /// Retorna um string com os valores que representam a chave primaria deste objeto.
        /// </summary>
        /// <returns>String contendo os valores das propriedades chave desde objeto.</returns>
        public override string GetKeyString()
        {
            // The key order is numeroRPS|serieRPS|empresa|numeroLote, e.g. RPS 100, series A,
            // company X, lot 15 gives "100|A|X|15". This order differs from Lote's
            // numeroLote|empresa, so anything splitting it must follow this order. A '|' inside a
            // field would shift the parts, and null fields format as empty.
            return String.Format("{0}|{1}|{2}|{3}", this.numeroRPS, this.serieRPS, this.empresa, this.numeroLote);
        }



        
        /// <summary>
        /// Recebe um string que representa as chaves para carregar um objeto.
        /// </summary>
        /// <param name="keyString">String contendo os valores das propriedades chave desde objeto.</param>
        public override void SetKey(string keyString)
        {
           throw new Exception("The method or operation is not implemented.");
        }


        public override string GetObjectDescription()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
