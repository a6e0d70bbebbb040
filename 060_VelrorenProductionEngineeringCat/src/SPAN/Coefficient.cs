/*
 * Holds one catalog row of two groups of six nullable coefficients, the Pen and EH sets, keyed by
 * CoefficientId.
 */
namespace Velroren.Production.Engineering.Catalogs.SPAN
{
    public class Coefficient
    {
        public double? PenA { get; set; }
        public double? PenB { get; set; }
        public double? PenC { get; set; }
        public double? PenD { get; set; }
        public double? PenE { get; set; }
        public double? PenF { get; set; }
        public double? EHA { get; set; }
        public double? EHB { get; set; }
        public double? EHC { get; set; }
        public double? EHD { get; set; }
        public double? EHE { get; set; }
        public double? EHF { get; set; }
        public int CoefficientId { get; set; }
    }
}
