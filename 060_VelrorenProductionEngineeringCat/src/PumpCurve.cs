using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// One point on a generic pump performance curve.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PumpCurve
    {
        public int ID { get; set; }
        public int PumpID { get; set; }
        public double? Flowrate { get; set; }
        public double? Head { get; set; }
        public double? Efficiency { get; set; }
        public double? Power { get; set; }

        public virtual Pump Pump { get; set; }
    }
}
