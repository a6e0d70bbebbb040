namespace Velroren.Production.Types.Properties {
    internal partial class Resources {
        
        internal static string StdParameterEstimatedWaterInjectionTemperature {
            get {
                return ResourceManager.GetString("StdParameterEstimatedWaterInjectionTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterFlowImprover {
            get {
                return ResourceManager.GetString("StdParameterFlowImprover", resourceCulture);
            }
        }
        
        internal static string StdParameterFlowingBHPfromTest {
            get {
                return ResourceManager.GetString("StdParameterFlowingBHPfromTest", resourceCulture);
            }
        }
        
        internal static string StdParameterFlowingBottomholePressure {
            get {
                return ResourceManager.GetString("StdParameterFlowingBottomholePressure", resourceCulture);
            }
        }
        
        internal static string StdParameterFlowingbottomholeTemperature {
            get {
                return ResourceManager.GetString("StdParameterFlowingbottomholeTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterFlowingcasingheadPressure {
            get {
                return ResourceManager.GetString("StdParameterFlowingcasingheadPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterFlowingcasingheadTemperature {
            get {
                return ResourceManager.GetString("StdParameterFlowingcasingheadTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterFlowingTubingTemperature {
            get {
                return ResourceManager.GetString("StdParameterFlowingTubingTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterFlowingwellheadPressure {
            get {
                return ResourceManager.GetString("StdParameterFlowingwellheadPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterFlowingwellheadTemperature {
            get {
                return ResourceManager.GetString("StdParameterFlowingwellheadTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterGasCompressibility {
            get {
                return ResourceManager.GetString("StdParameterGasCompressibility", resourceCulture);
            }
        }
        
        internal static string StdParameterGasFormationVolumeFactor {
            get {
                return ResourceManager.GetString("StdParameterGasFormationVolumeFactor", resourceCulture);
            }
        }
        
        internal static string StdParameterGasInjectionPressure {
            get {
                return ResourceManager.GetString("StdParameterGasInjectionPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterGasInjectionTemperature {
            get {
                return ResourceManager.GetString("StdParameterGasInjectionTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterGasliftInjectionrate {
            get {
                return ResourceManager.GetString("StdParameterGasliftInjectionrate", resourceCulture);
            }
        }
        
        internal static string StdParameterGasLiftRatefromTest {
            get {
                return ResourceManager.GetString("StdParameterGasLiftRatefromTest", resourceCulture);
            }
        }
        
        internal static string StdParameterGasLiquidRatio {
            get {
                return ResourceManager.GetString("StdParameterGasLiquidRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterGasOilRatio {
            get {
                return ResourceManager.GetString("StdParameterGasOilRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterGasOilRatiofromTest {
            get {
                return ResourceManager.GetString("StdParameterGasOilRatiofromTest", resourceCulture);
            }
        }
        
        internal static string StdParameterGasViscosity {
            get {
                return ResourceManager.GetString("StdParameterGasViscosity", resourceCulture);
            }
        }
        
        internal static string StdParameterH2S {
            get {
                return ResourceManager.GetString("StdParameterH2S", resourceCulture);
            }
        }
        
        internal static string StdParameterH2SFromTest {
            get {
                return ResourceManager.GetString("StdParameterH2SFromTest", resourceCulture);
            }
        }
        
        internal static string StdParameterHallPlotCumulativePressure {
            get {
                return ResourceManager.GetString("StdParameterHallPlotCumulativePressure", resourceCulture);
            }
        }
        
        internal static string StdParameterInitialGasFormationvolumefactor {
            get {
                return ResourceManager.GetString("StdParameterInitialGasFormationvolumefactor", resourceCulture);
            }
        }
        
        internal static string StdParameterInitialOilFormationvolumefactor {
            get {
                return ResourceManager.GetString("StdParameterInitialOilFormationvolumefactor", resourceCulture);
            }
        }
        
        internal static string StdParameterInitialOilSaturation {
            get {
                return ResourceManager.GetString("StdParameterInitialOilSaturation", resourceCulture);
            }
        }
        
        internal static string StdParameterInitialReservoirPressure {
            get {
                return ResourceManager.GetString("StdParameterInitialReservoirPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterInitialReservoirTemperature {
            get {
                return ResourceManager.GetString("StdParameterInitialReservoirTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterInitialsolutiongasoilratio {
            get {
                return ResourceManager.GetString("StdParameterInitialsolutiongasoilratio", resourceCulture);
            }
        }
        
        internal static string StdParameterInitialWaterSaturation {
            get {
                return ResourceManager.GetString("StdParameterInitialWaterSaturation", resourceCulture);
            }
        }
        
        internal static string StdParameterKBElevation {
            get {
                return ResourceManager.GetString("StdParameterKBElevation", resourceCulture);
            }
        }
        
        internal static string StdParameterMaximumDailyGasRate {
            get {
                return ResourceManager.GetString("StdParameterMaximumDailyGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMaximumDailyOilRate {
            get {
                return ResourceManager.GetString("StdParameterMaximumDailyOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMaximumGasVolume {
            get {
                return ResourceManager.GetString("StdParameterMaximumGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMaximumOilVolume {
            get {
                return ResourceManager.GetString("StdParameterMaximumOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayGasRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayLiquidRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayOilRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayReservoirCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayReservoirCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayReservoirCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayReservoirCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayReservoirGasRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayReservoirGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayReservoirInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayReservoirInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayReservoirInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayReservoirInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayReservoirInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayReservoirInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayReservoirInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayReservoirInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayReservoirLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayReservoirLiquidRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayReservoirOilRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayReservoirOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayReservoirWaterRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayReservoirWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCalendarDayWaterRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCalendarDayWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredChokesize {
            get {
                return ResourceManager.GetString("StdParameterMeasuredChokesize", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCO2InjectionPressure {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCO2InjectionPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCO2InjectionTemperature {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCO2InjectionTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyGasLiquidRatio {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyGasLiquidRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyGasOilRatio {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyGasOilRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyGasVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyOilCut {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyOilCut", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyOilVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyReservoirCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyReservoirCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyReservoirCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyReservoirCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyReservoirGasVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyReservoirGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyReservoirInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyReservoirInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyReservoirInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyReservoirInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyReservoirInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyReservoirInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyReservoirInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyReservoirInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyReservoirLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyReservoirLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyReservoirOilVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyReservoirOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyReservoirWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyReservoirWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyWatercut {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyWatercut", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyWaterOilRatio {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyWaterOilRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeDailyWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeDailyWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeGasLiquidRatio {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeGasLiquidRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeGasOilRatio {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeGasOilRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyDaysonGasInjection {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyDaysonGasInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyDaysonProduction {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyDaysonProduction", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyDaysonWaterInjection {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyDaysonWaterInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyGasVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyOilVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyReservoirCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyReservoirCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyReservoirCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyReservoirCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyReservoirGasVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyReservoirGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyReservoirInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyReservoirInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyReservoirInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyReservoirInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyReservoirInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyReservoirInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyReservoirInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyReservoirInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyReservoirLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyReservoirLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyReservoirOilVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyReservoirOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyReservoirWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyReservoirWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeMonthlyWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeMonthlyWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeOilCut {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeOilCut", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeWatercut {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeWatercut", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredCumulativeWaterOilRatio {
            get {
                return ResourceManager.GetString("StdParameterMeasuredCumulativeWaterOilRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyGasLiquidRatio {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyGasLiquidRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyGasOilRatio {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyGasOilRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyGasRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyGasVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyHoursonCO2Injection {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyHoursonCO2Injection", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyHoursonGasInjection {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyHoursonGasInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyHoursonGasProduction {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyHoursonGasProduction", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyHoursonOilProduction {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyHoursonOilProduction", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyHoursonSteamInjection {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyHoursonSteamInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyHoursonWaterInjection {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyHoursonWaterInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyLiquidRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyOilCut {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyOilCut", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyOilRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyOilVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyReservoirCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyReservoirCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyReservoirCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyReservoirCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyReservoirGasRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyReservoirGasVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyReservoirInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyReservoirInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyReservoirInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyReservoirInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyReservoirInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyReservoirInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyReservoirInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyReservoirInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyReservoirLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirLiquidRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyReservoirLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyReservoirOilRate {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterMeasuredDailyReservoirOilVolume {
            get {
                return ResourceManager.GetString("StdParameterMeasuredDailyReservoirOilVolume", resourceCulture);
            }
        }
    }
}
