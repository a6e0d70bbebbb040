/*
 * These are correlation choices for equation-of-state volume shift and for critical properties.
 * Both enums start at Unset = 0 with the **** Description, so an unassigned field reads as unset.
 */
using System.ComponentModel;

namespace PipesimCSLink
{
    public enum EosVolumeShiftCorrelation
    {
        [Description("****")]
        Unset = 0,

        [Description("SOREIDE")]
        Soreide = 1,

        [Description("PENELOUX")]
        Peneloux = 2,

        [Description("MFLASH")]
        MultiFlash = 3
    }

    public enum CriticalPropertiesCorrelation
    {
        [Description("****")]
        Unset = 0,

        [Description("KESLERLEE")]
        KeslerLee = 1,

        [Description("CAVETT")]
        Cavett = 2,

        [Description("RIAZIDAUBERT")]
        RiaziDaubert = 3,

        [Description("WINN")]
        Winn = 4,

        [Description("PEDERSEN")]
        Pedersen = 5,

        /// <summary>
        /// The explicit numbers must stay fixed wherever these values are stored or exchanged as
        /// integers.
        /// </summary>
        [Description("SCN")]
        SingleCarbonNumber = 6
    }
}
