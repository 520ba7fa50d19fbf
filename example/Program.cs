// Writes a lot, two receipts and an invoice into a new SQLite file, as the larger program does,
// then reads them back through the library and prints them.
using System;
using System.Data;
using System.IO;
using QUAVIREX.Lince;
using QUAVIREX.NFSe.ORMAP;

// The database file is fixed under the temp folder, so every run of the example reuses the same
// path.
string arquivo = Path.Combine(Path.GetTempPath(), "nfse-exemplo.db");
// File.Delete does not throw when the file is missing, so the first run also starts here; later
// runs drop the previous data so the schema script and the fixed keys below meet an empty file.
File.Delete(arquivo);

ClientEnvironment manager = Conexao.CreateManager("Data Source=" + arquivo);
try
{
    // The whole schema script from the output folder runs as one command before any insert,
    // because every insert below needs its table.
    Executar(manager, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "NFSe.sql")));
    DateTime hoje = DateTime.Today;
    // The enum values are cast to int because the columns hold integers, which the DAL classes
    // cast back to the same enums when reading.
    Executar(manager, "insert into Lote (NumeroLote, CNPJ, ModoComunicacao, CodigoSituacao, DataSituacao, Protocolo) values (@p0, @p1, @p2, @p3, @p4, @p5)",
        15, "11222333000181", (int)TipoModoComunicacao.Sinc, (int)TipoCodigoSituacaoLote.Finalizado, hoje, "PROT-15");
    Executar(manager, "insert into RPS (ID, NumeroRPS, SerieRPS, NumeroLote, CNPJ, CodigoSituacao, DataSituacao) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
        1, "100", "A", 15, "11222333000181", (int)TipoCodigoSituacaoRPS.Finalizado, hoje);
    Executar(manager, "insert into RPS (ID, NumeroRPS, SerieRPS, NumeroLote, CNPJ, CodigoSituacao, DataSituacao) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
        2, "101", "A", 15, "11222333000181", (int)TipoCodigoSituacaoRPS.Enviado, hoje);
    // SubstituidaPor is written as an empty string, not NULL, which marks an invoice that has not
    // been replaced.
    Executar(manager, "insert into NFSe (NumeroNFSe, IDRPS, CNPJ, CodigoSituacao, SubstituidaPor, DataSituacao) values (@p0, @p1, @p2, @p3, @p4, @p5)",
        "2026000001", 1, "11222333000181", (int)TipoCodigoSituacaoNFSe.Impressa, "", hoje);

    foreach (Lote lote in LoteDAL.Instance.GetInstances(new LoteQry(), manager))
        Console.WriteLine("Lote {0} de {1}: {2}, protocolo {3}", lote.numeroLote, lote.empresa, lote.descSituacao, lote.protocolo);

    RPSQry rpsQry = new RPSQry();
    // Query fields take text even for numeric columns, so the lot number goes in as "15".
    rpsQry.numeroLote = "15";
    foreach (RPS rps in RPSDAL.Instance.GetInstances(rpsQry, manager))
        Console.WriteLine("RPS {0}-{1}: {2}", rps.numeroRPS, rps.serieRPS, rps.descricaoSituacao);

    NFSeQry nfseQry = new NFSeQry();
    nfseQry.empresa = "11222333000181";
    foreach (NFSe nfse in NFSeDAL.Instance.GetInstances(nfseQry, manager))
        Console.WriteLine("NFSe {0}: {1}, RPS {2}", nfse.numeroNFSe, nfse.descricaoSituacao, nfse.rpsNumSerie);
}
finally
{
    // Runs even when a step above throws, so the connection is always handed back.
    Conexao.DisposeManager(manager);
}

// Each value binds to "@p" plus its position, so the SQL must name its placeholders @p0, @p1 and
// so on, in the same order as the values.
static void Executar(ClientEnvironment manager, string sql, params object[] valores)
{
    using (IDbCommand cmd = manager.connection.CreateCommand())
    {
        cmd.CommandText = sql;
        for (int i = 0; i < valores.Length; i++)
        {
            IDbDataParameter parametro = cmd.CreateParameter();
            parametro.ParameterName = "@p" + i;
            parametro.Value = valores[i];
            cmd.Parameters.Add(parametro);
        }
        cmd.ExecuteNonQuery();
    }
}
