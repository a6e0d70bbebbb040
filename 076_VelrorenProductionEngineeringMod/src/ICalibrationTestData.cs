/*
 * Declares one test row at a Pressure: gas viscosity and Z factor, GOR, OFVF, oil density and
 * viscosity, a Weight, and a SinglePointCalibration reference.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICalibrationTestData
    {
        double GasViscosity { get; set; }
        double GasZFactor { get; set; }
        double GOR { get; set; }
        double OFVF { get; set; }
        double OilDensity { get; set; }
        double OilViscosity { get; set; }
        double Pressure { get; set; }
        SinglePointCalibration SinglePointCalibration { get; set; }
        double Weight { get; set; }

    }
}
