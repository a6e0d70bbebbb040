namespace Velroren.Production.Ofm.Common.Series
{
    public enum OfmPointType
    {
        /// <summary>
        /// Automatic leaves the marker choice to the chart; None draws no marker.
        /// </summary>
        None = 0,
        Automatic = 1,
        Circle = 2,
        Diamond = 3,
        Hexagon = 4,
        Hexagram = 5,
        Pentagon = 6,
        Pentagram = 7,
        Pyramid = 8,
        Square = 9,
        Tetragram = 10,
        Triangle = 11,
        X = 12,

        /// <summary>
        ///     Use Well Symbol Marker Type
        /// </summary>
        WellSymbol = 13,

        // Point types of the chart library: a curve drawn as a line only, the bar and bubble
        // marks, and a type not yet chosen.
        Line = 14,
        Ellipse = 15,
        Bar = 16,
        BlueCircle = 17,
        Unassigned = -1,
        Undefined = Unassigned,
        NONE = None, // the CDF chart's name

        // A hollow circle, and the smooth-line choice of a line's point list (no marker).
        EmptyCircle = 18,
        Smooth = 19,

        // The map's (105) marks: its fixed symbol shapes, a small chart and a bar chart.
        Shape0 = 20,
        Shape1 = 21,
        Shape2 = 22,
        Shape3 = 23,
        Shape4 = 24,
        Shape5 = 25,
        Shape6 = 26,
        Shape7 = 27,
        Shape8 = 28,
        Shape9 = 29,
        Shape10 = 30,
        GeoChart = 31,
        ChartBar = 32
    }
}
