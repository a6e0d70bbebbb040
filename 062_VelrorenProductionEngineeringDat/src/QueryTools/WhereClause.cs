/*
 * Builds the text of a SQL WHERE clause from optional equal, not-equal and IN conditions plus
 * growing lists of AND and OR conditions, each of which supplies its own fragment through
 * Construct. The fragments are chained with AND in a fixed order, and the OR group is appended
 * last. The string is rebuilt on every read of Construct, so conditions set or added later show up
 * in the next read. With nothing set, the result is an empty string rather than a bare WHERE.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces;

namespace Velroren.Production.Engineering.DatabaseProviderSqLite.QueryTools
{
    public class WhereClause : IWhereClause
    {
        private const string Space = " ";
        private readonly List<IAndCondition> _andConditions = new List<IAndCondition>();
        private readonly List<IOrCondition> _orConditions = new List<IOrCondition>();

        public IEqualCondition EqualCondition { get; set; }
        public INotEqualCondition NotEqualCondition { get; set; }
        public IInCondition InCondition { get; set; }
        public IEnumerable<IAndCondition> AndConditions => _andConditions;

        public IEnumerable<IOrCondition> OrConditions => _orConditions;


        /// <summary>
        /// Nothing is cached, so each read rebuilds the string from the current conditions.
        /// </summary>
        public string Construct => ConstructWhereClause();

        public void AddAndCondition(IAndCondition condition)
        {
            _andConditions.Add(condition);
        }

        public void AddOrCondition(IOrCondition condition)
        {
            _orConditions.Add(condition);
        }

        /// <summary>
        /// For example, EqualCondition "a = 1" with OR conditions "b = 2" and "c = 3" gives "WHERE
        /// a = 1 AND (b = 2 OR c = 3)". The same OR conditions alone give "WHERE b = 2 OR c = 3",
        /// without parentheses.
        /// </summary>
        private string ConstructWhereClause()
        {
            var where = string.Empty;
            if (EqualCondition != null)
            {
                @where = "WHERE" + Space + EqualCondition.Construct;
            }

            if (NotEqualCondition != null)
            {
                // An empty string means no earlier fragment exists, so this one needs the WHERE
                // prefix instead of AND.
                @where += (where.Length == 0 ? "WHERE" + Space : " AND ") + NotEqualCondition.Construct;
            }

            if (InCondition != null)
            {
                @where += (where.Length == 0 ? "WHERE" + Space : " AND ") + InCondition.Construct;
            }

            var andConditions = string.Join(" AND ", GetAndConditions());

            var orConditions = string.Join(" OR ", GetOrConditions());
            if (!string.IsNullOrEmpty(andConditions))
            {
                @where += (where.Length == 0 ? "WHERE" + Space : " AND ") + andConditions;
            }

            // With no OR conditions, the accumulated text is returned as is, which may be empty.
            if (string.IsNullOrEmpty(orConditions))
            {
                return where;
            }

            // The OR group is parenthesised only when other fragments precede it, so the AND does
            // not bind to just its first term.
            @where = string.IsNullOrEmpty(where) ? "WHERE" + Space + orConditions : where + " AND (" + orConditions + ")";
            return @where;
        }

        /// <summary>
        /// Select is lazy, so each Construct is read when string.Join enumerates the result.
        /// </summary>
        private IEnumerable<string> GetOrConditions()
        {
            return _orConditions.Select(c => c.Construct);
        }

        private IEnumerable<string> GetAndConditions()
        {
            return _andConditions.Select(c => c.Construct);
        }
    }
}
