namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    /// <summary>
    /// Facade accessor for <see cref="NetworkDiagramLayerProperty"/>
    /// </summary>
    [System.ComponentModel.Description("Facade accessor for NetworkDiagramLayerProperty")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class NetworkDiagramLayerPropertyAccessor
      : Accessor<NetworkDiagramLayerProperty, IImplNetworkDiagramLayerProperty>
    {
        #region Constructors, Destructor, and Finalizer

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkDiagramLayerPropertyAccessor"/> class.
        /// </summary>
        private NetworkDiagramLayerPropertyAccessor(IDomainObjectHost host)
          : base(host)
        {
        }

        /// <summary>
        /// Creates a facade accessor for the <see cref="NetworkDiagramLayerProperty"/> class.
        /// </summary>
        internal static NetworkDiagramLayerPropertyAccessor Create(IDomainObjectHost host)
        {
            // The constructor is private, so this factory and the base class's GetFacadeAccessor
            // are the only ways to get an instance; each call builds a new accessor bound to the
            // given host.
            return new NetworkDiagramLayerPropertyAccessor(host);
        }

        #endregion

        /// <summary>
        /// Get the sub-types of this type that are created when facade accessors are created.
        /// </summary>
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes
        {
            get
            {
                // The list is empty, so no accessors for subtypes are created along with this one;
                // a new subtype of NetworkDiagramLayerProperty must be listed here to get one.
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
                // The event only forwards to the base class event, so a handler added here is the
                // same subscription as one added through the base type, and removing it from
                // either side removes it from both.
                base.Created += value;
            }
            remove
            {
                base.Created -= value;
            }
        }

        /// <summary>
        /// Forwards to the base Deleted event; handlers receive a DomainObjectEventGroup rather
        /// than a single object.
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
        /// Forwards to the base Changed event, with the same add and remove pairing as Created.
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

        public static NetworkDiagramLayerPropertyAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            // The base lookup returns the generic accessor type, and the cast through object is
            // needed because C# will not convert it straight to this subclass; the cast throws if
            // the host gives back an accessor of another type.
            return (NetworkDiagramLayerPropertyAccessor)(object)Accessor<NetworkDiagramLayerProperty, IImplNetworkDiagramLayerProperty>.GetFacadeAccessor(host);
        }

        #endregion

        #region Experimental/Transient Methods
        /// <summary>
        /// Returns the query based on the specified criteria object.
        /// </summary>
        /// <param name="dataSource">Source of the objects to be loaded based on the query</param>
        /// <param name="criteria">Object containing all of the constraints for the query</param>
        /// <param name="parameterBindings">The parameters that need to be bound</param>
        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQuery(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, NetworkDiagramLayerPropertyAccessor.QueryCriteria criteria, out Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings)
        {
            // The out array gives the values that must be bound to the returned query's parameters
            // before it is run, so keep the two together.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Transform the domain object implementation to a domain object facade.
        /// </summary>
        public override NetworkDiagramLayerProperty Materialize(IImplNetworkDiagramLayerProperty domainObjectImpl)
        {
            // Every facade wraps this accessor and the implementation object; the cast assumes the
            // implementation also implements IDomainObjectImpl.
            return new NetworkDiagramLayerProperty(this, (Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)domainObjectImpl);
        }
        #endregion

        /// <summary>
        /// Returns typed facades for the objects that match the criteria, leaving all loading to
        /// the base class.
        /// </summary>
        public System.Collections.Generic.ICollection<NetworkDiagramLayerProperty> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, NetworkDiagramLayerPropertyAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// The propertyNames array lets the caller limit the query to the named properties.
        /// </summary>
        public System.Collections.Generic.ICollection<NetworkDiagramLayerProperty> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, NetworkDiagramLayerPropertyAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary><!-- Accessor.QueryCount: NetworkDiagramLayerPropertyAccessor.QueryCriteria -->
        /// Returns the domain object count that satisfy the QueryCriteria
        /// </summary>
        /// <param name="dataSource">Source of the objects based on the query</param>
        /// <param name="criteria">Criteria for loading objects</param>
        /// <returns>Number of objects that satisfy the criteria</returns>
        public int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, NetworkDiagramLayerPropertyAccessor.QueryCriteria criteria)
        {
            // Counts through the same criteria as Query, so the two agree on which objects match.
            return base.QueryCount(dataSource, criteria);
        }

        /// <summary>
        /// NetworkDiagramLayerPropertyAccessor.QueryCriteria defines set of <see cref="QueryConstraint{TValue}"/> for 
        /// any/all properties associated with types specified. This class is used as input to
        /// GetQuery method defined in <see cref="NetworkDiagramLayerPropertyAccessor"/> 
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelPropertyAccessor.QueryCriteria
        {
            #region Instance Fields
            /// <summary>
            /// IsVisible - Indicates whether the visible flag is checked.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<bool> IsVisible;
            /// <summary>
            /// LayerType - Indicates layer type.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<NetworkLayerType> LayerType;
            #endregion

            #region Constructors and Finalizers
            /// <summary>
            /// A new criteria sets no constraint fields, and IsVisible and LayerType start as null.
            /// </summary>
            public QueryCriteria()
            {
            }
            #endregion
        }
    }
}
