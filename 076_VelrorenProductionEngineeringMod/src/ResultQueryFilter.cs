/*
 * Filters query results and their nested scalar items, tables and vectors against four optional
 * criteria sets, counting matches so callers can stop once a Top limit is reached. Counters are
 * scoped by level: a successful MatchResult resets the scalar and table counts, and a successful
 * MatchTable resets the vector count. So the expected order is MatchResult for a result, then
 * MatchScalar or MatchTable for its items, then MatchVector for a table's vectors. Each criterion
 * in a set is checked through MatchCriteria, where an absent constraint always passes.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class ResultQueryFilter
    {
        private readonly ResultAccessor.QueryCriteria resultCriteria;

        private readonly UnstructureDataItemAccessor.QueryCriteria scalarCriteria;

        private readonly TabularDataItemAccessor.QueryCriteria tableCriteria;

        private readonly ArrayDimensionAccessor.QueryCriteria vectorCriteria;

        /// <summary>
        /// Distinct ids of matched results, so the same result matched twice counts once toward the
        /// result Top limit.
        /// </summary>
        private readonly HashSet<string> matchedResultIds = new HashSet<string>();

        private int scalarMatchCount;

        private int tableMatchCount;

        private int vectorMatchCount;

        public ResultAccessor.QueryCriteria ResultCriteria => resultCriteria;

        public UnstructureDataItemAccessor.QueryCriteria ScalarCriteria => scalarCriteria;

        public TabularDataItemAccessor.QueryCriteria TableCriteria => tableCriteria;

        public ArrayDimensionAccessor.QueryCriteria VectorCriteria => vectorCriteria;

        public ResultQueryFilter(ResultAccessor.QueryCriteria resultCriteria, UnstructureDataItemAccessor.QueryCriteria scalarCriteria, TabularDataItemAccessor.QueryCriteria tableCriteria, ArrayDimensionAccessor.QueryCriteria vectorCriteria)
        {
            this.resultCriteria = resultCriteria;
            this.scalarCriteria = scalarCriteria;
            this.tableCriteria = tableCriteria;
            this.vectorCriteria = vectorCriteria;
        }

        /// <summary>
        /// Passes when the constraint is null or has neither a set nor a singleton value; a set
        /// takes precedence over a singleton.
        /// </summary>
        private bool MatchCriteria<T>(QueryConstraint<T> constraint, T value)
        {
            if (constraint != null)
            {
                if (constraint.SetConstraintValues != null)
                {
                    // IsCaseInsensitive is honoured only here and for EQUAL_TO; STARTS_WITH, LIKE
                    // and ENDS_WITH compare case-sensitively.
                    if ((constraint.IsCaseInsensitive && value is string stringValue))
                    {
                        return constraint.SetConstraintValues.OfType<string>().FirstOrDefault((string x) => string.Equals(x, stringValue, System.StringComparison.OrdinalIgnoreCase)) != null;
                    }
                    // An empty set never matches, so it rejects every value rather than passing
                    // it.
                    return constraint.SetConstraintValues.FirstOrDefault((T x) => x.Equals(value)) != null;
                }
                if (constraint.SingletonConstraintValue != null)
                {
                    if (constraint.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO)
                    {
                        if ((constraint.IsCaseInsensitive && value is string))
                        {
                            return string.Equals(constraint.SingletonConstraintValue.ToString(), value.ToString(), System.StringComparison.OrdinalIgnoreCase);
                        }
                        return constraint.SingletonConstraintValue.Equals(value);
                    }
                    if (constraint.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.STARTS_WITH)
                    {
                        // A null value fails each text operator instead of throwing on ToString.
                        return value != null && value.ToString().StartsWith(constraint.SingletonConstraintValue.ToString());
                    }
                    if (constraint.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.LIKE)
                    {
                        return value != null && value.ToString().Contains(constraint.SingletonConstraintValue.ToString());
                    }
                    if (constraint.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.ENDS_WITH)
                    {
                        return value != null && value.ToString().EndsWith(constraint.SingletonConstraintValue.ToString());
                    }
                    // Operators other than the four handled ones let every value through.
                    return true;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Compares entities by UniqueId, pairing each constraint value's Implementation.UniqueId
        /// with each supplied entity's UniqueId.
        /// </summary>
        private bool MatchCriteria<T, U>(QueryConstraint<T> constraint, IEnumerable<U> value) where T : Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObject where U : IDomainObjectImpl
        {
            if (constraint != null)
            {
                if (constraint.SetConstraintValues != null)
                {
                    // Passes if any supplied entity shares an id with the set; an empty entity
                    // list or empty set fails.
                    return value.Select<U, object>((U x) => x.UniqueId).Intersect(constraint.SetConstraintValues.Select<T, object>((T x) => x.Implementation.UniqueId)).FirstOrDefault() != null;
                }
                if (constraint.SingletonConstraintValue != null)
                {
                    return value.FirstOrDefault((U x) => x.UniqueId.Equals(constraint.SingletonConstraintValue.Implementation.UniqueId)) != null;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// ResultCriteria is read without a null check, so it must be supplied; the four checks
        /// short-circuit in order, stopping at the first that fails.
        /// </summary>
        public bool MatchResult(string matchName, string matchType, string description, IEnumerable<IImplInvolvedEntity> matchEntities, string resultId, out bool finalMatch)
        {
            finalMatch = false;
            bool flag = MatchCriteria<string>(ResultCriteria.Name, matchName) && MatchCriteria<string>(ResultCriteria.ResultType, matchType) && MatchCriteria<string>(ResultCriteria.Description, description) && MatchCriteria<InvolvedEntity, IImplInvolvedEntity>(ResultCriteria.InvolvedEntities, matchEntities);
            if (flag)
            {
                matchedResultIds.Add(resultId);
                // With Top 2, the first distinct matching id gives count 1 and no final match; a
                // second distinct id gives 2 and sets finalMatch.
                if (ResultCriteria.Top > 0 && matchedResultIds.Count >= ResultCriteria.Top)
                {
                    finalMatch = true;
                }
                // Restarts item counting so the scalar and table Top limits apply per matched
                // result.
                scalarMatchCount = 0;
                tableMatchCount = 0;
            }
            return flag;
        }

        public bool MatchScalar(string matchName, string matchType, string matchKey, string matchDescription, out bool finalMatch)
        {
            finalMatch = false;
            // Without scalar criteria no scalar matches; matchDescription takes no part in the
            // check.
            if (ScalarCriteria != null && MatchCriteria<string>(ScalarCriteria.Name, matchName) && MatchCriteria<string>(ScalarCriteria.ItemType, matchType) && MatchCriteria<string>(ScalarCriteria.DictionaryKey, matchKey))
            {
                scalarMatchCount++;
                // With Top 3, the third match within the current result sets finalMatch; Top 0 or
                // below never does.
                if (ScalarCriteria.Top > 0 && scalarMatchCount >= ScalarCriteria.Top)
                {
                    finalMatch = true;
                }
                return true;
            }
            return false;
        }

        public bool MatchTable(string matchName, string matchType, out bool finalMatch)
        {
            finalMatch = false;
            bool flag;
            if (TableCriteria != null)
            {
                flag = (MatchCriteria<string>(TableCriteria.Name, matchName) && MatchCriteria<string>(TableCriteria.ItemType, matchType));
                if (flag)
                {
                    tableMatchCount++;
                    if (TableCriteria != null && TableCriteria.Top > 0 && tableMatchCount >= TableCriteria.Top)
                    {
                        finalMatch = true;
                    }
                }
            }
            else
            {
                // Without table criteria a table still passes when vector criteria exist, so its
                // vectors can be searched; the table counter is not advanced then.
                flag = (VectorCriteria != null);
            }
            if (flag)
            {
                // Each passing table starts a fresh vector count, scoping the vector Top limit to
                // that table.
                vectorMatchCount = 0;
            }
            return flag;
        }

        public bool MatchVector(string matchName, string matchKey, out bool finalMatch)
        {
            finalMatch = false;
            // Without vector criteria no vector matches; otherwise name and dictionary key must
            // both pass.
            bool flag = VectorCriteria != null && (MatchCriteria<string>(VectorCriteria.Name, matchName) && MatchCriteria<string>(VectorCriteria.DictionaryKey, matchKey));
            if (flag)
            {
                vectorMatchCount++;
                // With Top 1, the first vector matched within the current table sets finalMatch.
                if (VectorCriteria != null && VectorCriteria.Top > 0 && vectorMatchCount >= VectorCriteria.Top)
                {
                    finalMatch = true;
                }
            }
            return flag;
        }
    }
}
