using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade accessor for ArrayDimension
    /// </summary>
    [Description("Facade accessor for ArrayDimension")]
    [ExcludeFromCodeCoverage]
    public class ArrayDimensionAccessor : Accessor<ArrayDimension, IImplArrayDimension>
    {
        /// <summary>
        /// Defines Name and value pairs used in ArrayDimension query
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : AbstractQueryCriteria
        {
            /// <summary>
            /// Define  Id
            /// </summary>
            public QueryConstraint<Int32> Id;

            /// <summary>
            /// Define  InsertUser
            /// </summary>
            public QueryConstraint<String> InsertUser;

            /// <summary>
            /// Define  InsertDate
            /// </summary>
            public QueryConstraint<DateTime> InsertDate;

            /// <summary>
            /// Define  UpdateUser
            /// </summary>
            public QueryConstraint<String> UpdateUser;

            /// <summary>
            /// Define  UpdateDate
            /// </summary>
            public QueryConstraint<DateTime> UpdateDate;

            /// <summary>
            /// Define  Name
            /// </summary>
            public QueryConstraint<string> Name;

            /// <summary>
            /// Define  Index
            /// </summary>
            public QueryConstraint<Int32> Index;

            /// <summary>
            /// Define  DictionaryKey
            /// </summary>
            public QueryConstraint<string> DictionaryKey;

            /// <summary>
            /// Define  Description
            /// </summary>
            public QueryConstraint<String> Description;

            /// <summary>
            /// Define  Measurement
            /// </summary>
            public QueryConstraint<String> Measurement;

            /// <summary>
            /// Define  TabularDataItem
            /// </summary>
            public QueryConstraint<TabularDataItem> TabularDataItem;

            /// <summary>
            /// Constructor to initialize all fields in this query criteria to its default values
            /// </summary>
            public QueryCriteria()
            {
            }
        }

        /// <summary>
        /// Raised when ArrayDimension objects are created
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            // Subscriptions are forwarded to the base accessor, so handlers added through this
            // facade and through the base type share one list.
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Raised when ArrayDimension objects are deleted
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            // Adding or removing here changes the base Deleted event directly.
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// Raised when ArrayDimension objects are changed
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            // Change notifications are raised by the base accessor; this member only re-exposes
            // them under ArrayDimensionAccessor.
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        /// <summary>
        /// The constructor is private; instances are created only through GetDomainAccessor.
        /// </summary>
        private ArrayDimensionAccessor(IDomainObjectHost host) : base(host) { }

        /// <summary>
        /// Get the list of child types immediate derived from DomainObject in the same domain space as ArrayDimension
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                // ArrayDimension has no listed subtypes, so queries cover this type alone.
                Type[] types = { };
                return types;
            }
        }

        /// <summary>
        /// Each call returns a fresh accessor for the host; the shared instance is reached through
        /// GetFacadeAccessor.
        /// </summary>
        internal static ArrayDimensionAccessor GetDomainAccessor(IDomainObjectHost host)
        {
            return new ArrayDimensionAccessor(host);
        }

        /// <summary>
        /// Gets the facade accessor instance associated with the specified Host
        /// </summary>
        /// <param name="host">The domain object host.</param>
        /// <returns>The ArrayDimensionAccessor instance.</returns>
        public static new ArrayDimensionAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast succeeds only if the base lookup holds an ArrayDimensionAccessor for this
            // host, otherwise InvalidCastException is thrown.
            return (ArrayDimensionAccessor)Accessor<ArrayDimension, IImplArrayDimension>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Get a query with parameter binding using value operand
        /// </summary>
        /// <param name="dataSource">the data source to be queried</param>
        /// <param name="criteria">the query criteria</param>
        /// <param name="parameterBindings"> the out property which will contain the value operands which represent
        ///                                 query parameters and should be bound to actual parameter values before
        ///                                 executing the query</param>
        /// <returns>a query based on the input criteria</returns>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // The criteria can include audit fields and the owning TabularDataItem; each
            // constraint that is set becomes a parameter in parameterBindings.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Creates an instance of the facade materializer over the implementation instance passed in.
        /// </summary>
        /// <param name="domainObjectImpl">The domain object implementation.</param>
        /// <returns>The facade materializer instance.</returns>
        public override ArrayDimension Materialize(IImplArrayDimension domainObjectImpl)
        {
            // Each implementation instance gets a new ArrayDimension facade bound to this
            // accessor.
            return new ArrayDimension(this, domainObjectImpl);
        }

        /// <summary>
        /// Execute the query on the specific data source and return a collection of matching objects.
        /// </summary>
        /// <param name="dataSource">The data source to which to pass the query.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <returns>The collection of matching objects.</returns>
        public new ICollection<ArrayDimension> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The typed overload limits callers to ArrayDimension criteria; the base method runs
            // the query.
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Execute the query on the specific data source and return a collection of matching objects
        /// with the property values of the specified property names.
        /// </summary>
        /// <param name="dataSource">The data source to which to pass the query.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <param name="propertyNames">The property names whose data to retrieve.</param>
        /// <returns>The collection of matching result.</returns>
        public new ICollection<ArrayDimension> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // Only the listed property names are loaded for the matched objects.
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Returns the count of objects matching the supplied criteria in the data source.
        /// </summary>
        /// <param name="dataSource">The data source to which to pass the query.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <returns>The count of matches.</returns>
        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The same criteria are used as in Query, so the count agrees with the Query result.
            return base.QueryCount(dataSource, criteria);
        }
    }
}
