/*
 * Builds an optional filter for municipality queries. Each non-empty property adds a WHERE
 * condition and a matching parameter, so a query with nothing set adds no condition. The code is
 * kept as a string even though its parameter is declared Int32. SetKey fills only the code, taken
 * either from a Municipio or from a key string.
 */
using System;
using System.Data;
using QUAVIREX.Lince;

namespace QUAVIREX.NFSe.ORMAP
{
    public class MunicipioQry : QueryObject
    {
        #region Propriedades de Query

            private string _codigoMunicipio;
            private string _nomeMunicipio;

        #endregion

        #region Construtores
    
        public MunicipioQry() : base( string.Empty ) { }

        #endregion

        #region Propriedades

        public string codigoMunicipio
        {
            get { return _codigoMunicipio; }
            set { _codigoMunicipio = value; }
        }

        public string nomeMunicipio
        {
            get { return _nomeMunicipio; }
            set { _nomeMunicipio = value; }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// CreateParameters and ModifySQL test the same conditions, so every placeholder appended
        /// to the SQL gets its parameter. Changing one test without the other would leave the SQL
        /// and its parameters out of step.
        /// </summary>
        public override void CreateParameters( IDbCommand cmd )
        {
            if( !string.IsNullOrEmpty(codigoMunicipio) )
                DALObject.CreateParameter( cmd, "@Codigo", DbType.Int32, codigoMunicipio );
            
            if( !string.IsNullOrEmpty(nomeMunicipio) )
                DALObject.CreateParameter( cmd, "@Municipio", DbType.String, nomeMunicipio );            
        }

        public override void ModifySQL( SQLUtils handler )
        {
            if( !string.IsNullOrEmpty(codigoMunicipio) )
                handler.handleSQLAppendWhere( prefix + "Codigo = @Codigo" );

            if( !string.IsNullOrEmpty(nomeMunicipio) )
                handler.handleSQLAppendWhere( prefix + "Municipio = @Municipio" );          
        }

        public override void SetKey( BusinessObject businessObject )
        {
            Municipio municipio = ( Municipio )businessObject;

            codigoMunicipio = municipio.codigoMunicipio.ToString();
        }

        public override void SetKey( string keyString )
        {
            codigoMunicipio = keyString;
        }

        #endregion
    }
}
