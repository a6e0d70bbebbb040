/*
 * Fixed names for the kinds of coordinate reference system. Each is a read-only property that
 * returns the same literal on every read.
 */
namespace Velroren.Ocean.Coordinates
{
    public static class CoordinateReferenceSystemTypes
    {
        public static string Compound { get { return "Compound"; } }
        public static string Engineering { get { return "Engineering"; } }
        public static string Geocentric { get { return "Geocentric"; } }
        public static string Geographic2D { get { return "Geographic2D"; } }
        public static string Geographic3D { get { return "Geographic3D"; } }
        public static string Projected { get { return "Projected"; } }
        public static string Vertical { get { return "Vertical"; } }
    }
}
