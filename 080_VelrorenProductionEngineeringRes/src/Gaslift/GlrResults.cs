/*
 * Mutable record for one gas-lift response point, which GLResponseResults copies into parallel
 * lists and relabels.
 */
namespace Velroren.Production.Engineering.Results.Gaslift
{
    public class GlrResults
    {
        public double CHP { get; set; }

        public double Alpha { get; set; }

        public double DIP { get; set; }

        public double Qinj { get; set; }

        public double Qliq { get; set; }

        public string Label { get; set; }
    }
}
