/*
 * Declares the inputs of a data matching operation built on IImplModelCalibrationOperation. These
 * are measured liquid rate and production pressure, three weight factors, and five
 * IImplCalculationVariable references for friction, holdup and UValue.
 */
#pragma warning disable CS1591

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public partial interface IImplDataMatchingOperation : IImplModelCalibrationOperation, System.IEquatable<IImplDataMatchingOperation>
  {
    //~ Public/internal properties ---------------------------------------------

    IImplCalculationVariable HorizontalFrictionFactor { get; set; }
    
    /// <summary>
    /// The IImplCalculationVariable properties have no DefaultValue, so they are plain references
    /// an implementer may leave null.
    /// </summary>
    IImplCalculationVariable HorizontalHoldupFactor { get; set; }
    
[DefaultValue(double.NaN)]
    double LiquidHoldupWeightFactor { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Liquid_Flowrate")]
    double MeasuredLiquidFlowRate { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Pressure")]
    double MeasuredProductionPressure { get; set; }
    
/// <summary>
/// The weight factors carry no unit tag and default to NaN, so any arithmetic on an unset factor
/// yields NaN.
/// </summary>
[DefaultValue(double.NaN)]
    double PressureWeightFactor { get; set; }
    
[DefaultValue(double.NaN)]
    double TemperatureWeightFactor { get; set; }
    
    IImplCalculationVariable UValue { get; set; }
    
    IImplCalculationVariable VerticalFrictionFactor { get; set; }
    
    IImplCalculationVariable VerticalHoldupFactor { get; set; }
  }
}
