using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum UserDeclineType
    {
        /// <summary>
        /// HistoricalRegression is zero here too, so both user decline enums share the same
        /// default.
        /// </summary>
        [Description("Historical Regression")]
        HistoricalRegression,
        [Description("Exponential")]
        Exponential,
        [Description("Hyperbolic")]
        Hyperbolic,
        [Description("Harmonic")]
        Harmonic,
        [Description("Flat Rate")]
        FlatRate
    }
}
