/*
 * Sink equipment holding a pressure and flow rates in gas, liquid and mass unit categories, each
 * with NaN as its declared default. FlowrateType names one of these rate kinds and defaults to
 * LiquidFlowRate.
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
	public interface IImplSink : IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplSink>
	{
		[DefaultValue(FlowRateType.LiquidFlowRate)]
		FlowRateType FlowrateType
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

		[UnitMeasurement("Pressure")]
		[DefaultValue(double.NaN)]
		double Pressure
		{
			get;
			set;
		}
	}
}
