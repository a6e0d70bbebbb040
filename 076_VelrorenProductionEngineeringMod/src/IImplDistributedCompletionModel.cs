/*
 * Declares the property contract of a distributed completion model on IImplCompletionModel. It
 * covers reservoir geometry and directional permeabilities, well location and length, damaged and
 * compacted zones, gravel pack, perforation and skin inputs, fluid values and productivity
 * indices. Every member is a settable property with a metadata default, and the interface holds no
 * logic. Flags such as CalculateSkin and UseDistributedPI therefore enable or disable nothing
 * here. Implementers must also supply equality against other IImplDistributedCompletionModel
 * instances.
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
  public partial interface IImplDistributedCompletionModel : IImplCompletionModel, System.IEquatable<IImplDistributedCompletionModel>
  {
    //~ Public/internal properties ---------------------------------------------

    [DefaultValue(false)]
    bool CalculateSkin { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Permeability")]
    double CompactedZonePermeability { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Fraction")]
    double CompactedZonePermRatio { get; set; }
    
[DefaultValue(double.NaN)]
    double CompactedZoneSkin { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Inside_Diameter")]
    double CompactedZoneThickness { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Length")]
    double CompletionLength { get; set; }
    
/// <summary>
/// The declared default is the named member SSJoshi; an unassigned enum field holds the zero value,
/// which need not be that member.
/// </summary>
[DefaultValue(DistributedCompletionType.SSJoshi)]
    DistributedCompletionType CompletionModelType { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Fraction")]
    double CompletionVerticalPermRatio { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Permeability")]
    double DamagedZonePermeability { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Fraction")]
    double DamagedZonePermRatio { get; set; }
    
[DefaultValue(double.NaN)]
    double DamagedZoneSkin { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Inside_Diameter")]
    double DamagedZoneThickness { get; set; }
    
[DefaultValue(double.NaN)]
    double DeviationSkin { get; set; }
    
/// <summary>
/// FluidOFVF and GasZ have no unit tag, whereas FluidViscosity is tagged Viscosity.
/// </summary>
[DefaultValue(double.NaN)]
    double FluidOFVF { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Viscosity")]
    double FluidViscosity { get; set; }
    
[DefaultValue(double.NaN)]
    double FracPackSkin { get; set; }
    
/// <summary>
/// GasPI and LiquidPI are separate values with different unit tags,
/// Distributed_Gas_Productivity_Index_Per_Pressure and Distributed_Liquid_Productivity_Index. The
/// interface does not choose between them by IsGasModel or UseDistributedPI.
/// </summary>
[DefaultValue(double.NaN)]
    [UnitMeasurement("Distributed_Gas_Productivity_Index_Per_Pressure")]
    double GasPI { get; set; }
    
[DefaultValue(double.NaN)]
    double GasZ { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Permeability")]
    double GravelPackPermeability { get; set; }
    
[DefaultValue(double.NaN)]
    double GravelPackSkin { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Inside_Diameter")]
    double GravelPackTunnel { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Length")]
    double HorizontalWellLength { get; set; }
    
[DefaultValue(false)]
    bool IsGasModel { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Distributed_Liquid_Productivity_Index")]
    double LiquidPI { get; set; }
    
/// <summary>
/// The location coordinates and eccentricity all use the Length tag. The interface does not check
/// that a position lies inside ReservoirXDim, ReservoirYDim or ReservoirThickness.
/// </summary>
[DefaultValue(double.NaN)]
    [UnitMeasurement("Length")]
    double LocationEccen { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Length")]
    double LocationXPos { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Length")]
    double LocationYPos { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Length")]
    double LocationZPos { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Inside_Diameter")]
    double ObsoleteCompactedZoneDiameter { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Inside_Diameter")]
    double ObsoleteDamagedZoneDiameter { get; set; }
    
[DefaultValue(double.NaN)]
    double PartialPenetrationSkin { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Perforation_Diameter")]
    double PerforationDiameter { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Penetration_Depth")]
    double PerforationLength { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Perforation_Shot_Density")]
    double PerforationShotDensity { get; set; }
    
[DefaultValue(double.NaN)]
    double PerforationSkin { get; set; }
    
/// <summary>
/// The three permeabilities use the Directional_Permeability tag, while the zone and gravel pack
/// permeabilities use Permeability, so the two groups are different quantities in unit metadata.
/// </summary>
[DefaultValue(double.NaN)]
    [UnitMeasurement("Directional_Permeability")]
    double PermeabilityX { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Directional_Permeability")]
    double PermeabilityY { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Directional_Permeability")]
    double PermeabilityZ { get; set; }
    
[DefaultValue(CompletionRatioType.Ratio)]
    CompletionRatioType RatioType { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Length")]
    double ReservoirExtent { get; set; }
    
/// <summary>
/// ReservoirThickness uses the Producing_Thickness tag, unlike the Length-tagged extent and X and Y
/// dimensions.
/// </summary>
[DefaultValue(double.NaN)]
    [UnitMeasurement("Producing_Thickness")]
    double ReservoirThickness { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Length")]
    double ReservoirXDim { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Length")]
    double ReservoirYDim { get; set; }
    
/// <summary>
/// SpecifiedSkin is stored independently of CalculateSkin; setting the flag does not clear or
/// recompute it at this level.
/// </summary>
[DefaultValue(double.NaN)]
    double SpecifiedSkin { get; set; }
    
[DefaultValue(false)]
    bool UseDistributedPI { get; set; }
    
[DefaultValue(PointCompletionType.None)]
    PointCompletionType WellCompletionType { get; set; }
    
/// <summary>
/// WellLength, HorizontalWellLength and CompletionLength are three separate Length-tagged values
/// with no relation enforced between them.
/// </summary>
[DefaultValue(double.NaN)]
    [UnitMeasurement("Length")]
    double WellLength { get; set; }
  }
}
