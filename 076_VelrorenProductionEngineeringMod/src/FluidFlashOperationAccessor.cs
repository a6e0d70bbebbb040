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
	/// Facade for FluidFlashOperation; its criteria derive from OperationAccessor.QueryCriteria,
	/// not ModelItemAccessor, so the inherited filter fields differ from the other accessors.
	/// </summary>
	[ExcludeFromCodeCoverage]
	[Description("Facade accessor for FluidFlashOperation")]
	public class FluidFlashOperationAccessor : Accessor<
				FluidFlashOperation,
				IImplFluidFlashOperation>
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
		private FluidFlashOperationAccessor(IDomainObjectHost host)
			: base(host) { }

		/// <summary>
		/// Without subtypes, results contain only FluidFlashOperation objects.
		/// </summary>
		protected override IList<Type> ImmediateSubtypes { get { return new Type[0]; } }

		internal static FluidFlashOperationAccessor CreateAccessor(IDomainObjectHost host)
		{
			return new FluidFlashOperationAccessor(host);
		}

		/// <summary>
		/// Initializes an accessor for the entity type that is bound to the specified host.
		/// </summary>
		public new static FluidFlashOperationAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// The cast assumes the base stores the instance from CreateAccessor for this host.
			return (FluidFlashOperationAccessor)Accessor<FluidFlashOperation, IImplFluidFlashOperation>.GetFacadeAccessor(host);
		}

		/// <summary>
		/// Builds a query that fetches entities of this type from a specified data source.
		/// </summary>
		public new ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}

		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : OperationAccessor.QueryCriteria
		{
			public QueryConstraint<double> Pressure;
			public QueryConstraint<double> Temperature;
			public QueryConstraint<double> MassEnthalpy;
			public QueryConstraint<double> MassEntropy;
			public QueryConstraint<double> MolarEnthalpy;
			public QueryConstraint<double> MolarEntropy;
			/// <summary>
			/// The enum is named with global:: because the FlashType field shares its name with the
			/// type; without the prefix, the name in this declaration could bind to the field
			/// instead.
			/// </summary>
			public QueryConstraint<global::Velroren.Production.Engineering.Model.StandardDomain.FlashType> FlashType;
		}

		/// <summary>
		/// Executes a query to fetch entities of this type from a specified data source.
		/// </summary>
		public new ICollection<FluidFlashOperation> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			// Forwards to the base; query building and execution happen there.
			return base.Query(dataSource, criteria);
		}

		/// <summary>
		/// Executes a query to fetch entities of this type from a specified data source.
		/// </summary>
		public new ICollection<FluidFlashOperation> Query(INuDataSource dataSource, QueryCriteria criteria, String[] propertyNames)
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

		public override FluidFlashOperation Materialize(IImplFluidFlashOperation domainObjectImpl)
		{
			// Creates a new facade on each call, bound to this accessor.
			return new FluidFlashOperation(this, domainObjectImpl);
		}
	}
}
