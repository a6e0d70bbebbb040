using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum DataFilterType
    {
        /// <summary>
        /// UserSelection is zero, so an unset filter type means user selection.
        /// </summary>
        [Description("User Selection")]
        UserSelection,
        [Description("Confidence Interval")]
        ConfidenceInterval,
        [Description("Calculated Variable")]
        CalculatedVariable,
    }
}
