namespace Velroren.Production.Common.Visualization.Primitives
{
    /// <summary>
    /// A position of the geographic network view with no tagged space: X and Y (longitude and
    /// latitude, or easting and northing) and Z, the height; NaN where a value is unknown.
    /// A value type, so an absent position reads as the origin.
    /// </summary>
    public struct Coordinates
    {
        public readonly double X;
        public readonly double Y;
        public readonly double Z;

        public Coordinates(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public override string ToString() => $"({X}, {Y}, {Z})";
    }
}
