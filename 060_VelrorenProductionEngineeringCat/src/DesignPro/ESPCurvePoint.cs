
/*
 * Holds one pump curve point. IsValid accepts it only when all four values are present, head and
 * efficiency are positive, efficiency is at most 1, and flow and power are non-negative; for
 * example, an efficiency of 1.2 fails.
 */
namespace Velroren.Production.Engineering.Catalogs.DesignPro
{
    public class ESPCurvePoint: IImplESPCurvePoint
    {
        public int ID { get; set; }
        public double? Flowrate { get; set; }
        public double? Head { get; set; }
        public double? Efficiency { get; set; }
        public double? Power { get; set; }

        public bool IsValid()
        {
            return Head != null
                   && Power != null
                   && Efficiency != null
                   && Flowrate != null
                   && Head > 0
                   && Power >= 0
                   && Efficiency > 0
                   && Efficiency <= 1
                   && Flowrate >= 0;
        }
    }
}
