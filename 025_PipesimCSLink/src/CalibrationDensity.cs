namespace PipesimCSLink
{
    /// <summary>
    /// A single calibration reading of oil density and formation volume factor at a given pressure
    /// and temperature.
    /// </summary>
    public struct CalibrationDensity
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
        /// Oil density
        /// </summary>
        public double Density;

        /// <summary>
        /// Oil formation volume factor
        /// </summary>
        public double FormationVolumeFactor;
    }
}
