using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum EndRatioType
    {
        /// <summary>
        /// Default is the zero value, so an unset field reads as Default.
        /// </summary>
        [Description("Default")]
        Default,

        [Description("User Input")]
        UserInput,

        // An end after a duration (the decline curve analysis's).
        Duration
    }
}
