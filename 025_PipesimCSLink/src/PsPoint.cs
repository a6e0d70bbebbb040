/*
 * Mutable pair of X and Y values for one point on a line.
 */
namespace PipesimCSLink
{
    public class PsPoint : IPsPoint
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
}
