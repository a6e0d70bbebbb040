namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// A rectangle in a coordinate reference system (null where none is named).
    /// </summary>
    public partial class GeographicExtent
    {
        public GeographicExtent(string crsId, double minx, double miny, double maxx, double maxy)
        {
            Crs = crsId;
            Minx = minx;
            Miny = miny;
            Maxx = maxx;
            Maxy = maxy;
        }

        public string Crs { get; set; }

        public double Minx { get; set; }

        public double Miny { get; set; }

        public double Maxx { get; set; }

        public double Maxy { get; set; }

        public bool HasInfinityOrNaN()
        {
            return IsBad(Minx) || IsBad(Miny) || IsBad(Maxx) || IsBad(Maxy);
        }

        private static bool IsBad(double value) => double.IsNaN(value) || double.IsInfinity(value);
    }
}
