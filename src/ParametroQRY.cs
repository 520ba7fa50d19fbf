/*
 * Filters Parametro queries on the CNPJ column using the empresa property. The condition and its
 * parameter are added only when empresa is not null, so an empty string still adds them.
 */
using System;
using System.Data;
using QUAVIREX.Lince;

namespace QUAVIREX.NFSe.ORMAP
{
    public class ParametroQRY : QueryObject
    {
        private string _empresa;

        #region Construtores

            public ParametroQRY() : base( string.Empty ) { }

        #endregion

        #region Propriedades

            public string empresa
            {
                get { return _empresa; }
                set { _empresa = value; }
            }

        #endregion

        #region Métodos

            public override void CreateParameters(IDbCommand cmd)
            {
                if( empresa != null )
                    DALObject.CreateParameter(cmd, "@CNPJ", DbType.String, empresa );
            }

            public override void ModifySQL(SQLUtils handler)
            {
                if( empresa != null )
                    handler.handleSQLAppendWhere(prefix + "CNPJ = @CNPJ" );
            }

            public override void SetKey(QUAVIREX.Lince.BusinessObject businessObject)
            {
                Parametro parametro = ( Parametro )businessObject;

                empresa = parametro.empresa;
            }

            /// <summary>
            /// Only the text before the first '|' is kept, so "ABC|1" gives "ABC". A key with no
            /// '|' is kept whole.
            /// </summary>
            public override void SetKey(string keyString)
            {
                empresa = keyString.Split( '|' )[ 0 ];
            }

        #endregion
    }
}
