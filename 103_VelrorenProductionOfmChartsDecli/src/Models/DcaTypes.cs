namespace Velroren.Production.Ofm.Charts.DeclineCurves.Models
{
    /// <summary>
    /// Flags for which fit kinds are present; all start false.
    /// </summary>
    public class DcaTypes
    {
        public bool HasArps { get; set; }
        public bool HasDuong { get; set; }
        public bool HasSepd { get; set; }
        public bool HasPowerlaw { get; set; }
        public bool HasRatio { get; set; }
    }
}
