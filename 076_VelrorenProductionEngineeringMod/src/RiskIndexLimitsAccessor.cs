namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Velroren.Production.Engineering.Model;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Common.Diagnostics;

    /// <summary>
    /// Contains mechanisms to create, find, update and remove instances of <see cref="RiskIndexLimits">RiskIndexLimits</see> domain object type.
    /// </summary>
    [Description("Facade accessor for RiskIndexLimits")]
    [ExcludeFromCodeCoverage]
    public class RiskIndexLimitsAccessor : Infrastructure.Toolkit.Common.Accessor<RiskIndexLimits, IImplRiskIndexLimits>
    {
        /// <summary>
        /// This event is raised any <see cref="RiskIndexLimits">RiskIndexLimits</see> domain object is created.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            // The event is declared with new and forwards to the base Created event, so
            // subscribers here and on the base see the same notifications.
            add { base.Created += value; }
            // Pass the same delegate that was added, or the base event keeps calling it.
            remove { base.Created -= value; }
        }

        /// <summary>
        /// This event is raised any <see cref="RiskIndexLimits">RiskIndexLimits</see> domain object is deleted.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            // Deletion handlers for RiskIndexLimits are held by the base Deleted event.
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// This event is raised when the state of a <see cref="RiskIndexLimits">RiskIndexLimits</see> domain object is updated.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            // Shared storage with the base means a handler added twice is called twice per change.
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="RiskIndexLimitsAccessor" /> class given a domain object host.
        /// </summary>
        /// <param name="host">Domain object host that provides context for this accessor.</param>
        private RiskIndexLimitsAccessor(IDomainObjectHost host)
            : base(host)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gives all immediate specialized types for <see cref="RiskIndexLimits">RiskIndexLimits</see>.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            // An empty result means RiskIndexLimits reports no specialized types.
            [ExcludeFromCodeCoverage]
            get
            {
                // Each call returns a new zero-length array, which is fixed size, so Add throws
                // NotSupportedException.
                return new Type[0];
            }
        }

        /// <summary>
        /// Creates a new accessor instance bound to the given host.
        /// </summary>
        /// <param name="host">Host for the new accessor to be created.</param>
        /// <returns>RiskIndexLimitsAccessor instance created.</returns>
        internal static RiskIndexLimitsAccessor CreateAccessor(IDomainObjectHost host)
        {
            // This factory is the in-assembly route to the private constructor.
            return new RiskIndexLimitsAccessor(host);
        }

        /// <summary>
        /// Creates a new instance of <see cref="RiskIndexLimitsAccessor">RiskIndexLimitsAccessor</see> class.
        /// </summary>
        /// <param name="host">Host for the new accessor to be created.</param>
        /// <returns>RiskIndexLimitsAccessor instance created.</returns>
        public static RiskIndexLimitsAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The base factory's result is cast to the concrete type; any other accessor type
            // throws InvalidCastException.
            return (RiskIndexLimitsAccessor)Infrastructure.Toolkit.Common.Accessor<RiskIndexLimits, IImplRiskIndexLimits>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Creates select query for searching <see cref="RiskIndexLimits">RiskIndexLimits</see> domain objects with the criteria given.
        /// </summary>
        /// <param name="dataSource">Data source used to execute the query.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <param name="parameterBindings">Array of parameters passed to the query as results of this method.</param>
        /// <returns>query instance.</returns>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // Criteria are restricted to RiskIndexLimits filters; the bindings returned must be
            // supplied together with the returned query.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Materializes an implementation for <see cref="RiskIndexLimits">RiskIndexLimits</see> facade domain object.
        /// </summary>
        /// <remarks>
        /// This method can be useful to create a [RiskIndexLimits](./RiskIndexLimits.cs.html) 
        /// from a returned value of a Database API or Data Access API.
        /// </remarks>
        /// <param name="domainObjectImpl">Implementation to materialize domain object.</param>
        /// <returns>RiskIndexLimits instance facade.</returns>
        public override RiskIndexLimits Materialize(IImplRiskIndexLimits domainObjectImpl)
        {
            // Each call creates a separate RiskIndexLimits facade bound to this accessor, even for
            // an implementation already wrapped.
            return new RiskIndexLimits(this, domainObjectImpl);
        }

        /// <summary>
        /// Searches for <see cref="RiskIndexLimits">RiskIndexLimits</see> instances on the specified data source 
        /// that meet the provided criteria.
        /// </summary>
        /// <param name="dataSource">Data source that contains instances to be selected.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <returns>
        /// Collection of RiskIndexLimits instances that meet the provided criteria.
        /// </returns>
        public ICollection<RiskIndexLimits> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            // This typed wrapper returns the base search result unchanged.
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Searches for <see cref="RiskIndexLimits">RiskIndexLimits</see> instances on the specified data source 
        /// that meet the provided criteria and fills the specified properties.
        /// </summary>
        /// <param name="dataSource">Data source that contains instances to be selected.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <param name="propertyNames">Names of properties to be filled.</param>
        /// <returns>
        /// Collection of RiskIndexLimits instances that meet the provided criteria.
        /// </returns>
        public ICollection<RiskIndexLimits> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // Only the named properties are requested as filled on the returned objects.
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Gives total number of <see cref="RiskIndexLimits">RiskIndexLimits</see> instances that meet the criteria specified.
        /// </summary>
        /// <param name="dataSource">Data source where instances are stored.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <returns>Number of instances found.</returns>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The count is an int, so totals above Int32.MaxValue cannot be returned.
            return base.QueryCount(dataSource, criteria);
        }
        #endregion

        #region Query Criteria
        /// <summary>
        /// Contains a set of criteria that can be used to filter instances of <see cref="RiskIndexLimits">RiskIndexLimits</see> domain object.
        /// Each specified criterion must be met to an object to be selected.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {

            /// <summary>
            /// Gives negligible limit given as a double from 0.0 to 1.0 for matched objects.
            /// </summary>
            public QueryConstraint<double> Negligible;

            /// <summary>
            /// Gives low limit given as a double from 0.0 to 1.0 for matched objects.
            /// </summary>
            public QueryConstraint<double> Low;

            /// <summary>
            /// Gives moderate limit given as a double from 0.0 to 1.0 for matched objects.
            /// </summary>
            public QueryConstraint<double> Moderate;

            /// <summary>
            /// Gives high limit given as a double from 0.0 to 1.0 for matched objects.
            /// </summary>
            public QueryConstraint<double> High;
        }
        #endregion
    }
}
