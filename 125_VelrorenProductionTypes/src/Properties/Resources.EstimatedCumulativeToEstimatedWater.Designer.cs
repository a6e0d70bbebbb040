namespace Velroren.Production.Types.Properties {
    internal partial class Resources {

        internal static string StdParameterEstimatedCumulativeDailyReservoirCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeDailyReservoirCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeDailyReservoirGasVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeDailyReservoirGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeDailyReservoirInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeDailyReservoirInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeDailyReservoirInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeDailyReservoirInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeDailyReservoirInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeDailyReservoirInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeDailyReservoirInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeDailyReservoirInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeDailyReservoirLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeDailyReservoirLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeDailyReservoirOilVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeDailyReservoirOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeDailyReservoirWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeDailyReservoirWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeDailyWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeDailyWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyGasVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyOilVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyReservoirCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyReservoirCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyReservoirCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyReservoirCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyReservoirGasVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyReservoirGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyReservoirInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyReservoirInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyReservoirInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyReservoirInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyReservoirInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyReservoirInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyReservoirInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyReservoirInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyReservoirLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyReservoirLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyReservoirOilVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyReservoirOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyReservoirWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyReservoirWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedCumulativeMonthlyWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedCumulativeMonthlyWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyGasLiquidRatio {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyGasLiquidRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyGasOilRatio {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyGasOilRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyGasRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyGasVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyHoursonCO2Injection {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyHoursonCO2Injection", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyHoursonGasInjection {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyHoursonGasInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyHoursonGasProduction {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyHoursonGasProduction", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyHoursonOilProduction {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyHoursonOilProduction", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyHoursonSteamInjection {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyHoursonSteamInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyHoursonWaterInjection {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyHoursonWaterInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyLiquidRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyOilRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyOilVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirGasRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirGasVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirLiquidRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirOilRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirOilVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirWaterRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyReservoirWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyReservoirWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyWaterOilRatio {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyWaterOilRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyWaterRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDailyWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDailyWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedDownstreamchokePressure {
            get {
                return ResourceManager.GetString("StdParameterEstimatedDownstreamchokePressure", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedFlowingBottomholePressure {
            get {
                return ResourceManager.GetString("StdParameterEstimatedFlowingBottomholePressure", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedFlowingbottomholePressureMonthly {
            get {
                return ResourceManager.GetString("StdParameterEstimatedFlowingbottomholePressureMonthly", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedFlowingbottomholeTemperature {
            get {
                return ResourceManager.GetString("StdParameterEstimatedFlowingbottomholeTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedFlowingcasingheadPressure {
            get {
                return ResourceManager.GetString("StdParameterEstimatedFlowingcasingheadPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedFlowingcasingheadTemperature {
            get {
                return ResourceManager.GetString("StdParameterEstimatedFlowingcasingheadTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedFlowingTubingTemperature {
            get {
                return ResourceManager.GetString("StdParameterEstimatedFlowingTubingTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedFlowingwellheadPressure {
            get {
                return ResourceManager.GetString("StdParameterEstimatedFlowingwellheadPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedFlowingwellheadTemperature {
            get {
                return ResourceManager.GetString("StdParameterEstimatedFlowingwellheadTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedGasInjectionPressure {
            get {
                return ResourceManager.GetString("StdParameterEstimatedGasInjectionPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedGasInjectionTemperature {
            get {
                return ResourceManager.GetString("StdParameterEstimatedGasInjectionTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedGasliftInjectionrate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedGasliftInjectionrate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedInitialReservoirPressure {
            get {
                return ResourceManager.GetString("StdParameterEstimatedInitialReservoirPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedInitialWaterSaturation {
            get {
                return ResourceManager.GetString("StdParameterEstimatedInitialWaterSaturation", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyCO2InjectionReservoirVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyCO2InjectionReservoirVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyCO2InjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyCO2InjectionVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyDaysonCO2Injection {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyDaysonCO2Injection", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyDaysonGasInjection {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyDaysonGasInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyDaysonGasProduction {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyDaysonGasProduction", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyDaysonOilProduction {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyDaysonOilProduction", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyDaysonSteamInjection {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyDaysonSteamInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyDaysonWaterInjection {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyDaysonWaterInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyGasInjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyGasInjectionVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyGasVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyOilVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyReservoirCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyReservoirCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyReservoirCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyReservoirCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyReservoirGasInjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyReservoirGasInjectionVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyReservoirGasVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyReservoirGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyReservoirInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyReservoirInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyReservoirLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyReservoirLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyReservoirOilVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyReservoirOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyReservoirSteamInjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyReservoirSteamInjectionVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyReservoirWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyReservoirWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlySteamInjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlySteamInjectionVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedMonthlyWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterEstimatedMonthlyWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedOriginalGasInPlace {
            get {
                return ResourceManager.GetString("StdParameterEstimatedOriginalGasInPlace", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedOriginalOilInPlace {
            get {
                return ResourceManager.GetString("StdParameterEstimatedOriginalOilInPlace", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedPOverZ {
            get {
                return ResourceManager.GetString("StdParameterEstimatedPOverZ", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayGasRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayLiquidRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayOilRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayReservoirCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayReservoirCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayReservoirCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayReservoirCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayReservoirGasRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayReservoirGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayReservoirInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayReservoirInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayReservoirInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayReservoirInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayReservoirInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayReservoirInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayReservoirInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayReservoirInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayReservoirLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayReservoirLiquidRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayReservoirOilRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayReservoirOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayReservoirWaterRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayReservoirWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedProducingDayWaterRate {
            get {
                return ResourceManager.GetString("StdParameterEstimatedProducingDayWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedReservoirPressure {
            get {
                return ResourceManager.GetString("StdParameterEstimatedReservoirPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedReservoirTemperature {
            get {
                return ResourceManager.GetString("StdParameterEstimatedReservoirTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedShutinbottomholePressure {
            get {
                return ResourceManager.GetString("StdParameterEstimatedShutinbottomholePressure", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedShutinTubingPressure {
            get {
                return ResourceManager.GetString("StdParameterEstimatedShutinTubingPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedShutinwellheadPressure {
            get {
                return ResourceManager.GetString("StdParameterEstimatedShutinwellheadPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedSteamInjectionPressure {
            get {
                return ResourceManager.GetString("StdParameterEstimatedSteamInjectionPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedSteamInjectionTemperature {
            get {
                return ResourceManager.GetString("StdParameterEstimatedSteamInjectionTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedUpstreamchokePressure {
            get {
                return ResourceManager.GetString("StdParameterEstimatedUpstreamchokePressure", resourceCulture);
            }
        }
        
        internal static string StdParameterEstimatedWaterInjectionPressure {
            get {
                return ResourceManager.GetString("StdParameterEstimatedWaterInjectionPressure", resourceCulture);
            }
        }
    }
}
