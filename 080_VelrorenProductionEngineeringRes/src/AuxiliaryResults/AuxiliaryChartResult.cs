/*
 * Turns plot-file series into a chart series whose display style comes from its X series. The
 * constructor hands the series to the base class and finds the X series with the inherited
 * FindXSeries. It then maps that series' colour, line type, marker, symbol and axis settings into
 * an AuxilarySeriesStyle, which it exposes as SeriesStyles.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.UI.Chart;
using Color = System.Windows.Media.Color;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    public class AuxiliaryChartResult : ChartSeries
    {
        public AuxilarySeriesStyle SeriesStyles { get; private set; }

        private AuxilarySeriesStyle GetSeriesStyles(SeriesClass series)
        {
            var styles = new AuxilarySeriesStyle();
            // The series colour is an HTML colour string; the parsed System.Drawing colour is
            // copied channel by channel into a WPF colour.
            var clr = ColorTranslator.FromHtml(series.Color);
            styles.Color = Color.FromArgb(clr.A, clr.R, clr.G, clr.B);
            styles.MarkerFormat = series.MarkerType;
            // Both labelled marker types are kept out of the legend.
            styles.HideInLegend = series.MarkerType == MarkerFormatEnum.NoneWithLabel ||
                                  series.MarkerType == MarkerFormatEnum.LineWithLabel;
            // A Line style with thickness 1 stays in place for any line type the switch below does
            // not match.
            styles.StyleType = SeriesStyleType.Line;
            styles.LineThickness = 1;
            styles.IsLogarithmic = series.HeadProperties.IsLogarithmic;
            styles.KeepUndefined = !series.HeadProperties.RemoveUndefined;

            switch (series.LineType)
            {
                case SeriesClass.LineFormatEnum.Point:
                    styles.StyleType = SeriesStyleType.Scatter;
                    styles.PointsVisible = true;
                    break;
                case SeriesClass.LineFormatEnum.None:
                    styles.StyleType = SeriesStyleType.Line;
                    break;
                case SeriesClass.LineFormatEnum.Solid:
                case SeriesClass.LineFormatEnum.Dot:
                case SeriesClass.LineFormatEnum.Dash:
                    styles.StyleType = SeriesStyleType.StepLine;
                    break;
                // The thick line types keep the default Line style and change only the thickness.
                case SeriesClass.LineFormatEnum.ThickLine:
                    styles.LineThickness = 4;
                    break;
                case SeriesClass.LineFormatEnum.ThickerLine:
                    styles.LineThickness = 6;
                    break;
            }
            styles.Title = series.Title;
            styles.MarksVisible = series.MarkerType != MarkerFormatEnum.None;

            if (series.MarkerType == MarkerFormatEnum.NoneWithLabel ||
                series.MarkerType == MarkerFormatEnum.LineWithLabel)
            {
                // A labelled series whose title is null or a single dot shows no marks, even
                // though MarksVisible was set from a non-None marker type.
                if (series.Title == null || series.Title == ".")
                {
                    styles.MarksVisible = false;
                }
            }

            switch (series.SymbolType)
            {
                case SeriesClass.SymbolFormatEnum.Clear:
                    styles.PointSize = 0;
                    break;
                case SeriesClass.SymbolFormatEnum.X:
                    styles.PointSize = 6;
                    break;
                case SeriesClass.SymbolFormatEnum.Plus:
                    styles.PointSize = 4;
                    break;
                // Dot symbols show points only when the line type has already chosen Scatter;
                // other symbol types leave PointsVisible as set above.
                case SeriesClass.SymbolFormatEnum.Dot:
                    styles.PointsVisible = styles.StyleType == SeriesStyleType.Scatter;
                    break;
            }
            styles.ChartType = series.ChartType;
            return styles;
        }

        /// <summary>One curve: its X series and its Y series.</summary>
        public AuxiliaryChartResult(SeriesClass xSeries, SeriesClass ySeries) : this(new[] { xSeries, ySeries })
        {
        }

        public AuxiliaryChartResult(IEnumerable<SeriesClass> seriesList) : base(seriesList)
        {
            // The argument is reused when it is already a list and is otherwise copied once before
            // the search.
            var list = seriesList as IList<SeriesClass> ?? seriesList.ToList();

            // Styles are read only from the X series, so the other series' colour and marker
            // settings do not affect SeriesStyles.
            var xSeries = FindXSeries(list);
            SeriesStyles = GetSeriesStyles(xSeries);
        }
    }
}
