using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// One point of a reciprocating compressor curve, at a suction pressure.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class RPCompressorCurve
    {
        public int ID { get; set; }
        public int CollectionID { get; set; }
        public double? SuctionPressure { get; set; }
        public double? Flowrate { get; set; }
        public double? Efficiency { get; set; }
        public double? Power { get; set; }

        public virtual RPCompressorCollection RPCompressorCollection { get; set; }
    }
}
