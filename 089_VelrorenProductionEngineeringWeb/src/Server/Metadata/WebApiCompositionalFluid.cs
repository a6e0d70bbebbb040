/*
 * Gives typed access to the properties of a second fluid metadata type, using the same pattern as
 * the other classes in this folder. Each getter hands a literal name to the inherited GetProperty
 * on every read and returns its result without storing it. The constructor only forwards its
 * arguments, so all state lives in WebApiType.
 */
using System;
using Velroren.Production.Engineering.WebApiClient;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Newtonsoft.Json.Linq;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// The attribute keeps this forwarding-only class out of coverage figures.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiCompositionalFluid : WebApiType, IWebApiCompositionalFluid
    {
        /// <summary>
        /// Identifier of the metadata class this wrapper corresponds to. As a const, its value is
        /// copied into each reader at compile time.
        /// </summary>
        public const string ClassName = "metadata#CompositionalFluid_2017.1";

        /// <summary>
        /// ComponentFractionType, UseTunedFractions and ShowAllComponents are returned as they are.
        /// This class neither interprets them nor uses them to filter other entries.
        /// </summary>
        public IWebApiProperty ComponentFractionType { get { return GetProperty("ComponentFractionType"); } }
        public IWebApiProperty UseTunedFractions { get { return GetProperty("UseTunedFractions"); } }
        public IWebApiProperty ShowAllComponents { get { return GetProperty("ShowAllComponents"); } }
        /// <summary>
        /// These seven names match entries in the black oil class exactly, so callers can read
        /// those settings from either type with the same member names. Each class still has its own
        /// interface.
        /// </summary>
        public IWebApiProperty LiquidViscosityCalc { get { return GetProperty("LiquidViscosityCalc"); } }
        public IWebApiProperty UseBraunerUllmanEquation { get { return GetProperty("UseBraunerUllmanEquation"); } }
        public IWebApiProperty UserWatercutCutOff { get { return GetProperty("UserWatercutCutOff"); } }
        public IWebApiProperty VandUserk1 { get { return GetProperty("VandUserk1"); } }
        public IWebApiProperty VandUserk2 { get { return GetProperty("VandUserk2"); } }
        public IWebApiProperty Richardsonkoiw { get { return GetProperty("Richardsonkoiw"); } }
        public IWebApiProperty Richardsonkwio { get { return GetProperty("Richardsonkwio"); } }
        /// <summary>
        /// The ion entries and TotalDissolvedSolids are separate lookups. No sum of them, and no
        /// consistency between them, is computed here.
        /// </summary>
        public IWebApiProperty SodiumIon { get { return GetProperty("SodiumIon"); } }
        public IWebApiProperty CalciumIon { get { return GetProperty("CalciumIon"); } }
        public IWebApiProperty MagnesiumIon { get { return GetProperty("MagnesiumIon"); } }
        public IWebApiProperty PotassiumIon { get { return GetProperty("PotassiumIon"); } }
        public IWebApiProperty StrontiumIon { get { return GetProperty("StrontiumIon"); } }
        public IWebApiProperty BariumIon { get { return GetProperty("BariumIon"); } }
        public IWebApiProperty IronIon { get { return GetProperty("IronIon"); } }
        public IWebApiProperty ChlorideIon { get { return GetProperty("ChlorideIon"); } }
        public IWebApiProperty SulphateIon { get { return GetProperty("SulphateIon"); } }
        public IWebApiProperty BicarbonateIon { get { return GetProperty("BicarbonateIon"); } }
        public IWebApiProperty BromideIon { get { return GetProperty("BromideIon"); } }
        public IWebApiProperty TotalDissolvedSolids { get { return GetProperty("TotalDissolvedSolids"); } }
        /// <summary>
        /// SaltWaterDensityType sits beside the density, salinity and temperature entries. All four
        /// are returned whatever its value is.
        /// </summary>
        public IWebApiProperty SaltWaterDensityType { get { return GetProperty("SaltWaterDensityType"); } }
        public IWebApiProperty SaltWaterDensity { get { return GetProperty("SaltWaterDensity"); } }
        public IWebApiProperty SaltWaterSalinity { get { return GetProperty("SaltWaterSalinity"); } }
        public IWebApiProperty SaltWaterTemperature { get { return GetProperty("SaltWaterTemperature"); } }
        public IWebApiProperty EmulsionData { get { return GetProperty("EmulsionData"); } }
        /// <summary>
        /// Name through TemplateFluid repeat the shared fluid entries of the other fluid classes.
        /// Their literals must match here too.
        /// </summary>
        public IWebApiProperty Name { get { return GetProperty("Name"); } }
        public IWebApiProperty IsActive { get { return GetProperty("IsActive"); } }
        public IWebApiProperty FluidLink { get { return GetProperty("FluidLink"); } }
        public IWebApiProperty Injector { get { return GetProperty("Injector"); } }
        public IWebApiProperty Model { get { return GetProperty("Model"); } }
        public IWebApiProperty Source { get { return GetProperty("Source"); } }
        public IWebApiProperty Zone { get { return GetProperty("Zone"); } }
        public IWebApiProperty UserEquipment { get { return GetProperty("UserEquipment"); } }
        public IWebApiProperty WellHead { get { return GetProperty("WellHead"); } }
        public IWebApiProperty Comment { get { return GetProperty("Comment"); } }
        public IWebApiProperty IsTemplate { get { return GetProperty("IsTemplate"); } }
        public IWebApiProperty IsBuiltinTemplate { get { return GetProperty("IsBuiltinTemplate"); } }
        public IWebApiProperty HasOverride { get { return GetProperty("HasOverride"); } }
        public IWebApiProperty TemplateFluid { get { return GetProperty("TemplateFluid"); } }

        /// <summary>
        /// The body is empty. Every argument passes to WebApiType unchanged.
        /// </summary>
        public WebApiCompositionalFluid(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
