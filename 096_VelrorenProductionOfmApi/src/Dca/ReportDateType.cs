using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum ReportDateType
    {
        /// <summary>
        /// None is zero, so an unset report date type means None.
        /// </summary>
        [Description("None")]
        None,

        [Description("Date")]
        Date,
        [Description("Variable")]
        Variable
    }
}
