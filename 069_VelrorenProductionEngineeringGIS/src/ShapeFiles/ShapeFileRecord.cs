using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Velroren.Production.Engineering.GISNetwork.ShapeFiles
{
    /// <summary>
    /// One shape of a shape file: its type, points and parts (each part starts at the point index
    /// in <see cref="Parts"/>), and its row of the attribute table (null when the file has none).
    /// </summary>
    public class ShapeFileRecord
    {
        public ShapeFileRecord(int recordNumber, ShapeFileType shapeType, List<System.Windows.Point> points, List<int> parts, DataRow attributes)
        {
            RecordNumber = recordNumber;
            ShapeType = shapeType;
            Points = points;
            Parts = parts;
            Attributes = attributes;
        }

        public int RecordNumber { get; }

        public ShapeFileType ShapeType { get; }

        public List<System.Windows.Point> Points { get; }

        public List<int> Parts { get; }

        public int NumberOfParts => Parts.Count;

        public DataRow Attributes { get; }

        /// <summary>The points of each part.</summary>
        public IEnumerable<PartShape> PartShapes =>
            Parts.Select((start, i) => new PartShape(Points.GetRange(start, (i + 1 < Parts.Count ? Parts[i + 1] : Points.Count) - start)));
    }
}
