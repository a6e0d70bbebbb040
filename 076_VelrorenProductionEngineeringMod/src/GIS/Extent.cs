namespace Velroren.Production.Engineering.Model.StandardDomain.GIS
{
    /// <summary>
    /// Written for the build: the bounds, in decimal degrees, of the locations an elevation source
    /// covers (x: longitude, y: latitude); callers test coordinates against them.
    /// </summary>
    public class Extent
    {
        public Extent(double minx, double miny, double maxx, double maxy)
        {
            Minx = minx;
            Miny = miny;
            Maxx = maxx;
            Maxy = maxy;
        }

        public double Minx { get; }

        public double Miny { get; }

        public double Maxx { get; }

        public double Maxy { get; }
    }
}
