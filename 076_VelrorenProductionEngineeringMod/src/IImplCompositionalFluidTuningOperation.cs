/*
 * Declares a tuning operation for a compositional fluid. It holds a flash type, a pressure and
 * temperature, a set of gas, oil and water ratios, and enthalpy and entropy values on both mass
 * and molar bases. The two enum selectors UseGasRatio and UseWaterRatio default to GLR and
 * WaterCut. Every numeric property defaults to NaN and carries a unit category, so unset values
 * are found with double.IsNaN.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public interface IImplCompositionalFluidTuningOperation : IImplOperation, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplOperation>, IEquatable<IImplCompositionalFluidTuningOperation>
  {
    [DefaultValue(FlashType.PressureTemperature)]
    FlashType FlashType { get; set; }

    /// <summary>
    /// The ratios split across two unit categories: GLR, GOR and GWR use Gas_To_Liquid_Ratio, while
    /// LGR, OGR and WGR use Liquid_To_Gas_Ratio.
    /// </summary>
    [UnitMeasurement("Gas_To_Liquid_Ratio")]
    [DefaultValue(double.NaN)]
    double GLR { get; set; }

    [UnitMeasurement("Gas_To_Liquid_Ratio")]
    [DefaultValue(double.NaN)]
    double GOR { get; set; }

    [UnitMeasurement("Gas_To_Liquid_Ratio")]
    [DefaultValue(double.NaN)]
    double GWR { get; set; }

    [UnitMeasurement("Liquid_To_Gas_Ratio")]
    [DefaultValue(double.NaN)]
    double LGR { get; set; }

    /// <summary>
    /// Mass-based values use Specific_Energy and Specific_Entropy, while molar-based values use
    /// Molar_Energy and Molar_Entropy, so the two sets convert under different unit categories.
    /// </summary>
    [UnitMeasurement("Specific_Energy")]
    [DefaultValue(double.NaN)]
    double MassEnthalpy { get; set; }

    [UnitMeasurement("Specific_Entropy")]
    [DefaultValue(double.NaN)]
    double MassEntropy { get; set; }

    [UnitMeasurement("Molar_Energy")]
    [DefaultValue(double.NaN)]
    double MolarEnthalpy { get; set; }

    [UnitMeasurement("Molar_Entropy")]
    [DefaultValue(double.NaN)]
    double MolarEntropy { get; set; }

    [UnitMeasurement("Liquid_To_Gas_Ratio")]
    [DefaultValue(double.NaN)]
    double OGR { get; set; }

    [UnitMeasurement("Pressure")]
    [DefaultValue(double.NaN)]
    double Pressure { get; set; }

    [UnitMeasurement("Temperature")]
    [DefaultValue(double.NaN)]
    double Temperature { get; set; }

    [DefaultValue(GasOilRatioType.GLR)]
    GasOilRatioType UseGasRatio { get; set; }

    [DefaultValue(GasWaterRatioType.WaterCut)]
    GasWaterRatioType UseWaterRatio { get; set; }

    [UnitMeasurement("Water_Cut")]
    [DefaultValue(double.NaN)]
    double WaterCut { get; set; }

    [UnitMeasurement("Liquid_To_Gas_Ratio")]
    [DefaultValue(double.NaN)]
    double WGR { get; set; }
  }
}
