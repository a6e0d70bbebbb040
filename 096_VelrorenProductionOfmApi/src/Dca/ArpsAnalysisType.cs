using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    /// <summary>
    /// Each label comes from its Description, so renaming a member leaves its label unchanged.
    /// </summary>
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum ArpsAnalysisType
    {
        [Description("Rate Time")]
        RateTime,

        [Description("Rate Cum")]
        RateCum,

        // The names the decline curve analysis gives the two kinds: rate against time (a date axis)
        // and rate against cumulative production (a numeric axis).
        RateVsTime = RateTime,
        ArpsWithDateAsXAxis = RateTime,
        VS_Time_End = RateTime,
        Chronological = RateTime,
        SimulationTime = RateTime,
        RateVsCum = RateCum,
        ArpsWithTimeAsXAxis = RateCum,
        OnStreamTime = RateCum,
        Method2 = RateCum,
        CumByRate = RateCum,
        Cumulative = RateCum,
    }
}
