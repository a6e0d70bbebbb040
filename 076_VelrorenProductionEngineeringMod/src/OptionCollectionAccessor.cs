/*
 * Exposes typed access to OptionCollection domain objects for one domain object host, passing
 * every operation through to the generic Accessor base. The three events forward subscriptions to
 * the base class's events. The query methods upcast the nested QueryCriteria so the base query
 * engine does the work. Materialize wraps each loaded implementation object in an OptionCollection
 * tied back to this accessor.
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
	[ ExcludeFromCodeCoverage(  ) , Description( "Facade accessor for OptionCollection" ) ]
	public class OptionCollectionAccessor : Accessor< OptionCollection, IImplOptionCollection >
	{
		/// <summary>
		/// This event is fired whenever a new OptionCollection object is instantiated.
		/// </summary>
		public new event EventHandler< DomainObjectEventGroup >
		Created
		{
			// Handlers are stored on the base event, not in a separate field here, so removing a
			// handler through either the base type or this type detaches the same delegate.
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
		/// This event is fired whenever a OptionCollection object is deleted.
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
		/// This event is fired whenever a OptionCollection object is modified.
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
		/// Private, so code outside the class gets an instance only through CreateAccessor or the
		/// host lookup in GetFacadeAccessor.
		/// </summary>
		private OptionCollectionAccessor( IDomainObjectHost host ) : base( host )
		{
		}
		
		protected override System.Collections.Generic.IList< Type > ImmediateSubtypes
		{
			get
			{
				// An empty array tells the base accessor that OptionCollection has no derived
				// types to take into account.
				return new Type[ 0 ];
			}
		}
		
		internal static OptionCollectionAccessor CreateAccessor( IDomainObjectHost host )
		{
			return new OptionCollectionAccessor( host );
		}
		
		public static OptionCollectionAccessor GetFacadeAccessor( IDomainObjectHost host )
		{
			// The base returns its own accessor type, and this cast narrows it; if the host has a
			// different accessor registered for this pair of types, the cast throws
			// InvalidCastException.
			return ( OptionCollectionAccessor ) Accessor<OptionCollection, IImplOptionCollection>.GetFacadeAccessor( host );
		}
		
		public ISelectQuery GetQuery( INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings )
		{
			// The cast is an upcast, so it always succeeds; it makes the call bind to the base
			// method rather than back to this overload.
			return base.GetQuery( dataSource, ( AbstractQueryCriteria ) criteria, out parameterBindings );
		}
		
		public override OptionCollection Materialize( IImplOptionCollection domainObjectImpl )
		{
			// Each call builds a new wrapper, so loading the same implementation twice gives two
			// distinct OptionCollection instances.
			return new OptionCollection( this, domainObjectImpl );
		}
		
		public System.Collections.Generic.ICollection< OptionCollection > Query( INuDataSource dataSource, QueryCriteria criteria  )
		{
			// With propertyNames omitted, the base decides which properties to load.
			return base.Query( dataSource, ( AbstractQueryCriteria ) criteria );
		}
		
		public System.Collections.Generic.ICollection< OptionCollection > Query( INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames )
		{
			return base.Query( dataSource, ( AbstractQueryCriteria ) criteria, propertyNames );
		}
		
		public int QueryCount( INuDataSource dataSource, QueryCriteria criteria )
		{
			return base.QueryCount( dataSource, ( AbstractQueryCriteria ) criteria );
		}
		
		[ ExcludeFromCodeCoverage ]
		public partial class QueryCriteria : AbstractQueryCriteria
		{
			/// <summary>
			/// Each field constrains one persisted property; Options filters by related Option
			/// objects rather than by a scalar column.
			/// </summary>
			public QueryConstraint< int > Id;
			public QueryConstraint< string > InsertUser;
			public QueryConstraint< System.DateTime > InsertDate;
			public QueryConstraint< string > UpdateUser;
			public QueryConstraint< System.DateTime > UpdateDate;
			public QueryConstraint< Option > Options;
		}	// end class OptionCollectionAccessor.QueryCriteria
	}	// end class OptionCollectionAccessor
}	// end namespace Velroren.Production.Engineering.Model.StandardDomain
