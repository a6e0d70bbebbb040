using System.Collections.Generic;
using PipesimCSLink;

namespace Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces.CalibrationPlot
{
    /// <summary>
    /// Supplies the points used to draw black oil calibration plots, with generated test data
    /// around the measured test temperature.
    /// </summary>
    public interface IBlackOilCalibrationDataService
    {
        /// <summary>
        /// Gets the list of temperature values to use to generate calibration plot.
        /// </summary>
        IEnumerable<double> GetTemperatures(double testDataTemperature);

        /// <summary>
        /// Gets the calibration plot data.
        /// </summary>
        /// <param name="fluid">The Pipesim CS fluid to calibrate.</param>
        IEnumerable<IPsPlotData> GetData(IBlackOilFluid fluid);

        /// <summary>
        /// Gets generated test data, based on the initial fluid data.
        /// </summary>
        /// <param name="fluid">The black oil fluid <see cref="IBlackOilFluid"/>.</param>
        /// <param name="testDataTemperature">The test data temperature.</param>
        /// <returns></returns>
        IEnumerable<TestDataPoint> GetGeneratedTestData(IBlackOilFluid fluid, double testDataTemperature);
    }
}
