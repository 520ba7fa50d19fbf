using System;

using QUAVIREX.Lince;



namespace QUAVIREX.NFSe.ORMAP
{
    /// <summary>
    /// Esta é a classe que representa um objeto do tipo Lote.
    /// </summary>
    public class Lote : BusinessObject
    {
        
        /// <summary>
        /// Lote rows are keyed by numeroLote and empresa together (see GetKeyString). erroEnvio
        /// sits outside the public properties region but is tracked for changes like the other
        /// fields.
        /// </summary>
        private int               _numeroLote       ;
        private string            _empresa          ;
        private string            _xmlLote          ;
        private TipoModoComunicacao _modoComunicacao ;
        private TipoCodigoSituacaoLote _codigoSituacao   ;
        private string            _xmlRetorno        ;
        private DateTime          _dataSituacao     ;
        private string            _protocolo        ;
        private string            _errosValidacaoXML;
        private bool              _erroEnvio;

        public bool erroEnvio
        {
            get { return _erroEnvio; }
            set { SetIfChanged(ref _erroEnvio, value); }
        }

        #region Propriedades Publicas
        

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
        /// Propriedade xmlLote
        /// </summary>
        public string xmlLote
        {
            get { return this._xmlLote; }
            set { SetIfChanged(ref _xmlLote, value); }
        }


        /// <summary>
        /// Propriedade modoComunicacao
        /// </summary>
        public TipoModoComunicacao modoComunicacao
        {
            get { return this._modoComunicacao; }
            set 
            {
                // Enum properties compare the value and set base.isModified directly instead of
                // calling SetIfChanged. Assigning the current value leaves the object unmodified.
                if (this._modoComunicacao != value)
                {
                    this._modoComunicacao = value;
                    base.isModified = true;
                }
            }
        }


        /// <summary>
        /// Propriedade codigoSituacao
        /// </summary>
        public TipoCodigoSituacaoLote codigoSituacao
        {
            get { return this._codigoSituacao; }
            set
            {
                if (this._codigoSituacao != value)
                {
                    this._codigoSituacao = value;
                    base.isModified = true;
                }
            }
        }


        /// <summary>
        /// Propriedade descSituacao
        /// </summary>
        public string descSituacao
        {
            // Computed from codigoSituacao on every read. There is no backing field or setter, so
            // it always follows the current code.
            get { return Utils.ObterDescricao(this.codigoSituacao); }
        }

        /// <summary>
        /// Propriedade xmlRetorno
        /// </summary>
        public string xmlRetorno
        {
            get { return this._xmlRetorno; }
            set { SetIfChanged(ref _xmlRetorno, value); }
        }


        /// <summary>
        /// Propriedade dataSituacao
        /// </summary>
        public DateTime dataSituacao
        {
            get { return this._dataSituacao; }
            set { SetIfChanged(ref _dataSituacao, value); }
        }


        /// <summary>
        /// Propriedade protocolo
        /// </summary>
        public string protocolo
        {
            get { return this._protocolo; }
            set { SetIfChanged(ref _protocolo, value); }
        }


        /// <summary>
        /// Propriedade errosValidacaoXML
        /// </summary>
        public string errosValidacaoXML
        {
            get { return this._errosValidacaoXML; }
            set { SetIfChanged(ref _errosValidacaoXML, value); }
        }

        #endregion

       
        #region Metodos Publicos

        /// <summary>
        /// Retorna a implementacao do DALObject.
        /// </summary>
        public override DALObject GetDAL()
        {
            // Every Lote shares the single LoteDAL.Instance.
            return LoteDAL.Instance;
        }
        
        /// <summary>
        /// Retorna um string com os valores que representam a chave primaria deste objeto.
        /// </summary>
        /// <returns>String contendo os valores das propriedades chave desde objeto.</returns>
        public override string GetKeyString()
        {
            // The key format is numeroLote|empresa, e.g. lot 15 of company X gives "15|X".
            // LoteQry.SetKey(string) splits on '|' in this same order, so the two must change
            // together. An empresa containing '|' would split wrongly, and a null empresa formats
            // as empty, giving "15|".
            return String.Format("{0}|{1}", this.numeroLote, this.empresa);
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


        public Lote()
            : base()
        {
        }
    }
}
