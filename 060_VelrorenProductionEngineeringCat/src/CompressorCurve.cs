/*
 * One measured point on a compressor's performance curve; every value is nullable, and
 * CompressorID with the Compressor reference ties the point to its owner.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Catalogs
{
    [ExcludeFromCodeCoverage]
    public class CompressorCurve
    {
        public int ID { get; set; }

        public int CompressorID { get; set; }

        public double? Flowrate { get; set; }

        public double? Head { get; set; }

        public double? Efficiency { get; set; }

        public double? Power { get; set; }

        public virtual Compressor Compressor { get; set; }
    }
}
