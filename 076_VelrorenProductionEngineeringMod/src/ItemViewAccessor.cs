/*
 * Exposes ItemView domain objects through a typed accessor bound to a domain object host.
 * Instances come only from the internal __Create factory, and GetFacadeAccessor casts the base
 * class's per-host accessor back to this type. Events, queries and counts are forwarded to the
 * generic Accessor base, filtered by the nested QueryCriteria constraints, and Materialize wraps
 * each IImplItemView in an ItemView tied to this accessor.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.ComponentModel;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

	#region ItemViewAccessor
	[Description("Facade accessor for ItemView")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class ItemViewAccessor : Accessor<ItemView, IImplItemView>
	{
		#region construction & destruction
		/// <summary>
		/// This is the only way to construct the type from outside it, because the constructor is
		/// private.
		/// </summary>
		internal static ItemViewAccessor __Create(IDomainObjectHost host)
		{
			return new ItemViewAccessor(host);
		}
		
		private ItemViewAccessor(IDomainObjectHost host)
			: base(host)
		{
		}
		#endregion
		
		#region event handlers
		/// <summary>
		/// Each event only forwards to the base event, so handlers added here and through the base
		/// class are the same subscriptions.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Created
		{
			add { base.Created += value; }
			remove { base.Created -= value; }
		}

		public event EventHandler<DomainObjectEventGroup> Deleted
		{
			add { base.Deleted += value; }
			remove { base.Deleted -= value; }
		}

		public event EventHandler<DomainObjectEventGroup> Changed
		{
			add { base.Changed += value; }
			remove { base.Changed -= value; }
		}

		#endregion
		
		#region public methods
		/// <summary>
		/// Returns the accessor instance for the specified domain object host. 
		/// </summary>
		public static new ItemViewAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// The cast throws InvalidCastException if the base returns an accessor of another type
			// for this host; a null result passes through.
			return (ItemViewAccessor) Accessor<ItemView, IImplItemView>.GetFacadeAccessor(host);
		}
		
		/// <summary>
		/// QueryCriteria here and in the Query overloads is the nested class below, because nested
		/// types are found before imported ones.
		/// </summary>
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}

		public override ItemView Materialize(IImplItemView domainObjectImpl)
		{
			// A new ItemView is built on every call; nothing here caches wrappers.
			return new ItemView(this, domainObjectImpl);
		}

		public System.Collections.Generic.ICollection<ItemView> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}

		public System.Collections.Generic.ICollection<ItemView> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			return base.Query(dataSource, criteria, propertyNames);
		}

		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}
		#endregion
		
		#region public properties
		protected override System.Collections.Generic.IList<Type> ImmediateSubtypes
		{
			// An empty array means ItemView has no subtypes; it is fixed-size and rebuilt on each
			// read.
			get { return new Type[0]; }
		}
		#endregion
		
		#region query criteria
		#region matching
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		public partial class QueryCriteria: AbstractQueryCriteria
		{
			/// <summary>
			/// There is one constraint per filterable property, typed like the property, including
			/// references to related view, item and location objects.
			/// </summary>
			public QueryConstraint<int> Id;
			public QueryConstraint<string> InsertUser;
			public QueryConstraint< System.DateTime> InsertDate;
			public QueryConstraint<string> UpdateUser;
			public QueryConstraint< System.DateTime> UpdateDate;
			public QueryConstraint<string> Name;
			public QueryConstraint<double> X;
			public QueryConstraint<double> Y;
			public QueryConstraint<double> X1;
			public QueryConstraint<double> Y1;
			public QueryConstraint<int> AnnotationOptions;
			public QueryConstraint<FolderView> FolderView;
			public QueryConstraint<NetworkView> NetworkView;
			public QueryConstraint<ModelItem> AssociatedNode;
			public QueryConstraint<AnnotationLocation> AnnotationLocation;
		}
		#endregion

		#endregion
	}
	#endregion
}
