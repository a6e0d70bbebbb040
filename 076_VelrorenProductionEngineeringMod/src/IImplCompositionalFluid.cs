/*
 * Declares a compositional fluid. It holds a collection of component fractions with a selectable
 * fraction basis, brine ion concentrations and salt-water properties, emulsion data with a
 * viscosity method, and several tuning coefficients. It extends IImplFluid, so an implementation
 * can be used wherever a general fluid is expected. Every ion concentration uses the
 * Mass_Concentration unit category and defaults to NaN, while the switches ShowAllComponents,
 * UseTunedFractions and UseBraunerUllmanEquation default to false.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public interface IImplCompositionalFluid : IImplFluid, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplFluid>, IEquatable<IImplCompositionalFluid>
  {
    [UnitMeasurement("Mass_Concentration")]
    [DefaultValue(double.NaN)]
    double BariumIon { get; set; }

    [UnitMeasurement("Mass_Concentration")]
    [DefaultValue(double.NaN)]
    double BicarbonateIon { get; set; }

    [UnitMeasurement("Mass_Concentration")]
    [DefaultValue(double.NaN)]
    double BromideIon { get; set; }

    [UnitMeasurement("Mass_Concentration")]
    [DefaultValue(double.NaN)]
    double CalciumIon { get; set; }

    [UnitMeasurement("Mass_Concentration")]
    [DefaultValue(double.NaN)]
    double ChlorideIon { get; set; }

    /// <summary>
    /// ComponentFractions has only a getter, so entries change through the IDomainObjectCollection
    /// itself and the collection is never replaced. EmulsionData, by contrast, has a setter.
    /// </summary>
    IDomainObjectCollection<IImplFluidComponentFraction> ComponentFractions { get; }

    /// <summary>
    /// The fraction basis defaults to Mole, so fractions are read on a mole basis unless another
    /// FluidUnitFraction value is set.
    /// </summary>
    [DefaultValue(FluidUnitFraction.Mole)]
    FluidUnitFraction ComponentFractionType { get; set; }

    IImplEmulsionCollection EmulsionData { get; set; }

    [UnitMeasurement("Mass_Concentration")]
    [DefaultValue(double.NaN)]
    double IronIon { get; set; }

    [DefaultValue(EmulsionViscosityMethod.KendallMonroe)]
    EmulsionViscosityMethod LiquidViscosityCalc { get; set; }

    [UnitMeasurement("Mass_Concentration")]
    [DefaultValue(double.NaN)]
    double MagnesiumIon { get; set; }

    [UnitMeasurement("Mass_Concentration")]
    [DefaultValue(double.NaN)]
    double PotassiumIon { get; set; }

    /// <summary>
    /// Richardsonkoiw and Richardsonkwio are plain doubles with no unit category, so no unit
    /// conversion metadata applies to them.
    /// </summary>
    [DefaultValue(double.NaN)]
    double Richardsonkoiw { get; set; }

    [DefaultValue(double.NaN)]
    double Richardsonkwio { get; set; }

    [UnitMeasurement("Density")]
    [DefaultValue(double.NaN)]
    double SaltWaterDensity { get; set; }

    /// <summary>
    /// The salt-water values each carry their own unit category: Density, Salinity and Temperature.
    /// SaltWaterDensityType sits beside them and defaults to DefaultDensity.
    /// </summary>
    [DefaultValue(SaltWaterDensityType.DefaultDensity)]
    SaltWaterDensityType SaltWaterDensityType { get; set; }

    [UnitMeasurement("Salinity")]
    [DefaultValue(double.NaN)]
    double SaltWaterSalinity { get; set; }

    [UnitMeasurement("Temperature")]
    [DefaultValue(double.NaN)]
    double SaltWaterTemperature { get; set; }

    [DefaultValue(false)]
    bool ShowAllComponents { get; set; }

    [UnitMeasurement("Mass_Concentration")]
    [DefaultValue(double.NaN)]
    double SodiumIon { get; set; }

    [UnitMeasurement("Mass_Concentration")]
    [DefaultValue(double.NaN)]
    double StrontiumIon { get; set; }

    [UnitMeasurement("Mass_Concentration")]
    [DefaultValue(double.NaN)]
    double SulphateIon { get; set; }

    [UnitMeasurement("Mass_Concentration")]
    [DefaultValue(double.NaN)]
    double TotalDissolvedSolids { get; set; }

    [DefaultValue(false)]
    bool UseBraunerUllmanEquation { get; set; }

    /// <summary>
    /// UserWatercutCutOff uses the Water_Cut unit category, the same one used by
    /// IImplCompletionConingPoint.WaterCut.
    /// </summary>
    [UnitMeasurement("Water_Cut")]
    [DefaultValue(double.NaN)]  
    double UserWatercutCutOff { get; set; }  

    [DefaultValue(false)]
    bool UseTunedFractions { get; set; }

    /// <summary>
    /// VandUserk1 and VandUserk2 have no unit category and default to NaN, so any check for a
    /// supplied value has to use double.IsNaN.
    /// </summary>
    [DefaultValue(double.NaN)]
    double VandUserk1 { get; set; }

    [DefaultValue(double.NaN)]
    double VandUserk2 { get; set; }

  }
}
