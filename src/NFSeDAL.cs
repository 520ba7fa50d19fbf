/*
 * Maps rows of the NFSe table to NFSe objects. Only invoice columns are read. The join to RPS lets
 * the query object filter on receipt fields.
 */
using System;
using System.Data;
using System.Globalization;
using QUAVIREX.Lince;

namespace QUAVIREX.NFSe.ORMAP
{
    /// <summary>
    /// Reads NFSe rows into NFSe objects. The invoice table is "n" and its receipt "r", the
    /// aliases NFSeQry's conditions use.
    /// </summary>
    public class NFSeDAL : DALObject
    {
        public static readonly NFSeDAL Instance = new NFSeDAL();

        protected override string GetSelectSQL()
        {
            // A left join keeps invoices whose IDRPS matches no receipt row, with r's columns
            // NULL.
            return "select n.NumeroNFSe, n.IDRPS, n.CNPJ, n.XMLNFSe, n.CodigoSituacao, n.SubstituidaPor, n.DataSituacao, n.XMLCancelamento, n.XMLCancelamentoRetorno, n.ErroCancelamento from NFSe n left join RPS r on r.ID = n.IDRPS";
        }

        protected override BusinessObject CreateObject(IDataRecord row)
        {
            NFSe nfse = new NFSe();
            nfse.numeroNFSe = row["NumeroNFSe"] as string;
            // IDRPS is converted with Convert.ToInt32, so an invoice without a receipt ID throws
            // here even though the left join would return it.
            nfse.idRPS = Convert.ToInt32(row["IDRPS"]);
            nfse.empresa = row["CNPJ"] as string;
            nfse.xmlNFSe = row["XMLNFSe"] as string;
            // The stored code is cast straight to the enum; the tests expect -1 to read back as
            // Cancelada.
            nfse.codigoSituacao = (TipoCodigoSituacaoNFSe)Convert.ToInt32(row["CodigoSituacao"]);
            // An empty string and NULL stay distinct here, because the query objects tell them
            // apart; the tests find an empty SubstituidaPor with substituidaPor_Vazio.
            nfse.substituidaPor = row["SubstituidaPor"] as string;
            nfse.dataSituacao = Convert.ToDateTime(row["DataSituacao"], CultureInfo.InvariantCulture);
            nfse.xmlCancelamento = row["XMLCancelamento"] as string;
            nfse.xmlCancelamentoRetorno = row["XMLCancelamentoRetorno"] as string;
            nfse.erroCancelamento = row["ErroCancelamento"] as string;
            return nfse;
        }
    }
}
