using System.Collections.Generic;
using System.Data;

namespace Velroren.Production.Gis.Utilities
{
    /// <summary>
    /// One record of a shapefile: its shape type, the start index of each part in Points, the
    /// points (X, Y) and the attribute row of the dBASE table.
    /// </summary>
    public class ShapeFileRecord
    {
        public const int SHAPE_TYPE_POINT = 1;
        public const int SHAPE_TYPE_POLY_LINE = 3;
        public const int SHAPE_TYPE_POLYGON = 5;
        public const int SHAPE_TYPE_MULTI_POINT = 8;

        private readonly List<int> _parts = new List<int>();
        private readonly List<System.Windows.Point> _points = new List<System.Windows.Point>();

        public int RecordNumber { get; set; }

        /// <summary>
        /// The record content's length in 16-bit words, without the 8-byte record header.
        /// </summary>
        public int ContentLength { get; set; }

        /// <summary>
        /// The shape type: 0 (null shape), point, polyline, polygon or multipoint; the Z and M kinds
        /// count as their plain kind.
        /// </summary>
        public int ShapeType { get; set; }

        public List<int> Parts
        {
            get { return _parts; }
        }

        public int NumberOfParts
        {
            get { return _parts.Count; }
        }

        public List<System.Windows.Point> Points
        {
            get { return _points; }
        }

        public int NumberOfPoints
        {
            get { return _points.Count; }
        }

        public DataRow Attributes { get; set; }
    }
}
