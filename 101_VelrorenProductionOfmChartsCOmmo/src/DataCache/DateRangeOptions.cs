using System.ComponentModel;

namespace Velroren.Production.Ofm.Charts.Common.DataCache
{
    /// <summary>
    /// Preset windows ending at the latest data; All applies no limit and YTD covers the current
    /// year.
    /// </summary>
    public enum DateRangeOptions
    {
        [Description("All")]
        All,
        [Description("Last day")]
        OneDay,
        [Description("Last 3 days")]
        ThreeDays,
        [Description("Last 5 days")]
        FiveDays,
        [Description("Last month")]
        OneMonth,
        [Description("Last 3 months")]
        ThreeMonths,
        [Description("Last 6 months")]
        SixMonths,
        [Description("Last year")]
        OneYear,
        [Description("Last 3 years")]
        ThreeYears,
        [Description("Last 5 years")]
        FiveYears,
        [Description("Last 10 years")]
        TenYears,
        [Description("YTD")]
        YTD
    }
}
