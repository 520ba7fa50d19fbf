// Stand-in for the QUAVIREX.Lince framework (not available here): runs a query object's select
// on an environment's connection and turns the rows into business objects.
using System.Collections;
using System.Data;

namespace QUAVIREX.Lince
{
    public abstract class DALObject
    {
        public static void CreateParameter(IDbCommand cmd, string name, DbType type, object value)
        {
            IDbDataParameter parameter = cmd.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = type;
            parameter.Value = value;
            cmd.Parameters.Add(parameter);
        }

        /// <summary>
        /// The select on the DAL's table, with no WHERE or ORDER BY.
        /// </summary>
        protected abstract string GetSelectSQL();

        /// <summary>
        /// Builds the business object from the current row.
        /// </summary>
        protected abstract BusinessObject CreateObject(IDataRecord row);

        public ArrayList GetInstances(QueryObject query, ClientEnvironment environment)
        {
            SQLUtils handler = new SQLUtils(GetSelectSQL());
            query.ModifySQL(handler);

            ArrayList items = new ArrayList();
            using (IDbCommand cmd = environment.connection.CreateCommand())
            {
                cmd.CommandText = handler.ToString();
                query.CreateParameters(cmd);
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        BusinessObject item = CreateObject(reader);
                        item.clientEnvironment = environment;
                        item.isModified = false;
                        items.Add(item);
                    }
                }
            }
            return items;
        }
    }
}
