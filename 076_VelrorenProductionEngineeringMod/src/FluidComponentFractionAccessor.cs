using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Facade over the generic accessor that fixes the entity type to FluidComponentFraction,
	/// giving typed queries and events.
	/// </summary>
	[ExcludeFromCodeCoverage]
	[Description("Facade accessor for FluidComponentFraction")]
	public class FluidComponentFractionAccessor : Accessor<
				FluidComponentFraction,
				IImplFluidComponentFraction>
	{
		/// <summary>
		/// Event raised when a entity of this type is created.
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

		/// <summary>
		/// Event raised when a entity of this type is deleted.
		/// </summary>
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

		/// <summary>
		/// Event raised when a entity of this type is changed.
		/// </summary>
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
		/// Private so that instances come only from CreateAccessor.
		/// </summary>
		private FluidComponentFractionAccessor(IDomainObjectHost host)
			: base(host) { }

		/// <summary>
		/// Returns an empty array rather than null, so that queries never widen to subtypes.
		/// </summary>
		protected override IList<Type> ImmediateSubtypes { get { return new Type[0]; } }

		internal static FluidComponentFractionAccessor CreateAccessor(IDomainObjectHost host)
		{
			return new FluidComponentFractionAccessor(host);
		}

		/// <summary>
		/// Initializes an accessor for the entity type that is bound to the specified host.
		/// </summary>
		public new static FluidComponentFractionAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// Throws InvalidCastException if the base returns an accessor of another type for this
			// host.
			return (FluidComponentFractionAccessor)Accessor<FluidComponentFraction, IImplFluidComponentFraction>.GetFacadeAccessor(host);
		}

		/// <summary>
		/// Builds a query that fetches entities of this type from a specified data source.
		/// </summary>
		public new ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}

		/// <summary>
		/// SpecifiedFraction and TunedFraction are separate fields, so each can be filtered on its
		/// own.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
		{
			public QueryConstraint<double> SpecifiedFraction;
			public QueryConstraint<double> TunedFraction;
			public QueryConstraint<bool> IsActive;
			/// <summary>
			/// Fluid and Component constrain by the related objects, linking each fraction to its
			/// fluid and to its component.
			/// </summary>
			public QueryConstraint<CompositionalFluid> Fluid;
			public QueryConstraint<FluidComponent> Component;
		}

		/// <summary>
		/// Executes a query to fetch entities of this type from a specified data source.
		/// </summary>
		public new ICollection<FluidComponentFraction> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			// Forwards to the base; the typed criteria only limits which fields a caller can set.
			return base.Query(dataSource, criteria);
		}

		/// <summary>
		/// Executes a query to fetch entities of this type from a specified data source.
		/// </summary>
		public new ICollection<FluidComponentFraction> Query(INuDataSource dataSource, QueryCriteria criteria, String[] propertyNames)
		{
			return base.Query(dataSource, criteria, propertyNames);
		}

		/// <summary>
		/// Counts the entities of this type in a specified data source that match the criteria.
		/// </summary>
		public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}

		public override FluidComponentFraction Materialize(IImplFluidComponentFraction domainObjectImpl)
		{
			// Each call wraps the implementation object in a new facade bound to this accessor.
			return new FluidComponentFraction(this, domainObjectImpl);
		}
	}
}
