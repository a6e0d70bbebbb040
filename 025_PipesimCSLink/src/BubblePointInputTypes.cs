using System.ComponentModel;

namespace PipesimCSLink
{
    /// <summary>
    /// Input type to the oil bubble point pressure calculation.
    /// </summary>
    public enum BubblePointInputTypes
    {
        /// <summary>
        /// Unset
        /// </summary>
        [Description("")] Unset,

        /// <summary>
        /// The input data consists of measured oil density.
        /// </summary>
        [Description("DENS")] Density,

        /// <summary>
        /// The input data consists of measured oil formation volume factor.
        /// </summary>
        [Description("FVF")] OilFormationVolumeFactor,

        /// <summary>
        /// Use bubble point pressure calibration points
        /// </summary>
        [Description("CALIB")] UserCalibration
    }
}
