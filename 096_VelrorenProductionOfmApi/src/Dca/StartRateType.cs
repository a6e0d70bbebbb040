using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum StartRateType
    {
        /// <summary>
        /// Members are numbered by position, from Previous at 0 to Shutin at 8. Inserting a member
        /// shifts every later value.
        /// </summary>
        [Description("Previous")]
        Previous,
        [Description("From Historical")]
        FromHistorical,
        [Description("Last Historical Rate")]
        LastHistoricalRate,
        [Description("Value")]
        Value,
        [Description("Change By")]
        ChangeBy,
        [Description("Change By Percent")]
        ChangeByPercent,
        [Description("From Fit")]
        FromFit,
        [Description("Last Fit Rate")]
        LastFitRate,
        [Description("Shutin")]
        Shutin
    }
}
