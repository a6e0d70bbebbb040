/*
 * Declares the settable inputs of a distributed completion: reservoir geometry and directional
 * permeabilities, damaged, compacted and gravel-pack zones, perforation geometry, fluid
 * properties, well placement, and a set of skin terms. Every member is a read-write property. An
 * implementation is therefore a plain data holder, and the interface itself runs no calculation or
 * check on the values it carries.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IDistributedCompletionModel
    {
        /// <summary>
        /// CalculateSkin is only a flag; nothing in this interface recomputes the separate skin
        /// properties when it changes.
        /// </summary>
        bool CalculateSkin { get; set; }
        double CompactedZonePermeability { get; set; }
        /// <summary>
        /// The damaged and compacted zones each have both a permeability and a permeability-ratio
        /// property. The interface keeps them as independent values and does not derive one from
        /// the other.
        /// </summary>
        double CompactedZonePermRatio { get; set; }
        double CompactedZoneSkin { get; set; }
        double CompactedZoneThickness { get; set; }
        double CompletionLength { get; set; }
        DistributedCompletionType CompletionModelType { get; set; }
        double CompletionVerticalPermRatio { get; set; }
        double DamagedZonePermeability { get; set; }
        double DamagedZonePermRatio { get; set; }
        double DamagedZoneSkin { get; set; }
        double DamagedZoneThickness { get; set; }
        double DeviationSkin { get; set; }
        double FluidOFVF { get; set; }
        double FluidViscosity { get; set; }
        double FracPackSkin { get; set; }
        double GasPI { get; set; }
        double GasZ { get; set; }
        double GravelPackPermeability { get; set; }
        double GravelPackSkin { get; set; }
        double GravelPackTunnel { get; set; }
        double HorizontalWellLength { get; set; }
        bool IsGasModel { get; set; }
        double LiquidPI { get; set; }
        double LocationEccen { get; set; }
        double LocationXPos { get; set; }
        double LocationYPos { get; set; }
        double LocationZPos { get; set; }
        /// <summary>
        /// The two Obsolete-prefixed diameters are still part of the contract, so every implementer
        /// has to expose them as read-write.
        /// </summary>
        double ObsoleteCompactedZoneDiameter { get; set; }
        double ObsoleteDamagedZoneDiameter { get; set; }
        double PartialPenetrationSkin { get; set; }
        double PerforationDiameter { get; set; }
        double PerforationLength { get; set; }
        double PerforationShotDensity { get; set; }
        double PerforationSkin { get; set; }
        double PermeabilityX { get; set; }
        double PermeabilityY { get; set; }
        double PermeabilityZ { get; set; }
        CompletionRatioType RatioType { get; set; }
        double ReservoirExtent { get; set; }
        double ReservoirThickness { get; set; }
        double ReservoirXDim { get; set; }
        double ReservoirYDim { get; set; }
        double SpecifiedSkin { get; set; }
        bool UseDistributedPI { get; set; }
        PointCompletionType WellCompletionType { get; set; }
        double WellLength { get; set; }
    }
}
