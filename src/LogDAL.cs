/*
 * Maps rows of the Log table to Log objects. DALObject.GetInstances appends the query's conditions
 * to the select below and builds one object per row with CreateObject.
 */
using System;
using System.Data;
using System.Globalization;
using QUAVIREX.Lince;

namespace QUAVIREX.NFSe.ORMAP
{
    /// <summary>
    /// Reads Log rows into Log objects.
    /// </summary>
    public class LogDAL : DALObject
    {
        public static readonly LogDAL Instance = new LogDAL();

        protected override string GetSelectSQL()
        {
            return "select ID, CNPJ, Mensagem, DataHora from Log";
        }

        protected override BusinessObject CreateObject(IDataRecord row)
        {
            Log log = new Log();
            // Convert.ToInt32 throws on a DBNull, so every Log row must have an ID.
            log.id = Convert.ToInt32(row["ID"]);
            log.empresa = row["CNPJ"] as string;
            log.mensagem = row["Mensagem"] as string;
            // When the column comes back as text, the invariant culture makes the parse
            // independent of the current culture.
            log.dataHora = Convert.ToDateTime(row["DataHora"], CultureInfo.InvariantCulture);
            return log;
        }
    }
}
