/*
 * Tests the filter rules of the query objects against the Banco rows. They cover empty strings
 * against null, the dates that apply only with FilterByDate, the whole final day, date parsing
 * under another culture, the SubstituidaPor check, and keys without a separator.
 */
using System;
using System.Globalization;
using System.Linq;
using Xunit;

namespace QUAVIREX.NFSe.ORMAP.Tests
{
    /// <summary>
    /// The filter rules the jobs rest on.
    /// </summary>
    public class RegrasTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own Banco and
        /// file, and Dispose removes it.
        /// </summary>
        private readonly Banco banco = new Banco();

        public void Dispose()
        {
            banco.Dispose();
        }

        [Fact]
        public void FiltroNuloOuVazioNaoFiltra()
        {
            RPSQry qry = new RPSQry();
            qry.numeroRPS = "";
            qry.serieRPS = "";
            qry.empresa = "";
            qry.codigoSituacao = "";
            qry.xmlRPS = "";

            // Empty strings add no condition, so all three receipts come back.
            Assert.Equal(3, banco.Buscar<RPS>(RPSDAL.Instance, qry).Length);
        }

        [Fact]
        public void DatasSoComFilterByDateDiaFinalInteiroEOrdenadas()
        {
            RPSQry qry = new RPSQry();
            qry.dataInicial = Banco.Dia1;
            qry.dataFinal = Banco.Dia2;
            // Without FilterByDate the dates are ignored, so all three receipts are found even
            // though receipt 3 falls on Dia3.
            Assert.Equal(3, banco.Buscar<RPS>(RPSDAL.Instance, qry).Length);

            // RPS 1 stands at 23:30 of the final day; the rows come by DataSituacao, not by ID.
            qry.FilterByDate = true;
            Assert.Equal(new[] { 2, 1 }, banco.Buscar<RPS>(RPSDAL.Instance, qry).Select(r => r.id));
        }

        [Fact]
        public void DataNaoInformadaIgnoradaEmOutraCultura()
        {
            CultureInfo cultura = CultureInfo.CurrentCulture;
            // Runs the checks under en-US to show date handling does not depend on the current
            // culture; the finally block restores the culture.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            try
            {
                // Only the initial date is set; the final one stays unset and must add no bound.
                RPSQry rpsQry = new RPSQry();
                rpsQry.FilterByDate = true;
                rpsQry.dataInicial = Banco.Dia2;
                // From Dia2 onward: receipt 1 (Dia2 at 23:30) and receipt 3 (Dia3), in
                // DataSituacao order; receipt 2 on Dia1 drops out.
                Assert.Equal(new[] { 1, 3 }, banco.Buscar<RPS>(RPSDAL.Instance, rpsQry).Select(r => r.id));

                NFSeQry nfseQry = new NFSeQry();
                nfseQry.FilterByDate = true;
                nfseQry.dataInicial = Banco.Dia2;
                // Only invoice 2026000001 is dated Dia2; the other is dated Dia1.
                Assert.Equal("2026000001", Assert.Single(banco.Buscar<NFSe>(NFSeDAL.Instance, nfseQry)).numeroNFSe);
            }
            finally
            {
                CultureInfo.CurrentCulture = cultura;
            }
        }

        [Fact]
        public void SubstituidaPorVazio()
        {
            NFSeQry qry = new NFSeQry();
            qry.substituidaPor_Vazio = true;

            // Only the invoice with an empty SubstituidaPor matches; the other was replaced by
            // 2026000009.
            Assert.Equal("2026000001", Assert.Single(banco.Buscar<NFSe>(NFSeDAL.Instance, qry)).numeroNFSe);
        }

        [Fact]
        public void ParametroEmpresaNulaTrazTodasVaziaFiltra()
        {
            ParametroQRY qry = new ParametroQRY();
            // With empresa left null there is no company filter, so both A's and B's rows return.
            Assert.Equal(2, banco.Buscar<Parametro>(ParametroDAL.Instance, qry).Length);

            qry.empresa = "";
            // Unlike RPSQry, an empty string here does filter, on an empty CNPJ, and no row has
            // one.
            Assert.Empty(banco.Buscar<Parametro>(ParametroDAL.Instance, qry));
        }

        [Fact]
        public void ChaveSemSeparadorLancaExcecao()
        {
            // Each of these four keys needs a separator; a key without one throws while being
            // split.
            Assert.Throws<IndexOutOfRangeException>(() => new LogQry().SetKey("1"));
            Assert.Throws<IndexOutOfRangeException>(() => new LoteQry().SetKey("15"));
            Assert.Throws<IndexOutOfRangeException>(() => new NFSeQry().SetKey("2026000001"));
            Assert.Throws<IndexOutOfRangeException>(() => new RPSQry().SetKey("100"));
        }
    }
}
