/*
 * Maps rows of the CNAE table to CNAE objects through the shared DALObject path. GetInstances adds
 * the query object's clauses to GetSelectSQL and calls CreateObject once per row.
 */
using System.Data;
using QUAVIREX.Lince;

namespace QUAVIREX.NFSe.ORMAP
{
    /// <summary>
    /// Reads CNAE rows into CNAE objects.
    /// </summary>
    public class CNAEDAL : DALObject
    {
        /// <summary>
        /// The one instance callers pass to GetInstances; the class keeps no state of its own.
        /// </summary>
        public static readonly CNAEDAL Instance = new CNAEDAL();

        protected override string GetSelectSQL()
        {
            return "select CNAE, Descricao from CNAE";
        }

        protected override BusinessObject CreateObject(IDataRecord row)
        {
            CNAE cnae = new CNAE();
            // A NULL column is not a string, so "as string" yields null instead of throwing.
            cnae.cnae = row["CNAE"] as string;
            cnae.descricao = row["Descricao"] as string;
            return cnae;
        }
    }
}
