using System.IO;

namespace Velroren.Production.Gis.Utilities
{
    /// <summary>
    /// The state of a shapefile read done in steps: the file, its reader, the open stream, the
    /// bytes read and the next record to show.
    /// </summary>
    public class ShapeFileReadInfo
    {
        public string FileName { get; set; }

        public ShapeFile ShapeFile { get; set; }

        public Stream Stream { get; set; }

        public int NumberOfBytesRead { get; set; }

        public int RecordIndex { get; set; }
    }
}
