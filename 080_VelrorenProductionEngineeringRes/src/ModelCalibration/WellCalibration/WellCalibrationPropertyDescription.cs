/*
 * Immutable pair of a measurement name and a numeric value, both set once by the constructor and
 * exposed read-only.
 */
namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration
{
    public class WellCalibrationPropertyDescription
    {
        public WellCalibrationPropertyDescription(string measurement, double doubleValue)
        {
            this.Measurement = measurement;
            this.DoubleValue = doubleValue;
        }

        public string Measurement { get; }

        public double DoubleValue { get; }
    }
}
