/*
 * Gives typed access to GISItemView domain objects on an IDomainObjectHost by wrapping the generic
 * Accessor base. Event subscriptions, queries and counts pass straight to the base, with the typed
 * QueryCriteria upcast to AbstractQueryCriteria. Materialize turns each implementation object into
 * a GISItemView bound to this accessor. Instances come only from CreateAccessor or
 * GetFacadeAccessor, because the constructor is private.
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
    /// Facade accessor for GISItemView
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for GISItemView")]
	public class GISItemViewAccessor :
		Accessor<GISItemView, IImplGISItemView>
    {
        /// <summary>
        /// Declaring the event with new only changes how it is reached. Add and remove forward to
        /// base.Created, so a handler attached here or through a base reference joins the same
        /// invocation list.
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

        private GISItemViewAccessor(IDomainObjectHost host) : base(host)
        {
        }
        
        /// <summary>
        /// Every get builds a fresh empty array, so GISItemView reports no subtypes. Arrays are
        /// fixed-size, so calling Add or Remove on the returned list throws NotSupportedException.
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
		
		
        internal static GISItemViewAccessor CreateAccessor(IDomainObjectHost host)
        {
			return new GISItemViewAccessor(host);
		}
				
				
		public new static GISItemViewAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// The cast assumes the host's facade accessor for this type pair is this class. Any
			// other type throws InvalidCastException, and null passes through unchanged.
			return ((GISItemViewAccessor)(Accessor<GISItemView, IImplGISItemView>.GetFacadeAccessor(host)));
		}

		
		
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			// The upcast cannot fail, and null criteria stay null. The typed parameter only limits
			// callers to this class's QueryCriteria, and the base fills parameterBindings.
			return base.GetQuery(dataSource, ((AbstractQueryCriteria)(criteria)), out parameterBindings);
		}
		
			
		
		public override GISItemView Materialize(IImplGISItemView domainObjectImpl)
        {			
			// Each call builds a new wrapper, so two calls with the same implementation object
			// give two distinct GISItemView instances.
			return new GISItemView(this, domainObjectImpl);
		}
		
		
        public System.Collections.Generic.ICollection<GISItemView> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, ((AbstractQueryCriteria)(criteria)));
        }
		
		
		public System.Collections.Generic.ICollection<GISItemView> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, ((AbstractQueryCriteria)(criteria)), propertyNames);
        }
		
		
		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, ((AbstractQueryCriteria)(criteria)));
        }

		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : AbstractQueryCriteria
		{
			
			/// <summary>
			/// This criteria derives directly from AbstractQueryCriteria, so it declares Id and the
			/// insert and update fields itself instead of inheriting them. Each field is a
			/// reference that stays null until a caller assigns it.
			/// </summary>
			public QueryConstraint<System.Int32> Id;
			public QueryConstraint<System.String> InsertUser;
			public QueryConstraint<System.DateTime> InsertDate;
			public QueryConstraint<System.String> UpdateUser;
			public QueryConstraint<System.DateTime> UpdateDate;
			public QueryConstraint<ModelItem> AssociatedNode;
			public QueryConstraint<AnnotationLocation> AnnotationLocation;

		}
	}
}
