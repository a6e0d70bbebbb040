using System;
using System.Windows;
using ESRI.ArcGIS.Client.Symbols;
using Velroren.Production.Gis.ArcGisWpf.Shape;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.ArcGisWpf.Data
{
    /// <summary>
    /// Maps the GIS data model's types and styles to the map API's and back.
    /// </summary>
    internal static class TypeFactory
    {
        /// <summary>
        /// The field type that holds the given attribute value; UNKNOWN for null or another type.
        /// </summary>
        public static FieldType FieldType(object value)
        {
            if (value is int || value is long || value is short || value is byte)
                return Gis.Data.FieldType.INT;
            if (value is double || value is float || value is decimal)
                return Gis.Data.FieldType.DOUBLE;
            if (value is string)
                return Gis.Data.FieldType.STRING;
            if (value is DateTime)
                return Gis.Data.FieldType.DATE;
            if (value is IShape)
                return Gis.Data.FieldType.SHAPE;
            return Gis.Data.FieldType.UNKNOWN;
        }

        public static ShapeType ShapeType(ESRI.ArcGIS.Client.Geometry.Geometry geometry)
        {
            return GeometryFactory.ShapeType(geometry);
        }

        public static SimpleMarkerSymbol.SimpleMarkerStyle MarkerStyle(Gis.Symbol.PointSymbol pointSymbol)
        {
            switch (pointSymbol.Type)
            {
                case PointSymbolType.SQUARE:
                    return SimpleMarkerSymbol.SimpleMarkerStyle.Square;
                case PointSymbolType.DIAMOND:
                    return SimpleMarkerSymbol.SimpleMarkerStyle.Diamond;
                default:
                    return SimpleMarkerSymbol.SimpleMarkerStyle.Circle;
            }
        }

        public static SimpleLineSymbol.LineStyle LineStyle(Gis.Symbol.LineSymbol lineSymbol)
        {
            switch (lineSymbol.Type)
            {
                case LineSymbolType.DASH:
                    return SimpleLineSymbol.LineStyle.Dash;
                case LineSymbolType.DOT:
                    return SimpleLineSymbol.LineStyle.Dot;
                default:
                    return SimpleLineSymbol.LineStyle.Solid;
            }
        }

        /// <summary>
        /// The font weight as XAML text: Bold for a bold label, else Normal.
        /// </summary>
        public static string FontWeight(LabelFontStyle fontStyle)
        {
            return WindowsFontWeight(fontStyle).ToString();
        }

        /// <summary>
        /// The font style as XAML text: Italic for an italic label, else Normal.
        /// </summary>
        public static string FontStyle(LabelFontStyle fontStyle)
        {
            return WindowsFontStyle(fontStyle).ToString();
        }

        public static System.Windows.FontWeight WindowsFontWeight(LabelFontStyle fontStyle)
        {
            return fontStyle == LabelFontStyle.BOLD ? FontWeights.Bold : FontWeights.Normal;
        }

        public static System.Windows.FontStyle WindowsFontStyle(LabelFontStyle fontStyle)
        {
            return fontStyle == LabelFontStyle.ITALIC ? FontStyles.Italic : FontStyles.Normal;
        }
    }
}
