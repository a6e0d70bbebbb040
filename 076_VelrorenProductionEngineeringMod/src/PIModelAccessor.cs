/*
 * Gives typed access to PIModel domain objects over the generic Accessor base. An instance comes
 * from the internal Create factory, or from GetFacadeAccessor, which casts what the base looks up
 * for a host. Event subscriptions and query calls pass straight to the base. Materialize wraps
 * each implementation object in a PIModel tied to this accessor. QueryCriteria adds five
 * constraints to those inherited from the completion-model criteria.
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
	/// Facade accessor for PIModel
	/// </summary>
	[ExcludeFromCodeCoverage]
	[Description("Facade accessor for PIModel")]
	public class PIModelAccessor : Accessor<PIModel, IImplPIModel>
	{
		#region Event Aliases
		
		/// <summary>
		/// Each event alias forwards add and remove to the base event of the same name, so the
		/// handlers are stored and raised by the base Accessor.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Created { add { base.Created += value; } remove { base.Created -= value; } }
		public event EventHandler<DomainObjectEventGroup> Deleted { add { base.Deleted += value; } remove { base.Deleted -= value; } }
		public event EventHandler<DomainObjectEventGroup> Changed { add { base.Changed += value; } remove { base.Changed -= value; } }
		#endregion
		
		/// <summary>
		/// Being private, the constructor can only be reached through Create, so outside code never
		/// builds an accessor directly.
		/// </summary>
		private PIModelAccessor(IDomainObjectHost host) : base(host) { }
		
		#region IFacadeAccessor Members
		/// <summary>
		/// Each read allocates a new empty array, so PIModel reports no immediate subtypes.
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

		internal static PIModelAccessor Create(IDomainObjectHost host)
		{
			return new PIModelAccessor(host);
		}
		#endregion
		public static PIModelAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// If the base returns an accessor of another type, this cast throws
			// InvalidCastException instead of returning null.
			return (PIModelAccessor) Accessor<PIModel, IImplPIModel>.GetFacadeAccessor(host);
		}
		
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}
		
		public override PIModel Materialize(IImplPIModel domainObjectImpl)
		{
			// Passes this accessor into the new PIModel, so the object refers back to the accessor
			// that materialized it.
			return new PIModel(this, domainObjectImpl);
		}
		
		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : CompletionModelAccessor.QueryCriteria
		{
			public QueryConstraint<double> GasPI;
			public QueryConstraint<bool> IsGasModel;
			public QueryConstraint<double> LiquidPI;
			public QueryConstraint<bool> UseVogelBelowBubblepoint;
			public QueryConstraint<bool> UseVogelWaterCutCorrection;
		}
		
		/// <summary>
		/// These overloads take only this class's QueryCriteria, so criteria built for another
		/// entity will not compile here; the base does the query.
		/// </summary>
		public ICollection<PIModel> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}
		
		public ICollection<PIModel> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			return base.Query(dataSource, criteria, propertyNames);
		}
		
		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}
	}
}
