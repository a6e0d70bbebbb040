/*
 * Property bag for a multiplier: two metric labels, an English label, a numeric factor and a value
 * string.
 */
namespace Velroren.Production.Ofm.UpgradeTo2017.Data
{
    public class MultiplierData
    {
        public string Metric1Label { get; set; }
        public string Metric2Label { get; set; }
        public double Factor { get; set; }
        public string EnglishLabel { get; set; }
        public string Value { get; set; }
    }
}
