using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum ReservesType
    {
        /// <summary>
        /// UserInput is zero and so the default of an unset field.
        /// </summary>
        [Description("User Input")]
        UserInput,
        [Description("Variable")]
        Variable
    }
}
