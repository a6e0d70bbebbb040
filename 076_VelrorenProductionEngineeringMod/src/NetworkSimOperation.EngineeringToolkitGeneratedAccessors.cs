namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    /// <summary>
    /// Facade accessor for <see cref="NetworkSimOperation"/>
    /// </summary>
    [System.ComponentModel.Description("Facade accessor for NetworkSimOperation")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class NetworkSimOperationAccessor
      : Accessor<NetworkSimOperation, IImplNetworkSimOperation>
    {
        #region Constructors, Destructor, and Finalizer

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkSimOperationAccessor"/> class.
        /// </summary>
        private NetworkSimOperationAccessor(IDomainObjectHost host)
          : base(host)
        {
        }

        /// <summary>
        /// Creates a facade accessor for the <see cref="NetworkSimOperation"/> class.
        /// </summary>
        internal static NetworkSimOperationAccessor Create(IDomainObjectHost host)
        {
            // The constructor is private, so this factory and GetFacadeAccessor are the only ways
            // to get an instance; each call builds a new accessor for the host.
            return new NetworkSimOperationAccessor(host);
        }

        #endregion

        /// <summary>
        /// Get the sub-types of this type that are created when facade accessors are created.
        /// </summary>
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes
        {
            get
            {
                // With an empty list, creating this accessor creates no accessors for subtypes of
                // NetworkSimOperation.
                return new System.Type[]{
                };
            }
        }

        /// <summary>
        /// Event handlers for Created, Deleted, and Changed
        /// </summary>
        public event System.EventHandler<DomainObjectEventGroup> Created
        {
            add
            {
                // Forwards to the base Created event, so subscribing here or on the base type is
                // the same subscription.
                base.Created += value;
            }
            remove
            {
                base.Created -= value;
            }
        }

        /// <summary>
        /// Forwards to the base Deleted event; the handler gets a DomainObjectEventGroup.
        /// </summary>
        public event System.EventHandler<DomainObjectEventGroup> Deleted
        {
            add
            {
                base.Deleted += value;
            }
            remove
            {
                base.Deleted -= value;
            }
        }

        /// <summary>
        /// Forwards to the base Changed event, pairing add and remove the same way.
        /// </summary>
        public event System.EventHandler<DomainObjectEventGroup> Changed
        {
            add
            {
                base.Changed += value;
            }
            remove
            {
                base.Changed -= value;
            }
        }

        #region Static Factory

        public static NetworkSimOperationAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            // The cast through object lets the generic base result become this subclass; it throws
            // if the host holds an accessor of another type.
            return (NetworkSimOperationAccessor)(object)Accessor<NetworkSimOperation, IImplNetworkSimOperation>.GetFacadeAccessor(host);
        }

        #endregion

        #region Experimental/Transient Methods
        /// <summary>
        /// Returns the query based on the specified criteria object.
        /// </summary>
        /// <param name="dataSource">Source of the objects to be loaded based on the query</param>
        /// <param name="criteria">Object containing all of the constraints for the query</param>
        /// <param name="parameterBindings">The parameters that need to be bound</param>
        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQuery(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, NetworkSimOperationAccessor.QueryCriteria criteria, out Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings)
        {
            // Pass the parameterBindings values along with the returned query, since it cannot run
            // correctly without them.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Transform the domain object implementation to a domain object facade.
        /// </summary>
        public override NetworkSimOperation Materialize(IImplNetworkSimOperation domainObjectImpl)
        {
            // The facade keeps this accessor and the implementation, which must also be an
            // IDomainObjectImpl for the cast to work.
            return new NetworkSimOperation(this, (Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)domainObjectImpl);
        }
        #endregion

        public System.Collections.Generic.ICollection<NetworkSimOperation> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, NetworkSimOperationAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Loads only the properties named in propertyNames for each matching object.
        /// </summary>
        public System.Collections.Generic.ICollection<NetworkSimOperation> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, NetworkSimOperationAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary><!-- Accessor.QueryCount: NetworkSimOperationAccessor.QueryCriteria -->
        /// Returns the domain object count that satisfy the QueryCriteria
        /// </summary>
        /// <param name="dataSource">Source of the objects based on the query</param>
        /// <param name="criteria">Criteria for loading objects</param>
        /// <returns>Number of objects that satisfy the criteria</returns>
        public int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, NetworkSimOperationAccessor.QueryCriteria criteria)
        {
            // Uses the same criteria handling as Query, so the count matches the number of objects
            // Query would return.
            return base.QueryCount(dataSource, criteria);
        }

        /// <summary>
        /// NetworkSimOperationAccessor.QueryCriteria defines set of <see cref="QueryConstraint{TValue}"/> for 
        /// any/all properties associated with types specified. This class is used as input to
        /// GetQuery method defined in <see cref="NetworkSimOperationAccessor"/> 
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : OperationAccessor.QueryCriteria
        {
            #region Instance Fields
            /// <summary>
            /// Adds one filter on top of those inherited from OperationAccessor.QueryCriteria.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> UseSurfaceBoundaryConditions;
            #endregion

            #region Constructors and Finalizers
            /// <summary>
            /// No field is set, so a new criteria leaves UseSurfaceBoundaryConditions null.
            /// </summary>
            public QueryCriteria()
            {
            }
            #endregion
        }
    }
}
