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

        // The decline curve analysis's names, and no filter (all available data).
        None,
        ManuallySelectedPeriod = UserSelection,
        ConfidenceLevel = ConfidenceInterval,
        AutomaticFilter = ConfidenceInterval,
        Variable = CalculatedVariable,
        AllAvailableData = None
    }
}
