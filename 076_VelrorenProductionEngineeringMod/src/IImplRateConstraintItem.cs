/*
 * Declares the data for a named rate limit attached to an operation and a boundary node. It holds
 * an optional ConstraintName and five flow rates: gas, liquid, mass, oil and water, each tagged
 * with its unit category. Every rate declares NaN as its default, so a rate that was never set
 * reads as not-a-number rather than as zero.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplRateConstraintItem : IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplRateConstraintItem>
	{
		IImplNamedItem BoundaryNode
		{
			get;
			set;
		}

		[DefaultValue("")]
		string ConstraintName
		{
			get;
			set;
		}

		[UnitMeasurement("Gas_Flowrate")]
		[DefaultValue(double.NaN)]
		double GasFlowRate
		{
			get;
			set;
		}

		[UnitMeasurement("Liquid_Flowrate")]
		[DefaultValue(double.NaN)]
		double LiquidFlowRate
		{
			get;
			set;
		}

		[UnitMeasurement("Mass_Flowrate")]
		[DefaultValue(double.NaN)]
		double MassFlowRate
		{
			get;
			set;
		}

		[UnitMeasurement("Liquid_Flowrate")]
		[DefaultValue(double.NaN)]
		double OilFlowRate
		{
			get;
			set;
		}

		/// <summary>
		/// Settable reference to the operation this constraint is attached to.
		/// </summary>
		IImplOperation Operation
		{
			get;
			set;
		}

		[UnitMeasurement("Water_Flowrate")]
		[DefaultValue(double.NaN)]
		double WaterFlowRate
		{
			get;
			set;
		}
	}
}
