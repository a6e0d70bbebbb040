namespace Velroren.Production.Gis.Utilities
{
    /// <summary>
    /// The fixed-size header at the start of a shapefile's main file.
    /// </summary>
    public static class ShapeFileHeader
    {
        /// <summary>
        /// The header's length in bytes.
        /// </summary>
        public const int Length = 100;
    }
}
