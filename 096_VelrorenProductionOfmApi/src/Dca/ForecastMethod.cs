using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum ForecastMethod
    {
        [Description("Arps Analysis")]
        Arps,
        [Description("Duong Analysis")]
        Duong,
        [Description("Power Law Analysis")]
        PowerLaw,
        [Description("Stretched Exponential")]
        StretchedExponential,
        [Description("Gas Oil Ratio")]        
        Gor,
        [Description("Water Oil Ratio")]
        Wor,
        [Description("Water Cut")]
        Wcut,
        [Description("Oil Cut")]
        Ocut,
        [Description("Calculated Analysis")]
        Calculated,
        ArpsHyperbolic = Arps, // the type well manager's name
        /// <summary>
        /// Unknown is -1 and sits last, so Arps stays zero. A member added after Unknown would take
        /// the value 0 and collide with Arps.
        /// </summary>
        [Description("Unknown Analysis")]
        Unknown = -1,
    }
}
