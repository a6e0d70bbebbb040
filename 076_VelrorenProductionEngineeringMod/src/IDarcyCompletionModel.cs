/*
 * Declares the inputs of a Darcy completion model: reservoir geometry and rock properties, skin
 * components each paired with a Use flag where optional, damaged, compacted and fracture zone
 * settings, transient time and compressibility, relative permeability points and Vogel options. A
 * CompletionRatioType RatioType is declared alongside zone values that exist both as absolutes and
 * as ratios.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IDarcyCompletionModel
    {
        /// <summary>
        /// CalculateMechanicalSkin and CalculateRateDependentSkin sit next to MechanicalSkin and
        /// the gas and liquid rate-dependent skin values.
        /// </summary>
        bool CalculateMechanicalSkin { get; set; }
        bool CalculateRateDependentSkin { get; set; }
        double ChokeLength { get; set; }
        /// <summary>
        /// The compacted, damaged and completion vertical zones each pair a permeability with a
        /// PermRatio value, and the interval pairs with CompletionIntervalRatio.
        /// </summary>
        double CompactedZonePermeability { get; set; }
        double CompactedZonePermRatio { get; set; }
        double CompactedZoneSkin { get; set; }
        double CompactedZoneThickness { get; set; }
        double CompletionDeviation { get; set; }
        double CompletionInterval { get; set; }
        double CompletionIntervalRatio { get; set; }
        double CompletionVerticalPermeability { get; set; }
        double CompletionVerticalPermRatio { get; set; }
        double Compressibility { get; set; }
        double DamageDepth { get; set; }
        double DamagedZonePermeability { get; set; }
        double DamagedZonePermRatio { get; set; }
        double DamagedZoneSkin { get; set; }
        double DamagedZoneThickness { get; set; }
        double DeviationSkin { get; set; }
        double DrainageRadius { get; set; }
        double FracPackSkin { get; set; }
        double FractureChokePermeability { get; set; }
        double FractureFaceDamagePermeability { get; set; }
        double FractureHalfLength { get; set; }
        double FractureProppantPermeability { get; set; }
        double FractureWidth { get; set; }
        double GravelPackSkin { get; set; }
        bool IsGasModel { get; set; }
        bool IsTransient { get; set; }
        double MechanicalSkin { get; set; }
        /// <summary>
        /// ObsoleteCompactedZoneDiameter and ObsoleteDamagedZoneDiameter remain part of the
        /// contract, so any implementer must still provide them.
        /// </summary>
        double ObsoleteCompactedZoneDiameter { get; set; }
        double ObsoleteDamagedZoneDiameter { get; set; }
        double PartialPenetrationSkin { get; set; }
        double PerforationSkin { get; set; }
        /// <summary>
        /// PerfSkinMethod is a PerforationSkinMethod declared beside PerforationSkin and
        /// UsePerforationSkin.
        /// </summary>
        PerforationSkinMethod PerfSkinMethod { get; set; }
        double Porosity { get; set; }
        double RateDependentGasSkin { get; set; }
        double RateDependentLiquidSkin { get; set; }
        CompletionRatioType RatioType { get; set; }
        /// <summary>
        /// RelativePermeabilityData has no setter, so its points are edited in place;
        /// UseRelativePermeability is declared as a separate flag.
        /// </summary>
        IDomainObjectCollection<RelativePermeabilityPoint> RelativePermeabilityData { get; }
        double ReservoirArea { get; set; }
        double ReservoirPermeability { get; set; }
        double ReservoirThickness { get; set; }
        double ShapeFactor { get; set; }
        double Time { get; set; }
        bool UseChokeFractureSkin { get; set; }
        bool UseDamagedZoneSkin { get; set; }
        bool UseDrainageRadius { get; set; }
        bool UseFractureFaceSkin { get; set; }
        bool UseFractureSkin { get; set; }
        bool UseGravelPackSkin { get; set; }
        bool UsePartialPenetrationDeviationSkin { get; set; }
        bool UsePerforationSkin { get; set; }
        bool UsePseudoPressureMethod { get; set; }
        bool UseRelativePermeability { get; set; }
        bool UseVogelBelowBubblepoint { get; set; }
        bool UseVogelWaterCutCorrection { get; set; }
        /// <summary>
        /// WellCompletionType is typed as PointCompletionType.
        /// </summary>
        PointCompletionType WellCompletionType { get; set; }
    }
}
