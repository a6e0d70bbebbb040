namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    public partial class CoreStrings
    {

        /// <summary>
        ///   Looks up a localized string similar to Loading Modules.
        /// </summary>
        public static string Status_LoadingModules => ResourceManager.GetString("Status_LoadingModules", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Step.
        /// </summary>
        public static string Step => ResourceManager.GetString("Step", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Step Function.
        /// </summary>
        public static string StepFunction => ResourceManager.GetString("StepFunction", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to StingRay processZZ.
        /// </summary>
        public static string StingrayProcessName => ResourceManager.GetString("StingrayProcessName", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Stock Tank Gas Density.
        /// </summary>
        public static string StockTankGasDensity => ResourceManager.GetString("StockTankGasDensity", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Stock Tank Gas Flow Rate.
        /// </summary>
        public static string StocktankGasFlowrate => ResourceManager.GetString("StocktankGasFlowrate", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Stock Tank Gas Mass Flow Rate.
        /// </summary>
        public static string StockTankGasMassFlowRate => ResourceManager.GetString("StockTankGasMassFlowRate", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Gravity.
        /// </summary>
        public static string StockTankGasSpecificGravity => ResourceManager.GetString("StockTankGasSpecificGravity", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Stock Tank Gas Volume Flow Rate.
        /// </summary>
        public static string StockTankGasVolumeFlowRate => ResourceManager.GetString("StockTankGasVolumeFlowRate", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to GLR.
        /// </summary>
        public static string StockTankGLR => ResourceManager.GetString("StockTankGLR", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to LGR.
        /// </summary>
        public static string StockTankLGR => ResourceManager.GetString("StockTankLGR", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Stock Tank Liquid Volume Flow Rate.
        /// </summary>
        public static string StockTankLiquidVolumeFlowRate => ResourceManager.GetString("StockTankLiquidVolumeFlowRate", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Total Predicted Production Mass Flowrate.
        /// </summary>
        public static string StockTankMassFlowRate => ResourceManager.GetString("StockTankMassFlowRate", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Stock Tank Oil API Gravity.
        /// </summary>
        public static string StockTankOilAPIGravity => ResourceManager.GetString("StockTankOilAPIGravity", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Stock Tank Oil Density.
        /// </summary>
        public static string StockTankOilDensity => ResourceManager.GetString("StockTankOilDensity", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Stock Tank Oil Mass Flow Rate.
        /// </summary>
        public static string StockTankOilMassFlowRate => ResourceManager.GetString("StockTankOilMassFlowRate", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Stock Tank Oil Volume Flow Rate.
        /// </summary>
        public static string StockTankOilVolumeFlowRate => ResourceManager.GetString("StockTankOilVolumeFlowRate", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Stock Tank Properties.
        /// </summary>
        public static string StockTankProperties => ResourceManager.GetString("StockTankProperties", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Watercut.
        /// </summary>
        public static string StockTankWatercut => ResourceManager.GetString("StockTankWatercut", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Stock Tank Water Density.
        /// </summary>
        public static string StockTankWaterDensity => ResourceManager.GetString("StockTankWaterDensity", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Stock Tank Water Mass Flow Rate.
        /// </summary>
        public static string StockTankWaterMassFlowRate => ResourceManager.GetString("StockTankWaterMassFlowRate", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Stock Tank Water Volume Flow Rate.
        /// </summary>
        public static string StockTankWaterVolumeFlowRate => ResourceManager.GetString("StockTankWaterVolumeFlowRate", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Stonewall limit exceeded.
        /// </summary>
        public static string StonewallLimitExceeded => ResourceManager.GetString("StonewallLimitExceeded", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Stop.
        /// </summary>
        public static string Stop => ResourceManager.GetString("Stop", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to StopTooltip.
        /// </summary>
        public static string Stop_Tooltip => ResourceManager.GetString("Stop_Tooltip", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Inlet.
        /// </summary>
        public static string Stream_Inlet => ResourceManager.GetString("Stream_Inlet", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Outlet.
        /// </summary>
        public static string Stream_Outlet => ResourceManager.GetString("Stream_Outlet", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Studies.
        /// </summary>
        public static string Studies => ResourceManager.GetString("Studies", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to StudiesTooltip.
        /// </summary>
        public static string Studies_Tooltip => ResourceManager.GetString("Studies_Tooltip", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Study.
        /// </summary>
        public static string Study => ResourceManager.GetString("Study", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Study Created.
        /// </summary>
        public static string Study_Created => ResourceManager.GetString("Study_Created", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Created by: &lt;Name&gt;.
        /// </summary>
        public static string Study_DefaultDescription => ResourceManager.GetString("Study_DefaultDescription", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Study {0} opened.
        /// </summary>
        public static string Study_Opened => ResourceManager.GetString("Study_Opened", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Sub-Critical.
        /// </summary>
        public static string SubCritical => ResourceManager.GetString("SubCritical", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Sub-Critical Correlation.
        /// </summary>
        public static string SubCriticalCorrelation => ResourceManager.GetString("SubCriticalCorrelation", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to SubC.
        /// </summary>
        public static string SubCriticalCorrelation_Abbreviation => ResourceManager.GetString("SubCriticalCorrelation_Abbreviation", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Subsea Heat Transfer Data.
        /// </summary>
        public static string SubseaHeatTransferData => ResourceManager.GetString("SubseaHeatTransferData", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Subtract Pressure.
        /// </summary>
        public static string SubtractPressure_Label => ResourceManager.GetString("SubtractPressure_Label", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Successfully installed perforation.
        /// </summary>
        public static string SuccessfullyInstalledPerforation => ResourceManager.GetString("SuccessfullyInstalledPerforation", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Sucessfully installed perforation zone.
        /// </summary>
        public static string SuccessfullyInstalledPerforationZone => ResourceManager.GetString("SuccessfullyInstalledPerforationZone", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Successfully updated perforation.
        /// </summary>
        public static string SuccessfullyUpdatedPerforation => ResourceManager.GetString("SuccessfullyUpdatedPerforation", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to % Gas Volume at Suction/Inlet.
        /// </summary>
        public static string SuctionInletGasVolumePercent => ResourceManager.GetString("SuctionInletGasVolumePercent", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Suction Pressure.
        /// </summary>
        public static string SuctionPressure => ResourceManager.GetString("SuctionPressure", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to P1in.
        /// </summary>
        public static string SuctionPressure_Abbreviation => ResourceManager.GetString("SuctionPressure_Abbreviation", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to P(suction).
        /// </summary>
        public static string SuctionPressureBracket => ResourceManager.GetString("SuctionPressureBracket", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Pressure Downstream of Inlet Choke.
        /// </summary>
        public static string SuctionPressureDownstreamOfInletChoke => ResourceManager.GetString("SuctionPressureDownstreamOfInletChoke", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Source.
        /// </summary>
        public static string SuffixSimpleSource => ResourceManager.GetString("SuffixSimpleSource", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Super-Critical.
        /// </summary>
        public static string Supercritical => ResourceManager.GetString("Supercritical", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Supplied BC.
        /// </summary>
        public static string SuppliedBC => ResourceManager.GetString("SuppliedBC", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Support.
        /// </summary>
        public static string Support => ResourceManager.GetString("Support", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Surface Injection Pressure.
        /// </summary>
        public static string Surface_Injection_Pressure => ResourceManager.GetString("Surface_Injection_Pressure", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to P1.
        /// </summary>
        public static string Surface_Injection_Pressure_SN => ResourceManager.GetString("Surface_Injection_Pressure_SN", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Surface close PD.
        /// </summary>
        public static string SurfaceClosePD_Label => ResourceManager.GetString("SurfaceClosePD_Label", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Surface Equip.
        /// </summary>
        public static string SurfaceEquip => ResourceManager.GetString("SurfaceEquip", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Surface Equipment.
        /// </summary>
        public static string SurfaceEquipment => ResourceManager.GetString("SurfaceEquipment", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Surface equipment connected.
        /// </summary>
        public static string SurfaceEquipmentConnected => ResourceManager.GetString("SurfaceEquipmentConnected", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Choke.
        /// </summary>
        public static string SurfaceEquipmentEnumType_Choke => ResourceManager.GetString("SurfaceEquipmentEnumType_Choke", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Compressor.
        /// </summary>
        public static string SurfaceEquipmentEnumType_Compressor => ResourceManager.GetString("SurfaceEquipmentEnumType_Compressor", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Expander.
        /// </summary>
        public static string SurfaceEquipmentEnumType_Expander => ResourceManager.GetString("SurfaceEquipmentEnumType_Expander", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Flowline.
        /// </summary>
        public static string SurfaceEquipmentEnumType_Flowline => ResourceManager.GetString("SurfaceEquipmentEnumType_Flowline", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Generic Equipment.
        /// </summary>
        public static string SurfaceEquipmentEnumType_GenericEquipment => ResourceManager.GetString("SurfaceEquipmentEnumType_GenericEquipment", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Pump.
        /// </summary>
        public static string SurfaceEquipmentEnumType_GenericPump => ResourceManager.GetString("SurfaceEquipmentEnumType_GenericPump", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Heat Exchanger.
        /// </summary>
        public static string SurfaceEquipmentEnumType_HeatExchanger => ResourceManager.GetString("SurfaceEquipmentEnumType_HeatExchanger", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Injector.
        /// </summary>
        public static string SurfaceEquipmentEnumType_Injector => ResourceManager.GetString("SurfaceEquipmentEnumType_Injector", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Junction.
        /// </summary>
        public static string SurfaceEquipmentEnumType_Junction => ResourceManager.GetString("SurfaceEquipmentEnumType_Junction", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Multiphase Booster.
        /// </summary>
        public static string SurfaceEquipmentEnumType_MultiphaseBooster => ResourceManager.GetString("SurfaceEquipmentEnumType_MultiphaseBooster", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Multiplier/Adder.
        /// </summary>
        public static string SurfaceEquipmentEnumType_MultiplierAdder => ResourceManager.GetString("SurfaceEquipmentEnumType_MultiplierAdder", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Not Set.
        /// </summary>
        public static string SurfaceEquipmentEnumType_NotSet => ResourceManager.GetString("SurfaceEquipmentEnumType_NotSet", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Riser.
        /// </summary>
        public static string SurfaceEquipmentEnumType_Riser => ResourceManager.GetString("SurfaceEquipmentEnumType_Riser", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Single Phase Separator.
        /// </summary>
        public static string SurfaceEquipmentEnumType_SinglePhaseSeparator => ResourceManager.GetString("SurfaceEquipmentEnumType_SinglePhaseSeparator", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Three Phase Separator.
        /// </summary>
        public static string SurfaceEquipmentEnumType_ThreePhaseSeparator => ResourceManager.GetString("SurfaceEquipmentEnumType_ThreePhaseSeparator", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Two Phase Separator.
        /// </summary>
        public static string SurfaceEquipmentEnumType_TwoPhaseSeparator => ResourceManager.GetString("SurfaceEquipmentEnumType_TwoPhaseSeparator", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Surface Equipment not connected.
        /// </summary>
        public static string SurfaceEquipmentNotConnected => ResourceManager.GetString("SurfaceEquipmentNotConnected", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Surface Injection Pressure.
        /// </summary>
        public static string SurfaceGasInjectionPressure_ValidationName => ResourceManager.GetString("SurfaceGasInjectionPressure_ValidationName", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Surface gas temperature.
        /// </summary>
        public static string SurfaceGasTemperature_Label => ResourceManager.GetString("SurfaceGasTemperature_Label", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Surface Gas Injection Pressure.
        /// </summary>
        public static string SurfaceInjectionGasPressure => ResourceManager.GetString("SurfaceInjectionGasPressure", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Injection Rate.
        /// </summary>
        public static string SurfaceInjectionGasRateLabel => ResourceManager.GetString("SurfaceInjectionGasRateLabel", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Gas Injection Temperature.
        /// </summary>
        public static string SurfaceInjectionGasTemperature => ResourceManager.GetString("SurfaceInjectionGasTemperature", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Gas Injection Rate.
        /// </summary>
        public static string SurfaceInjectionRate_PropertyName => ResourceManager.GetString("SurfaceInjectionRate_PropertyName", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Surface Turbine Z-Coord.
        /// </summary>
        public static string SurfaceOffset_Label => ResourceManager.GetString("SurfaceOffset_Label", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Surface Lift Head.
        /// </summary>
        public static string SurfaceOffsetDP_Label => ResourceManager.GetString("SurfaceOffsetDP_Label", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Surface Temperature.
        /// </summary>
        public static string SurfaceTemperature => ResourceManager.GetString("SurfaceTemperature", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Surface  Tension G/L.
        /// </summary>
        public static string SurfaceTension_GL => ResourceManager.GetString("SurfaceTension_GL", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Surface  Tension G/O.
        /// </summary>
        public static string SurfaceTension_GO => ResourceManager.GetString("SurfaceTension_GO", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Surface  Tension G/W.
        /// </summary>
        public static string SurfaceTension_GW => ResourceManager.GetString("SurfaceTension_GW", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Surface  Tension O/W.
        /// </summary>
        public static string SurfaceTension_OW => ResourceManager.GetString("SurfaceTension_OW", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Surrounding Fluid Velocity.
        /// </summary>
        public static string SurroundingFluidVelocity => ResourceManager.GetString("SurroundingFluidVelocity", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to Survey.
        /// </summary>
        public static string Survey => ResourceManager.GetString("Survey", resourceCulture);
    }
}
