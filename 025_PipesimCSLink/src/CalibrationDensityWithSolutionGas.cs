namespace PipesimCSLink
{
    /// <summary>
    /// Like CalibrationDensity, but each reading also records the solution gas.
    /// </summary>
    public struct CalibrationDensityWithSolutionGas
    {
        /// <summary>
        /// Pressure
        /// </summary>
        public double Pressure;

        /// <summary>
        /// Temperature
        /// </summary>
        public double Temperature;

        /// <summary>
        /// Solution gas
        /// </summary>
        public double SolutionGas;

        /// <summary>
        /// Oil density
        /// </summary>
        public double Density;

        /// <summary>
        /// Oil formation volume factor
        /// </summary>
        public double FormationVolumeFactor;
    }
}
