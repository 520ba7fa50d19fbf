// Stand-in for the QUAVIREX.Lince framework (not available here): the environment that carries
// the open database connection, written from the calls in Conexao and the DAL classes.
using System.Data;

namespace QUAVIREX.Lince
{
    public enum DataBaseType
    {
        SqlServer
    }

    public class ClientEnvironment
    {
        public ClientEnvironment(DataBaseType dataBaseType)
        {
        }

        public IDbConnection connection { get; set; }
    }
}
