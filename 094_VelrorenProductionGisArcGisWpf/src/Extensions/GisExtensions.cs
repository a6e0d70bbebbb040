using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Renderer;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Utilities;

namespace Velroren.Production.Gis.ArcGisWpf.Extensions
{
    /// <summary>
    /// The map helpers of the GIS data model, called on the value they read.
    /// </summary>
    public static class GisExtensions
    {
        public static bool IsPoint(this ShapeType shapeType)
        {
            return GeneralMapUtilities.IsPoint(shapeType);
        }

        public static bool IsLine(this ShapeType shapeType)
        {
            return GeneralMapUtilities.IsLine(shapeType);
        }

        public static bool IsPolygon(this ShapeType shapeType)
        {
            return GeneralMapUtilities.IsPolygon(shapeType);
        }

        /// <summary>
        /// The symbol renderer of a layer set, or null.
        /// </summary>
        public static object SymbolRenderer(this object layerSet)
        {
            return RendererHelper.SymbolRenderer(layerSet);
        }

        /// <summary>
        /// The symbol a renderer draws with, or null.
        /// </summary>
        public static object Symbol(this object renderer)
        {
            return SymbolHelper.Symbol(renderer);
        }
    }
}
