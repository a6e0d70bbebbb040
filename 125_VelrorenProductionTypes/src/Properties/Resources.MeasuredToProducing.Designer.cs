namespace Velroren.Production.Types.Properties {
    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Water Rate (Measured Daily).
        /// </summary>
        internal static string StdParameterMeasuredDailyReservoirWaterRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirWaterRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Volume (Measured Daily).
        /// </summary>
        internal static string StdParameterMeasuredDailyReservoirWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirWaterVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Watercut (Measured Daily).
        /// </summary>
        internal static string StdParameterMeasuredDailyWatercut {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyWatercut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Oil Ratio (Measured Daily).
        /// </summary>
        internal static string StdParameterMeasuredDailyWaterOilRatio {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyWaterOilRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Rate (Measured Daily).
        /// </summary>
        internal static string StdParameterMeasuredDailyWaterRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyWaterRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Volume (Measured Daily).
        /// </summary>
        internal static string StdParameterMeasuredDailyWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyWaterVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downstream Choke Pressure (Measured).
        /// </summary>
        internal static string StdParameterMeasuredDownstreamchokePressure {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDownstreamchokePressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flowing Bottomhole Pressure (Measured).
        /// </summary>
        internal static string StdParameterMeasuredFlowingBottomholePressure {
            get {
                return ResourceManager.GetString("StdParameterMeasuredFlowingBottomholePressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flowing Bottomhole Pressure (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredFlowingbottomholePressureMonthly {
            get {
                return ResourceManager.GetString("StdParameterMeasuredFlowingbottomholePressureMonthly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flowing Bottomhole Temperature (Measured).
        /// </summary>
        internal static string StdParameterMeasuredFlowingbottomholeTemperature {
            get {
                return ResourceManager.GetString("StdParameterMeasuredFlowingbottomholeTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flowing Casinghead Pressure (Measured).
        /// </summary>
        internal static string StdParameterMeasuredFlowingcasingheadPressure {
            get {
                return ResourceManager.GetString("StdParameterMeasuredFlowingcasingheadPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flowing Casinghead Temperature (Measured).
        /// </summary>
        internal static string StdParameterMeasuredFlowingcasingheadTemperature {
            get {
                return ResourceManager.GetString("StdParameterMeasuredFlowingcasingheadTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tubing Temperature (Measured).
        /// </summary>
        internal static string StdParameterMeasuredFlowingTubingTemperature {
            get {
                return ResourceManager.GetString("StdParameterMeasuredFlowingTubingTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flowing Wellhead Pressure (Measured).
        /// </summary>
        internal static string StdParameterMeasuredFlowingwellheadPressure {
            get {
                return ResourceManager.GetString("StdParameterMeasuredFlowingwellheadPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flowing Wellhead Temperature (Measured).
        /// </summary>
        internal static string StdParameterMeasuredFlowingwellheadTemperature {
            get {
                return ResourceManager.GetString("StdParameterMeasuredFlowingwellheadTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Injection Pressure (Measured).
        /// </summary>
        internal static string StdParameterMeasuredGasInjectionPressure {
            get {
                return ResourceManager.GetString("StdParameterMeasuredGasInjectionPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Injection Temperature (Measured).
        /// </summary>
        internal static string StdParameterMeasuredGasInjectionTemperature {
            get {
                return ResourceManager.GetString("StdParameterMeasuredGasInjectionTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Lift Injection Rate (Measured).
        /// </summary>
        internal static string StdParameterMeasuredGasliftInjectionrate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredGasliftInjectionrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Liquid Ratio (Measured).
        /// </summary>
        internal static string StdParameterMeasuredGasLiquidRatio {
            get {
                return ResourceManager.GetString("StdParameterMeasuredGasLiquidRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Oil Ratio (Measured).
        /// </summary>
        internal static string StdParameterMeasuredGasOilRatio {
            get {
                return ResourceManager.GetString("StdParameterMeasuredGasOilRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Pressure (Measured) Initial.
        /// </summary>
        internal static string StdParameterMeasuredInitialReservoirPressure {
            get {
                return ResourceManager.GetString("StdParameterMeasuredInitialReservoirPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Saturation (Measured).
        /// </summary>
        internal static string StdParameterMeasuredInitialWaterSaturation {
            get {
                return ResourceManager.GetString("StdParameterMeasuredInitialWaterSaturation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Daily Gas Rate.
        /// </summary>
        internal static string StdParameterMeasuredMaximumDailyGasRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMaximumDailyGasRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Daily Oil Rate.
        /// </summary>
        internal static string StdParameterMeasuredMaximumDailyOilRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMaximumDailyOilRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Gas Volume.
        /// </summary>
        internal static string StdParameterMeasuredMaximumGasVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMaximumGasVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Oil Volume.
        /// </summary>
        internal static string StdParameterMeasuredMaximumOilVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMaximumOilVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CO2 Injection Reservoir Volume (Meausred Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyCO2InjectionReservoirVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyCO2InjectionReservoirVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CO2 Injection Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyCO2InjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyCO2InjectionVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CO2 Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyCO2Volume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Condensate Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyCondensateVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Days on CO2 injection (Measured).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyDaysonCO2Injection {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyDaysonCO2Injection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Days on Gas Injection (Measured).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyDaysonGasInjection {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyDaysonGasInjection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Days on Gas Production (Measured).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyDaysonGasProduction {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyDaysonGasProduction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Days on Oil Production (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyDaysonOilProduction {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyDaysonOilProduction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Days on Steam Injection (Measured).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyDaysonSteamInjection {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyDaysonSteamInjection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Days on Water Injection (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyDaysonWaterInjection {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyDaysonWaterInjection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Volume Injection (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyGasInjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyGasInjectionVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyGasVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyGasVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Injected Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyInjectedWaterVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liquid Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyLiquidVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oil Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyOilVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyOilVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Volume CO2 (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyReservoirCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyReservoirCO2Volume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Volume Condensate (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyReservoirCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyReservoirCondensateVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Gas Injection Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyReservoirGasInjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyReservoirGasInjectionVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Volume Gas (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyReservoirGasVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyReservoirGasVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Water Injection Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyReservoirInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyReservoirInjectedWaterVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Volume Liquid (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyReservoirLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyReservoirLiquidVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Volume Oil (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyReservoirOilVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyReservoirOilVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Volume Steam Injection (Measured).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyReservoirSteamInjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyReservoirSteamInjectionVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Volume Water (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyReservoirWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyReservoirWaterVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Steam Injection Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlySteamInjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlySteamInjectionVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water (Measured Monthly).
        /// </summary>
        internal static string StdParameterMeasuredMonthlyWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredMonthlyWaterVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oil Cut (Measured).
        /// </summary>
        internal static string StdParameterMeasuredOilCut {
            get {
                return ResourceManager.GetString("StdParameterMeasuredOilCut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Initially in Place (Measured).
        /// </summary>
        internal static string StdParameterMeasuredOriginalGasInPlace {
            get {
                return ResourceManager.GetString("StdParameterMeasuredOriginalGasInPlace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oil Initially in Place (Measured).
        /// </summary>
        internal static string StdParameterMeasuredOriginalOilInPlace {
            get {
                return ResourceManager.GetString("StdParameterMeasuredOriginalOilInPlace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to P/Z (Measured).
        /// </summary>
        internal static string StdParameterMeasuredPOverZ {
            get {
                return ResourceManager.GetString("StdParameterMeasuredPOverZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CO2 Rate on Producing Day (Measured).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayCO2Rate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Condensate Rate on Producing Day (Measured).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayCondensateRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Rate on Producing Day (Measured).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayGasRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayGasRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Injected CO2 on Producing Day (Measured).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayInjectedCO2Rate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Injected Gas on Producing Day (Measured).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayInjectedGasRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Injected Steam on Producing Day (Measured).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayInjectedSteamRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Injected Water on Producing Day (Measured).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayInjectedWaterRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liquid Rate on Producing Day (Measured).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayLiquidRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oil Rate on Producing Day (Measured).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayOilRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayOilRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CO2 Rate on Producing Day (Measured and Expressed at Reservoir Conditions).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayReservoirCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayReservoirCO2Rate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Condensate Rate on Producing Day (Measured and Expressed at Reservoir Conditions).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayReservoirCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayReservoirCondensateRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Rate on Producing Day (Measured and Expressed at Reservoir Conditions).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayReservoirGasRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayReservoirGasRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Injected CO2 on Producing Day (Measured and Expressed at Reservoir Conditions).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayReservoirInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayReservoirInjectedCO2Rate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Injected Gas on Producing Day (Measure and Expressed at Reservoir Conditions).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayReservoirInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayReservoirInjectedGasRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Injected Steam on Producing Day (Measured and Expressed at Reservoir Conditions).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayReservoirInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayReservoirInjectedSteamRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Injected Water on Producing Day (Measured and Expressed at Reservoir Conditions).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayReservoirInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayReservoirInjectedWaterRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liquid Rate on Producing Day (Measured and Expressed at Reservoir Conditions).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayReservoirLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayReservoirLiquidRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oil Rate on Producing Day (Measured and Expressed at Reservoir Conditions).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayReservoirOilRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayReservoirOilRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Rate on Producing Day (Measured and Expressed at Reservoir Conditions).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayReservoirWaterRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayReservoirWaterRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Rate on Producing Day (Measured).
        /// </summary>
        internal static string StdParameterMeasuredProducingDayWaterRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredProducingDayWaterRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Pressure (Measured).
        /// </summary>
        internal static string StdParameterMeasuredReservoirPressure {
            get {
                return ResourceManager.GetString("StdParameterMeasuredReservoirPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Temperature (Measured).
        /// </summary>
        internal static string StdParameterMeasuredReservoirTemperature {
            get {
                return ResourceManager.GetString("StdParameterMeasuredReservoirTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shut-in Bottomhole Pressure (Measured).
        /// </summary>
        internal static string StdParameterMeasuredShutinbottomholePressure {
            get {
                return ResourceManager.GetString("StdParameterMeasuredShutinbottomholePressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shut-In Tubing Pressure (Measured).
        /// </summary>
        internal static string StdParameterMeasuredShutinTubingPressure {
            get {
                return ResourceManager.GetString("StdParameterMeasuredShutinTubingPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shut-in Wellhead Pressure (Measured).
        /// </summary>
        internal static string StdParameterMeasuredShutinwellheadPressure {
            get {
                return ResourceManager.GetString("StdParameterMeasuredShutinwellheadPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Steam Injection Pressure (Measured).
        /// </summary>
        internal static string StdParameterMeasuredSteamInjectionPressure {
            get {
                return ResourceManager.GetString("StdParameterMeasuredSteamInjectionPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Steam Injection Temperature (Measured).
        /// </summary>
        internal static string StdParameterMeasuredSteamInjectionTemperature {
            get {
                return ResourceManager.GetString("StdParameterMeasuredSteamInjectionTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upstream Choke Pressure (Measured).
        /// </summary>
        internal static string StdParameterMeasuredUpstreamchokePressure {
            get {
                return ResourceManager.GetString("StdParameterMeasuredUpstreamchokePressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Watercut (Measured).
        /// </summary>
        internal static string StdParameterMeasuredWatercut {
            get {
                return ResourceManager.GetString("StdParameterMeasuredWatercut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Injection Pressure (Measured).
        /// </summary>
        internal static string StdParameterMeasuredWaterInjectionPressure {
            get {
                return ResourceManager.GetString("StdParameterMeasuredWaterInjectionPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Injection Temperature (Measured).
        /// </summary>
        internal static string StdParameterMeasuredWaterInjectionTemperature {
            get {
                return ResourceManager.GetString("StdParameterMeasuredWaterInjectionTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Oil Ratio (Measured).
        /// </summary>
        internal static string StdParameterMeasuredWaterOilRatio {
            get {
                return ResourceManager.GetString("StdParameterMeasuredWaterOilRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CO2 Injection Reservoir Volume (Meausred Monthly).
        /// </summary>
        internal static string StdParameterMonthlyCO2InjectionReservoirVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyCO2InjectionReservoirVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CO2 Injection Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyCO2InjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyCO2InjectionVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CO2 Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyCO2Volume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Condensate Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyCondensateVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Days on CO2 Injection (Measured).
        /// </summary>
        internal static string StdParameterMonthlyDaysonCO2Injection {
            get {
                return ResourceManager.GetString("StdParameterMonthlyDaysonCO2Injection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Days on Gas Injection (Measured).
        /// </summary>
        internal static string StdParameterMonthlyDaysonGasInjection {
            get {
                return ResourceManager.GetString("StdParameterMonthlyDaysonGasInjection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Days on Gas Production (Measured).
        /// </summary>
        internal static string StdParameterMonthlyDaysonGasProduction {
            get {
                return ResourceManager.GetString("StdParameterMonthlyDaysonGasProduction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Days on Oil Production (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyDaysonOilProduction {
            get {
                return ResourceManager.GetString("StdParameterMonthlyDaysonOilProduction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Days on Steam Injection (Measured).
        /// </summary>
        internal static string StdParameterMonthlyDaysonSteamInjection {
            get {
                return ResourceManager.GetString("StdParameterMonthlyDaysonSteamInjection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Days on Water Injection (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyDaysonWaterInjection {
            get {
                return ResourceManager.GetString("StdParameterMonthlyDaysonWaterInjection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Volume Injection (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyGasInjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyGasInjectionVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Lifted Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyGasLiftVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyGasLiftVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyGasVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyGasVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Injection Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyInjectedWaterVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liquid Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyLiquidVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oil Gas Ratio (Measured).
        /// </summary>
        internal static string StdParameterMonthlyOilGasRatio {
            get {
                return ResourceManager.GetString("StdParameterMonthlyOilGasRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oil Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyOilVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyOilVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir CO2 Injection Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyReservoirCO2InjectedVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyReservoirCO2InjectedVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Volume CO2 (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyReservoirCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyReservoirCO2Volume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Volume Condensate (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyReservoirCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyReservoirCondensateVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Gas Injection Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyReservoirGasInjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyReservoirGasInjectionVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Volume Gas (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyReservoirGasVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyReservoirGasVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Water Injection Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyReservoirInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyReservoirInjectedWaterVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Volume Liquid (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyReservoirLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyReservoirLiquidVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Volume Oil (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyReservoirOilVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyReservoirOilVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Volume Steam Injection (Measured).
        /// </summary>
        internal static string StdParameterMonthlyReservoirSteamInjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyReservoirSteamInjectionVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir Volume Water (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyReservoirWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyReservoirWaterVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Steam Injection Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlySteamInjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlySteamInjectionVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Volume (Measured Monthly).
        /// </summary>
        internal static string StdParameterMonthlyWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMonthlyWaterVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oil Compressibility.
        /// </summary>
        internal static string StdParameterOilCompressibility {
            get {
                return ResourceManager.GetString("StdParameterOilCompressibility", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oil Cut (Measured).
        /// </summary>
        internal static string StdParameterOilCut {
            get {
                return ResourceManager.GetString("StdParameterOilCut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oil Density.
        /// </summary>
        internal static string StdParameterOilDensity {
            get {
                return ResourceManager.GetString("StdParameterOilDensity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oil Formation Volume Factor.
        /// </summary>
        internal static string StdParameterOilFormationVolumeFactor {
            get {
                return ResourceManager.GetString("StdParameterOilFormationVolumeFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oil Material Balance Time (Np/Q).
        /// </summary>
        internal static string StdParameterOilMaterialBalanceTimeNpOverQ {
            get {
                return ResourceManager.GetString("StdParameterOilMaterialBalanceTimeNpOverQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oil Specific Heat Capacity.
        /// </summary>
        internal static string StdParameterOilSpecificHeatCapacity {
            get {
                return ResourceManager.GetString("StdParameterOilSpecificHeatCapacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oil Viscosity.
        /// </summary>
        internal static string StdParameterOilViscosity {
            get {
                return ResourceManager.GetString("StdParameterOilViscosity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimized Flowing Bottomhole Pressure.
        /// </summary>
        internal static string StdParameterOptimizedFlowingBottomholePressure {
            get {
                return ResourceManager.GetString("StdParameterOptimizedFlowingBottomholePressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimized Gas Rate.
        /// </summary>
        internal static string StdParameterOptimizedgasrate {
            get {
                return ResourceManager.GetString("StdParameterOptimizedgasrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimized Lift Gas Injection.
        /// </summary>
        internal static string StdParameterOptimizedLiftgasInjection {
            get {
                return ResourceManager.GetString("StdParameterOptimizedLiftgasInjection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimized Liquid Rate.
        /// </summary>
        internal static string StdParameterOptimizedLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterOptimizedLiquidRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimized Oil Rate.
        /// </summary>
        internal static string StdParameterOptimizedoilrate {
            get {
                return ResourceManager.GetString("StdParameterOptimizedoilrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimized Tubing Head Pressure.
        /// </summary>
        internal static string StdParameterOptimizedTubingheadPressure {
            get {
                return ResourceManager.GetString("StdParameterOptimizedTubingheadPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimized Watercut.
        /// </summary>
        internal static string StdParameterOptimizedWatercut {
            get {
                return ResourceManager.GetString("StdParameterOptimizedWatercut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimized Water Rate.
        /// </summary>
        internal static string StdParameterOptimizedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterOptimizedWaterRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Original Oil in place.
        /// </summary>
        internal static string StdParameterOriginalOilInPlace {
            get {
                return ResourceManager.GetString("StdParameterOriginalOilInPlace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern API.
        /// </summary>
        internal static string StdParameterPatternAPI {
            get {
                return ResourceManager.GetString("StdParameterPatternAPI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern Area.
        /// </summary>
        internal static string StdParameterPatternArea {
            get {
                return ResourceManager.GetString("StdParameterPatternArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern Bulk Volume.
        /// </summary>
        internal static string StdParameterPatternBulkVolume {
            get {
                return ResourceManager.GetString("StdParameterPatternBulkVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern Movable Oil In Place.
        /// </summary>
        internal static string StdParameterPatternMovableOilInPlace {
            get {
                return ResourceManager.GetString("StdParameterPatternMovableOilInPlace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern Oil In Place.
        /// </summary>
        internal static string StdParameterPatternOilInPlace {
            get {
                return ResourceManager.GetString("StdParameterPatternOilInPlace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern Permeability.
        /// </summary>
        internal static string StdParameterPatternPermeability {
            get {
                return ResourceManager.GetString("StdParameterPatternPermeability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern Pore Volume.
        /// </summary>
        internal static string StdParameterPatternPoreVolume {
            get {
                return ResourceManager.GetString("StdParameterPatternPoreVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern Porosity.
        /// </summary>
        internal static string StdParameterPatternPorosity {
            get {
                return ResourceManager.GetString("StdParameterPatternPorosity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern Psat.
        /// </summary>
        internal static string StdParameterPatternPsat {
            get {
                return ResourceManager.GetString("StdParameterPatternPsat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern Rs.
        /// </summary>
        internal static string StdParameterPatternRs {
            get {
                return ResourceManager.GetString("StdParameterPatternRs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern Sgi.
        /// </summary>
        internal static string StdParameterPatternSgi {
            get {
                return ResourceManager.GetString("StdParameterPatternSgi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern Soi.
        /// </summary>
        internal static string StdParameterPatternSoi {
            get {
                return ResourceManager.GetString("StdParameterPatternSoi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern Sorg.
        /// </summary>
        internal static string StdParameterPatternSorg {
            get {
                return ResourceManager.GetString("StdParameterPatternSorg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern Sorw.
        /// </summary>
        internal static string StdParameterPatternSorw {
            get {
                return ResourceManager.GetString("StdParameterPatternSorw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern Thickness.
        /// </summary>
        internal static string StdParameterPatternThickness {
            get {
                return ResourceManager.GetString("StdParameterPatternThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to pH.
        /// </summary>
        internal static string StdParameterpH {
            get {
                return ResourceManager.GetString("StdParameterpH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Potassium.
        /// </summary>
        internal static string StdParameterPotassium {
            get {
                return ResourceManager.GetString("StdParameterPotassium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to P/Z.
        /// </summary>
        internal static string StdParameterPOverZ {
            get {
                return ResourceManager.GetString("StdParameterPOverZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Predicted Flowing Bottomhole Pressure.
        /// </summary>
        internal static string StdParameterPredictedFlowingBottomholePressure {
            get {
                return ResourceManager.GetString("StdParameterPredictedFlowingBottomholePressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Predicted Gas Rate.
        /// </summary>
        internal static string StdParameterPredictedgasrate {
            get {
                return ResourceManager.GetString("StdParameterPredictedgasrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Predicted Lift Gas Injection.
        /// </summary>
        internal static string StdParameterPredictedLiftgasInjection {
            get {
                return ResourceManager.GetString("StdParameterPredictedLiftgasInjection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Predicted Liquid Rate.
        /// </summary>
        internal static string StdParameterPredictedLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterPredictedLiquidRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Predicted Oil Rate.
        /// </summary>
        internal static string StdParameterPredictedoilrate {
            get {
                return ResourceManager.GetString("StdParameterPredictedoilrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Predicted Tubing Head Pressure.
        /// </summary>
        internal static string StdParameterPredictedTubingheadPressure {
            get {
                return ResourceManager.GetString("StdParameterPredictedTubingheadPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Predicted Watercut.
        /// </summary>
        internal static string StdParameterPredictedWatercut {
            get {
                return ResourceManager.GetString("StdParameterPredictedWatercut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Predicted Water Rate.
        /// </summary>
        internal static string StdParameterPredictedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterPredictedWaterRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Produced Water Salinity.
        /// </summary>
        internal static string StdParameterProducedWaterSalinity {
            get {
                return ResourceManager.GetString("StdParameterProducedWaterSalinity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CO2 Rate on Producing Day.
        /// </summary>
        internal static string StdParameterProducingDayCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayCO2Rate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Condensate Rate on Producing Day (Measured).
        /// </summary>
        internal static string StdParameterProducingDayCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayCondensateRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Rate on Producing Day.
        /// </summary>
        internal static string StdParameterProducingDayGasRate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayGasRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Injected CO2 on producing Day.
        /// </summary>
        internal static string StdParameterProducingDayInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayInjectedCO2Rate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Injected Gas on Producing Day.
        /// </summary>
        internal static string StdParameterProducingDayInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayInjectedGasRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Injected Steam on Producing Day.
        /// </summary>
        internal static string StdParameterProducingDayInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayInjectedSteamRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Injected Water on Producing Day (Measured).
        /// </summary>
        internal static string StdParameterProducingDayInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayInjectedWaterRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liquid Rate on Producing Day.
        /// </summary>
        internal static string StdParameterProducingDayLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayLiquidRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oil Rate on Producing Day (measured).
        /// </summary>
        internal static string StdParameterProducingDayOilRate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayOilRate", resourceCulture);
            }
        }
    }
}
