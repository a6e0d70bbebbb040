using System.ComponentModel;

namespace PipesimCSLink
{
    /// <summary>
    /// Enum of completion model types
    /// </summary>
    public enum CompletionTypes
    {
        /// <summary>
        /// Use flow point calculations
        /// </summary>
        [Description("POINT")] Point,

        /// <summary>
        /// Use distributed inflow layer completion calculations
        /// </summary>
        [Description("DISTRIB")] Distributed
    }
}
