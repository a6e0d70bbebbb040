/*
 * Declares one coning data point for a completion: a liquid flow rate with its GOR and water cut,
 * linked to an IImplFluidLink.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public interface IImplCompletionConingPoint : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplCompletionConingPoint>
  {
    /// <summary>
    /// FluidLink has no DefaultValue, while the three numbers default to NaN, so a point whose
    /// values are unset can be detected with double.IsNaN.
    /// </summary>
    IImplFluidLink FluidLink { get; set; }

    [UnitMeasurement("Gas_To_Liquid_Ratio")]
    [DefaultValue(double.NaN)]
    double GOR { get; set; }

    [UnitMeasurement("Liquid_Flowrate")]
    [DefaultValue(double.NaN)]
    double LiquidFlowRate { get; set; }

    [UnitMeasurement("Water_Cut")]
    [DefaultValue(double.NaN)]
    double WaterCut { get; set; }
  }
}
