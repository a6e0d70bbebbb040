namespace PipesimCSLink
{
    /// <summary>
    /// Definition of Black Oil correlations available in PIPESIM
    /// </summary>
    public enum BlackOilModels
    {
        /// <summary>
        /// Original Black Oil model
        /// </summary>
        Original = 1,

        /// <summary>
        /// Values are sparse and start at 1, so they carry native meaning and must not be
        /// renumbered.
        /// </summary>
        LiLin = 3,

        ChuckJim2009 = 4
    }
}
