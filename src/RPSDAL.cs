/*
 * Maps rows of the RPS table to RPS objects. GetInstances runs this select with the query's
 * conditions and optional ORDER BY, then calls CreateObject for each row.
 */
using System;
using System.Data;
using System.Globalization;
using QUAVIREX.Lince;

namespace QUAVIREX.NFSe.ORMAP
{
    /// <summary>
    /// Reads RPS rows into RPS objects.
    /// </summary>
    public class RPSDAL : DALObject
    {
        public static readonly RPSDAL Instance = new RPSDAL();

        protected override string GetSelectSQL()
        {
            return "select ID, NumeroRPS, SerieRPS, NumeroLote, CNPJ, CodigoSituacao, ErrosValidacaoXML, XMLRPS, DataSituacao from RPS";
        }

        protected override BusinessObject CreateObject(IDataRecord row)
        {
            RPS rps = new RPS();
            // ID is the numeric row key, separate from the text NumeroRPS that the issuer assigns.
            rps.id = Convert.ToInt32(row["ID"]);
            rps.numeroRPS = row["NumeroRPS"] as string;
            rps.serieRPS = row["SerieRPS"] as string;
            // NumeroLote is converted with Convert.ToInt32, so a receipt not yet placed in a lot
            // needs a non-NULL value in this column to load.
            rps.numeroLote = Convert.ToInt32(row["NumeroLote"]);
            rps.empresa = row["CNPJ"] as string;
            // The stored code is cast straight to the enum; the tests read 1000 back as Enviado.
            rps.codigoSituacao = (TipoCodigoSituacaoRPS)Convert.ToInt32(row["CodigoSituacao"]);
            rps.errosValidacaoXML = row["ErrosValidacaoXML"] as string;
            rps.xmlRPS = row["XMLRPS"] as string;
            // The invariant culture keeps the date parse independent of the current culture.
            rps.dataSituacao = Convert.ToDateTime(row["DataSituacao"], CultureInfo.InvariantCulture);
            return rps;
        }
    }
}
