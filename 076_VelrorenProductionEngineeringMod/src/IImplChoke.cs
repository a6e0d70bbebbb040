/*
 * Declares the property contract for a choke item in the equipment model. The choke is described
 * by a bean size, flow and discharge coefficients, critical and subcritical correlation choices,
 * and a set of flow-rate limits. Each property carries a DefaultValue attribute, and several of
 * the doubles also carry a UnitMeasurement category string, so tooling that reads these attributes
 * can find both the declared default and the unit of a value. The declared defaults are NaN for
 * numbers and false for switches.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  /// <summary>
  /// Inherits the equipment, named-item and model-item contracts and lists IEquatable for each
  /// level, so an implementing class must supply an Equals overload for every one of those
  /// interface types.
  /// </summary>
  public interface IImplChoke : IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplChoke>
  {
    [DefaultValue(false)]
    bool AdjustSubcriticalCorrelation { get; set; }

    /// <summary>
    /// The doubles default to NaN, and NaN never equals itself, so code that checks whether a value
    /// is still at its default must use double.IsNaN rather than ==.
    /// </summary>
    [UnitMeasurement("Choke_Size")]
    [DefaultValue(double.NaN)]
    double BeanSize { get; set; }

    [DefaultValue(double.NaN)]
    double BothPhasesFlowCoefficient { get; set; }

    [DefaultValue(false)]
    bool CalculateCriticalPressureRatio { get; set; }

    /// <summary>
    /// The two correlation selectors both default to Mechanistic but use separate enum types, so
    /// critical and subcritical flow can be set to different correlations.
    /// </summary>
    [DefaultValue(ChokeCriticalCorrelation.Mechanistic)]
    ChokeCriticalCorrelation CriticalCorrelation { get; set; }

    [DefaultValue(double.NaN)]
    double CriticalPressureRatio { get; set; }

    [DefaultValue(double.NaN)]
    double DischargeCoefficient { get; set; }

    [DefaultValue(FlowRateType.LiquidFlowRate)]
    FlowRateType FlowRateLimitType { get; set; }

    [DefaultValue(double.NaN)]
    double GasExpansionFactor { get; set; }

    /// <summary>
    /// The limit values use different unit categories. Gas uses Gas_Flowrate and mass uses
    /// Mass_Flowrate, while the liquid, oil and water limits share Liquid_Flowrate, so a number
    /// entered for one limit cannot be moved into another across those categories.
    /// </summary>
    [UnitMeasurement("Gas_Flowrate")]
    [DefaultValue(double.NaN)]
    double GasFlowRateLimit { get; set; }

    [DefaultValue(double.NaN)]
    double GasPhaseFlowCoefficient { get; set; }

    [DefaultValue(double.NaN)]
    double HeatCapacityRatio { get; set; }

    [UnitMeasurement("Liquid_Flowrate")]
    [DefaultValue(double.NaN)]
    double LiquidFlowRateLimit { get; set; }

    [DefaultValue(double.NaN)]
    double LiquidPhaseFlowCoefficient { get; set; }

    [UnitMeasurement("Mass_Flowrate")]
    [DefaultValue(double.NaN)]
    double MassFlowRateLimit { get; set; }

    [UnitMeasurement("Liquid_Flowrate")]
    [DefaultValue(double.NaN)]
    double OilFlowRateLimit { get; set; }

    [DefaultValue(false)]
    bool PrintDetailedCalculations { get; set; }

    [DefaultValue(ChokeSubCriticalCorrelation.Mechanistic)]
    ChokeSubCriticalCorrelation SubCriticalCorrelation { get; set; }

    [UnitMeasurement("Tolerance")]
    [DefaultValue(double.NaN)]
    double Tolerance { get; set; }

    [UnitMeasurement("Inside_Diameter")]
    [DefaultValue(double.NaN)]
    double UpstreamPipeID { get; set; }

    /// <summary>
    /// These four flags are independent booleans, all declared false by default, and the interface
    /// does not make them exclusive, so any combination of them can be set.
    /// </summary>
    [DefaultValue(false)]
    bool UseFlowrateForCriticalFlow { get; set; }

    [DefaultValue(false)]
    bool UsePressureRatioForCriticalFlow { get; set; }

    [DefaultValue(false)]
    bool UseSonicDownstreamVelocityForCriticalFlow { get; set; }

    [DefaultValue(false)]
    bool UseSonicUpstreamVelocityForCriticalFlow { get; set; }

    [UnitMeasurement("Liquid_Flowrate")]
    [DefaultValue(double.NaN)]
    double WaterFlowRateLimit { get; set; }
  }
}
