/*
 * Gives callers a typed entry point to SurfaceLocation objects, with every member forwarding to
 * the generic Accessor base and narrowing its results to this entity. Instances come only from the
 * internal CreateAccessor factory, and public code reaches a host's instance through
 * GetFacadeAccessor. Query, QueryCount and GetQuery take the nested QueryCriteria, and Materialize
 * wraps each implementation object in a SurfaceLocation bound to this accessor.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
 
    
    /// <summary>
    /// Facade accessor for SurfaceLocation
    /// </summary>
    [Description("Facade accessor for SurfaceLocation")]
    [ExcludeFromCodeCoverage]
    public class SurfaceLocationAccessor : Accessor<SurfaceLocation, IImplSurfaceLocation>
    {
        /// <summary>
        /// Hides the base event, but handlers are stored in the base event, so subscribing through
        /// this type or through a base reference reaches the same handler list. Deleted and Changed
        /// below forward in the same way.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
 
        /// <summary>
        /// Private, so only CreateAccessor inside this class can construct an instance.
        /// </summary>
        private SurfaceLocationAccessor(IDomainObjectHost host) : base(host)
        {
        }
        
        /// <summary>
        /// Returns a new empty array on each call, which declares that no types derive directly
        /// from SurfaceLocation.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {       
                return new Type[]
                {    };
            }
        }
        
        internal static SurfaceLocationAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new SurfaceLocationAccessor(host);
        }
        
        /// <summary>
        /// Casts the result of the base lookup. If the host holds an accessor of another class for
        /// this entity, the cast throws InvalidCastException.
        /// </summary>
        public static new SurfaceLocationAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (SurfaceLocationAccessor)Accessor<SurfaceLocation, IImplSurfaceLocation>.GetFacadeAccessor(host);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}
		
		/// <summary>
		/// Pairs the implementation object with this accessor, so the new SurfaceLocation refers
		/// back to the accessor that created it.
		/// </summary>
		public override SurfaceLocation Materialize(IImplSurfaceLocation domainObjectImpl)
		{
			return new SurfaceLocation(this, domainObjectImpl);
		}
		
		public new ICollection<SurfaceLocation> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}
		
		public new ICollection<SurfaceLocation> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			return base.Query(dataSource, criteria, propertyNames);
		}

		public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}
        
        [ExcludeFromCodeCoverage]
            public new partial class QueryCriteria : EquipmentLocationAccessor.QueryCriteria
            {
                
                /// <summary>
                /// Inherits every constraint of EquipmentLocationAccessor.QueryCriteria and adds
                /// these five double constraints on coordinates and height.
                /// </summary>
                public QueryConstraint<double> PhysicalLatitude;
                
                public QueryConstraint<double> PhysicalLongitude;
                
                public QueryConstraint<double> SchematicLatitude;
                
                public QueryConstraint<double> SchematicLongitude;
                
                public QueryConstraint<double> Height;
            }
    }
}
