using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum FitMethodType
    {
        /// <summary>
        /// Auto is zero, so an unset fit method reads as Auto.
        /// </summary>
        [Description("Auto")]
        Auto,
        [Description("Manual")]
        Manual,

        // The fit methods the decline curve analysis names.
        ExponentialTangency,
        AverageCurvature
    }
}
