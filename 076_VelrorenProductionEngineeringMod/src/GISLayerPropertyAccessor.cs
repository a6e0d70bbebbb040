/*
 * Gives typed access to GISLayerProperty domain objects on an IDomainObjectHost through the
 * generic Accessor base. Created, Deleted and Changed subscriptions are forwarded to the base
 * events. Query, QueryCount and GetQuery upcast the nested QueryCriteria and delegate to the base.
 * Materialize wraps each implementation object the base yields in a GISLayerProperty that holds
 * this accessor.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    
    /// <summary>
    /// Facade accessor for GISLayerProperty
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for GISLayerProperty")]
	public class GISLayerPropertyAccessor :
		Accessor<GISLayerProperty, IImplGISLayerProperty>
    {
        /// <summary>
        /// The add and remove accessors forward to base.Created, so hiding the event with new does
        /// not create a second handler list.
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

        private GISLayerPropertyAccessor(IDomainObjectHost host) : base(host)
        {
        }
        
        /// <summary>
        /// A new empty array on every read means GISLayerProperty declares no subtypes. The array
        /// is fixed-size, so callers cannot add entries to it.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[]
                {
                    
				};
					
			}
		}
		
		
        internal static GISLayerPropertyAccessor CreateAccessor(IDomainObjectHost host)
        {
			return new GISLayerPropertyAccessor(host);
		}
				
				
		public new static GISLayerPropertyAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// The base returns its own accessor type, and the cast narrows it. If the host holds a
			// different accessor type, the cast throws InvalidCastException.
			return ((GISLayerPropertyAccessor)(Accessor<GISLayerProperty, IImplGISLayerProperty>.GetFacadeAccessor(host)));
		}

		
		
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			// Upcasting to AbstractQueryCriteria always succeeds and selects the base overload. A
			// null criteria reaches the base as null.
			return base.GetQuery(dataSource, ((AbstractQueryCriteria)(criteria)), out parameterBindings);
		}
		
			
		
		public override GISLayerProperty Materialize(IImplGISLayerProperty domainObjectImpl)
        {			
			// Each call creates a new GISLayerProperty around the given implementation and passes
			// this accessor along with it.
			return new GISLayerProperty(this, domainObjectImpl);
		}
		
		
        public System.Collections.Generic.ICollection<GISLayerProperty> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, ((AbstractQueryCriteria)(criteria)));
        }
		
		
		public System.Collections.Generic.ICollection<GISLayerProperty> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // propertyNames goes to the base unchanged, so the base alone decides how it is used.
            return base.Query(dataSource, ((AbstractQueryCriteria)(criteria)), propertyNames);
        }
		
		
		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // Uses the same upcast as Query, so a count and a query built from one criteria object
            // describe the same filter.
            return base.QueryCount(dataSource, ((AbstractQueryCriteria)(criteria)));
        }

		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : NamedItemAccessor.QueryCriteria
		{
			
			/// <summary>
			/// Derives from NamedItemAccessor.QueryCriteria, so the inherited constraints sit
			/// alongside these fields. The last three fields let a query filter on a related
			/// GISShapeFileLayerProperty, GISWMSLayerProperty or GISArcGISLayerProperty.
			/// </summary>
			public QueryConstraint<System.Boolean> IsVisible;
			public QueryConstraint<System.Int32> DisplayOrder;
			public QueryConstraint<Model> Model;
			public QueryConstraint<GISShapeFileLayerProperty> GISShapeFileLayerProperty;
			public QueryConstraint<GISWMSLayerProperty> GISWMSLayerProperty;
			public QueryConstraint<GISArcGISLayerProperty> GISArcGISLayerProperty;

		}
	}
}
