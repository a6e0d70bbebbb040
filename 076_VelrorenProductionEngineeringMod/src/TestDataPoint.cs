namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Represents a single sample point in Well Test Data.
    /// </summary>
    public class TestDataPoint
    {
        private readonly double _pressure;
        private readonly double _gor;
        private readonly double _oilFVF;
        private readonly double _oilDensity;
        private readonly double _oilViscosity;
        private readonly double _gasZFactor;
        private readonly double _gasViscosity;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pressure">Pressure of test data point</param>
        /// <param name="gor">Solution gas oil ratio of test data point</param>
        /// <param name="oilFVF">Oil formation volume factor of test data point</param>
        /// <param name="oilDensity">Oil density of test data point</param>
        /// <param name="oilViscosity">Oil viscosity of test data point</param>
        /// <param name="gasZFactor">Gas ZFactor of test data point</param>
        /// <param name="gasViscosity">Gas viscosity of test data point</param>
        public TestDataPoint(double pressure, double gor, double oilFVF, double oilDensity, double oilViscosity, double gasZFactor, double gasViscosity)
        {
            _pressure = pressure;
            _gor = gor;
            _oilFVF = oilFVF;
            _oilDensity = oilDensity;
            _oilViscosity = oilViscosity;
            _gasZFactor = gasZFactor;
            _gasViscosity = gasViscosity;
        }

        /// <summary>
        /// Pressure of TestDataPoint
        /// </summary>
        public double Pressure => _pressure;

        /// <summary>
        /// GOR of TestDataPoint
        /// </summary>
        public double GOR => _gor;

        /// <summary>
        /// OilFVF of TestDataPoint
        /// </summary>
        public double OilFVF => _oilFVF;

        /// <summary>
        /// OilDensity of TestDataPoint
        /// </summary>
        public double OilDensity => _oilDensity;

        /// <summary>
        /// OilViscosity of TestDataPoint
        /// </summary>
        public double OilViscosity => _oilViscosity;

        /// <summary>
        /// GasZFactor of TestDataPoint
        /// </summary>
        public double GasZFactor => _gasZFactor;

        /// <summary>
        /// GasViscosity of TestDataPoint
        /// </summary>
        public double GasViscosity => _gasViscosity;

        /// <summary>
        /// If Pressure is lower than bubblePoint
        /// </summary>
        /// <param name="bubblePoint">Bubble Point</param>
        /// <returns>Whether Pressure is lower than bubblePoint</returns>
        public bool IsBelowBubblePoint(double bubblePoint)
        {
            return Pressure < bubblePoint;
        }
    }
}
