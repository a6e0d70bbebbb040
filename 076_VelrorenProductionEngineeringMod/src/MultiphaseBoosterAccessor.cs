namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    
    /// <summary>
    /// Facade accessor for MultiphaseBooster
    /// </summary>
    [ExcludeFromCodeCoverage()]
    [Description("Facade accessor for MultiphaseBooster")]
    public partial class MultiphaseBoosterAccessor : Accessor<MultiphaseBooster, IImplMultiphaseBooster>
    {
        
        /// <summary>
        /// Prime given facade objects for given properties.
        /// </summary>
        /// <param name="objects">The collection of facade objects to prime</param>
        /// <param name="properties">The properties to prime, specify RefType1.Prop1,Prop2;RefType2.Prop3,Prop4</param>
        public static void Prime(IEnumerable<MultiphaseBooster> objects, List<string> properties)
        {
            // Priming runs inside the scope returned by StartPriming, and disposing that scope
            // ends it even when PrimeProperties throws.
            using (FacadeAccessor.StartPriming())
            {
                // The property list is copied to an array, so a null list throws here before
                // anything is primed.
                FacadeAccessor.PrimeProperties(objects, properties.ToArray());
            }
        }
        
        /// <summary>
        /// Hides the base event with the same signature, and the accessors forward straight to it,
        /// so a handler added through either the base type or this type is raised by the same
        /// source.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            add
            {
                base.Created += value;
            }
            remove
            {
                base.Created -= value;
            }
        }
        
        public new event EventHandler<DomainObjectEventGroup> Deleted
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
        
        public new event EventHandler<DomainObjectEventGroup> Changed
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
        
        /// <summary>
        /// The constructor is private, so instances come only from CreateAccessor, which the
        /// hosting layer can call because it is internal.
        /// </summary>
        private MultiphaseBoosterAccessor(IDomainObjectHost host) : 
                base(host)
        {
        }
        
        /// <summary>
        /// Returns an empty list, which means no type derives directly from MultiphaseBooster. A
        /// new array is allocated on each read, so callers cannot change any shared state through
        /// it.
        /// </summary>
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes
        {
            get
            {
                return new System.Type[0];
            }
        }
        
        internal static MultiphaseBoosterAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new MultiphaseBoosterAccessor(host);
        }
        
        /// <summary>
        /// Gets an Accessor for the given host# The type
        /// of the Accessor returned depends on the host's domain model
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        public static new MultiphaseBoosterAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast assumes the base lookup returns a MultiphaseBoosterAccessor for this host;
            // if it returns any other accessor type, the cast throws InvalidCastException.
            return ((MultiphaseBoosterAccessor)(Accessor<MultiphaseBooster, IImplMultiphaseBooster>.GetFacadeAccessor(host)));
        }
        
        /// <summary>
        /// Gets the query for MultiphaseBoosters matching the given criteria.
        /// </summary>
        /// <returns>The query with the subtype columns.</returns>
        public new ISelectQuery GetQuery(INuDataSource dataSource, MultiphaseBoosterAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        
        /// <summary>
        /// Wraps the implementation object in a new facade tied to this accessor, and each call
        /// creates a separate wrapper.
        /// </summary>
        public override MultiphaseBooster Materialize(IImplMultiphaseBooster domainObjectImpl)
        {
            return new MultiphaseBooster(this, domainObjectImpl);
        }
        
        public ICollection<MultiphaseBooster> Query(INuDataSource dataSource, MultiphaseBoosterAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        
        /// <summary>
        /// propertyNames is passed to the base unchanged, and it limits which properties the base
        /// query loads.
        /// </summary>
        public ICollection<MultiphaseBooster> Query(INuDataSource dataSource, MultiphaseBoosterAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        /// <summary>
        /// Counts with the same criteria as Query, so the count and the rows stay consistent for a
        /// given data source.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, MultiphaseBoosterAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        
        /// <summary>
        /// Criteria for querying MultiphaseBoosters.
        /// </summary>
        [ExcludeFromCodeCoverage()]
        public partial class QueryCriteria : EquipmentAccessor.QueryCriteria
        {
            
            /// <summary>
            /// Power query criteria.
            /// </summary>
            public QueryConstraint<double> Power;
            
            /// <summary>
            /// Pressure query criteria.
            /// </summary>
            public QueryConstraint<double> Pressure;
            
            /// <summary>
            /// PressureDifferential query criteria.
            /// </summary>
            public QueryConstraint<double> PressureDifferential;
            
            /// <summary>
            /// PressureRatio query criteria.
            /// </summary>
            public QueryConstraint<double> PressureRatio;
            
            /// <summary>
            /// Selected parameter bag query criteria.
            /// </summary>
            public QueryConstraint<BoosterParameterBag> SelectedParameterBag;
            
            /// <summary>
            /// One or more available parameter bags, which can be selected by "SelectedParameterBag" property  query criteria.
            /// </summary>
            public QueryConstraint<BoosterParameterBag> DefinedParameterBags;
        }
    }
}
