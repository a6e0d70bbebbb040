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
    /// Facade accessor for BackPressureCompletionModel
    /// </summary>
    [Description("Facade accessor for BackPressureCompletionModel")]
    [ExcludeFromCodeCoverage]
    public class BackPressureCompletionModelAccessor : Accessor<BackPressureCompletionModel, IImplBackPressureCompletionModel>
    {
        /// <summary>
        /// Defines Name and value pairs used in BackPressureCompletionModel query
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : CompletionModelAccessor.QueryCriteria
        {
            /// <summary>
            /// Define  ConstantC
            /// </summary>
            public QueryConstraint<Double> ConstantC;

            /// <summary>
            /// Define  SlopeN
            /// </summary>
            public QueryConstraint<Double> SlopeN;

            /// <summary>
            /// Constructor to initialize all fields in this query criteria to its default values
            /// </summary>
            public QueryCriteria()
            {
            }
        }

        /// <summary>
        /// Raised when BackPressureCompletionModel objects are created
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            // Subscriptions are forwarded to the base accessor's Created event, so there is no
            // separate list here.
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Raised when BackPressureCompletionModel objects are deleted
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            // Delete notifications come from the base accessor and are only re-exposed here.
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// Raised when BackPressureCompletionModel objects are changed
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            // Change handlers are stored on the base accessor.
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        /// <summary>
        /// The constructor is private, so construction goes only through GetDomainAccessor.
        /// </summary>
        private BackPressureCompletionModelAccessor(IDomainObjectHost host) : base(host) { }

        /// <summary>
        /// Get the list of child types immediate derived from DomainObject in the same domain space as BackPressureCompletionModel
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                // No subtypes are listed, so queries for this model return only
                // BackPressureCompletionModel objects.
                Type[] types = { };
                return types;
            }
        }

        /// <summary>
        /// A new accessor is built on each call; the shared per-host instance comes from
        /// GetFacadeAccessor.
        /// </summary>
        internal static BackPressureCompletionModelAccessor GetDomainAccessor(IDomainObjectHost host)
        {
            return new BackPressureCompletionModelAccessor(host);
        }

        /// <summary>
        /// Gets the facade accessor instance associated with the specified Host
        /// </summary>
        /// <param name="host">The domain object host.</param>
        /// <returns>The BackPressureCompletionModelAccessor instance.</returns>
        public static new BackPressureCompletionModelAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast throws InvalidCastException if the host's registered accessor is not a
            // BackPressureCompletionModelAccessor.
            return (BackPressureCompletionModelAccessor)Accessor<BackPressureCompletionModel, IImplBackPressureCompletionModel>.GetFacadeAccessor(host);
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
            // The criteria inherit the CompletionModel constraints and add ConstantC and SlopeN;
            // the out bindings must be bound before the query runs.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Creates an instance of the facade materializer over the implementation instance passed in.
        /// </summary>
        /// <param name="domainObjectImpl">The domain object implementation.</param>
        /// <returns>The facade materializer instance.</returns>
        public override BackPressureCompletionModel Materialize(IImplBackPressureCompletionModel domainObjectImpl)
        {
            // Each implementation instance is wrapped in a new facade tied to this accessor.
            return new BackPressureCompletionModel(this, domainObjectImpl);
        }

        /// <summary>
        /// Execute the query on the specific data source and return a collection of matching objects.
        /// </summary>
        /// <param name="dataSource">The data source to which to pass the query.</param>
        /// <param name="criteria">The query criteria.</param>
        /// <returns>The collection of matching objects.</returns>
        public new ICollection<BackPressureCompletionModel> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The typed overload delegates to the base accessor for execution.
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
        public new ICollection<BackPressureCompletionModel> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // Only the named properties are fetched for each result.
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
            // The count uses the same criteria as Query.
            return base.QueryCount(dataSource, criteria);
        }
    }
}
