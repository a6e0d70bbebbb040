using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Security;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    /// <summary>
    /// The abstract base class for all queries constraints. All query constraints must inherit from this base class.
    /// </summary>
    public abstract class QueryConstraint
    {

        /// <summary>
        /// One factory instance is shared by every constraint subclass and created when the type is
        /// initialized.
        /// </summary>
        private static readonly IStructuredQueryFactory ms_StarfishQueryFactory = new StructuredQueryFactory();

        /// <summary>
        /// The Starfish standard Query Factory
        /// </summary>
        public static IStructuredQueryFactory StarfishQueryFactory
        {
            get
            {
                return ms_StarfishQueryFactory;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryConstraint"/> class.
        /// </summary>
        protected QueryConstraint()
        {
        }
    }
}

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    using global::System.Collections.Generic;

    /// <summary>
    /// A query criterion on one property: the property must equal the value, or one of the values.
    /// </summary>
    public class QueryConstraint<T> : QueryConstraint
    {
        public QueryConstraint(T value)
        {
            Values = new List<T> { value };
            Operator = PredicateOperator.EQUAL_TO;
        }

        public QueryConstraint(IEnumerable<T> values)
        {
            SetConstraintValues = new QueryConstraintValues<T>(values);
            Values = SetConstraintValues;
            Operator = PredicateOperator.IN;
        }

        // A test without a value, such as IS_NULL or IS_NOT_NULL.
        public QueryConstraint(PredicateOperator predicateOperator)
        {
            Values = new List<T>();
            Operator = predicateOperator;
        }

        /// <summary>A test that the value is not set.</summary>
        public static QueryConstraint<T> IsNull()
        {
            return new QueryConstraint<T>(PredicateOperator.IS_NULL);
        }

        public static implicit operator QueryConstraint<T>(T value)
        {
            return new QueryConstraint<T>(value);
        }

        public IList<T> Values { get; }

        public PredicateOperator Operator { get; set; }

        // What the domain model's query processors read: one value is matched with EQUAL_TO,
        // a set of values with IN.
        public T SingletonConstraintValue => SetConstraintValues != null || Values.Count == 0 ? default(T) : Values[0];

        public QueryConstraintValues<T> SetConstraintValues { get; }

        public bool IsCaseInsensitive { get; set; }

        public Ordering Ordering { get; set; }

        public int OrderRank { get; set; }
    }

    /// <summary>
    /// The values of a set constraint. The domain model's query processors read them both as a list
    /// (<c>(List&lt;bool&gt;)</c>) and as an array (<c>(double[])</c>): a list that converts to an
    /// array, null staying null.
    /// </summary>
    public class QueryConstraintValues<T> : List<T>
    {
        public QueryConstraintValues(IEnumerable<T> values) : base(values)
        {
        }

        public static explicit operator T[](QueryConstraintValues<T> values)
        {
            return values?.ToArray();
        }
    }
}
