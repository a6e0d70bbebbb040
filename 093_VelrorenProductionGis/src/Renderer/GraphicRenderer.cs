/*
 * Renderer settings tied to one field: it holds the field, a fallback symbol and the shape type,
 * which defaults to POINT. Values are stored as given, with no checks.
 */
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis.Renderer
{
    /// <summary>
    /// Summary description for GraphicRenderer.
    /// </summary>

    public class GraphicRenderer : IRendererField
    {
        /// <summary>
        /// Null until assigned, because nothing here creates a field.
        /// </summary>
        private IField _field;
        private ISymbol _defaultSymbol;
        private ShapeType _shapeType = ShapeType.POINT;

        public IField Field
        {
            get { return _field; }
            set { _field = value; }
        }
        public ISymbol DefaultSymbol
        {
            get { return _defaultSymbol; }
            set { _defaultSymbol = value; }
        }

        public ShapeType ShapeType
        {
            get { return _shapeType; }
            set { _shapeType = value; }
        }
    }

}
