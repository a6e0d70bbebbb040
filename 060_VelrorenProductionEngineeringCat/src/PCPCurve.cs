/*
 * Database row holding one performance point for the pump whose key is PumpID, recorded at a given
 * group speed.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Catalogs
{
    [ExcludeFromCodeCoverage]
    public class PCPCurve
    {
        public int ID { get; set; }
        public int PumpID { get; set; }
        public double? GroupSpeed { get; set; }
        public double? Flowrate { get; set; }
        public double? Head { get; set; }
        public double? Power { get; set; }
        public double? Torque { get; set; }
        public double? Efficiency { get; set; }

        public virtual PCPPump PCPPump { get; set; }
    }
}
