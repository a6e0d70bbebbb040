namespace Velroren.Production.Types.Properties {
    internal partial class Resources {

        internal static string StdParameterProducingDayReservoirCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayReservoirCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterProducingDayReservoirCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayReservoirCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterProducingDayReservoirGasRate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayReservoirGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterProducingDayReservoirInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayReservoirInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterProducingDayReservoirInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayReservoirInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterProducingDayReservoirInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayReservoirInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterProducingDayReservoirInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayReservoirInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterProducingDayReservoirLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayReservoirLiquidRate", resourceCulture);
            }
        }
        
        internal static string StdParameterProducingDayReservoirOilRate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayReservoirOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterProducingDayReservoirWaterRate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayReservoirWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterProducingDayWaterRate {
            get {
                return ResourceManager.GetString("StdParameterProducingDayWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterReferenceDepth {
            get {
                return ResourceManager.GetString("StdParameterReferenceDepth", resourceCulture);
            }
        }
        
        internal static string StdParameterReservoirBottomDepth {
            get {
                return ResourceManager.GetString("StdParameterReservoirBottomDepth", resourceCulture);
            }
        }
        
        internal static string StdParameterReservoirGrossThickness {
            get {
                return ResourceManager.GetString("StdParameterReservoirGrossThickness", resourceCulture);
            }
        }
        
        internal static string StdParameterReservoirPermeability {
            get {
                return ResourceManager.GetString("StdParameterReservoirPermeability", resourceCulture);
            }
        }
        
        internal static string StdParameterReservoirPorosity {
            get {
                return ResourceManager.GetString("StdParameterReservoirPorosity", resourceCulture);
            }
        }
        
        internal static string StdParameterReservoirPressure {
            get {
                return ResourceManager.GetString("StdParameterReservoirPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterReservoirTemperature {
            get {
                return ResourceManager.GetString("StdParameterReservoirTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterReservoirTopDepth {
            get {
                return ResourceManager.GetString("StdParameterReservoirTopDepth", resourceCulture);
            }
        }
        
        internal static string StdParameterResidualoilsaturation {
            get {
                return ResourceManager.GetString("StdParameterResidualoilsaturation", resourceCulture);
            }
        }
        
        internal static string StdParameterRockCompressibility {
            get {
                return ResourceManager.GetString("StdParameterRockCompressibility", resourceCulture);
            }
        }
        
        internal static string StdParameterRockDensity {
            get {
                return ResourceManager.GetString("StdParameterRockDensity", resourceCulture);
            }
        }
        
        internal static string StdParameterRockSpecificHeatCapacity {
            get {
                return ResourceManager.GetString("StdParameterRockSpecificHeatCapacity", resourceCulture);
            }
        }
        
        internal static string StdParameterRockThermalConductivity {
            get {
                return ResourceManager.GetString("StdParameterRockThermalConductivity", resourceCulture);
            }
        }
        
        internal static string StdParameterScaleInhibitor {
            get {
                return ResourceManager.GetString("StdParameterScaleInhibitor", resourceCulture);
            }
        }
        
        internal static string StdParameterShutinbottomholePressure {
            get {
                return ResourceManager.GetString("StdParameterShutinbottomholePressure", resourceCulture);
            }
        }
        
        internal static string StdParameterShutinTubingPressure {
            get {
                return ResourceManager.GetString("StdParameterShutinTubingPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterShutinwellheadPressure {
            get {
                return ResourceManager.GetString("StdParameterShutinwellheadPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterSilicon {
            get {
                return ResourceManager.GetString("StdParameterSilicon", resourceCulture);
            }
        }
        
        internal static string StdParameterSodium {
            get {
                return ResourceManager.GetString("StdParameterSodium", resourceCulture);
            }
        }
        
        internal static string StdParameterSolutionGasOilRatio {
            get {
                return ResourceManager.GetString("StdParameterSolutionGasOilRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterSolutionGasWaterRatio {
            get {
                return ResourceManager.GetString("StdParameterSolutionGasWaterRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterSteamInjectionPressure {
            get {
                return ResourceManager.GetString("StdParameterSteamInjectionPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterSteamInjectionTemperature {
            get {
                return ResourceManager.GetString("StdParameterSteamInjectionTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterSteamQuality {
            get {
                return ResourceManager.GetString("StdParameterSteamQuality", resourceCulture);
            }
        }
        
        internal static string StdParameterSurfaceLatitude {
            get {
                return ResourceManager.GetString("StdParameterSurfaceLatitude", resourceCulture);
            }
        }
        
        internal static string StdParameterSurfaceLongitude {
            get {
                return ResourceManager.GetString("StdParameterSurfaceLongitude", resourceCulture);
            }
        }
        
        internal static string StdParameterSurfaceXCoordinate {
            get {
                return ResourceManager.GetString("StdParameterSurfaceXCoordinate", resourceCulture);
            }
        }
        
        internal static string StdParameterSurfaceYCoordinate {
            get {
                return ResourceManager.GetString("StdParameterSurfaceYCoordinate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayGasRate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayLiquidRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayOilRate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayReservoirCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayReservoirCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayReservoirCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayReservoirCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayReservoirGasRate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayReservoirGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayReservoirInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayReservoirInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayReservoirInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayReservoirInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayReservoirInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayReservoirInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayReservoirInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayReservoirInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayReservoirLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayReservoirLiquidRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayReservoirOilRate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayReservoirOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayReservoirWaterRate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayReservoirWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCalendarDayWaterRate {
            get {
                return ResourceManager.GetString("StdParameterTargetCalendarDayWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetChokesize {
            get {
                return ResourceManager.GetString("StdParameterTargetChokesize", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCO2InjectionPressure {
            get {
                return ResourceManager.GetString("StdParameterTargetCO2InjectionPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCO2InjectionTemperature {
            get {
                return ResourceManager.GetString("StdParameterTargetCO2InjectionTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyGasVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyOilVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyReservoirCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyReservoirCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyReservoirCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyReservoirCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyReservoirGasVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyReservoirGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyReservoirInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyReservoirInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyReservoirInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyReservoirInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyReservoirInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyReservoirInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyReservoirInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyReservoirInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyReservoirLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyReservoirLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyReservoirOilVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyReservoirOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyReservoirWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyReservoirWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeDailyWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeDailyWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyGasVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyOilVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyReservoirCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyReservoirCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyReservoirCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyReservoirCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyReservoirGasVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyReservoirGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyReservoirInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyReservoirInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyReservoirInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyReservoirInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyReservoirInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyReservoirInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyReservoirInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyReservoirInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyReservoirLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyReservoirLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyReservoirOilVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyReservoirOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyReservoirWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyReservoirWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetCumulativeMonthlyWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetCumulativeMonthlyWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyGasLiquidRatio {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyGasLiquidRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyGasOilRatio {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyGasOilRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyGasRate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyGasVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyHoursonCO2Injection {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyHoursonCO2Injection", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyHoursonGasInjection {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyHoursonGasInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyHoursonGasProduction {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyHoursonGasProduction", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyHoursonOilProduction {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyHoursonOilProduction", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyHoursonSteamInjection {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyHoursonSteamInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyHoursonWaterInjection {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyHoursonWaterInjection", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyLiquidRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyOilRate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyOilVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirCondensateRate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirCondensateRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirCondensateVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirCondensateVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirGasRate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirGasVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirInjectedCO2Rate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirInjectedCO2Rate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirInjectedCO2Volume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirInjectedCO2Volume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirInjectedGasRate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirInjectedGasRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirInjectedGasVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirInjectedGasVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirInjectedSteamRate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirInjectedSteamRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirInjectedSteamVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirInjectedSteamVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirInjectedWaterRate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirInjectedWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirInjectedWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirInjectedWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirLiquidRate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirLiquidRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirLiquidVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirLiquidVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirOilRate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirOilRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirOilVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirOilVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirWaterRate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyReservoirWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyReservoirWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyWaterOilRatio {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyWaterOilRatio", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyWaterRate {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyWaterRate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDailyWaterVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetDailyWaterVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetDownstreamchokePressure {
            get {
                return ResourceManager.GetString("StdParameterTargetDownstreamchokePressure", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetFlowingbottomholePressure {
            get {
                return ResourceManager.GetString("StdParameterTargetFlowingbottomholePressure", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetFlowingbottomholeTemperature {
            get {
                return ResourceManager.GetString("StdParameterTargetFlowingbottomholeTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetFlowingcasingheadPressure {
            get {
                return ResourceManager.GetString("StdParameterTargetFlowingcasingheadPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetFlowingTubingTemperature {
            get {
                return ResourceManager.GetString("StdParameterTargetFlowingTubingTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetFlowingwellheadPressure {
            get {
                return ResourceManager.GetString("StdParameterTargetFlowingwellheadPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetFlowingwellheadTemperature {
            get {
                return ResourceManager.GetString("StdParameterTargetFlowingwellheadTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetGasInjectionPressure {
            get {
                return ResourceManager.GetString("StdParameterTargetGasInjectionPressure", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetGasInjectionTemperature {
            get {
                return ResourceManager.GetString("StdParameterTargetGasInjectionTemperature", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetGasliftInjectionrate {
            get {
                return ResourceManager.GetString("StdParameterTargetGasliftInjectionrate", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetMonthlyCO2InjectionReservoirVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetMonthlyCO2InjectionReservoirVolume", resourceCulture);
            }
        }
        
        internal static string StdParameterTargetMonthlyCO2InjectionVolume {
            get {
                return ResourceManager.GetString("StdParameterTargetMonthlyCO2InjectionVolume", resourceCulture);
            }
        }
    }
}
