/*
 * Holds a rectangle's minimum and maximum X and Y as settable doubles; each defaults to zero and
 * nothing checks that minimums stay below maximums.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Simulation
{
    public class Band
    {
        public Band(double minx = 0, double maxx = 0, double miny = 0, double maxy = 0)
        {
            MinX = minx;
            MaxX = maxx;
            MinY = miny;
            MaxY = maxy;
        }

        public double MinX { get; set; }
        public double MinY { get; set; }
        public double MaxX { get; set; }
        public double MaxY { get; set; }
    }
}
