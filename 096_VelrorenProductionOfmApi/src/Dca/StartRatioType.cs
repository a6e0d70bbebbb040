using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum StartRatioType
    {
        /// <summary>
        /// LastHistorical is zero, so an unset start ratio reads as LastHistorical.
        /// </summary>
        [Description("Last Historical")]
        LastHistorical,
        [Description("From Fit")]
        FromFit,
        [Description("User Input")]
        UserInput,

        // The decline curve analysis's name.
        CalculatedFromRate = FromFit
    }
}
