/*
 * Presents one metadata type as a long list of named properties, all fetched through the inherited
 * GetProperty lookup by string key. No property stores anything: each get calls GetProperty again
 * with its literal, and the constructor only forwards its five arguments to WebApiType. Lookups
 * therefore depend entirely on the state the base class sets up from the type store, metadata
 * triples, node type, id and tag. Each key is spelled exactly as its literal shows, so changing a
 * literal changes what is asked for, while renaming a property does not.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
using System.Diagnostics.CodeAnalysis;
using System;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Server = Velroren.Production.Engineering.WebApiClient.Server;

    /// <summary>
    /// Keeps the class out of coverage reports; every member is a one-line forward to the base
    /// class.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiDarcyCompletionModel : WebApiType, IWebApiDarcyCompletionModel
    {

        /// <summary>
        /// Fixed identifier string kept as a const; code that references it gets the value compiled
        /// into its own assembly, so changing it takes effect there only after that code is
        /// rebuilt.
        /// </summary>
        public const string ClassName = "metadata#DarcyCompletionModel_2017.1";

        #region Properties

        /// <summary>
        /// Each getter below passes a string literal equal to its property name. The literal, not
        /// the C# name, is the key GetProperty receives, so the two can drift apart unnoticed if
        /// only one of them is edited.
        /// </summary>
        public IWebApiProperty RatioType
        {
            get { return GetProperty("RatioType"); }
        }

        public IWebApiProperty DamagedZonePermRatio
        {
            get { return GetProperty("DamagedZonePermRatio"); }
        }

        public IWebApiProperty CompactedZonePermRatio
        {
            get { return GetProperty("CompactedZonePermRatio"); }
        }

        public IWebApiProperty CompletionVerticalPermRatio
        {
            get { return GetProperty("CompletionVerticalPermRatio"); }
        }

        public IWebApiProperty CompletionIntervalRatio
        {
            get { return GetProperty("CompletionIntervalRatio"); }
        }

        public IWebApiProperty DamagedZoneSkin
        {
            get { return GetProperty("DamagedZoneSkin"); }
        }

        public IWebApiProperty PerforationSkin
        {
            get { return GetProperty("PerforationSkin"); }
        }

        public IWebApiProperty CompactedZoneSkin
        {
            get { return GetProperty("CompactedZoneSkin"); }
        }

        public IWebApiProperty PartialPenetrationSkin
        {
            get { return GetProperty("PartialPenetrationSkin"); }
        }

        public IWebApiProperty DeviationSkin
        {
            get { return GetProperty("DeviationSkin"); }
        }

        public IWebApiProperty GravelPackSkin
        {
            get { return GetProperty("GravelPackSkin"); }
        }

        public IWebApiProperty FracPackSkin
        {
            get { return GetProperty("FracPackSkin"); }
        }

        /// <summary>
        /// Like every member here, this returns the same IWebApiProperty interface whatever the
        /// name suggests, so callers get whatever GetProperty hands back for the key rather than a
        /// typed value.
        /// </summary>
        public IWebApiProperty CalculateMechanicalSkin
        {
            get { return GetProperty("CalculateMechanicalSkin"); }
        }

        public IWebApiProperty CalculateRateDependentSkin
        {
            get { return GetProperty("CalculateRateDependentSkin"); }
        }

        public IWebApiProperty ChokeLength
        {
            get { return GetProperty("ChokeLength"); }
        }

        /// <summary>
        /// Keys with the Obsolete prefix are requested exactly like the rest; nothing in this class
        /// treats them differently.
        /// </summary>
        public IWebApiProperty ObsoleteCompactedZoneDiameter
        {
            get { return GetProperty("ObsoleteCompactedZoneDiameter"); }
        }

        public IWebApiProperty CompactedZoneThickness
        {
            get { return GetProperty("CompactedZoneThickness"); }
        }

        public IWebApiProperty CompactedZonePermeability
        {
            get { return GetProperty("CompactedZonePermeability"); }
        }

        public IWebApiProperty CompletionDeviation
        {
            get { return GetProperty("CompletionDeviation"); }
        }

        public IWebApiProperty CompletionVerticalPermeability
        {
            get { return GetProperty("CompletionVerticalPermeability"); }
        }

        public IWebApiProperty CompletionInterval
        {
            get { return GetProperty("CompletionInterval"); }
        }

        public IWebApiProperty DamageDepth
        {
            get { return GetProperty("DamageDepth"); }
        }

        /// <summary>
        /// Second Obsolete-prefixed key; as with the first, the lookup is unconditional.
        /// </summary>
        public IWebApiProperty ObsoleteDamagedZoneDiameter
        {
            get { return GetProperty("ObsoleteDamagedZoneDiameter"); }
        }

        public IWebApiProperty DamagedZoneThickness
        {
            get { return GetProperty("DamagedZoneThickness"); }
        }

        public IWebApiProperty DamagedZonePermeability
        {
            get { return GetProperty("DamagedZonePermeability"); }
        }

        public IWebApiProperty DrainageRadius
        {
            get { return GetProperty("DrainageRadius"); }
        }

        public IWebApiProperty FractureChokePermeability
        {
            get { return GetProperty("FractureChokePermeability"); }
        }

        public IWebApiProperty FractureFaceDamagePermeability
        {
            get { return GetProperty("FractureFaceDamagePermeability"); }
        }

        public IWebApiProperty FractureHalfLength
        {
            get { return GetProperty("FractureHalfLength"); }
        }

        public IWebApiProperty FractureProppantPermeability
        {
            get { return GetProperty("FractureProppantPermeability"); }
        }

        public IWebApiProperty FractureWidth
        {
            get { return GetProperty("FractureWidth"); }
        }

        /// <summary>
        /// IsGasModel is also requested by the trilinear model with the same literal; this class
        /// keeps no table of its own, so the answer comes through the inherited GetProperty on this
        /// instance.
        /// </summary>
        public IWebApiProperty IsGasModel
        {
            get { return GetProperty("IsGasModel"); }
        }

        public IWebApiProperty MechanicalSkin
        {
            get { return GetProperty("MechanicalSkin"); }
        }

        public IWebApiProperty PerfSkinMethod
        {
            get { return GetProperty("PerfSkinMethod"); }
        }

        public IWebApiProperty RateDependentGasSkin
        {
            get { return GetProperty("RateDependentGasSkin"); }
        }

        public IWebApiProperty RateDependentLiquidSkin
        {
            get { return GetProperty("RateDependentLiquidSkin"); }
        }

        /// <summary>
        /// ReservoirArea, ReservoirPermeability and ReservoirThickness are separate keys;
        /// ReservoirThickness is also requested by the trilinear model under the same literal.
        /// </summary>
        public IWebApiProperty ReservoirArea
        {
            get { return GetProperty("ReservoirArea"); }
        }

        public IWebApiProperty ReservoirPermeability
        {
            get { return GetProperty("ReservoirPermeability"); }
        }

        public IWebApiProperty ReservoirThickness
        {
            get { return GetProperty("ReservoirThickness"); }
        }

        public IWebApiProperty ShapeFactor
        {
            get { return GetProperty("ShapeFactor"); }
        }

        /// <summary>
        /// The class ties no two keys together; UseDrainageRadius and DrainageRadius, for instance,
        /// are separate lookups with no check between them.
        /// </summary>
        public IWebApiProperty UseRelativePermeability
        {
            get { return GetProperty("UseRelativePermeability"); }
        }

        public IWebApiProperty UseChokeFractureSkin
        {
            get { return GetProperty("UseChokeFractureSkin"); }
        }

        public IWebApiProperty UseDamagedZoneSkin
        {
            get { return GetProperty("UseDamagedZoneSkin"); }
        }

        public IWebApiProperty UseDrainageRadius
        {
            get { return GetProperty("UseDrainageRadius"); }
        }

        public IWebApiProperty UseFractureFaceSkin
        {
            get { return GetProperty("UseFractureFaceSkin"); }
        }

        public IWebApiProperty UseFractureSkin
        {
            get { return GetProperty("UseFractureSkin"); }
        }

        public IWebApiProperty UseGravelPackSkin
        {
            get { return GetProperty("UseGravelPackSkin"); }
        }

        public IWebApiProperty UsePartialPenetrationDeviationSkin
        {
            get { return GetProperty("UsePartialPenetrationDeviationSkin"); }
        }

        public IWebApiProperty UsePerforationSkin
        {
            get { return GetProperty("UsePerforationSkin"); }
        }

        public IWebApiProperty UsePseudoPressureMethod
        {
            get { return GetProperty("UsePseudoPressureMethod"); }
        }

        /// <summary>
        /// The key is spelled with a lower-case p in Bubblepoint, as is the property; the trilinear
        /// model's otherwise matching key uses an upper-case P, so the two classes pass different
        /// strings to GetProperty.
        /// </summary>
        public IWebApiProperty UseVogelBelowBubblepoint
        {
            get { return GetProperty("UseVogelBelowBubblepoint"); }
        }

        public IWebApiProperty UseVogelWaterCutCorrection
        {
            get { return GetProperty("UseVogelWaterCutCorrection"); }
        }

        public IWebApiProperty WellCompletionType
        {
            get { return GetProperty("WellCompletionType"); }
        }

        /// <summary>
        /// IsTransient, Compressibility, Porosity and Time are plain lookups like the rest; no
        /// value is computed or cached between them.
        /// </summary>
        public IWebApiProperty IsTransient
        {
            get { return GetProperty("IsTransient"); }
        }

        public IWebApiProperty Compressibility
        {
            get { return GetProperty("Compressibility"); }
        }

        public IWebApiProperty Porosity
        {
            get { return GetProperty("Porosity"); }
        }

        public IWebApiProperty Time
        {
            get { return GetProperty("Time"); }
        }

        /// <summary>
        /// FluidLink is requested by the same literal in each of the three model types shown,
        /// including the back-pressure and trilinear ones.
        /// </summary>
        public IWebApiProperty FluidLink
        {
            get { return GetProperty("FluidLink"); }
        }

        

        #endregion

        /// <summary>
        /// Passes all five arguments straight to WebApiType and adds no checks of its own, so what
        /// a null store, id or tag does is decided by the base constructor.
        /// </summary>
        public WebApiDarcyCompletionModel(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) {}

    }
}
