/*
 * Defines the fixed styles for the booster performance chart as shared static instances. Speed
 * lines are grey and smooth, while power lines have their own color and a dashed smooth style. The
 * min/max variants of each are drawn thicker and shown in the legend, while the ordinary speed and
 * power lines are hidden from it. Limit, minimum-flow, operating point and annotation styles
 * complete the set. The annotation style is the one the chart provider uses for label points and
 * the empty skeleton series.
 */
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.UI.Chart;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    internal class MultiphaseBoosterPerfSeriesStyles
    {
        /// <summary>
        /// Shared defaults for the styles below. Limit-type lines use a thickness of 4, against 2
        /// for ordinary lines.
        /// </summary>
        private const bool DefaultHideInLegend = false;
        private const bool DefaultHideInSpreadSheet = false;
        private const double DefaultLimitLineThickness = 4;
        private const double DefaultLineThickness = 2;
        private const bool DefaultMarksVisible = false;
        private const double DefaultPointSize = 2;
        private const bool DefaultPointsVisible = false;
        private static readonly Color DefaultPowerLineColor = Color.FromRgb(167, 184, 141);
        /// <summary>
        /// Each of these fields is a single object, so a change to one of its properties is seen by
        /// every series that uses that style.
        /// </summary>
        public static readonly AuxilarySeriesStyle SpeedLineStyle = new AuxilarySeriesStyle
        {
            Color = PlotColors.Grey,
            LineThickness = DefaultLineThickness,
            StyleType = SeriesStyleType.Smooth,
            HideInSpreadSheet = DefaultHideInSpreadSheet,
            HideInLegend = true,
            MarksVisible = DefaultMarksVisible,
            PointsVisible = DefaultPointsVisible,
            PointSize = DefaultPointSize,
        };

        public static readonly AuxilarySeriesStyle PowerLineStyle = new AuxilarySeriesStyle
        {
            Color = DefaultPowerLineColor,
            LineThickness = DefaultLineThickness,
            StyleType = SeriesStyleType.SmoothDashed,
            HideInSpreadSheet = DefaultHideInSpreadSheet,
            HideInLegend = true,
            MarksVisible = DefaultMarksVisible,
            PointsVisible = DefaultPointsVisible,
            PointSize = DefaultPointSize,
        };

        public static readonly AuxilarySeriesStyle MinMaxSpeedLineStyle = new AuxilarySeriesStyle
        {
            Color = PlotColors.Grey,
            LineThickness = DefaultLimitLineThickness,
            StyleType = SeriesStyleType.Smooth,
            HideInSpreadSheet = DefaultHideInSpreadSheet,
            HideInLegend = DefaultHideInLegend,
            MarksVisible = DefaultMarksVisible,
            PointsVisible = DefaultPointsVisible,
            PointSize = DefaultPointSize,
        };

        public static readonly AuxilarySeriesStyle MinMaxPowerLineStyle = new AuxilarySeriesStyle
        {
            Color = DefaultPowerLineColor,
            LineThickness = DefaultLimitLineThickness,
            StyleType = SeriesStyleType.SmoothDashed,
            HideInSpreadSheet = DefaultHideInSpreadSheet,
            HideInLegend = DefaultHideInLegend,
            MarksVisible = DefaultMarksVisible,
            PointsVisible = DefaultPointsVisible,
            PointSize = DefaultPointSize,
        };

        public static readonly AuxilarySeriesStyle LimitLineStyle = new AuxilarySeriesStyle
        {
            Color = Color.FromRgb(87, 154, 255),
            LineThickness = DefaultLineThickness,
            StyleType = SeriesStyleType.Smooth,
            HideInSpreadSheet = DefaultHideInSpreadSheet,
            HideInLegend = DefaultHideInLegend,
            MarksVisible = DefaultMarksVisible,
            PointsVisible = DefaultPointsVisible,
            PointSize = DefaultPointSize,
        };

        public static readonly AuxilarySeriesStyle MinFlowLineStyle = new AuxilarySeriesStyle
        {
            Color = PlotColors.Green,
            LineThickness = DefaultLimitLineThickness,
            StyleType = SeriesStyleType.Smooth,
            HideInSpreadSheet = DefaultHideInSpreadSheet,
            HideInLegend = DefaultHideInLegend,
            MarksVisible = DefaultMarksVisible,
            PointsVisible = DefaultPointsVisible,
            PointSize = DefaultPointSize,
        };

        /// <summary>
        /// Scatter with lines, with points visible at size 6 against the default size of 2.
        /// </summary>
        public static readonly AuxilarySeriesStyle OperatingPointStyle = new AuxilarySeriesStyle
        {
            Color = PlotColors.Blue,
            LineThickness = DefaultLimitLineThickness,
            StyleType = SeriesStyleType.ScatterWithLines,
            HideInSpreadSheet = DefaultHideInSpreadSheet,
            HideInLegend = DefaultHideInLegend,
            MarksVisible = DefaultMarksVisible,
            PointsVisible = true,
            PointSize = 6,
        };

        /// <summary>
        /// Hidden from both the legend and the spreadsheet. MarksVisible makes SetChartSeries draw
        /// solid circle marks, which are the visible part of each label point.
        /// </summary>
        public static readonly AuxilarySeriesStyle AnnotationStyle = new AuxilarySeriesStyle
        {
            Color = Colors.Black,
            LineThickness = DefaultLimitLineThickness,
            StyleType = SeriesStyleType.Smooth,
            HideInSpreadSheet = true,
            HideInLegend = true,
            MarksVisible = true,
            PointsVisible = DefaultPointsVisible,
            PointSize = DefaultPointSize,
        };
    }
}
