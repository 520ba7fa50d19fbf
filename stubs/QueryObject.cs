// Stand-in for the QUAVIREX.Lince framework (not available here): the base of the query
// objects, written from their calls.
using System.Data;

namespace QUAVIREX.Lince
{
    public abstract class QueryObject
    {
        /// <summary>
        /// Text put before each column name in the conditions.
        /// </summary>
        protected readonly string prefix;

        protected QueryObject(string prefix)
        {
            this.prefix = prefix;
        }

        public abstract void CreateParameters(IDbCommand cmd);

        public abstract void ModifySQL(SQLUtils handler);

        public abstract void SetKey(BusinessObject businessObject);

        public abstract void SetKey(string keyString);
    }
}
