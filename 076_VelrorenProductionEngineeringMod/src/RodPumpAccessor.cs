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
    /// Contains mechanisms to create, find, update and remove instances of <see cref="RodPump">RodPump</see> domain object type.
    /// </summary>
    [Description("Facade accessor for RodPump")]
    [ExcludeFromCodeCoverage]
    public class RodPumpAccessor : Infrastructure.Toolkit.Common.Accessor<RodPump, IImplRodPump>
    {
        /// <summary>
        /// This event is raised any <see cref="RodPump">RodPump</see> domain object is created.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            // Forwarding to the base Created event keeps one handler list, whether subscribers use
            // this accessor or its base type.
            add { base.Created += value; }
            // Removal only takes effect for the delegate instance that was added.
            remove { base.Created -= value; }
        }

        /// <summary>
        /// This event is raised any <see cref="RodPump">RodPump</see> domain object is deleted.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            // RodPump deletions are reported through the base Deleted event that this wrapper
            // exposes.
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// This event is raised when the state of a <see cref="RodPump">RodPump</see> domain object is updated.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            // A handler added twice through this wrapper is called twice for each change, since
            // the base keeps one list.
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="RodPumpAccessor" /> class given a domain object host.
        /// </summary>
        /// <param name="host">Domain object host that provides context for this accessor.</param>
        private RodPumpAccessor(IDomainObjectHost host)
            : base(host)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gives all immediate specialized types for <see cref="RodPump">RodPump</see>.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            // RodPump reports no specialized types here, so its queries cover no subtypes through
            // this list.
            [ExcludeFromCodeCoverage]
            get
            {
                // A new fixed-size empty array is returned per call; callers cannot add to it.
                return new Type[0];
            }
        }

        /// <summary>
        /// Creates a new accessor instance bound to the given host.
        /// </summary>
        /// <param name="host">Host for the new accessor to be created.</param>
        /// <returns>RodPumpAccessor instance created.</returns>
        internal static RodPumpAccessor CreateAccessor(IDomainObjectHost host)
        {
            // The constructor is private, so RodPump accessors come only from here or from
            // GetFacadeAccessor.
            return new RodPumpAccessor(host);
        }

        /// <summary>
        /// Creates a new instance of <see cref="RodPumpAccessor">RodPumpAccessor</see> class.
        /// </summary>
        /// <param name="host">Host for the new accessor to be created.</param>
        /// <returns>RodPumpAccessor instance created.</returns>
        public static RodPumpAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // If the host hands back an accessor that is not a RodPumpAccessor, the cast throws
            // InvalidCastException.
            return (RodPumpAccessor)Infrastructure.Toolkit.Common.Accessor<RodPump, IImplRodPump>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Creates select query for searching <see cref="RodPump">RodPump</see> domain objects with the criteria given.
        /// </summary>
        /// <param name="dataSource">Data source used to execute the query.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <param name="parameterBindings">Array of parameters passed to the query as results of this method.</param>
        /// <returns>query instance.</returns>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // Only RodPump criteria, which include the inherited equipment filters, are accepted;
            // the returned bindings belong to this query.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Materializes an implementation for <see cref="RodPump">RodPump</see> facade domain object.
        /// </summary>
        /// <remarks>
        /// This method can be useful to create a [RodPump](./RodPump.cs.html) 
        /// from a returned value of a Database API or Data Access API.
        /// </remarks>
        /// <param name="domainObjectImpl">Implementation to materialize domain object.</param>
        /// <returns>RodPump instance facade.</returns>
        public override RodPump Materialize(IImplRodPump domainObjectImpl)
        {
            // A new RodPump facade is created per call, so reference equality between two
            // materializations of one implementation does not hold.
            return new RodPump(this, domainObjectImpl);
        }

        /// <summary>
        /// Searches for <see cref="RodPump">RodPump</see> instances on the specified data source 
        /// that meet the provided criteria.
        /// </summary>
        /// <param name="dataSource">Data source that contains instances to be selected.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <returns>
        /// Collection of RodPump instances that meet the provided criteria.
        /// </returns>
        public ICollection<RodPump> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The base runs the search; the criteria type is the only thing this overload adds.
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Searches for <see cref="RodPump">RodPump</see> instances on the specified data source 
        /// that meet the provided criteria and fills the specified properties.
        /// </summary>
        /// <param name="dataSource">Data source that contains instances to be selected.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <param name="propertyNames">Names of properties to be filled.</param>
        /// <returns>
        /// Collection of RodPump instances that meet the provided criteria.
        /// </returns>
        public ICollection<RodPump> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // Properties left out of propertyNames are not requested as filled by this call.
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Gives total number of <see cref="RodPump">RodPump</see> instances that meet the criteria specified.
        /// </summary>
        /// <param name="dataSource">Data source where instances are stored.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <returns>Number of instances found.</returns>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // Totals are returned as an int, capping what can be reported at Int32.MaxValue.
            return base.QueryCount(dataSource, criteria);
        }
        #endregion

        #region Query Criteria
        /// <summary>
        /// Contains a set of criteria that can be used to filter instances of <see cref="RodPump">RodPump</see> domain object.
        /// Each specified criterion must be met to an object to be selected.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : EquipmentAccessor.QueryCriteria
        {

            /// <summary>
            /// Gives the gas separator efficiency (0.0 to 1.0) in matched objects.
            /// </summary>
            public QueryConstraint<double> GasSeparatorEfficiency;

            /// <summary>
            /// Gives the flag to indicate if gas separator is present in matched objects.
            /// </summary>
            public QueryConstraint<bool> HasGasSeparator;

            /// <summary>
            /// Gives the flag to indicate if gas recombined in matched objects.
            /// </summary>
            public QueryConstraint<bool> HasGasRecombinedAtWellHead;

            /// <summary>
            /// Gives the nominal flow rate in matched objects.
            /// </summary>
            public QueryConstraint<double> NominalFlowRate;

            /// <summary>
            /// Gives the flag to indicate if viscosity correction used in matched objects.
            /// </summary>
            public QueryConstraint<bool> UseViscosityCorrection;

            /// <summary>
            /// Gives the max differential pressure in matched objects.
            /// </summary>
            public QueryConstraint<double> MaxDP;

            /// <summary>
            /// Gives the max power in matched objects.
            /// </summary>
            public QueryConstraint<double> MaxPower;

            /// <summary>
            /// Gives the rod diameter in matched objects.
            /// </summary>
            public QueryConstraint<double> RodDiameter;

            /// <summary>
            /// Gives the rod pump performance data basis type in matched objects.
            /// </summary>
            public QueryConstraint<RodPumpPerformanceDataBasisType> BasisType;

            /// <summary>
            /// Gives the slip coefficient in matched objects.
            /// </summary>
            public QueryConstraint<double> SlipCoefficient;

            /// <summary>
            /// Gives the pump efficiency in matched objects.
            /// </summary>
            public QueryConstraint<double> PumpEfficiency;

            /// <summary>
            /// Gives the strokes per minute in matched objects.
            /// </summary>
            public QueryConstraint<double> StrokesPerMinute;

            /// <summary>
            /// Gives the stroke length in matched objects.
            /// </summary>
            public QueryConstraint<double> StrokeLength;

            /// <summary>
            /// Gives the plunger diameter in matched objects.
            /// </summary>
            public QueryConstraint<double> PlungerDiameter;
        }
        #endregion
    }
}
