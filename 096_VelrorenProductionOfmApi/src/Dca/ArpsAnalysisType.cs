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
        RateCum
    }
}
