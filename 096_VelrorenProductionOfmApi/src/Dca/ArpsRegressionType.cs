using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum ArpsRegressionType
    {
        /// <summary>
        /// BestFit is the zero value, so an unset field of this type reads as BestFit.
        /// </summary>
        [Description("Best Fit")]
        BestFit,

        [Description("Exponential")]
        Exponential,

        [Description("Hyperbolic")]
        Hyperbolic,

        [Description("Harmonic")]
        Harmonic,
    }
}
