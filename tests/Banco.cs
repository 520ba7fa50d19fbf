/*
 * Builds a fresh database for each test. The constructor opens a connection through Conexao on a
 * file with a unique name, runs the schema script, and inserts fixed rows that cover every table.
 * The rows include edge cases: a time at 23:30, NULL columns, an empty SubstituidaPor, and a
 * repeated Log ID under another CNPJ. Tests read the data back with Buscar, which goes through the
 * DAL exactly as callers do. Dispose closes the connection and deletes the file.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using QUAVIREX.Lince;

namespace QUAVIREX.NFSe.ORMAP.Tests
{
    /// <summary>
    /// A temporary SQLite file opened through Conexao, made from the shipped schema and filled
    /// with the same rows for every test, as the larger program writes them.
    /// </summary>
    public sealed class Banco : IDisposable
    {
        /// <summary>
        /// Two company CNPJs: most rows belong to A, while B owns one Log row and one Parametro row
        /// so that the company filters have something to exclude.
        /// </summary>
        public const string A = "11222333000181", B = "99888777000166";
        /// <summary>
        /// Three consecutive days. The rows add hours to them, so a filter must cover a whole day;
        /// for example, Dia2.AddHours(23.5) is 23:30 on Dia2.
        /// </summary>
        public static readonly DateTime Dia1 = new DateTime(2026, 1, 10), Dia2 = Dia1.AddDays(1), Dia3 = Dia1.AddDays(2);

        /// <summary>
        /// A new GUID per instance gives each test its own file, so tests running in parallel never
        /// share data.
        /// </summary>
        private readonly string _arquivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        public readonly ClientEnvironment manager;

        public Banco()
        {
            // With Pooling=False, closing the connection releases the file, which Dispose then
            // deletes.
            manager = Conexao.CreateManager("Data Source=" + _arquivo + ";Pooling=False");
            Executar(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "NFSe.sql")));

            Inserir("CNAE", "CNAE, Descricao", "6201-5/01", "Desenvolvimento de programas");
            Inserir("CNAE", "CNAE, Descricao", "6202-3/00", "Consultoria");
            Inserir("Log", "ID, CNPJ, Mensagem, DataHora", 1, A, "Lote enviado", Dia1.AddHours(8));
            Inserir("Log", "ID, CNPJ, Mensagem, DataHora", 2, A, "Lote finalizado", Dia2.AddHours(23.5));
            // Log ID 1 appears again under B; RecarregaPelaChave still expects exactly one row per
            // key string, so the ID alone does not identify a Log row.
            Inserir("Log", "ID, CNPJ, Mensagem, DataHora", 1, B, "Lote finalizado", Dia3);
            const string lote = "NumeroLote, CNPJ, XMLLote, ModoComunicacao, CodigoSituacao, XMLRetorno, DataSituacao, Protocolo, ErrosValidacaoXML, ErroEnvio";
            // Lot 15 fills every column; the tests read ModoComunicacao 1 as Sinc and
            // CodigoSituacao 2 as Finalizado.
            Inserir("Lote", lote, 15, A, "<lote/>", 1, 2, "<retorno/>", Dia2.AddHours(9), "PROT-15", "nenhum", true);
            // The null values become SQL NULLs through Executar, giving a lot with no response,
            // protocol or errors.
            Inserir("Lote", lote, 16, A, "<lote/>", 0, 1, null, Dia1, null, null, false);
            Inserir("Municipio", "Codigo, Municipio", 3550308, "São Paulo");
            Inserir("Municipio", "Codigo, Municipio", 3304557, "Rio de Janeiro");
            const string rps = "ID, NumeroRPS, SerieRPS, NumeroLote, CNPJ, CodigoSituacao, ErrosValidacaoXML, XMLRPS, DataSituacao";
            // The three receipts carry different status codes and times so that status, queue and
            // date filters can each pick out a subset; receipt 1 sits at 23:30 on Dia2.
            Inserir("RPS", rps, 1, "100", "A", 15, A, 1001, null, "<rps n=\"100\"/>", Dia2.AddHours(23.5));
            Inserir("RPS", rps, 2, "101", "A", 15, A, 1000, "nenhum", "<rps n=\"101\"/>", Dia1.AddHours(8));
            Inserir("RPS", rps, 3, "102", "B", 16, A, 0, "nenhum", "<rps n=\"102\"/>", Dia3);
            const string nfse = "NumeroNFSe, IDRPS, CNPJ, XMLNFSe, CodigoSituacao, SubstituidaPor, DataSituacao, XMLCancelamento, XMLCancelamentoRetorno, ErroCancelamento";
            // An empty SubstituidaPor here, against a filled one in the next row, is the pair
            // SubstituidaPorVazio tells apart.
            Inserir("NFSe", nfse, "2026000001", 1, A, "<nfse/>", -1, "", Dia2, "<cancelar/>", "<cancelada/>", "nenhum");
            Inserir("NFSe", nfse, "2026000002", 2, A, "<nfse/>", -2, "2026000009", Dia1, null, null, null);
            // A's parameter row sets every column; ModoOperacao 1 and Timeout 80000 read back as
            // Homologacao and Delay.Rapido.
            Inserir("Parametro", "CNPJ, PastaEntrada, PastaSaida, PastaRecibo, PastaNFSe, PastaXSD, PastaImpressao, TempoParaLote, QtdeRPSPorLotesSinc, QtdeRPSPorLotesAssinc, TamMaximoLoteKB, Certificado, ModoOperacao, IMunicipal, PrxUrl, PrxUsr, PrxPsw, PrxDmn, Prx, Timeout, NomeImpressora, ImpressaoAutomatica, UsaWService, SincPrioritario, GeraPdfAutomatico",
                A, "entrada", "saida", "recibo", "nfse", "xsd", "impressao", 30, 50, 100, 500, "CN=Empresa A", 1, "12345", "http://proxy", "usuario", "senha", "dominio", true, 80000, "Impressora", true, true, true, true);
            // B's row sets only CNPJ, so every other column takes the schema's default;
            // ParametroDAL can load it only if those defaults convert.
            Inserir("Parametro", "CNPJ", B);
        }

        private void Executar(string sql, params object[] valores)
        {
            using (IDbCommand cmd = manager.connection.CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; i < valores.Length; i++)
                {
                    IDbDataParameter parametro = cmd.CreateParameter();
                    parametro.ParameterName = "@p" + i;
                    // A parameter needs DBNull.Value, not null, to write SQL NULL, so null values
                    // are mapped here.
                    parametro.Value = valores[i] ?? DBNull.Value;
                    cmd.Parameters.Add(parametro);
                }
                cmd.ExecuteNonQuery();
            }
        }

        private void Inserir(string tabela, string colunas, params object[] valores)
        {
            // Builds one placeholder per value, in the names Executar gives them; three values
            // give "@p0, @p1, @p2".
            string parametros = string.Join(", ", valores.Select((v, i) => "@p" + i));
            // The table and column names are joined into the text as given, so the column list
            // must match the number of values.
            Executar("insert into " + tabela + " (" + colunas + ") values (" + parametros + ")", valores);
        }

        /// <summary>
        /// Runs the query through the DAL as a caller does and returns the objects.
        /// </summary>
        public T[] Buscar<T>(DALObject dal, QueryObject qry)
        {
            ArrayList itens = dal.GetInstances(qry, manager);
            // Cast<T> throws if any returned object is not a T.
            return itens.Cast<T>().ToArray();
        }

        public void Dispose()
        {
            // The connection is closed first, so the file is free when it is deleted.
            Conexao.DisposeManager(manager);
            File.Delete(_arquivo);
        }
    }
}
