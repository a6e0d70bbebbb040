/*
 * Exposes the property metadata of one server-side type as typed accessors. The class extends
 * WebApiType, and each getter passes a fixed name string to the inherited GetProperty and returns
 * whatever IWebApiProperty comes back. No field keeps a result, so every read of a getter makes
 * the call again. The constructor forwards all of its arguments to the base, which holds all the
 * state the getters rely on, so nothing needs to be set after construction.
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
    /// The attribute leaves this class out of code coverage measurement. Its members do nothing but
    /// forward to GetProperty.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiBlackOilFluid : WebApiType, IWebApiBlackOilFluid
    {
        /// <summary>
        /// Identifier of the metadata class this wrapper corresponds to. Because it is a const, its
        /// value is compiled into every call site that reads it, so changing it also means
        /// rebuilding those callers.
        /// </summary>
        public const string ClassName = "metadata#BlackOilFluid_2017.1";

        /// <summary>
        /// Each getter passes a literal that matches its own member name. Renaming a member leaves
        /// the lookup key unchanged, while editing the literal changes which entry is returned. The
        /// literal must therefore stay in step with the names the base type can resolve.
        /// </summary>
        public IWebApiProperty API { get { return GetProperty("API"); } }
        public IWebApiProperty CO2Fraction { get { return GetProperty("CO2Fraction"); } }
        public IWebApiProperty COFraction { get { return GetProperty("COFraction"); } }
        public IWebApiProperty GasSpecificGravity { get { return GetProperty("GasSpecificGravity"); } }
        public IWebApiProperty GLR { get { return GetProperty("GLR"); } }
        public IWebApiProperty GOR { get { return GetProperty("GOR"); } }
        /// <summary>
        /// UseGasRatio and UseWaterRatio are fetched like any other entry. Nothing in this class
        /// chooses between GLR, GOR and GWR or between WaterCut and WGR, so any such choice is made
        /// by callers.
        /// </summary>
        public IWebApiProperty UseGasRatio { get { return GetProperty("UseGasRatio"); } }
        public IWebApiProperty UseWaterRatio { get { return GetProperty("UseWaterRatio"); } }
        public IWebApiProperty GWR { get { return GetProperty("GWR"); } }
        public IWebApiProperty H2Fraction { get { return GetProperty("H2Fraction"); } }
        public IWebApiProperty H2SFraction { get { return GetProperty("H2SFraction"); } }
        public IWebApiProperty N2Fraction { get { return GetProperty("N2Fraction"); } }
        public IWebApiProperty WaterCut { get { return GetProperty("WaterCut"); } }
        public IWebApiProperty WaterSpecificGravity { get { return GetProperty("WaterSpecificGravity"); } }
        public IWebApiProperty DeadOilDensity { get { return GetProperty("DeadOilDensity"); } }
        public IWebApiProperty UseDeadOilDensity { get { return GetProperty("UseDeadOilDensity"); } }
        public IWebApiProperty DeadOilViscosityCorr { get { return GetProperty("DeadOilViscosityCorr"); } }
        /// <summary>
        /// The numbered pairs are independent lookups. No order or relation between the 1 and 2
        /// entries is checked here.
        /// </summary>
        public IWebApiProperty DeadOilTemperature1 { get { return GetProperty("DeadOilTemperature1"); } }
        public IWebApiProperty DeadOilTemperature2 { get { return GetProperty("DeadOilTemperature2"); } }
        public IWebApiProperty DeadOilViscosity1 { get { return GetProperty("DeadOilViscosity1"); } }
        public IWebApiProperty DeadOilViscosity2 { get { return GetProperty("DeadOilViscosity2"); } }
        public IWebApiProperty LiveOilViscosityCorr { get { return GetProperty("LiveOilViscosityCorr"); } }
        public IWebApiProperty LiquidViscosityCalc { get { return GetProperty("LiquidViscosityCalc"); } }
        public IWebApiProperty UseBraunerUllmanEquation { get { return GetProperty("UseBraunerUllmanEquation"); } }
        public IWebApiProperty UserWatercutCutOff { get { return GetProperty("UserWatercutCutOff"); } }
        public IWebApiProperty UndersaturatedOilViscosityParA { get { return GetProperty("UndersaturatedOilViscosityParA"); } }
        public IWebApiProperty UndersaturatedOilViscosityParB { get { return GetProperty("UndersaturatedOilViscosityParB"); } }
        public IWebApiProperty UndersaturatedOilViscosityCorr { get { return GetProperty("UndersaturatedOilViscosityCorr"); } }
        public IWebApiProperty VandUserk1 { get { return GetProperty("VandUserk1"); } }
        public IWebApiProperty VandUserk2 { get { return GetProperty("VandUserk2"); } }
        public IWebApiProperty Richardsonkoiw { get { return GetProperty("Richardsonkoiw"); } }
        public IWebApiProperty Richardsonkwio { get { return GetProperty("Richardsonkwio"); } }
        public IWebApiProperty OGR { get { return GetProperty("OGR"); } }
        public IWebApiProperty LGR { get { return GetProperty("LGR"); } }
        public IWebApiProperty WGR { get { return GetProperty("WGR"); } }
        /// <summary>
        /// CalibrationData, ThermalData and EmulsionData come back through the same IWebApiProperty
        /// interface as the scalar entries. Any nested structure has to be reached through that
        /// interface, not through members here.
        /// </summary>
        public IWebApiProperty CalibrationData { get { return GetProperty("CalibrationData"); } }
        public IWebApiProperty ThermalData { get { return GetProperty("ThermalData"); } }
        public IWebApiProperty EmulsionData { get { return GetProperty("EmulsionData"); } }
        /// <summary>
        /// From Name down to TemplateFluid, the same names in the same order recur in the other
        /// fluid classes of this folder.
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
        /// All five arguments reach WebApiType unchanged and in the same order. The empty body adds
        /// no checks of its own.
        /// </summary>
        public WebApiBlackOilFluid(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
