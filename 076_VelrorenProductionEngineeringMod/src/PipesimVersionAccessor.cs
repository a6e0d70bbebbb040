/*
 * Gives typed access to PipesimVersion domain objects over the generic Accessor base. As with the
 * other accessors, the private constructor is reached through Create, and GetFacadeAccessor casts
 * the base lookup for a host. Events and queries delegate to the base, and Materialize wraps each
 * implementation object in a PipesimVersion bound to this accessor. Unlike the other criteria
 * classes, its QueryCriteria derives directly from AbstractQueryCriteria, so it declares its own
 * Id and insert and update fields instead of inheriting them.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows.Forms;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
	
	/// <summary>
	/// Facade accessor for PipesimVersion
	/// </summary>
	[ExcludeFromCodeCoverage]
	[Description("Facade accessor for PipesimVersion")]
	public class PipesimVersionAccessor : Accessor<PipesimVersion, IImplPipesimVersion>
	{
		#region Event Aliases
		
		/// <summary>
		/// Add and remove go to the base event of the same name; handlers live in the base
		/// Accessor.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Created { add { base.Created += value; } remove { base.Created -= value; } }
		public event EventHandler<DomainObjectEventGroup> Deleted { add { base.Deleted += value; } remove { base.Deleted -= value; } }
		public event EventHandler<DomainObjectEventGroup> Changed { add { base.Changed += value; } remove { base.Changed -= value; } }
		#endregion
		
		/// <summary>
		/// Private, so callers use Create or GetFacadeAccessor.
		/// </summary>
		private PipesimVersionAccessor(IDomainObjectHost host) : base(host) { }
		
		#region IFacadeAccessor Members
		/// <summary>
		/// Returns a fresh empty array on each read, listing no immediate subtypes for
		/// PipesimVersion.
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

		internal static PipesimVersionAccessor Create(IDomainObjectHost host)
		{
			return new PipesimVersionAccessor(host);
		}
		#endregion
		public static PipesimVersionAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// The cast throws InvalidCastException if the base returns an accessor of a different
			// type.
			return (PipesimVersionAccessor) Accessor<PipesimVersion, IImplPipesimVersion>.GetFacadeAccessor(host);
		}
		
		/// <summary>
		/// Delegates to the base, which assigns parameterBindings for the select query it builds.
		/// </summary>
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}
		
		public override PipesimVersion Materialize(IImplPipesimVersion domainObjectImpl)
		{
			// Each implementation object becomes a new PipesimVersion that refers back to this
			// accessor.
			return new PipesimVersion(this, domainObjectImpl);
		}
		
		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : AbstractQueryCriteria
		{
			public QueryConstraint<int> Id;
			public QueryConstraint<string> InsertUser;
			public QueryConstraint<DateTime> InsertDate;
			public QueryConstraint<string> UpdateUser;
			public QueryConstraint<DateTime> UpdateDate;
			public QueryConstraint<string> AppName;
			public QueryConstraint<string> AppVersionLabel;
			/// <summary>
			/// The database version bounds are string constraints, so they are not typed as numbers
			/// or dates.
			/// </summary>
			public QueryConstraint<string> DatabaseVersionFrom;
			public QueryConstraint<string> DatabaseVersionTo;
			public QueryConstraint<DateTime> SaveDate;
		}
		
		public ICollection<PipesimVersion> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}
		
		/// <summary>
		/// Passes the propertyNames array straight to the base along with the criteria.
		/// </summary>
		public ICollection<PipesimVersion> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			return base.Query(dataSource, criteria, propertyNames);
		}
		
		/// <summary>
		/// Counts in the base using the same criteria type as Query.
		/// </summary>
		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}
	}
}
