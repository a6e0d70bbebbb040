namespace Velroren.Production.Simulation.Components {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using PipesimCSLink;
    using System.Collections;

    /// <summary>
    /// Class to generate random test data points using black oil model.
    /// </summary>
    public class TestDataPointGenerator
    {
        #region Constants
        /// <summary>
        /// Number of pressure points to be generated.
        /// </summary>
        private const int pressurePoints = 9;

        /// <summary>
        /// Lower limit of the pressure range in Pa.
        /// </summary>
        private const double pressureLow = 100 * 1013.529;

        /// <summary>
        /// Upper limit of the pressure range in Pa.
        /// </summary>
        private const double pressureHigh = 8000 * 6894.75;
        #endregion

        #region Fields        
        /// <summary>
        /// Bubble point pressure 
        /// </summary>
        private readonly double bubblePointPressure;

        /// <summary>
        /// Generator of random values
        /// </summary>
        private Random random;

        /// <summary>
        /// Instance of service for creating engine instances
        /// </summary>
        private IPsBlackOilFluidService _psBlackOilFluidService;

        #endregion
        #region Properties
        /// <summary>
        /// Gets the instance of service for creating engine instances
        /// </summary>
        /// <value>The instance of service for creating engine instances</value>
        private IPsBlackOilFluidService PsBlackOilFluidService
        {
            // Lazily resolved from the service directory the first time it is used, then cached
            // for this instance.
            get { return _psBlackOilFluidService ?? (_psBlackOilFluidService = Engineering.Model.Infrastructure.Basics.ServiceDirectory.GetService<IPsBlackOilFluidService>()); }
        }
        /// <summary>
        /// Gets the collection of test data points generated using flash calculations.
        /// </summary>
        /// <value>The collection of test data points.</value>
        private ICollection<TestDataPoint> TestDataPointsFromFlash { get; } = new List<TestDataPoint>();

        /// <summary>
        /// Gets the collection of randomized test data points.
        /// </summary>
        /// <value>The collection of test data points.</value>
        public ICollection<TestDataPoint> RandomizedTestDataPoints { get; } = new List<TestDataPoint>();

        /// <summary>
        /// Stores factors for all PVT parameters
        /// </summary>
        private readonly Dictionary<Parameter, double> factors = new Dictionary<Parameter, double>();

        /// <summary>
        /// Stores averages for all PVT parameters
        /// </summary>
        private readonly Dictionary<Parameter, double> averages = new Dictionary<Parameter, double>();

        /// <summary>
        /// Stores offsets for all PVT parameters
        /// </summary>
        private readonly Dictionary<Parameter, double> offsets = new Dictionary<Parameter, double>();
        #endregion

        #region Constructors
        /// <summary>
        /// Create the collections of randomized test data.
        /// </summary>
        /// <param name="fluid">The fluid object to generate the test data</param>
        public TestDataPointGenerator(IBlackOilFluid fluid)
        {
            // Only single-point calibration with a test temperature is supported. Anything else
            // throws ArgumentNullException, even when the fluid itself is not null.
            var calibrationData = fluid.CalibrationData as SinglePointCalibration;
            if (calibrationData == null || calibrationData.TestTemperature.IsNaN())
            {
                throw new ArgumentNullException();
            }

            // The cast requires the concrete BlackOilFluid type; any other IBlackOilFluid
            // implementation throws InvalidCastException here.
            string blob = BlackOilPSFluid.BlobFromBlackOil((BlackOilFluid)fluid);

            using (var psFluid = PsBlackOilFluidService.GetNewInstance())
            {
                psFluid.Blob = blob;

                var testTemperature = calibrationData.TestTemperature;

                // Calculate a bubble point pressure using given temperature
                this.bubblePointPressure = this.CalculateBubblePointPressure(psFluid, ToEngineTemperature(testTemperature));
                var pressureSamples = this.PressureSamples();

                foreach (var pressure in pressureSamples)
                {
                    IPsFluidStreamSimpleResult simpleResult = psFluid.FlashToSimpleResult(
                        ToEnginePressure(pressure), ToEngineTemperature(testTemperature),
                        DataHelper.NoValueDouble, 0, FlowrateTypes.Mass, false);
                    this.CreateNewTestDataPoint(pressure, simpleResult);
                }

                // Randomizing must come after every flash point exists, since the averages and
                // offsets are derived from those points.
                this.RandomizeData();
            }
        }

        /// <summary>
        /// Returns 9 evenly spaced pressures from pressureLow up to the high end, plus the bubble
        /// point when it is positive, in ascending order. If the bubble point is at or above
        /// pressureHigh, the high end becomes twice the bubble point.
        /// </summary>
        private List<double> PressureSamples()
        {
            const double range = pressureHigh;
            var high = this.bubblePointPressure >= range ? this.bubblePointPressure * 2.0 : pressureHigh;

            var result = new List<double>();
            for (var i = 0; i < pressurePoints; i++)
            {
                // Spacing is (high minus low) divided by 8. With the default limits that is about
                // 6.88e6 Pa per step.
                var pressure = pressureLow + ((high - pressureLow) / (pressurePoints - 1) * i);
                result.Add(pressure);
            }
            if (bubblePointPressure > 0.0) result.Add(bubblePointPressure);
            result.Sort();
            return result;
        }

        /// <summary>
        /// Calculates bubble point pressure using given temperature.
        /// </summary>
        /// <param name="psBlackOilFluid">Black oil model used to calculate bubble point pressure</param>
        /// <param name="testTemperature">Temperature in engine units, used for all test data calculations</param>
        /// <returns>Bubble point pressure in Pa</returns>
        private double CalculateBubblePointPressure(IPsFluid psBlackOilFluid, double testTemperature)
        {
            IPsFluidStreamSimpleResult simpleResult = psBlackOilFluid.FlashToSimpleResult(
                14.7, testTemperature, DataHelper.NoValueDouble, 0, FlowrateTypes.Mass, true);
            var bubblePointPressure = ModelUnitConverterFactory.ToSIConverter("Pressure")(simpleResult.FlowingBubblePointPressure);

            return bubblePointPressure;
        }
        #endregion

        #region Random data generation methods
        /// <summary>
        /// Sets up conditions to randomize calculated test data.
        /// </summary>
        private void RandomizeData()
        {
            // A new unseeded Random is created, so each generator instance produces different
            // data.
            this.random = new Random();
            this.InitializeFactors();
            this.CalculateAverages();
            this.InitializeOffsets();
            this.RandomizeTestDataPoints();
        }

        /// <summary>
        /// Initializes a factor for each PVT parameter.
        /// </summary>
        private void InitializeFactors()
        {
            foreach (var parameter in Enum.GetValues(typeof(Parameter)).Cast<Parameter>())
            {
                factors.Add(parameter, this.RandomFactor());
            }
        }

        /// <summary>
        /// Calculates averages for all PVT parameters.
        /// </summary>
        private void CalculateAverages()
        {
            // The keys added here must cover every Parameter member. A missing key makes Average
            // return 0, which would give a zero offset.
            averages.Add(Parameter.GOR, TestDataPointsFromFlash.Average(point => point.GOR));
            averages.Add(Parameter.OilFVF, TestDataPointsFromFlash.Average(point => point.OilFVF));
            averages.Add(Parameter.OilDensity, TestDataPointsFromFlash.Average(point => point.OilDensity));
            averages.Add(Parameter.OilViscosity, TestDataPointsFromFlash.Average(point => point.OilViscosity));
            averages.Add(Parameter.GasZFactor, TestDataPointsFromFlash.Average(point => point.GasZFactor));
            averages.Add(Parameter.GasViscosity, TestDataPointsFromFlash.Average(point => point.GasViscosity));
        }

        /// <summary>
        /// Initializes an offset for each PVT parameter.
        /// </summary>
        private void InitializeOffsets()
        {
            foreach (var parameter in Enum.GetValues(typeof(Parameter)).Cast<Parameter>())
            {
                offsets.Add(parameter, this.RandomOffset(parameter));
            }
        }

        /// <summary>
        /// A private method to create the TestDataPoint with PVT parameters.
        /// </summary>
        /// <param name="pressure">The candidate pressure</param>
        /// <param name="flashResult">The simple result from the black oil model</param>
        private void CreateNewTestDataPoint(double pressure, IPsFluidStreamSimpleResult flashResult)
        {
            var gor = ModelUnitConverterFactory.ToSIConverter("Gas_To_Liquid_Ratio")(flashResult.FlowingOilSolutionGas);
            var oilFVF = flashResult.FlowingLiquidFormationVolumeFactor;
            var oilDensity = ModelUnitConverterFactory.ToSIConverter("Density")(flashResult.FlowingOilDensity);
            var oilViscosity = ModelUnitConverterFactory.ToSIConverter("Oil_Viscosity")(flashResult.FlowingOilViscosity);
            var gasZFactor = flashResult.FlowingGasCompressibility;
            var gasViscosity = ModelUnitConverterFactory.ToSIConverter("Gas_Viscosity")(flashResult.FlowingGasViscosity);

            var testDataPoint = new TestDataPoint(pressure, gor, oilFVF, oilDensity, oilViscosity, gasZFactor, gasViscosity);
            TestDataPointsFromFlash.Add(testDataPoint);
        }

        /// <summary>
        /// Randomizes all calculated gas and liquid PVT data points.
        /// </summary>
        private void RandomizeTestDataPoints()
        {
            foreach (var dataPoint in TestDataPointsFromFlash)
            {
                // GOR is randomized only for points below the bubble point; points at or above it
                // keep the flash value.
                var gor = dataPoint.IsBelowBubblePoint(this.bubblePointPressure) ?
                    this.RandomizeValue(dataPoint.GOR, Parameter.GOR, true) : dataPoint.GOR;
                var oilFVF = this.RandomizeValue(dataPoint.OilFVF, Parameter.OilFVF);
                var oilDensity = this.RandomizeValue(dataPoint.OilDensity, Parameter.OilDensity);
                var oilViscosity = this.RandomizeValue(dataPoint.OilViscosity, Parameter.OilViscosity);
                // Gas properties that are zero or negative (no gas phase) are left as they are
                // rather than randomized.
                var gasZFactor = dataPoint.GasZFactor > 0.0 ?
                    this.RandomizeValue(dataPoint.GasZFactor, Parameter.GasZFactor, usingOnlyNegativeOffset: true) : dataPoint.GasZFactor;
                var gasViscosity = dataPoint.GasViscosity > 0.0 ?
                    this.RandomizeValue(dataPoint.GasViscosity, Parameter.GasViscosity) : dataPoint.GasViscosity;

                var randomizedPoint = new TestDataPoint(dataPoint.Pressure, gor, oilFVF, oilDensity, oilViscosity, gasZFactor, gasViscosity);
                RandomizedTestDataPoints.Add(randomizedPoint);
            }
        }

        /// <summary>
        /// Randomize a PVT values by particular factor and offset.
        /// </summary>
        /// <param name="value">Value of a particular PVT parameter</param>
        /// <param name="parameter">The PVT parameter</param>
        /// <param name="usingOnlyNegativeOffset">True if randomized offset has to be negative</param>
        /// <returns></returns>
        private double RandomizeValue(double value, Parameter parameter, bool usingOnlyNegativeOffset = false)
        {
            var offset = this.Offset(parameter);
            // Used when a default value is overwritten with a zero for gas
            // In that case, the randomized offset should remain to be negative or zero.
            offset = usingOnlyNegativeOffset ? Math.Min(0.0, offset) : offset;

            return RandomizeValue(parameter, value, offset);
        }

        /// <summary>
        /// Retrieves a factor of a particular PVT parameter.
        /// </summary>
        /// <param name="parameter">The PVT parameter</param>
        /// <returns></returns>
        private double Factor(Parameter parameter)
        {
            return GetValue(factors, parameter);
        }

        /// <summary>
        /// Retrieves a randomized offset of a particular PVT parameter.
        /// </summary>
        /// <param name="parameter">The PVT parameter</param>
        /// <returns></returns>
        private double Offset(Parameter parameter)
        {
            return this.GetValue(offsets, parameter);
        }

        /// <summary>
        /// Retrieve an average value of a particular PVT parameter.
        /// </summary>
        /// <param name="parameter">The PVT parameter</param>
        /// <returns></returns>
        private double Average(Parameter parameter)
        {
            return this.GetValue(averages, parameter);
        }

        /// <summary>
        /// Retrieves a value from the dictionary
        /// </summary>
        /// <param name="dictionary">The dictionary that contains values for all PVT parameters</param>
        /// <param name="parameter">The PVT parameter</param>
        /// <returns>The value of PVT parameter</returns>
        private double GetValue(IReadOnlyDictionary<Parameter, double> dictionary, Parameter parameter)
        {
            // A missing key yields 0 rather than throwing.
            double result;
            dictionary.TryGetValue(parameter, out result);
            return result;
        }

        /// <summary>
        /// Creates a random factor using given range.
        /// </summary>
        /// <returns>Random factor</returns>
        private double RandomFactor()
        {
            return this.NextDouble(0.7, 1.3);
        }

        /// <summary>
        /// Creates a random offset using given range.
        /// </summary>
        /// <param name="parameter">The PVT parameter</param>
        /// <returns>The random offset, <value>which can be negative</value></returns>
        private double RandomOffset(Parameter parameter)
        {
            // The offset is within ±10% of the parameter's average. Example: an average of 2.0
            // gives an offset between -0.2 and 0.2.
            return this.NextDouble(-0.1, 0.1) * this.Average(parameter);
        }

        /// <summary>
        /// Randomize a PVT value by particular factor and offset.
        /// </summary>
        /// <param name="parameter">The PVT parameter to randomize the value for</param>
        /// <param name="value">Value of a particular PVT parameter</param>
        /// <param name="offset">Offset for particular PVT parameter</param>
        /// <returns>The randomized PVT value</returns>
        private double RandomizeValue(Parameter parameter, double value, double offset)
        {
            // OilFVF and OilDensity ignore the factor and offset and are only scaled up by between
            // 0% and 1%. Other parameters get (value × factor + offset) × 0.98–1.02.
            if (parameter == Parameter.OilFVF || parameter == Parameter.OilDensity)
            {
                value *= this.NextDouble(1.0, 1.01);
            }
            else
            {
                value = (value * this.Factor(parameter) + offset) * this.NextDouble(0.98, 1.02);
            }

            return this.GuardingForOutOfRangeValue(parameter, value);
        }

        /// <summary>
        /// Returns a random double number from a given range.
        /// </summary>
        /// <param name="minValue">The minimum value</param>
        /// <param name="maxValue">The maximum value</param>
        /// <returns>A random value between minValue and maxValue</returns>
        private double NextDouble(double minValue, double maxValue)
        {
            return random.NextDouble() * (maxValue - minValue) + minValue;
        }

        /// <summary>
        /// Checks if the value is out of given PVT range.
        /// </summary>
        /// <param name="parameter">The PVT parameter</param>
        /// <param name="value">The value to check</param>
        /// <returns>Random value within PVT range</returns>
        private double GuardingForOutOfRangeValue(Parameter parameter, double value)
        {
            switch (parameter)
            {
                case Parameter.OilFVF:
                    if (value < 1.0)
                    {
                        return this.NextDouble(1.0, 1.02);
                    }
                    else if (value > 3.0)
                    {
                        return this.NextDouble(2.98, 3.0);
                    }
                    break;
                case Parameter.OilDensity:
                    if (value < 512.5908)
                    {
                        return this.NextDouble(512.5908, 513.0);
                    }
                    else if (value > 2565886)
                    {
                        return this.NextDouble(2565800, 2565886);
                    }
                    break;
                case Parameter.OilViscosity:
                    if (value < 0.0000001)
                    {
                        return this.NextDouble(0.0000001, 0.000001);
                    }
                    else if (value > 1.0)
                    {
                        return this.NextDouble(0.99, 1.0);
                    }
                    break;
                case Parameter.GasZFactor:
                    if (value < 0.2)
                    {
                        return this.NextDouble(0.2, 0.22);
                    }
                    else if (value > 2.0)
                    {
                        return this.NextDouble(1.98, 2.0);
                    }
                    break;
                case Parameter.GasViscosity:
                    if (value < 0.000005)
                    {
                        return this.NextDouble(0.000005, 0.00005);
                    }
                    else if (value > 0.005)
                    {
                        return this.NextDouble(0.004, 0.005);
                    }
                    break;
            }

            // Negative results become 0. GOR relies on this line alone.
            return value < 0.0 ? 0.0 : value;
        }
        #endregion
        #region Static calculation methods

        private static double ToEnginePressure(double pressure)
        {
            return ModelUnitConverterFactory.ToEngineConverter("Pressure")(pressure);
        }

        private static double ToEngineTemperature(double temperature)
        {
            return ModelUnitConverterFactory.ToEngineConverter("Temperature")(temperature);
        }

        #endregion
        /// <summary>
        /// The enumeration of possible black oil fluid parameters. 
        /// The values are used as dictionary keys for averages, factors and offsets.
        /// </summary>
        private enum Parameter
        {
            GOR,
            OilFVF,
            OilDensity,
            OilViscosity,
            GasZFactor,
            GasViscosity
        }
    }
}
