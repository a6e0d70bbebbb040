/*
 * Declares the property contract for a completion model on IImplCompletionModel. It covers
 * reservoir, damaged and compacted zone, fracture, gravel pack and perforation inputs, each with a
 * metadata default and, for most numeric values, a unit tag. The interface holds no logic: the
 * Boolean Calculate and Use flags sit beside the values they name, and nothing here links a flag
 * to its value or checks one value against another. Implementers must also supply equality against
 * other IImplDarcyCompletionModel instances.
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
  public partial interface IImplDarcyCompletionModel : IImplCompletionModel, System.IEquatable<IImplDarcyCompletionModel>
  {
    //~ Public/internal properties ---------------------------------------------

    [DefaultValue(false)]
    bool CalculateMechanicalSkin { get; set; }
    
/// <summary>
/// DefaultValue is metadata read by designers and serializers; it does not initialise the property,
/// so an implementing class must assign false itself if it wants that value.
/// </summary>
[DefaultValue(false)]
    bool CalculateRateDependentSkin { get; set; }
    
/// <summary>
/// NaN is the declared default for most doubles here. Because NaN compares unequal to everything,
/// itself included, code that tests for an unassigned value must use double.IsNaN rather than ==.
/// </summary>
[DefaultValue(double.NaN)]
    [UnitMeasurement("Inside_Diameter")]
    double ChokeLength { get; set; }
    
/// <summary>
/// The compacted zone permeability and CompactedZonePermRatio are separate settable values; the
/// interface does not keep one consistent with the other.
/// </summary>
[DefaultValue(double.NaN)]
    [UnitMeasurement("Permeability")]
    double CompactedZonePermeability { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Fraction")]
    double CompactedZonePermRatio { get; set; }
    
[DefaultValue(double.NaN)]
    double CompactedZoneSkin { get; set; }
    
/// <summary>
/// The thickness carries the Inside_Diameter unit tag, the same quantity tag as ChokeLength,
/// DamageDepth and the two Obsolete diameter properties.
/// </summary>
[DefaultValue(double.NaN)]
    [UnitMeasurement("Inside_Diameter")]
    double CompactedZoneThickness { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Deviation")]
    double CompletionDeviation { get; set; }
    
/// <summary>
/// CompletionInterval and CompletionIntervalRatio are independent properties with different unit
/// tags, Interval_Length and Fraction; setting one does not update the other at this level.
/// </summary>
[DefaultValue(double.NaN)]
    [UnitMeasurement("Interval_Length")]
    double CompletionInterval { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Fraction")]
    double CompletionIntervalRatio { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Permeability")]
    double CompletionVerticalPermeability { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Fraction")]
    double CompletionVerticalPermRatio { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Compressibility")]
    double Compressibility { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Inside_Diameter")]
    double DamageDepth { get; set; }
    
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
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Reservoir_Distance")]
    double DrainageRadius { get; set; }
    
[DefaultValue(double.NaN)]
    double FracPackSkin { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Permeability")]
    double FractureChokePermeability { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Permeability")]
    double FractureFaceDamagePermeability { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Interval_Length")]
    double FractureHalfLength { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Permeability")]
    double FractureProppantPermeability { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Perforation_Diameter")]
    double FractureWidth { get; set; }
    
[DefaultValue(double.NaN)]
    double GravelPackSkin { get; set; }
    
/// <summary>
/// The interface declares RateDependentGasSkin and RateDependentLiquidSkin, tagged
/// Inverse_Gas_Flowrate and Inverse_Flowrate. Both stay settable whatever IsGasModel holds.
/// </summary>
[DefaultValue(false)]
    bool IsGasModel { get; set; }
    
[DefaultValue(false)]
    bool IsTransient { get; set; }
    
[DefaultValue(double.NaN)]
    double MechanicalSkin { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Inside_Diameter")]
    double ObsoleteCompactedZoneDiameter { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Inside_Diameter")]
    double ObsoleteDamagedZoneDiameter { get; set; }
    
[DefaultValue(double.NaN)]
    double PartialPenetrationSkin { get; set; }
    
[DefaultValue(double.NaN)]
    double PerforationSkin { get; set; }
    
/// <summary>
/// Enum properties declare a named member as their default. An unassigned enum field holds the zero
/// value, which need not be McLeod.
/// </summary>
[DefaultValue(PerforationSkinMethod.McLeod)]
    PerforationSkinMethod PerfSkinMethod { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Porosity")]
    double Porosity { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Inverse_Gas_Flowrate")]
    double RateDependentGasSkin { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Inverse_Flowrate")]
    double RateDependentLiquidSkin { get; set; }
    
[DefaultValue(CompletionRatioType.Ratio)]
    CompletionRatioType RatioType { get; set; }
    
    /// <summary>
    /// Get-only and without a DefaultValue, so callers fill the collection through the returned
    /// object rather than replacing it.
    /// </summary>
    IDomainObjectCollection<IImplRelativePermeabilityPoint> RelativePermeabilityData { get; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Area")]
    double ReservoirArea { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Permeability")]
    double ReservoirPermeability { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Reservoir_Distance")]
    double ReservoirThickness { get; set; }
    
[DefaultValue(double.NaN)]
    double ShapeFactor { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Time")]
    double Time { get; set; }
    
/// <summary>
/// The Use flags from here on each default to false in metadata; the interface declares no
/// dependency between them, so any combination can be set.
/// </summary>
[DefaultValue(false)]
    bool UseChokeFractureSkin { get; set; }
    
[DefaultValue(false)]
    bool UseDamagedZoneSkin { get; set; }
    
[DefaultValue(false)]
    bool UseDrainageRadius { get; set; }
    
[DefaultValue(false)]
    bool UseFractureFaceSkin { get; set; }
    
[DefaultValue(false)]
    bool UseFractureSkin { get; set; }
    
[DefaultValue(false)]
    bool UseGravelPackSkin { get; set; }
    
[DefaultValue(false)]
    bool UsePartialPenetrationDeviationSkin { get; set; }
    
[DefaultValue(false)]
    bool UsePerforationSkin { get; set; }
    
[DefaultValue(false)]
    bool UsePseudoPressureMethod { get; set; }
    
[DefaultValue(false)]
    bool UseRelativePermeability { get; set; }
    
[DefaultValue(false)]
    bool UseVogelBelowBubblepoint { get; set; }
    
[DefaultValue(false)]
    bool UseVogelWaterCutCorrection { get; set; }
    
/// <summary>
/// Declares PointCompletionType.None as its default, the same default the distributed completion
/// model declares for its WellCompletionType.
/// </summary>
[DefaultValue(PointCompletionType.None)]
    PointCompletionType WellCompletionType { get; set; }
  }
}
