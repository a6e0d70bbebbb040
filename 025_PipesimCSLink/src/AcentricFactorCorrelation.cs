using System.ComponentModel;

namespace PipesimCSLink
{
    /// <summary>
    /// Available acentric factor correlations
    /// </summary>
    public enum AcentricFactorCorrelation
    {
        /// <summary>
        /// Unset
        /// </summary>
        [Description("****")] Unset,

        /// <summary>
        /// Set to <c>KESLERLEE</c>.
        /// </summary>
        [Description("KESLERLEE")] KeslerLee,

        /// <summary>
        /// Set to <c>EDMISTER</c>.
        /// </summary>
        [Description("EDMISTER")] Edmister,

        /// <summary>
        /// Set to <c>THOMASSEN</c>.
        /// </summary>
        [Description("THOMASSEN")] Thomassen,

        /// <summary>
        /// Set to <c>PEDERSEN</c>.
        /// </summary>
        [Description("PEDERSEN")] Pedersen,

        /// <summary>
        /// Set to <c>SCN</c>.
        /// </summary>
        [Description("SCN")] SingleCarbonNumber
    }
}
