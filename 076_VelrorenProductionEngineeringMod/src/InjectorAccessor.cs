using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Injector</summary>
	[Description("Facade accessor for Injector")]
	[ExcludeFromCodeCoverage]
	public class InjectorAccessor : Accessor<Injector, IImplInjector>
	{
		/// <summary>Event triggered after new Injector are created in an external source</summary>
		public new event EventHandler<DomainObjectEventGroup> Created
		{
			add
			{
				// Each event is a pure relay to the base event, and removing a handler here
				// removes it from the base as well.
				base.Created += value;
			}
			remove
			{
				base.Created -= value;
			}
		}

		/// <summary>Event triggered after Injector are deleted in an external source</summary>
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

		/// <summary>Event triggered after Injector are changed in an external source</summary>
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
		/// The constructor is private, so the only way to get an instance is Construct, which the
		/// host calls, and GetFacadeAccessor returns that instance.
		/// </summary>
		private InjectorAccessor(IDomainObjectHost host) : base(host)
		{
		}

		/// <summary>Immediate subtypes, from most derived down</summary>
		protected override global::System.Collections.Generic.IList<global::System.Type> ImmediateSubtypes
		{
			get
			{
				// No subtypes are listed, so Injector is treated as a leaf type when queries and
				// facades are resolved.
				return new Type[]
				{
				};
			}
		}

		#region Factory roots
		internal static InjectorAccessor Construct(IDomainObjectHost host)
		{
			return new InjectorAccessor(host);
		}

		/// <summary>Get the singleton facade accessor for Injector objects</summary>
		public new static InjectorAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// The cast succeeds only while the host's registered accessor for Injector is this
			// type; anything else throws InvalidCastException.
			return (InjectorAccessor)Accessor<Injector, IImplInjector>.GetFacadeAccessor(host);
		}
		#endregion

		/// <summary>Get a query to find Injector objects that match the given criteria</summary>
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			// The cast selects the base overload; removing it would make this method call itself.
			return GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings);
		}

		/// <summary>Make up a facade object for the given instance</summary>
		public override Injector Materialize(IImplInjector domainObjectImpl)
		{
			// A new facade is built on every call; facades for the same implementation are not
			// reused here.
			return new Injector(this, domainObjectImpl);
		}

		/// <summary>Get the Injector objects that match the given criteria</summary>
		public global::System.Collections.Generic.ICollection<Injector> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			// The cast to the base criteria type avoids recursing into this overload.
			return Query(dataSource, (AbstractQueryCriteria)criteria);
		}

		/// <summary>Get the Injector objects that match the given criteria</summary>
		public global::System.Collections.Generic.ICollection<Injector> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			// The property names are handed to the base query as given, and their handling happens
			// there.
			return Query(dataSource, (AbstractQueryCriteria)criteria, propertyNames);
		}

		/// <summary>Count the Injector objects that match the given criteria</summary>
		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			// The count uses the same base criteria path as Query, so the two agree on matches.
			return QueryCount(dataSource, (AbstractQueryCriteria)criteria);
		}

		/// <summary>Defines criteria for a query that selects zero or more Injector objects</summary>
		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : EquipmentAccessor.QueryCriteria
		{
			/// <summary>Query constraint for Injector::GasFlowRate property values</summary>
			public QueryConstraint<double> GasFlowRate;

			/// <summary>Query constraint for Injector::InjectedFluid property values</summary>
			public QueryConstraint<FluidType> InjectedFluid;

			/// <summary>Query constraint for Injector::LiquidFlowRate property values</summary>
			public QueryConstraint<double> LiquidFlowRate;

			/// <summary>Query constraint for Injector::MassFlowRate property values</summary>
			public QueryConstraint<double> MassFlowRate;

			/// <summary>Query constraint for Injector::Temperature property values</summary>
			public QueryConstraint<double> Temperature;

			/// <summary>Query constraint for Injector::FlowrateType property values</summary>
			public QueryConstraint<FlowRateType> FlowrateType;

			/// <summary>Query constraint for Injector::UseGasRatio property values</summary>
			public QueryConstraint<GasOilRatioType> UseGasRatio;

			/// <summary>Query constraint for Injector::UseWaterRatio property values</summary>
			public QueryConstraint<GasWaterRatioType> UseWaterRatio;

			/// <summary>Query constraint for Injector::GOR property values</summary>
			public QueryConstraint<double> GOR;

			/// <summary>Query constraint for Injector::OGR property values</summary>
			public QueryConstraint<double> OGR;

			/// <summary>Query constraint for Injector::GLR property values</summary>
			public QueryConstraint<double> GLR;

			/// <summary>Query constraint for Injector::LGR property values</summary>
			public QueryConstraint<double> LGR;

			/// <summary>Query constraint for Injector::GWR property values</summary>
			public QueryConstraint<double> GWR;

			/// <summary>Query constraint for Injector::WGR property values</summary>
			public QueryConstraint<double> WGR;

			/// <summary>Query constraint for Injector::WaterCut property values</summary>
			public QueryConstraint<double> WaterCut;

			/// <summary>Query constraint for Injector::UseFluidOverrides property values</summary>
			public QueryConstraint<bool> UseFluidOverrides;

			/// <summary>Query constraint for Injector::OverridesInitialized property values</summary>
			public QueryConstraint<bool> OverridesInitialized;

			/// <summary>Query constraint for Injector::AssociatedBlackOilFluid property values</summary>
			public QueryConstraint<BlackOilFluid> AssociatedBlackOilFluid;

			/// <summary>Query constraint for Injector::AssociatedCompositionalFluid property values</summary>
			public QueryConstraint<CompositionalFluid> AssociatedCompositionalFluid;

			/// <summary>Query constraint for Injector::AssociatedMFLFluid property values</summary>
			public QueryConstraint<MFLFluid> AssociatedMFLFluid;

			/// <summary>Query constraint for Injector::Fluids property values</summary>
			public QueryConstraint<Fluid> Fluids;
		}
	}
}
