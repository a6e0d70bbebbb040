using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum EndRateType
    {
        /// <summary>
        /// Rate is zero, so an unset end-rate type means Rate.
        /// </summary>
        [Description("Rate")]
        Rate,

        [Description("Variable")]
        Variable
    }
}
