/*
 * Exposes typed access to PCPCatalogData domain objects for a host, delegating events, querying,
 * counting and materialization to the generic Accessor base. The nested QueryCriteria builds on
 * the criteria of BaseCatalogPumpDataAccessor and adds a constraint on the performance curve.
 * Queries upcast that criteria to AbstractQueryCriteria before handing it to the base.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[ ExcludeFromCodeCoverage(  ) , Description( "Facade accessor for PCPCatalogData" ) ]
	public class PCPCatalogDataAccessor : Accessor< PCPCatalogData, IImplPCPCatalogData >
	{
		/// <summary>
		/// This event is fired whenever a new PCPCatalogData object is instantiated.
		/// </summary>
		public new event EventHandler< DomainObjectEventGroup >
		Created
		{
			// Subscriptions go straight to the base event, so this accessor keeps no handler list
			// of its own.
			add
			{
				base.Created += value;
			}
			remove
			{
				base.Created -= value;
			}
		}
		
		/// <summary>
		/// This event is fired whenever a PCPCatalogData object is deleted.
		/// </summary>
		public new event EventHandler< DomainObjectEventGroup >
		Deleted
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
		/// This event is fired whenever a PCPCatalogData object is modified.
		/// </summary>
		public new event EventHandler< DomainObjectEventGroup >
		Changed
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
		/// Construction is limited to this class, so instances come from CreateAccessor.
		/// </summary>
		private PCPCatalogDataAccessor( IDomainObjectHost host ) : base( host )
		{
		}
		
		protected override System.Collections.Generic.IList< Type > ImmediateSubtypes
		{
			get
			{
				// No types are reported as deriving from PCPCatalogData, so the base considers
				// only this one type.
				return new Type[ 0 ];
			}
		}
		
		internal static PCPCatalogDataAccessor CreateAccessor( IDomainObjectHost host )
		{
			return new PCPCatalogDataAccessor( host );
		}
		
		public static PCPCatalogDataAccessor GetFacadeAccessor( IDomainObjectHost host )
		{
			// The explicit cast throws InvalidCastException if the accessor held by the host for
			// these type arguments is not a PCPCatalogDataAccessor.
			return ( PCPCatalogDataAccessor ) Accessor<PCPCatalogData, IImplPCPCatalogData>.GetFacadeAccessor( host );
		}
		
		public ISelectQuery GetQuery( INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings )
		{
			// The query and its parameter bindings come from the base; the bindings are returned
			// through the out parameter for the caller to supply when running the query.
			return base.GetQuery( dataSource, ( AbstractQueryCriteria ) criteria, out parameterBindings );
		}
		
		public override PCPCatalogData Materialize( IImplPCPCatalogData domainObjectImpl )
		{
			// The new object keeps a reference to this accessor along with the implementation it
			// wraps.
			return new PCPCatalogData( this, domainObjectImpl );
		}
		
		public System.Collections.Generic.ICollection< PCPCatalogData > Query( INuDataSource dataSource, QueryCriteria criteria  )
		{
			return base.Query( dataSource, ( AbstractQueryCriteria ) criteria );
		}
		
		public System.Collections.Generic.ICollection< PCPCatalogData > Query( INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames )
		{
			// propertyNames is passed to the base unchanged, so any handling of null or unknown
			// names happens there.
			return base.Query( dataSource, ( AbstractQueryCriteria ) criteria, propertyNames );
		}
		
		public int QueryCount( INuDataSource dataSource, QueryCriteria criteria )
		{
			return base.QueryCount( dataSource, ( AbstractQueryCriteria ) criteria );
		}
		
		[ ExcludeFromCodeCoverage ]
		public partial class QueryCriteria : BaseCatalogPumpDataAccessor.QueryCriteria
		{
			/// <summary>
			/// Adds a CurveData constraint on top of the fields inherited from the base pump
			/// catalog criteria.
			/// </summary>
			public QueryConstraint< CurveData > PerformanceCurve;
		}	// end class PCPCatalogDataAccessor.QueryCriteria
	}	// end class PCPCatalogDataAccessor
}	// end namespace Velroren.Production.Engineering.Model.StandardDomain
