/*
 * Maps rows of the Parametro table, one per company CNPJ, to Parametro objects. The select lists
 * every setting column, and CreateObject converts each one to its property's type. GetInstances
 * then sets the environment and clears isModified on each object.
 */
using System;
using System.Data;
using QUAVIREX.Lince;

namespace QUAVIREX.NFSe.ORMAP
{
    /// <summary>
    /// Reads Parametro rows into Parametro objects; each column is named after its property.
    /// </summary>
    public class ParametroDAL : DALObject
    {
        public static readonly ParametroDAL Instance = new ParametroDAL();

        protected override string GetSelectSQL()
        {
            // The column order here does not matter, since CreateObject reads each value by name,
            // but every column named must exist in the table.
            return "select CNPJ, PastaEntrada, PastaSaida, PastaRecibo, PastaNFSe, PastaXSD, PastaImpressao, TempoParaLote, QtdeRPSPorLotesSinc, QtdeRPSPorLotesAssinc, TamMaximoLoteKB, Certificado, ModoOperacao, IMunicipal, PrxUrl, PrxUsr, PrxPsw, PrxDmn, Prx, Timeout, NomeImpressora, ImpressaoAutomatica, UsaWService, SincPrioritario, GeraPdfAutomatico from Parametro";
        }

        protected override BusinessObject CreateObject(IDataRecord row)
        {
            Parametro parametro = new Parametro();
            parametro.empresa = row["CNPJ"] as string;
            // Folder paths and other text settings read as null when the column is NULL.
            parametro.pastaEntrada = row["PastaEntrada"] as string;
            parametro.pastaSaida = row["PastaSaida"] as string;
            parametro.pastaRecibo = row["PastaRecibo"] as string;
            parametro.pastaNFSe = row["PastaNFSe"] as string;
            parametro.pastaXSD = row["PastaXSD"] as string;
            parametro.pastaImpressao = row["PastaImpressao"] as string;
            // The four sizes and counts go through Convert.ToInt32, which throws on a NULL, so a
            // row missing one of them cannot be loaded.
            parametro.tempoParaLote = Convert.ToInt32(row["TempoParaLote"]);
            parametro.qtdeRPSPorLotesSinc = Convert.ToInt32(row["QtdeRPSPorLotesSinc"]);
            parametro.qtdeRPSPorLotesAssinc = Convert.ToInt32(row["QtdeRPSPorLotesAssinc"]);
            parametro.tamMaximoLoteKB = Convert.ToInt32(row["TamMaximoLoteKB"]);
            parametro.certificado = row["Certificado"] as string;
            // The stored integer is cast to TipoModoOperacao; the tests expect 1 to read back as
            // Homologacao.
            parametro.modoOperacao = (TipoModoOperacao)Convert.ToInt32(row["ModoOperacao"]);
            parametro.iMunicipal = row["IMunicipal"] as string;
            parametro.prxUrl = row["PrxUrl"] as string;
            parametro.prxUsr = row["PrxUsr"] as string;
            // The proxy password is read as plain text from the column.
            parametro.prxPsw = row["PrxPsw"] as string;
            parametro.prxDmn = row["PrxDmn"] as string;
            // Every flag is converted with Convert.ToBoolean, which turns 0 into false and any
            // other number into true but throws on NULL.
            parametro.prx = Convert.ToBoolean(row["Prx"]);
            // Timeout holds a number cast to the Delay enum; the tests store 80000 and expect
            // Delay.Rapido.
            parametro.timeout = (Delay)Convert.ToInt32(row["Timeout"]);
            parametro.nomeImpressora = row["NomeImpressora"] as string;
            parametro.impressaoAutomatica = Convert.ToBoolean(row["ImpressaoAutomatica"]);
            parametro.usaWService = Convert.ToBoolean(row["UsaWService"]);
            parametro.sincPrioritario = Convert.ToBoolean(row["SincPrioritario"]);
            parametro.geraPdfAutomatico = Convert.ToBoolean(row["GeraPdfAutomatico"]);
            return parametro;
        }
    }
}
