/*
 * Represents a municipality record with an integer code and a name, both set through the base
 * class's SetIfChanged. It points data access at MunicipioDAL.Instance and builds its key string
 * from the code alone.
 */
using System;
using QUAVIREX.Lince;

namespace QUAVIREX.NFSe.ORMAP
{
    public class Municipio : BusinessObject
    {
        #region Atributos      
        #endregion

        #region Propriedades

        private int _codigoMunicipio;
        private string _nomeMunicipio;      

        public int codigoMunicipio
        {
            get { return _codigoMunicipio; }
            set { SetIfChanged(ref _codigoMunicipio, value); }
        }

        public string nomeMunicipio
        {
            get { return _nomeMunicipio; }
            set { SetIfChanged(ref _nomeMunicipio, value); }
        }
       
        #endregion

        #region Construtores

        public override QUAVIREX.Lince.DALObject GetDAL()
        {
            return MunicipioDAL.Instance;
        }

        /// <summary>
        /// The key is the code in plain decimal form, so code 42 gives "42".
        /// MunicipioQry.SetKey(string) takes a key in this same form.
        /// </summary>
        public override string GetKeyString()
        {
            return string.Format("{0}", codigoMunicipio);
        }

        #endregion

        #region Métodos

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
