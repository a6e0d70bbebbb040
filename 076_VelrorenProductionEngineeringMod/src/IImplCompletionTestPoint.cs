/*
 * Declares one test point for a completion: bottom-hole flowing pressure, static reservoir
 * pressure, gas and liquid flow rates, and a link to an IImplFluidLink.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public interface IImplCompletionTestPoint : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplCompletionTestPoint>
  {
    /// <summary>
    /// Both pressures share the Pressure unit category and can be compared directly. The gas and
    /// liquid rates use separate categories, Gas_Flowrate and Liquid_Flowrate.
    /// </summary>
    [UnitMeasurement("Pressure")]
    [DefaultValue(double.NaN)]
    double BottomHoleFlowingPressure { get; set; }

    IImplFluidLink FluidLink { get; set; }

    [UnitMeasurement("Gas_Flowrate")]
    [DefaultValue(double.NaN)]
    double GasFlowRate { get; set; }

    [UnitMeasurement("Liquid_Flowrate")]
    [DefaultValue(double.NaN)]
    double LiquidFlowRate { get; set; }

    [UnitMeasurement("Pressure")]
    [DefaultValue(double.NaN)]
    double StaticReservoirPressure { get; set; }
  }
}
