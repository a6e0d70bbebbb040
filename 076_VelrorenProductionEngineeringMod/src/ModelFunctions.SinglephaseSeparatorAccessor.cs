/*
 * Gives callers a typed facade for SinglephaseSeparator objects over the generic Accessor base.
 * The three events and the query, count and query-building methods forward to the base class
 * without further logic. Materialize turns each implementation object into a SinglephaseSeparator
 * bound to this accessor. The nested QueryCriteria adds two constraints to those of
 * EquipmentAccessor, and construction goes through GetInstance because the constructor is private.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

/*M**************************generated**************M*/
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Description("Facade accessor for SinglephaseSeparator")]
	[ExcludeFromCodeCoverage]
	public class SinglephaseSeparatorAccessor : Accessor<SinglephaseSeparator,IImplSinglephaseSeparator>
	{
		#region Event Handlers

		/// <summary>
		/// Handlers attach to the base class's Created event, which raises them.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Created
		{
			add => base.Created += value;
			remove => base.Created -= value;
		}

		/// <summary>
		/// Deleted forwards add and remove to the base event in the same way.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Deleted
		{
			add => base.Deleted += value;
			remove => base.Deleted -= value;
		}

		/// <summary>
		/// Changed also forwards to the base event.
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Changed
		{
			add => base.Changed += value;
			remove => base.Changed -= value;
		}
		#endregion Event Handlers

		#region Constructors

		/// <summary>
		/// Private, so instances are built only through GetInstance.
		/// </summary>
		private SinglephaseSeparatorAccessor(IDomainObjectHost host) : base(host)
		{
		}
		#endregion Constructors

		#region Repository Methods

		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			// parameterBindings is assigned by the base call and returned unchanged.
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}

		#endregion Repository Methods

		#region Materialization Methods

		public override SinglephaseSeparator Materialize(IImplSinglephaseSeparator domainObjectImpl)
		{
			// The cast matches the constructor's untyped parameter and throws InvalidCastException
			// if the object does not implement IDomainObjectImpl.
			return new SinglephaseSeparator(this, (IDomainObjectImpl)domainObjectImpl);
		}
		#endregion Materialization Methods

		#region Exec Methods
		#endregion Exec Methods

		#region Immediate Subtype Accessors
		/// <summary>
		/// Every read gives a new empty fixed-size array, so the accessor reports no subtypes.
		/// </summary>
		protected override IList<Type> ImmediateSubtypes => new Type[] {};
		#endregion Immediate Subtype Accessors

		#region QueryCriteria
		[ExcludeFromCodeCoverage]
		public new partial class QueryCriteria : EquipmentAccessor.QueryCriteria
		{
			#region Metadata
			/// <summary>
			/// Efficiency and SeparatedFluid sit on top of the constraints inherited from
			/// EquipmentAccessor.QueryCriteria; the new modifier makes this nested class the one
			/// the typed methods accept.
			/// </summary>
			public QueryConstraint<double> Efficiency;
			public QueryConstraint<FluidType> SeparatedFluid;
			#endregion Metadata
		}
		#endregion QueryCriteria

		#region Accessor Methods

		public static new SinglephaseSeparatorAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// The downcast throws InvalidCastException if the base returns an accessor of a
			// different type.
			return (SinglephaseSeparatorAccessor)Accessor<SinglephaseSeparator, IImplSinglephaseSeparator>.GetFacadeAccessor(host);
		}

		public ICollection<SinglephaseSeparator> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}

		public ICollection<SinglephaseSeparator> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			// The property names go to the base unchanged.
			return base.Query(dataSource, criteria, propertyNames);
		}

		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}
		#endregion Accessor Methods

		#region Constructor
		internal static new SinglephaseSeparatorAccessor GetInstance(IDomainObjectHost host)
		{
			// A new accessor is created on every call.
			return new SinglephaseSeparatorAccessor(host);
		}
		#endregion Constructor
	}
}
