namespace Velroren.Production.Types.Properties {
    internal partial class Resources {
        
        internal static string StdParameterAllocatedCumulativeMonthlyInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeMonthlyInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeMonthlyInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeMonthlyInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeMonthlyInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeMonthlyInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeMonthlyInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeMonthlyInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeMonthlyLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeMonthlyLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeMonthlyOilVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeMonthlyOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeMonthlyReservoirCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeMonthlyReservoirCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeMonthlyReservoirCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeMonthlyReservoirCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeMonthlyReservoirGasVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeMonthlyReservoirGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeMonthlyReservoirInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeMonthlyReservoirInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeMonthlyReservoirInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeMonthlyReservoirInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeMonthlyReservoirInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeMonthlyReservoirInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeMonthlyReservoirInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeMonthlyReservoirInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeMonthlyReservoirLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeMonthlyReservoirLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeMonthlyReservoirOilVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeMonthlyReservoirOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeMonthlyReservoirWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeMonthlyReservoirWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeMonthlyWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeMonthlyWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeOilCut {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeOilCut", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeWatercut {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeWatercut", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedCumulativeWaterOilRatio {
            get {
                return ResourceManager.GetString("StdParameterAllocatedCumulativeWaterOilRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyGasLiquidRatio {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyGasLiquidRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyGasOilRatio {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyGasOilRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyGasRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyGasVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyHoursonCO2Injection {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyHoursonCO2Injection", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyHoursonGasInjection {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyHoursonGasInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyHoursonGasProduction {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyHoursonGasProduction", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyHoursonOilProduction {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyHoursonOilProduction", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyHoursonSteamInjection {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyHoursonSteamInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyHoursonWaterInjection {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyHoursonWaterInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyLiquidRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyOilCut {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyOilCut", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyOilRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyOilVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirGasRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirGasVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirLiquidRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirOilRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirOilVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirWaterRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyReservoirWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyReservoirWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyWatercut {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyWatercut", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyWaterOilRatio {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyWaterOilRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyWaterRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDailyWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDailyWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedDownstreamchokePressure {
            get {
                return ResourceManager.GetString("StdParameterAllocatedDownstreamchokePressure", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedGasLiquidRatio {
            get {
                return ResourceManager.GetString("StdParameterAllocatedGasLiquidRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedGasOilRatio {
            get {
                return ResourceManager.GetString("StdParameterAllocatedGasOilRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMaximumDailyGasRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMaximumDailyGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMaximumDailyOilRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMaximumDailyOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMaximumGasVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMaximumGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMaximumOilVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMaximumOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyCO2InjectionReservoirVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyCO2InjectionReservoirVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyCO2InjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyCO2InjectionVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyDaysonCO2Injection {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyDaysonCO2Injection", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyDaysonGasInjection {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyDaysonGasInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyDaysonGasProduction {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyDaysonGasProduction", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyDaysonOilProduction {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyDaysonOilProduction", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyDaysonSteamInjection {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyDaysonSteamInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyDaysonWaterInjection {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyDaysonWaterInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyGasInjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyGasInjectionVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyGasVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyOilVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyReservoirCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyReservoirCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyReservoirCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyReservoirCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyReservoirGasInjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyReservoirGasInjectionVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyReservoirGasVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyReservoirGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyReservoirInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyReservoirInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyReservoirLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyReservoirLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyReservoirOilVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyReservoirOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyReservoirSteamInjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyReservoirSteamInjectionVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyReservoirWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyReservoirWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlySteamInjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlySteamInjectionVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedMonthlyWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterAllocatedMonthlyWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedOilCut {
            get {
                return ResourceManager.GetString("StdParameterAllocatedOilCut", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayGasRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayLiquidRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayOilRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayReservoirCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayReservoirCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayReservoirCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayReservoirCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayReservoirGasRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayReservoirGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayReservoirInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayReservoirInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayReservoirInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayReservoirInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayReservoirInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayReservoirInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayReservoirInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayReservoirInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayReservoirLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayReservoirLiquidRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayReservoirOilRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayReservoirOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayReservoirWaterRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayReservoirWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedProducingDayWaterRate {
            get {
                return ResourceManager.GetString("StdParameterAllocatedProducingDayWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedWatercut {
            get {
                return ResourceManager.GetString("StdParameterAllocatedWatercut", resourceCulture);
            }
        }
        
        internal static string StdParameterAllocatedWaterOilRatio {
            get {
                return ResourceManager.GetString("StdParameterAllocatedWaterOilRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterAmbientPressure {
            get {
                return ResourceManager.GetString("StdParameterAmbientPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterAmbientTemperature {
            get {
                return ResourceManager.GetString("StdParameterAmbientTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterAntifoam {
            get {
                return ResourceManager.GetString("StdParameterAntifoam", resourceCulture);
            }
        }
        
        internal static string StdParameterAPIfromTest {
            get {
                return ResourceManager.GetString("StdParameterAPIfromTest", resourceCulture);
            }
        }
        
        internal static string StdParameterAPIgravity {
            get {
                return ResourceManager.GetString("StdParameterAPIgravity", resourceCulture);
            }
        }
        
        internal static string StdParameterBaseVolumetricHeatCapacity {
            get {
                return ResourceManager.GetString("StdParameterBaseVolumetricHeatCapacity", resourceCulture);
            }
        }
        
        internal static string StdParameterBicarbonate {
            get {
                return ResourceManager.GetString("StdParameterBicarbonate", resourceCulture);
            }
        }
        
        internal static string StdParameterBiocide {
            get {
                return ResourceManager.GetString("StdParameterBiocide", resourceCulture);
            }
        }
        
        internal static string StdParameterBottomholeLatitude {
            get {
                return ResourceManager.GetString("StdParameterBottomholeLatitude", resourceCulture);
            }
        }
        
        internal static string StdParameterBottomholeLongitude {
            get {
                return ResourceManager.GetString("StdParameterBottomholeLongitude", resourceCulture);
            }
        }
        
        internal static string StdParameterBottomholeXCoordinate {
            get {
                return ResourceManager.GetString("StdParameterBottomholeXCoordinate", resourceCulture);
            }
        }
        
        internal static string StdParameterBottomholeYCoordinate {
            get {
                return ResourceManager.GetString("StdParameterBottomholeYCoordinate", resourceCulture);
            }
        }
        
        internal static string StdParameterCalcium {
            get {
                return ResourceManager.GetString("StdParameterCalcium", resourceCulture);
            }
        }
        
        internal static string StdParameterCalendarDayCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterCalendarDayCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterCalendarDayCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterCalendarDayCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterCalendarDayGasRate {
            get {
                return ResourceManager.GetString("StdParameterCalendarDayGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterCalendarDayInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterCalendarDayInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterCalendarDayInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterCalendarDayInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterCalendarDayInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterCalendarDayInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterCalendarDayInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterCalendarDayInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterCalendarDayLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterCalendarDayLiquidRate", resourceCulture);
            }
        }
        
        internal static string StdParameterCalendarDayOilRate {
            get {
                return ResourceManager.GetString("StdParameterCalendarDayOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterCalendarDayReservoirCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterCalendarDayReservoirCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterCalendarDayReservoirCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterCalendarDayReservoirCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterCalendarDayReservoirGasRate {
            get {
                return ResourceManager.GetString("StdParameterCalendarDayReservoirGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterCalendarDayReservoirInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterCalendarDayReservoirInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterCalendarDayReservoirInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterCalendarDayReservoirInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterCalendarDayReservoirInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterCalendarDayReservoirInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterCalendarDayReservoirInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterCalendarDayReservoirInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterCalendarDayReservoirLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterCalendarDayReservoirLiquidRate", resourceCulture);
            }
        }
    }
}
