namespace PipesimCSLink
{
    /// <summary>
    /// Determines what value to calculate for network/completion edge
    /// </summary>
    public enum CompletionCalculationTypes
    {
        /// <summary>
        /// Calculate pressure at this completion's outlet
        /// </summary>
        OutletPressure,

        /// <summary>
        /// Calculate pressure at this completion's inlet
        /// </summary>
        InletPressure,

        /// <summary>
        /// Calculate completion flowrate
        /// </summary>
        Flowrate
    }
}
