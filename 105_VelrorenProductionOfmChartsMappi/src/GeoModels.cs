namespace Velroren.Production.Ofm.Charts.Mapping
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Sets the completion to use as the label.
    /// </summary>
    public enum CompletionLabelType
    {
        /// <summary>
        /// The entity name/index.
        /// </summary>
        EntityName = 0,

        /// <summary>
        /// The alias from Completion Maintenance.
        /// </summary>
        Alias = 1,

        /// <summary>
        /// The map label.
        /// </summary>
        MapLabel = 2
    }

    /// <summary>
	/// The deviation display.
	/// </summary>
	public enum DeviationDisplay : int
    {
        /// <summary>
        /// All points
        /// </summary>
        All = 0,

        /// <summary>
        /// The EndPoints
        /// </summary>
        EndPoints = 1,

        /// <summary>
        /// The DepthRange
        /// </summary>
        DepthRange = 2        
    }

    /// <summary>
    /// The geo-chart type.
    /// </summary>
    public enum GeoChartType
    {
        /// <summary>
        /// The point.
        /// </summary>
        Point = 0,

        /// <summary>
        /// The pie.
        /// </summary>
        Pie = 1,

        /// <summary>
        /// The column.
        /// </summary>
        Column = 2,

        /// <summary>
        /// The bar.
        /// </summary>
        Bar = 3,

        /// <summary>
        /// The stacked.
        /// </summary>
        Stacked = 4,

        /// <summary>
        /// The line.
        /// </summary>
        Line = 5,

        /// <summary>
        /// The fill line.
        /// </summary>
        FillLine = 6,

        /// <summary>
        /// The stacked line.
        /// </summary>
        StackedLine = 7,

        /// <summary>
        /// No chart type chosen.
        /// </summary>
        None = 8,

        /// <summary>
        /// Concentric bubbles, one ring per variable.
        /// </summary>
        Concentric = 9
    }

    /// <summary>
    /// The geo-coordinate type.
    /// </summary>
    public enum GeoCoordinateType
    {
        /// <summary>
        /// The longitude.
        /// </summary>
        Longitude = 0,

        /// <summary>
        /// The latitude.
        /// </summary>
        Latitude = 1,

        /// <summary>
        /// The distance.
        /// </summary>
        Distance = 2
    }

    /// <summary>
    /// The geo-entity type.
    /// </summary>
    public enum GeoEntityType
    {
        /// <summary>
        /// The completion.
        /// </summary>
        Completion = 0,

        /// <summary>
        /// The wellbore.
        /// </summary>
        Wellbore = 1,

        /// <summary>
        /// The category.
        /// </summary>
        Category = 2
    }

    /// <summary>
    /// The geo-grid type.
    /// </summary>
    public enum GeoGridType
    {
        /// <summary>
        /// The natural neighbor.
        /// </summary>
        NaturalNeighbor = 0, 

        /// <summary>
        /// The nearest neighbor.
        /// </summary>
        NearestNeighbor = 1,

        /// <summary>
        /// The spline.
        /// </summary>
        Spline = 2,

        /// <summary>
        /// The kriging.
        /// </summary>
        Kriging = 3,

        /// <summary>
        /// No interpolated grid (the grid and contour layers' panels test for it).
        /// </summary>
        Off = -1,

        /// <summary>
        /// The grid of plain cells, not interpolated.
        /// </summary>
        Classic = -2
    }

    /// <summary>
    /// The geo-label display type.
    /// </summary>
    public enum GeoLabelDisplay
    {
        /// <summary>
        /// The decimal.
        /// </summary>
        Decimal = 0, 

        /// <summary>
        /// The degrees.
        /// </summary>
        Degrees = 1
    }

    /// <summary>
    /// The geo-label position type.
    /// </summary>
    public enum GeoLabelPosition
    {
        /// <summary>
        /// The top left.
        /// </summary>
        [Description("Top Left")]
        TopLeft = 0,

        /// <summary>
        /// The top.
        /// </summary>
        [Description("Top")]
        Top = 1,

        /// <summary>
        /// The top right.
        /// </summary>
        [Description("Top Right")]
        TopRight = 2,

        /// <summary>
        /// The left.
        /// </summary>
        [Description("Left")]
        Left = 3,

        /// <summary>
        /// The center.
        /// </summary>
        [Description("Center")]
        Center = 4,

        /// <summary>
        /// The right.
        /// </summary>
        [Description("Right")]
        Right = 5,

        /// <summary>
        /// The bottom left.
        /// </summary>
        [Description("Bottom Left")]
        BottomLeft = 6,

        /// <summary>
        /// The bottom.
        /// </summary>
        [Description("Bottom")]
        Bottom = 7,

        /// <summary>
        /// The bottom right.
        /// </summary>
        [Description("Bottom Right")]
        BottomRight = 8
    }

    /// <summary>
    /// The geo-label type.
    /// </summary>
    public enum GeoLabelType
    {
        /// <summary>
        /// The entity name/index.
        /// </summary>
        EntityName = 0,

        /// <summary>
        /// The alias from Completion Maintenance.
        /// </summary>
        Alias = 1,

        /// <summary>
        /// The map label.
        /// </summary>
        MapLabel = 2,

        /// <summary>
        /// The variable name.
        /// </summary>
        VariableName = 3,

        /// <summary>
        /// The equation name.
        /// </summary>
        EquationName = 4
    }

    /// <summary>
    /// The geo-layer.
    /// </summary>
    public enum GeoLayer
    {
        /// <summary>
        /// The none.
        /// </summary>
        None = 0,

        /// <summary>
        /// Bubble.
        /// </summary>
        Bubble = 1,

        /// <summary>
        /// Heat.
        /// </summary>
        Heat = 2,

        /// <summary>
        /// Grid.
        /// </summary>
        Grid = 3,

        /// <summary>
        /// The contour.
        /// </summary>
        Contour = 4,

        /// <summary>
        /// The deviation.
        /// </summary>
        Deviation = 5,

        /// <summary>
        /// The annotation.
        /// </summary>
        Annotation = 6,

        /// <summary>
        /// The coordinate.
        /// </summary>
        Coordinate = 7,

        /// <summary>
        /// The well spacing.
        /// </summary>
        WellSpacing = 8,

        /// <summary>
        /// The well symbol.
        /// </summary>
        WellSymbol = 9,

        /// <summary>
        /// Contour bounding.
        /// </summary>
        Bounded = 10,

        /// <summary>
        /// The shape file.
        /// </summary>
        ShapeFile = 11,

        /// <summary>
        /// Label.
        /// </summary>
        Label = 12,

        /// <summary>
        /// Map Server.
        /// </summary>
        MapServer = 13,
    }

    /// <summary>
    /// The geo-point action.
    /// </summary>
    public enum GeoPointAction
    {
        /// <summary>
        /// The global.
        /// </summary>
        Global = 0,

        /// <summary>
        /// The point.
        /// </summary>
        Point = 1,

        /// <summary>
        /// The range.
        /// </summary>
        Range = 2,
    }

    /// <summary>
    /// The authorization type.
    /// </summary>
    public enum AuthorizationType : int
    {
        /// <summary>
        /// The none.
        /// </summary>
        None = 0,

        /// <summary>
        /// The basic.
        /// </summary>
        Basic = 1,

        /// <summary>
        /// The digest.
        /// </summary>
        Digest = 2,

        /// <summary>
        /// The windows.
        /// </summary>
        Windows = 3,

        /// <summary>
        /// ArcGIS.
        /// </summary>
        ArcGis = 4,
    }

    /// <summary>
    /// The well symbol coordinate type.
    /// </summary>
    public enum WellSymbolLocation
    {
        /// <summary>
        /// The surface.
        /// </summary>
        Surface = 0,

        /// <summary>
        /// The surveys end.
        /// </summary>
        SurveysEnd = 1,

        /// <summary>
        /// The completion.
        /// </summary>
        Completion = 2,

        /// <summary>
        /// The bottom hole.
        /// </summary>
        BottomHole = 3
    }
}
