// Stand-in for System.Data.SqlClient.SqlConnection: SQL Server can't run here, so the connection
// that Conexao.CreateManager opens hands on to SQLite (Microsoft.Data.Sqlite), and its connection
// string is a SQLite one, such as "Data Source=nfse.db".
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlConnection : SqliteConnection
    {
    }
}
