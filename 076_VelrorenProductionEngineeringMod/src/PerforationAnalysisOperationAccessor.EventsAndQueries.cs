/*
 * Gives typed access to PerforationAnalysisOperation domain objects over the generic Accessor
 * base. GetFacadeAccessor casts the accessor the base finds for a host, and Create reaches the
 * private constructor. The three events and every query method hand their work to the base.
 * Materialize wraps each implementation in a PerforationAnalysisOperation that keeps a reference
 * to this accessor. QueryCriteria extends the single-branch operation criteria with well,
 * formation, stress and flow fields. It also has fields typed by related domain objects, so a
 * query can be limited to operations linked to a given perforation, tubing section or gun.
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
	/// Facade accessor for PerforationAnalysisOperation
	/// </summary>
	[ExcludeFromCodeCoverage]
	[Description("Facade accessor for PerforationAnalysisOperation")]
	public class PerforationAnalysisOperationAccessor : Accessor<PerforationAnalysisOperation, IImplPerforationAnalysisOperation>
	{
		#region Event Aliases
		
		/// <summary>
		/// Each alias only forwards add and remove to the base event, so the base Accessor decides
		/// when handlers run.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Created { add { base.Created += value; } remove { base.Created -= value; } }
		public event EventHandler<DomainObjectEventGroup> Deleted { add { base.Deleted += value; } remove { base.Deleted -= value; } }
		public event EventHandler<DomainObjectEventGroup> Changed { add { base.Changed += value; } remove { base.Changed -= value; } }
		#endregion
		
		/// <summary>
		/// Construction goes through Create; outside the assembly GetFacadeAccessor is the way to
		/// get an instance.
		/// </summary>
		private PerforationAnalysisOperationAccessor(IDomainObjectHost host) : base(host) { }
		
		#region IFacadeAccessor Members
		/// <summary>
		/// A new, empty array on each get means this operation type declares no immediate subtypes.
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

		internal static PerforationAnalysisOperationAccessor Create(IDomainObjectHost host)
		{
			return new PerforationAnalysisOperationAccessor(host);
		}
		#endregion
		public static PerforationAnalysisOperationAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// Throws InvalidCastException if the base result is an accessor of a different type.
			return (PerforationAnalysisOperationAccessor) Accessor<PerforationAnalysisOperation, IImplPerforationAnalysisOperation>.GetFacadeAccessor(host);
		}
		
		/// <summary>
		/// Builds the query in the base; the out array receives the parameter bindings that go with
		/// the returned select query.
		/// </summary>
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}
		
		public override PerforationAnalysisOperation Materialize(IImplPerforationAnalysisOperation domainObjectImpl)
		{
			// The new operation object is bound both to its implementation and to this accessor.
			return new PerforationAnalysisOperation(this, domainObjectImpl);
		}
		
		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : SingleBranchOperationAccessor.QueryCriteria
		{
			public QueryConstraint<string> WellName;
			public QueryConstraint<string> FieldName;
			public QueryConstraint<string> Country;
			public QueryConstraint<DateTime> AnalysisDate;
			public QueryConstraint<string> GeneratedBy;
			public QueryConstraint<string> GeneratedFor;
			public QueryConstraint<double> PerforationDepth;
			public QueryConstraint<string> PerforationName;
			public QueryConstraint<BoreholeFluidType> BoreholeFluidType;
			public QueryConstraint<double> BoreholeFluidDensity;
			public QueryConstraint<FormationFluidType> FormationFluidType;
			public QueryConstraint<double> BulkDensity;
			public QueryConstraint<double> Porosity;
			public QueryConstraint<RockType> RockType;
			public QueryConstraint<double> RockStrength;
			public QueryConstraint<double> VerticalStress;
			public QueryConstraint<double> VerticalStressGradient;
			public QueryConstraint<double> PorePressure;
			public QueryConstraint<double> DamagedZoneThickness;
			public QueryConstraint<double> LiquidFlowRate;
			public QueryConstraint<double> GasFlowRate;
			public QueryConstraint<double> FlowingBHP;
			public QueryConstraint<bool> UseFlowrate;
			public QueryConstraint<bool> CalculateVerticalStress;
			public QueryConstraint<PerforationFlowRateType> PerforationFlowRateType;
			/// <summary>
			/// This field is typed FluidLink rather than Perforation, so the constraint is
			/// expressed over the more general fluid-link type.
			/// </summary>
			public QueryConstraint<FluidLink> AssociatedPerforation;
			/// <summary>
			/// These last three fields constrain by related domain objects rather than by scalar
			/// values.
			/// </summary>
			public QueryConstraint<PositionedTubingSection> PositionedTubingSections;
			public QueryConstraint<PerforationGun> Guns;
		}
		
		public ICollection<PerforationAnalysisOperation> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}
		
		/// <summary>
		/// The propertyNames array is handed to the base along with the criteria.
		/// </summary>
		public ICollection<PerforationAnalysisOperation> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			return base.Query(dataSource, criteria, propertyNames);
		}
		
		/// <summary>
		/// Counts in the base for the same criteria type that Query takes.
		/// </summary>
		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}
	}
}
