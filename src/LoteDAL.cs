/*
 * Maps rows of the Lote table to Lote objects. DALObject.GetInstances runs the select with the
 * query object's clauses, and GetInstances clears isModified once CreateObject returns, so these
 * assignments leave the object unmodified.
 */
using System;
using System.Data;
using System.Globalization;
using QUAVIREX.Lince;

namespace QUAVIREX.NFSe.ORMAP
{
    /// <summary>
    /// Reads Lote rows into Lote objects.
    /// </summary>
    public class LoteDAL : DALObject
    {
        public static readonly LoteDAL Instance = new LoteDAL();

        protected override string GetSelectSQL()
        {
            return "select NumeroLote, CNPJ, XMLLote, ModoComunicacao, CodigoSituacao, XMLRetorno, DataSituacao, Protocolo, ErrosValidacaoXML, ErroEnvio from Lote";
        }

        protected override BusinessObject CreateObject(IDataRecord row)
        {
            Lote lote = new Lote();
            lote.numeroLote = Convert.ToInt32(row["NumeroLote"]);
            lote.empresa = row["CNPJ"] as string;
            lote.xmlLote = row["XMLLote"] as string;
            // The stored integer is cast straight to the enum; a code with no matching member
            // still casts, it just has no name.
            lote.modoComunicacao = (TipoModoComunicacao)Convert.ToInt32(row["ModoComunicacao"]);
            lote.codigoSituacao = (TipoCodigoSituacaoLote)Convert.ToInt32(row["CodigoSituacao"]);
            lote.xmlRetorno = row["XMLRetorno"] as string;
            // The invariant culture keeps the date parse the same under any current culture.
            lote.dataSituacao = Convert.ToDateTime(row["DataSituacao"], CultureInfo.InvariantCulture);
            lote.protocolo = row["Protocolo"] as string;
            lote.errosValidacaoXML = row["ErrosValidacaoXML"] as string;
            // Convert.ToBoolean accepts 0 or 1 from the column, but throws on NULL, so ErroEnvio
            // must always be set.
            lote.erroEnvio = Convert.ToBoolean(row["ErroEnvio"]);
            return lote;
        }
    }
}
