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
    /// Contains mechanisms to create, find, update and remove instances of <see cref="RelativePermeabilityPoint">RelativePermeabilityPoint</see> domain object type.
    /// </summary>
    [Description("Facade accessor for RelativePermeabilityPoint")]
    [ExcludeFromCodeCoverage]
    public class RelativePermeabilityPointAccessor : Infrastructure.Toolkit.Common.Accessor<RelativePermeabilityPoint, IImplRelativePermeabilityPoint>
    {
        /// <summary>
        /// This event is raised any <see cref="RelativePermeabilityPoint">RelativePermeabilityPoint</see> domain object is created.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            // The add and remove accessors forward to the base event, so handlers attached here
            // and handlers attached through a base-typed reference share one invocation list.
            add { base.Created += value; }
            // Removal must use the same delegate instance that was added, or the base event keeps
            // the handler and it goes on being called.
            remove { base.Created -= value; }
        }

        /// <summary>
        /// This event is raised any <see cref="RelativePermeabilityPoint">RelativePermeabilityPoint</see> domain object is deleted.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            // Deletion notifications are stored on the base event; this accessor only narrows
            // where subscribers find it.
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// This event is raised when the state of a <see cref="RelativePermeabilityPoint">RelativePermeabilityPoint</see> domain object is updated.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            // Forwarding keeps a single source of change notifications, so a handler added twice
            // is called twice per change.
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="RelativePermeabilityPointAccessor" /> class given a domain object host.
        /// </summary>
        /// <param name="host">Domain object host that provides context for this accessor.</param>
        private RelativePermeabilityPointAccessor(IDomainObjectHost host)
            : base(host)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gives all immediate specialized types for <see cref="RelativePermeabilityPoint">RelativePermeabilityPoint</see>.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            // An empty array here means no specialized types are reported for
            // RelativePermeabilityPoint.
            [ExcludeFromCodeCoverage]
            get
            {
                // A fresh zero-length array is returned on each call, so callers cannot change a
                // shared list; it is fixed size and Add throws NotSupportedException.
                return new Type[0];
            }
        }

        /// <summary>
        /// Creates a new accessor instance bound to the given host.
        /// </summary>
        /// <param name="host">Host for the new accessor to be created.</param>
        /// <returns>RelativePermeabilityPointAccessor instance created.</returns>
        internal static RelativePermeabilityPointAccessor CreateAccessor(IDomainObjectHost host)
        {
            // This is the only path to the private constructor, which keeps construction inside
            // the assembly.
            return new RelativePermeabilityPointAccessor(host);
        }

        /// <summary>
        /// Creates a new instance of <see cref="RelativePermeabilityPointAccessor">RelativePermeabilityPointAccessor</see> class.
        /// </summary>
        /// <param name="host">Host for the new accessor to be created.</param>
        /// <returns>RelativePermeabilityPointAccessor instance created.</returns>
        public static RelativePermeabilityPointAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The base factory returns the general accessor type, so the cast throws
            // InvalidCastException if the host yields an accessor of another type.
            return (RelativePermeabilityPointAccessor)Infrastructure.Toolkit.Common.Accessor<RelativePermeabilityPoint, IImplRelativePermeabilityPoint>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Creates select query for searching <see cref="RelativePermeabilityPoint">RelativePermeabilityPoint</see> domain objects with the criteria given.
        /// </summary>
        /// <param name="dataSource">Data source used to execute the query.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <param name="parameterBindings">Array of parameters passed to the query as results of this method.</param>
        /// <returns>query instance.</returns>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // The typed criteria parameter limits callers to RelativePermeabilityPoint filters;
            // the bindings returned through parameterBindings belong to this query and must travel
            // with it.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Materializes an implementation for <see cref="RelativePermeabilityPoint">RelativePermeabilityPoint</see> facade domain object.
        /// </summary>
        /// <remarks>
        /// This method can be useful to create a [RelativePermeabilityPoint](./RelativePermeabilityPoint.cs.html) 
        /// from a returned value of a Database API or Data Access API.
        /// </remarks>
        /// <param name="domainObjectImpl">Implementation to materialize domain object.</param>
        /// <returns>RelativePermeabilityPoint instance facade.</returns>
        public override RelativePermeabilityPoint Materialize(IImplRelativePermeabilityPoint domainObjectImpl)
        {
            // Each call wraps the implementation in a new facade bound to this accessor, so two
            // calls on the same implementation give two distinct references.
            return new RelativePermeabilityPoint(this, domainObjectImpl);
        }

        /// <summary>
        /// Searches for <see cref="RelativePermeabilityPoint">RelativePermeabilityPoint</see> instances on the specified data source 
        /// that meet the provided criteria.
        /// </summary>
        /// <param name="dataSource">Data source that contains instances to be selected.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <returns>
        /// Collection of RelativePermeabilityPoint instances that meet the provided criteria.
        /// </returns>
        public ICollection<RelativePermeabilityPoint> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            // This overload only narrows the criteria type and returns whatever collection the
            // base produces.
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Searches for <see cref="RelativePermeabilityPoint">RelativePermeabilityPoint</see> instances on the specified data source 
        /// that meet the provided criteria and fills the specified properties.
        /// </summary>
        /// <param name="dataSource">Data source that contains instances to be selected.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <param name="propertyNames">Names of properties to be filled.</param>
        /// <returns>
        /// Collection of RelativePermeabilityPoint instances that meet the provided criteria.
        /// </returns>
        public ICollection<RelativePermeabilityPoint> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // Only the named properties are requested as filled; other properties of the returned
            // objects are not covered by this call.
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Gives total number of <see cref="RelativePermeabilityPoint">RelativePermeabilityPoint</see> instances that meet the criteria specified.
        /// </summary>
        /// <param name="dataSource">Data source where instances are stored.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <returns>Number of instances found.</returns>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The count is an int, so a total above Int32.MaxValue cannot be represented here.
            return base.QueryCount(dataSource, criteria);
        }
        #endregion

        #region Query Criteria
        /// <summary>
        /// Contains a set of criteria that can be used to filter instances of <see cref="RelativePermeabilityPoint">RelativePermeabilityPoint</see> domain object.
        /// Each specified criterion must be met to an object to be selected.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {

            /// <summary>
            /// Gives water saturation value for matched objects.
            /// </summary>
            public QueryConstraint<double> WaterSaturation;

            /// <summary>
            /// Gives relative permeability for oil for matched objects.
            /// </summary>
            public QueryConstraint<double> RelativePermeabilityOil;

            /// <summary>
            /// Gives relative permeability for water for matched objects.
            /// </summary>
            public QueryConstraint<double> RelativePermeabilityWater;

            /// <summary>
            /// Gives the darcy completion model used for matched objects.
            /// </summary>
            public QueryConstraint<DarcyCompletionModel> DarcyCompletionModel;
        }
        #endregion
    }
}
