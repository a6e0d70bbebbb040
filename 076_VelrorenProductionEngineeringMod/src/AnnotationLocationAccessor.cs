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
    /// Facade accessor for AnnotationLocation
    /// </summary>
    [Description("Facade accessor for AnnotationLocation")]
    [ExcludeFromCodeCoverage]
    public class AnnotationLocationAccessor : Accessor<AnnotationLocation, IImplAnnotationLocation>
    {
        /// <summary>
        /// Defines Name and value pairs used in AnnotationLocation query
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Define  XOffset
            /// </summary>
            public QueryConstraint<double> XOffset;

            /// <summary>
            /// Define  YOffset
            /// </summary>
            public QueryConstraint<double> YOffset;

            /// <summary>
            /// Define  Collapsed
            /// </summary>
            public QueryConstraint<Boolean> Collapsed;

            /// <summary>
            /// Constructor to initialize all fields in this query criteria to its default values
            /// </summary>
            public QueryCriteria()
            {
            }
        }

        /// <summary>
        /// Raised when AnnotationLocation objects are created
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            // Subscriptions are forwarded to the base accessor, so handlers added through this
            // facade and through the base type share one invocation list.
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Raised when AnnotationLocation objects are deleted
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            // Adding or removing here changes the base Deleted event; there is no separate list
            // for AnnotationLocation.
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// Raised when AnnotationLocation objects are changed
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            // Change notifications come from the base accessor; this accessor only re-exposes the
            // event under its own type.
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        /// <summary>
        /// The constructor is private, so instances come only from GetDomainAccessor, and the
        /// facade path reaches them through the base lookup.
        /// </summary>
        private AnnotationLocationAccessor(IDomainObjectHost host) : base(host) { }

        /// <summary>
        /// Get the list of child types immediate derived from DomainObject in the same domain space as AnnotationLocation
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                // An empty array means AnnotationLocation has no derived types to include when the
                // base accessor works across subtypes.
                Type[] types = { };
                return types;
            }
        }

        /// <summary>
        /// A new accessor is built on every call; callers that need one shared instance per host go
        /// through GetFacadeAccessor.
        /// </summary>
        internal static AnnotationLocationAccessor GetDomainAccessor(IDomainObjectHost host)
        {
            return new AnnotationLocationAccessor(host);
        }

        /// <summary>
        /// Gets the facade accessor instance associated with the specified Host
        /// </summary>
        /// <param name="host">The domain object host.</param>
        /// <returns>The AnnotationLocationAccessor instance.</returns>
        public static new AnnotationLocationAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast assumes the base lookup returns the instance built by GetDomainAccessor for
            // this host; any other accessor type makes the cast throw InvalidCastException.
            return (AnnotationLocationAccessor)Accessor<AnnotationLocation, IImplAnnotationLocation>.GetFacadeAccessor(host);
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
            // The out bindings are value operands that must be bound to actual values before the
            // returned query is executed.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Creates an instance of the facade materializer over the implementation instance passed in.
        /// </summary>
        /// <param name="domainObjectImpl">The domain object implementation.</param>
        /// <returns>The facade materializer instance.</returns>
        public override AnnotationLocation Materialize(IImplAnnotationLocation domainObjectImpl)
        {
            // Every implementation instance is wrapped in a new facade tied to this accessor;
            // there is no caching or type check here.
            return new AnnotationLocation(this, domainObjectImpl);
        }

        /// <summary>
        /// Execute the query on the specific data source and return a collection of matching objects.
        /// </summary>
        /// <param name="dataSource">The data source to which to pass the query.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <returns>The collection of matching objects.</returns>
        public new ICollection<AnnotationLocation> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            // Taking the typed criteria here limits callers to AnnotationLocation constraints,
            // while the base method does the work.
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
        public new ICollection<AnnotationLocation> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // The propertyNames argument limits which property values are fetched for the returned
            // objects.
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
            // The count uses the same criteria as Query, so it matches the number of objects Query
            // would return.
            return base.QueryCount(dataSource, criteria);
        }
    }
}
