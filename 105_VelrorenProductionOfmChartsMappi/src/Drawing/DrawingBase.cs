/*
 * Declares the shared vocabulary for map drawing tools: FigureState values for a figure's
 * lifecycle, string names for figure kinds in FigureTypeConstants, and the FigureType enum. The
 * string constants match the FigureType member names one for one, except that GridAreaFilter has
 * no constant.
 */
using System.Windows;

namespace Velroren.Production.Ofm.Charts.Mapping.Drawing
{
    public enum FigureState
    {
        None = 0,

        Creating = 1,

        Create = 2,

        Created = 3,

        Editing = 4,

        Sizing = 5,

        Moving = 6
    }

    public static class FigureTypeConstants
    {
        public const string FigureNone = "None";
        public const string FigureInteraction = "Interaction";
        public const string FigureMeasureLine = "MeasureLine";
        public const string FigureMeasureArea = "MeasureArea";
        public const string FigureBox = "Box";
        public const string FigurePolygon = "Polygon";
        public const string FigurePolyline = "Polyline";
        public const string FigureText = "Text";
        public const string FigureLine = "Line";
        public const string FigureArc = "Arc";
        public const string FigurePoint = "Point";
        public const string FigureEllipse = "Ellipse";
        public const string FigureZoomFilter = "ZoomFilter";
    }

    /// <summary>
    /// Members after None take implicit consecutive values, Interaction 1 through GridAreaFilter
    /// 13, so inserting or reordering members changes every stored or compared number after that
    /// point.
    /// </summary>
    public enum FigureType
    {
        None = 0,
        Interaction,
        MeasureLine,
        MeasureArea,
        Box,
        Polygon,
        Polyline,
        Text,
        Line,
        Arc,
        Point,
        Ellipse,
        ZoomFilter,
        /// <summary>
        /// Grid area filter
        /// </summary>
        GridAreaFilter
    }
}
