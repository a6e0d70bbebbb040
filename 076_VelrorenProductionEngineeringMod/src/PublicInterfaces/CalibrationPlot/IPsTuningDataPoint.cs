/*
 * One pressure point of tuning data with its GOR, OFVF, oil and gas properties, and a validity
 * flag.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces.CalibrationPlot
{
    public interface IPsTuningDataPoint
    {
        double Pressure { get; set; }
        double GOR { get; set; }
        double OFVF { get; set; }
        double OilDensity { get; set; }
        double OilViscosity { get; set; }
        double GasZFactor { get; set; }
        double GasViscosity { get; set; }

        bool IsValid { get; }
    }
}
