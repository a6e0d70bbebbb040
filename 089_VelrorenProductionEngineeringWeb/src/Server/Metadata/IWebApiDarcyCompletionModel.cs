/*
 * Describes the metadata shape of a Darcy completion model: it extends IWebApiType and adds one
 * get-only IWebApiProperty member for each field of the model. The interface declares no methods
 * and holds no state of its own, so what each handle contains and how it is built is up to the
 * implementing type. The members fall into loose groups: ratio inputs, separate skin components,
 * calculation switches, geometry and permeability inputs, Use-prefixed flags, transient inputs,
 * and a final fluid link.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    public interface IWebApiDarcyCompletionModel : IWebApiType
    {
        /// <summary>
        /// RatioType heads the ratio members that follow. The interface does not link it to them,
        /// so any rule tying the type to a particular ratio has to be kept outside this
        /// declaration.
        /// </summary>
        IWebApiProperty RatioType { get; }
        IWebApiProperty DamagedZonePermRatio { get; }
        IWebApiProperty CompactedZonePermRatio { get; }
        IWebApiProperty CompletionVerticalPermRatio { get; }
        IWebApiProperty CompletionIntervalRatio { get; }
        /// <summary>
        /// Each skin component has its own handle here, unlike a single combined skin value. The
        /// two Calculate members that follow are separate handles as well.
        /// </summary>
        IWebApiProperty DamagedZoneSkin { get; }
        IWebApiProperty PerforationSkin { get; }
        IWebApiProperty CompactedZoneSkin { get; }
        IWebApiProperty PartialPenetrationSkin { get; }
        IWebApiProperty DeviationSkin { get; }
        IWebApiProperty GravelPackSkin { get; }
        IWebApiProperty FracPackSkin { get; }
        IWebApiProperty CalculateMechanicalSkin { get; }
        IWebApiProperty CalculateRateDependentSkin { get; }
        IWebApiProperty ChokeLength { get; }
        /// <summary>
        /// The Obsolete-prefixed diameter handle is still part of the contract beside
        /// CompactedZoneThickness, so every implementer must keep supplying it. Removing it would
        /// change the interface for all of them.
        /// </summary>
        IWebApiProperty ObsoleteCompactedZoneDiameter { get; }
        IWebApiProperty CompactedZoneThickness { get; }
        IWebApiProperty CompactedZonePermeability { get; }
        IWebApiProperty CompletionDeviation { get; }
        IWebApiProperty CompletionVerticalPermeability { get; }
        IWebApiProperty CompletionInterval { get; }
        IWebApiProperty DamageDepth { get; }
        IWebApiProperty ObsoleteDamagedZoneDiameter { get; }
        IWebApiProperty DamagedZoneThickness { get; }
        IWebApiProperty DamagedZonePermeability { get; }
        IWebApiProperty DrainageRadius { get; }
        IWebApiProperty FractureChokePermeability { get; }
        IWebApiProperty FractureFaceDamagePermeability { get; }
        IWebApiProperty FractureHalfLength { get; }
        IWebApiProperty FractureProppantPermeability { get; }
        IWebApiProperty FractureWidth { get; }
        IWebApiProperty IsGasModel { get; }
        IWebApiProperty MechanicalSkin { get; }
        IWebApiProperty PerfSkinMethod { get; }
        IWebApiProperty RateDependentGasSkin { get; }
        IWebApiProperty RateDependentLiquidSkin { get; }
        IWebApiProperty ReservoirArea { get; }
        IWebApiProperty ReservoirPermeability { get; }
        IWebApiProperty ReservoirThickness { get; }
        IWebApiProperty ShapeFactor { get; }
        /// <summary>
        /// The Use-prefixed members share names with skin, radius and method inputs elsewhere in
        /// the list, but the interface does not bind any flag to those members.
        /// </summary>
        IWebApiProperty UseRelativePermeability { get; }
        IWebApiProperty UseChokeFractureSkin { get; }
        IWebApiProperty UseDamagedZoneSkin { get; }
        IWebApiProperty UseDrainageRadius { get; }
        IWebApiProperty UseFractureFaceSkin { get; }
        IWebApiProperty UseFractureSkin { get; }
        IWebApiProperty UseGravelPackSkin { get; }
        IWebApiProperty UsePartialPenetrationDeviationSkin { get; }
        IWebApiProperty UsePerforationSkin { get; }
        IWebApiProperty UsePseudoPressureMethod { get; }
        IWebApiProperty UseVogelBelowBubblepoint { get; }
        IWebApiProperty UseVogelWaterCutCorrection { get; }
        IWebApiProperty WellCompletionType { get; }
        /// <summary>
        /// IsTransient is declared beside Compressibility, Porosity and Time, with no dependency
        /// between them expressed here.
        /// </summary>
        IWebApiProperty IsTransient { get; }
        IWebApiProperty Compressibility { get; }
        IWebApiProperty Porosity { get; }
        IWebApiProperty Time { get; }
        /// <summary>
        /// FluidLink closes the list. Like every member above, it declares only a getter, so
        /// callers cannot replace a handle through this interface.
        /// </summary>
        IWebApiProperty FluidLink { get; }
    }
}
