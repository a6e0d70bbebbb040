/*
 * Describes a distributed completion model as an IWebApiType with one get-only IWebApiProperty
 * handle for each field. Compared with the Darcy completion model interface, it has a single
 * CalculateSkin member and adds productivity-index, location, perforation, directional
 * permeability and reservoir-dimension handles. It declares no methods or state, so building the
 * handles is left to implementers.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    public interface IWebApiDistributedCompletionModel : IWebApiType
    {
        IWebApiProperty RatioType { get; }
        IWebApiProperty DamagedZonePermRatio { get; }
        IWebApiProperty CompactedZonePermRatio { get; }
        IWebApiProperty CompletionVerticalPermRatio { get; }
        /// <summary>
        /// The skin components are separate handles, and one CalculateSkin switch follows them.
        /// Nothing here links the switch to the components.
        /// </summary>
        IWebApiProperty DamagedZoneSkin { get; }
        IWebApiProperty PerforationSkin { get; }
        IWebApiProperty CompactedZoneSkin { get; }
        IWebApiProperty PartialPenetrationSkin { get; }
        IWebApiProperty DeviationSkin { get; }
        IWebApiProperty GravelPackSkin { get; }
        IWebApiProperty FracPackSkin { get; }
        IWebApiProperty CalculateSkin { get; }
        /// <summary>
        /// The Obsolete-prefixed diameter handles stay in the contract beside their thickness
        /// counterparts, so every implementer must still provide them.
        /// </summary>
        IWebApiProperty ObsoleteCompactedZoneDiameter { get; }
        IWebApiProperty CompactedZoneThickness { get; }
        IWebApiProperty CompactedZonePermeability { get; }
        IWebApiProperty CompletionLength { get; }
        IWebApiProperty CompletionModelType { get; }
        IWebApiProperty ObsoleteDamagedZoneDiameter { get; }
        IWebApiProperty DamagedZoneThickness { get; }
        IWebApiProperty DamagedZonePermeability { get; }
        IWebApiProperty FluidOFVF { get; }
        IWebApiProperty FluidViscosity { get; }
        /// <summary>
        /// The gas and liquid PI handles sit around GasZ and the gravel-pack members. They are
        /// independent members, not one value split by phase.
        /// </summary>
        IWebApiProperty GasPI { get; }
        IWebApiProperty GasZ { get; }
        IWebApiProperty GravelPackPermeability { get; }
        IWebApiProperty GravelPackTunnel { get; }
        IWebApiProperty IsGasModel { get; }
        IWebApiProperty LiquidPI { get; }
        /// <summary>
        /// The location is held as an eccentricity plus three separate X, Y and Z position handles.
        /// </summary>
        IWebApiProperty LocationEccen { get; }
        IWebApiProperty LocationXPos { get; }
        IWebApiProperty LocationYPos { get; }
        IWebApiProperty LocationZPos { get; }
        IWebApiProperty PerforationDiameter { get; }
        IWebApiProperty PerforationLength { get; }
        IWebApiProperty PerforationShotDensity { get; }
        /// <summary>
        /// Permeability is exposed per axis, and the reservoir size has its own extent, thickness
        /// and X and Y dimension handles.
        /// </summary>
        IWebApiProperty PermeabilityX { get; }
        IWebApiProperty PermeabilityY { get; }
        IWebApiProperty PermeabilityZ { get; }
        IWebApiProperty ReservoirExtent { get; }
        IWebApiProperty ReservoirThickness { get; }
        IWebApiProperty ReservoirXDim { get; }
        IWebApiProperty ReservoirYDim { get; }
        IWebApiProperty SpecifiedSkin { get; }
        /// <summary>
        /// UseDistributedPI is a separate handle, and the interface does not tie it to LiquidPI or
        /// GasPI.
        /// </summary>
        IWebApiProperty UseDistributedPI { get; }
        IWebApiProperty WellLength { get; }
        IWebApiProperty HorizontalWellLength { get; }
        IWebApiProperty WellCompletionType { get; }
        IWebApiProperty FluidLink { get; }
    }
}
