using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// The curve of a reciprocating compressor at one discharge pressure.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class RPCompressorCollection
    {
        public RPCompressorCollection()
        {
            RPCompressorCurves = new HashSet<RPCompressorCurve>();
        }

        public int ID { get; set; }
        public int CompressorID { get; set; }
        public double? DischargePressure { get; set; }

        public virtual ICollection<RPCompressorCurve> RPCompressorCurves { get; set; }
        public virtual RPCompressor RPCompressor { get; set; }
    }
}
