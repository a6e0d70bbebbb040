/*
 * Holds settings for creating a raster: a field name, an extent, a cell size, a cell count and a
 * UseCount flag, with defaults of 0.01, 1000 and true.
 */
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
    public class RasterCreateNaturalNeighbor : IRasterCreateNaturalNeighbor
    {
        private RasterCreateMethodType _type;

        private string _fieldName;

        private IExtent _extent;

        private double _cellSize = 0.01;

        private int _cellCount = 1000;

        private bool _useCount = true;

        /// <summary>
        /// Type has no setter and is not assigned here, so it reads as the enum's default value.
        /// </summary>
        public RasterCreateMethodType Type
        {
            get { return _type; }
        }

        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        public double CellSize
        {
            get { return _cellSize; }
            set { _cellSize = value; }
        }

        public int CellCount
        {
            get { return _cellCount; }
            set { _cellCount = value; }
        }

        public bool UseCount
        {
            get { return _useCount; }
            set { _useCount = value; }
        }

        public IExtent Extent
        {
            get { return _extent; }
            set { _extent = value; }
        }
    }
}
