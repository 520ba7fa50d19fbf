using System.Data;
using System.Data.SqlClient;
using QUAVIREX.Lince;


namespace QUAVIREX.NFSe.ORMAP
{
    /// <summary>
    /// Classe que cria e libera a conexao com o banco de dados.
    /// </summary>
    public static class Conexao
    {
        /// <summary>
        /// Returns a manager whose SqlConnection is already open. The caller must pass it to
        /// DisposeManager to close it.
        /// </summary>
        public static ClientEnvironment CreateManager(string ConAux)
        {
            ClientEnvironment manager = new ClientEnvironment(DataBaseType.SqlServer);

            SqlConnection connection = new SqlConnection();
            connection.ConnectionString = ConAux;
            connection.Open();

            manager.connection = connection;

            return manager;
        }

        /// <summary>
        /// DisposeManager.
        /// </summary>
        /// <param name="manager">Ambiente cuja conexao sera fechada.</param>
        public static void DisposeManager(ClientEnvironment manager)
        {
            // Does nothing for a null manager, a missing connection or one not open, so a second
            // call is harmless.
            if (manager != null && manager.connection != null && manager.connection.State == ConnectionState.Open)
            {
                manager.connection.Close();
            }
        }
    }
}
