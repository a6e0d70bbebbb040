namespace PipesimCSLink
{
    /// <summary>
    /// Holds Bubble Point Pressure calibration information
    /// </summary>
    public struct CalibrationDataPoint
    {
        /// <summary>
        /// Measured pressure
        /// </summary>
        public double Pressure;

        /// <summary>
        /// Measured temperature
        /// </summary>
        public double Temperature;

        /// <summary>
        /// Measured value of input property
        /// </summary>
        public double Value;
    }
}
