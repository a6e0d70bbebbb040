using System.ComponentModel;

namespace PipesimCSLink
{
    /// <summary>
    /// Available binary interaction coefficient correlations
    /// </summary>
    public enum BicCorrelation
    {
        /// <summary>
        /// Unset
        /// </summary>
        [Description("****")] Unset,

        /// <summary>
        /// Set to <c>E300</c>.
        /// </summary>
        [Description("E300")] E300,

        /// <summary>
        /// Set to <c>OILGAS1</c>.
        /// </summary>
        [Description("OILGAS1")] OilGas1,

        /// <summary>
        /// Set to <c>OILGAS2</c>.
        /// </summary>
        [Description("OILGAS2")] OilGas2,

        /// <summary>
        /// Set to <c>OILGAS3</c>.
        /// </summary>
        [Description("OILGAS3")] OilGas3,

        /// <summary>
        /// Set to <c>OILGAS4</c>.
        /// </summary>
        [Description("OILGAS4")] OilGas4
    }
}
