/*
 * One polynomial coefficient row of a pump: Pump.GetCurvePoints reads HD rows as head terms and HP
 * rows as power terms, indexed by CoefficientNo.
 */
namespace Velroren.Production.Engineering.Catalogs.DesignPro
{
    public class PumpCoefficient
    {
        public int PumpID { get; set; }
        public int CoefficientNo { get; set; }
        public string CoefficientType { get; set; }
        public double CoefficientValue { get; set; }

        public virtual Pump Pump { get; set; }
    }
}
