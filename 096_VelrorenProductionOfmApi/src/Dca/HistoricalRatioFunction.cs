using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum HistoricalRatioFunction
    {
        /// <summary>
        /// Linear is zero and so the default of an unset field.
        /// </summary>
        [Description("Linear Function")]
        Linear,
        [Description("SemiLog Function")]
        SemiLog
    }
}
