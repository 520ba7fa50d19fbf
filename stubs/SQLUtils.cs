// Stand-in for the QUAVIREX.Lince framework (not available here): builds a select from the DAL's
// base SQL and the clauses a query object appends.
using System.Text;

namespace QUAVIREX.Lince
{
    public class SQLUtils
    {
        private readonly string _sql;
        private readonly StringBuilder _where = new StringBuilder();
        private string _orderBy = string.Empty;

        public SQLUtils(string sql)
        {
            _sql = sql;
        }

        /// <summary>
        /// The first condition opens the WHERE; the next are joined with AND.
        /// </summary>
        public void handleSQLAppendWhere(string condition)
        {
            _where.Append(_where.Length == 0 ? " where " : " and ").Append(condition);
        }

        /// <summary>
        /// Takes the whole clause, such as "order by DataSituacao".
        /// </summary>
        public void handleSQLAppendOrderBy(string orderBy)
        {
            _orderBy = " " + orderBy;
        }

        public override string ToString()
        {
            return _sql + _where + _orderBy;
        }
    }
}
