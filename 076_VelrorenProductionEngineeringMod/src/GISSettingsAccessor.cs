/*
 * Gives typed access to GISSettings domain objects on an IDomainObjectHost by delegating to the
 * generic Accessor base. Event subscriptions, queries and counts all go to base members, with the
 * nested QueryCriteria upcast to AbstractQueryCriteria. Materialize builds a GISSettings around
 * each implementation object together with this accessor. The private constructor means instances
 * come only from CreateAccessor or GetFacadeAccessor.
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
    /// Facade accessor for GISSettings
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for GISSettings")]
	public class GISSettingsAccessor :
		Accessor<GISSettings, IImplGISSettings>
    {
        /// <summary>
        /// Forwards to base.Created, so subscribing through this class or through the base reaches
        /// the same event.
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

        private GISSettingsAccessor(IDomainObjectHost host) : base(host)
        {
        }
        
        /// <summary>
        /// Returns a new, empty, fixed-size array on each get, so GISSettings lists no subtypes.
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
		
		
        internal static GISSettingsAccessor CreateAccessor(IDomainObjectHost host)
        {
			return new GISSettingsAccessor(host);
		}
				
				
		public new static GISSettingsAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// Narrows the base result by cast. A host accessor of another type throws
			// InvalidCastException, and null is returned as null.
			return ((GISSettingsAccessor)(Accessor<GISSettings, IImplGISSettings>.GetFacadeAccessor(host)));
		}

		
		
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			// The upcast only picks the base overload. The base builds the query and fills
			// parameterBindings.
			return base.GetQuery(dataSource, ((AbstractQueryCriteria)(criteria)), out parameterBindings);
		}
		
			
		
		public override GISSettings Materialize(IImplGISSettings domainObjectImpl)
        {			
			// Each call makes a distinct GISSettings instance, even when given the same
			// implementation object.
			return new GISSettings(this, domainObjectImpl);
		}
		
		
        public System.Collections.Generic.ICollection<GISSettings> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, ((AbstractQueryCriteria)(criteria)));
        }
		
		
		public System.Collections.Generic.ICollection<GISSettings> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, ((AbstractQueryCriteria)(criteria)), propertyNames);
        }
		
		
		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // Shares the Query upcast, so one criteria object yields a count that matches its
            // query.
            return base.QueryCount(dataSource, ((AbstractQueryCriteria)(criteria)));
        }

		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
		{
			
			/// <summary>
			/// Inherits ModelItemAccessor.QueryCriteria, so these two constraints extend the
			/// inherited ones. BaseMap filters on a string, and GISElevationSettings filters on a
			/// related object.
			/// </summary>
			public QueryConstraint<System.String> BaseMap;
			public QueryConstraint<GISElevationSettings> GISElevationSettings;

		}
	}
}
