/*
 * Mutable record of one measured fluid state: pressure, temperature, GOR and oil and gas
 * properties. Every field is a settable double that starts at zero.
 */
namespace PipesimCSLink
{
    public class PsTuningDataPoint
    {
        public double Pressure { get; set; }
        public double Temperature { get; set; }
        public double GOR { get; set; }
        public double OilFVF { get; set; }
        public double OilDensity { get; set; }
        public double OilViscosity { get; set; }
        public double GasZFactor { get; set; }
        public double GasViscosity { get; set; }
    }
}
