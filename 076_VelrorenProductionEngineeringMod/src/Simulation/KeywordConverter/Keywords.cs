namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter
{
    /// <summary>
    /// The keyword pieces the fluid writers of the system-performance operation put together
    /// (SysPerformanceFluidWriter). The sub codes of the phase ratios are the ones KeywordConstants
    /// holds; a name that no other class holds stands as its own name (the names of the engine's
    /// keywords are hidden in this assembly).
    /// </summary>
    internal static class Keywords
    {
        public static readonly string Equal = KeywordConstants.Equal;
        public const string GOR = KeywordConstants.SubCode_GOR;
        public const string OGR = KeywordConstants.SubCode_OGR;
        public const string LGR = KeywordConstants.SubCode_LGR;
        public const string GLR = KeywordConstants.SubCode_GLR;
        public const string WaterCut = KeywordConstants.SubCode_WCut;
        public const string WaterGasRatio = KeywordConstants.SubCode_WGR;
        public const string GasWaterRatio = KeywordConstants.SubCode_GWR;
        public const string RateMain = KeywordConstants.SubCode_Rate;
        public const string DontClearRateMain = "DontClearRateMain";
        public const string GasRateMain = "GasRateMain";
        public const string GasRateField = "GasRateField";
        public const string GasRateStandard = "GasRateStandard";
        public const string Qgas = "Qgas";
        public const string Qliq = "Qliq";
        public const string Qwat = "Qwat";
        public const string ResultFormatAbsolute = "ResultFormatAbsolute";
    }
}
