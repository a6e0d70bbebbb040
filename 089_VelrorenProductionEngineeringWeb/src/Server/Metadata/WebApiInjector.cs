/*
 * Maps the injector metadata type onto typed property accessors over WebApiType. It holds
 * flow-rate keys, fluid links, ratio flags and values, override flags, and the Name to Network
 * keys it shares with WebApiUserEquipment. Each getter fetches its key through the inherited
 * GetProperty on every read, and the constructor only forwards its arguments.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    [ExcludeFromCodeCoverage]
    internal class WebApiInjector: WebApiType, IWebApiInjector
    {
        public const string ClassName = "metadata#Injector_2017.1";
        /// <summary>
        /// GasFlowRate, LiquidFlowRate and MassFlowRate are three separate keys; no code here picks
        /// one of them from FlowrateType.
        /// </summary>
        public IWebApiProperty GasFlowRate => this.GetProperty("GasFlowRate");

        public IWebApiProperty InjectedFluid => this.GetProperty("InjectedFluid");

        public IWebApiProperty LiquidFlowRate => this.GetProperty("LiquidFlowRate");

        public IWebApiProperty MassFlowRate => this.GetProperty("MassFlowRate");

        public IWebApiProperty Temperature => this.GetProperty("Temperature");

        /// <summary>
        /// Spelled "FlowrateType" with a lower-case r, unlike the "FlowRateType" key in
        /// WebApiPQCurve; each literal is used exactly as written.
        /// </summary>
        public IWebApiProperty FlowrateType => this.GetProperty("FlowrateType");

        /// <summary>
        /// The same three Associated*Fluid keys appear in WebApiUserEquipment and WebApiZone.
        /// </summary>
        public IWebApiProperty AssociatedBlackOilFluid => this.GetProperty("AssociatedBlackOilFluid");

        public IWebApiProperty AssociatedCompositionalFluid => this.GetProperty("AssociatedCompositionalFluid");

        public IWebApiProperty AssociatedMFLFluid => this.GetProperty("AssociatedMFLFluid");

        /// <summary>
        /// UseGasRatio and UseWaterRatio are separate keys from the ratio values below; nothing in
        /// this class ties a flag to a value.
        /// </summary>
        public IWebApiProperty UseGasRatio => this.GetProperty("UseGasRatio");

        public IWebApiProperty UseWaterRatio => this.GetProperty("UseWaterRatio");

        public IWebApiProperty GOR => this.GetProperty("GOR");

        public IWebApiProperty OGR => this.GetProperty("OGR");

        public IWebApiProperty GLR => this.GetProperty("GLR");

        public IWebApiProperty LGR => this.GetProperty("LGR");

        public IWebApiProperty GWR => this.GetProperty("GWR");

        public IWebApiProperty WGR => this.GetProperty("WGR");

        public IWebApiProperty WaterCut => this.GetProperty("WaterCut");

        public IWebApiProperty UseFluidOverrides => this.GetProperty("UseFluidOverrides");

        public IWebApiProperty OverridesInitialized => this.GetProperty("OverridesInitialized");

        /// <summary>
        /// Name, IsActive, WellString, Location and Network repeat the last five keys of
        /// WebApiUserEquipment.
        /// </summary>
        public IWebApiProperty Name => this.GetProperty("Name");

        public IWebApiProperty IsActive => this.GetProperty("IsActive");

        public IWebApiProperty WellString => this.GetProperty("WellString");

        public IWebApiProperty Location => this.GetProperty("Location");

        public IWebApiProperty Network => this.GetProperty("Network");

        /// <summary>
        /// Forwards all arguments to WebApiType unchanged.
        /// </summary>
        public WebApiInjector(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DataModels.Public.DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) {}
    }
}
