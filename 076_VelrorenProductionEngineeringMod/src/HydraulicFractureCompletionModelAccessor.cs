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
	/// <summary>HydraulicFractureCompletionModel</summary>
	[Description("Facade accessor for HydraulicFractureCompletionModel")]
	[ExcludeFromCodeCoverage]
	public class HydraulicFractureCompletionModelAccessor : Accessor<HydraulicFractureCompletionModel, IImplHydraulicFractureCompletionModel>
	{
		/// <summary>Event triggered after new HydraulicFractureCompletionModel are created in an external source</summary>
		public new event EventHandler<DomainObjectEventGroup> Created
		{
			add
			{
				// The add and remove accessors pass straight to the base event, so a handler
				// subscribed here and one subscribed on the base are the same subscription.
				base.Created += value;
			}
			remove
			{
				base.Created -= value;
			}
		}

		/// <summary>Event triggered after HydraulicFractureCompletionModel are deleted in an external source</summary>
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

		/// <summary>Event triggered after HydraulicFractureCompletionModel are changed in an external source</summary>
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
		/// The constructor is private, so instances come only from Construct, which lets the host
		/// build the one accessor it serves through GetFacadeAccessor.
		/// </summary>
		private HydraulicFractureCompletionModelAccessor(IDomainObjectHost host) : base(host)
		{
		}

		/// <summary>Immediate subtypes, from most derived down</summary>
		protected override global::System.Collections.Generic.IList<global::System.Type> ImmediateSubtypes
		{
			get
			{
				// An empty array means this entity has no subtypes, so queries and materialization
				// need to consider no derived types.
				return new Type[]
				{
				};
			}
		}

		#region Factory roots
		internal static HydraulicFractureCompletionModelAccessor Construct(IDomainObjectHost host)
		{
			return new HydraulicFractureCompletionModelAccessor(host);
		}

		/// <summary>Get the singleton facade accessor for HydraulicFractureCompletionModel objects</summary>
		public new static HydraulicFractureCompletionModelAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// The cast relies on the host having registered this accessor through Construct; any
			// other accessor type for this entity would make the cast throw InvalidCastException.
			return (HydraulicFractureCompletionModelAccessor)Accessor<HydraulicFractureCompletionModel, IImplHydraulicFractureCompletionModel>.GetFacadeAccessor(host);
		}
		#endregion

		/// <summary>Get a query to find HydraulicFractureCompletionModel objects that match the given criteria</summary>
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			// The cast to AbstractQueryCriteria sends the call to the base overload; without it,
			// overload resolution would choose this method again and recurse until the stack
			// overflows.
			return GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings);
		}

		/// <summary>Make up a facade object for the given instance</summary>
		public override HydraulicFractureCompletionModel Materialize(IImplHydraulicFractureCompletionModel domainObjectImpl)
		{
			// Each call makes a new facade around the given implementation, so two calls for the
			// same instance give two distinct wrapper objects.
			return new HydraulicFractureCompletionModel(this, domainObjectImpl);
		}

		/// <summary>Get the HydraulicFractureCompletionModel objects that match the given criteria</summary>
		public global::System.Collections.Generic.ICollection<HydraulicFractureCompletionModel> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			// The cast sends the call to the base overload instead of back into this method.
			return Query(dataSource, (AbstractQueryCriteria)criteria);
		}

		/// <summary>Get the HydraulicFractureCompletionModel objects that match the given criteria</summary>
		public global::System.Collections.Generic.ICollection<HydraulicFractureCompletionModel> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			// The propertyNames array goes to the base query unchanged; this layer does not check
			// it for null, empty or duplicate names.
			return Query(dataSource, (AbstractQueryCriteria)criteria, propertyNames);
		}

		/// <summary>Count the HydraulicFractureCompletionModel objects that match the given criteria</summary>
		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			// Counting runs on the same criteria as Query, so both should agree on which objects
			// match.
			return QueryCount(dataSource, (AbstractQueryCriteria)criteria);
		}

		/// <summary>Defines criteria for a query that selects zero or more HydraulicFractureCompletionModel objects</summary>
		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : CompletionModelAccessor.QueryCriteria
		{
			/// <summary>Query constraint for HydraulicFractureCompletionModel::FractureHalfLength property values</summary>
			public QueryConstraint<double> FractureHalfLength;

			/// <summary>Query constraint for HydraulicFractureCompletionModel::FracturePermeability property values</summary>
			public QueryConstraint<double> FracturePermeability;

			/// <summary>Query constraint for HydraulicFractureCompletionModel::FractureWidth property values</summary>
			public QueryConstraint<double> FractureWidth;

			/// <summary>Query constraint for HydraulicFractureCompletionModel::IsGasModel property values</summary>
			public QueryConstraint<bool> IsGasModel;

			/// <summary>Query constraint for HydraulicFractureCompletionModel::Porosity property values</summary>
			public QueryConstraint<double> Porosity;

			/// <summary>Query constraint for HydraulicFractureCompletionModel::ReservoirPermeability property values</summary>
			public QueryConstraint<double> ReservoirPermeability;

			/// <summary>Query constraint for HydraulicFractureCompletionModel::ReservoirRadius property values</summary>
			public QueryConstraint<double> ReservoirRadius;

			/// <summary>Query constraint for HydraulicFractureCompletionModel::ReservoirThickness property values</summary>
			public QueryConstraint<double> ReservoirThickness;

			/// <summary>Query constraint for HydraulicFractureCompletionModel::Time property values</summary>
			public QueryConstraint<double> Time;

			/// <summary>Query constraint for HydraulicFractureCompletionModel::TotalCompressibility property values</summary>
			public QueryConstraint<double> TotalCompressibility;

			/// <summary>Query constraint for HydraulicFractureCompletionModel::UseTransientModel property values</summary>
			public QueryConstraint<bool> UseTransientModel;

			/// <summary>Query constraint for HydraulicFractureCompletionModel::UseVogelBelowBubblepoint property values</summary>
			public QueryConstraint<bool> UseVogelBelowBubblepoint;

			/// <summary>Query constraint for HydraulicFractureCompletionModel::UseVogelWaterCutCorrection property values</summary>
			public QueryConstraint<bool> UseVogelWaterCutCorrection;
		}
	}
}
