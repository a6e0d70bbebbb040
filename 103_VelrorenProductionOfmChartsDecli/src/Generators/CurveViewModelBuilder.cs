// Written for this build: the first commit's forecast curve builder makes the curves of a forecast
// through this class but no part holds it. Each curve takes the style the user saved for its key
// when there is one, else a new style for its kind.
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
using Velroren.Production.Ofm.Common.Series;
using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Generators
{
    /// <summary>
    /// The curves of a forecast: the historical points, the fitted and forecast lines, the
    /// cumulative lines, the limit lines and the mouse control points.
    /// </summary>
    public static class CurveViewModelBuilder
    {
        public static ChartCurveViewModel CreateHistorical(IPersistCurve persist, DcaCurveContainer container, string key, ForecastColorGenerator colors)
        {
            return Create(persist, container, key, SourceType.Regression, false, colors.HistoricalColor, CurveSeriesType.ScatterSeries, null, true);
        }

        public static ChartCurveViewModel CreateFitViewModel(IPersistCurve persist, DcaCurveContainer container, string key, ForecastColorGenerator colors)
        {
            return Create(persist, container, key, SourceType.Regression, false, colors.FitColor, CurveSeriesType.CurveSeries, OfmSeriesType.Line, false);
        }

        public static ChartCurveViewModel CreateWorkingForecast(IPersistCurve persist, DcaCurveContainer container, string key, ForecastColorGenerator colors)
        {
            return Create(persist, container, key, SourceType.Regression, false, colors.WorkingForecastColor, CurveSeriesType.ForecastResult, OfmSeriesType.Line, false);
        }

        public static ChartCurveViewModel CreateDatabaseForecast(IPersistCurve persist, DcaCurveContainer container, string key, Color color)
        {
            return Create(persist, container, key, SourceType.Saved, false, color, CurveSeriesType.ForecastResult, OfmSeriesType.Line, false);
        }

        public static ChartCurveViewModel CreateCumulative(IPersistCurve persist, DcaCurveContainer container, string key, Color color)
        {
            return Create(persist, container, key, SourceType.Regression, true, color, CurveSeriesType.CurveSeries, OfmSeriesType.Line, false);
        }

        public static ChartCurveViewModel CreateLimitViewModel(IPersistCurve persist, DcaCurveContainer container, string key, ForecastColorGenerator colors, CurveSeriesType seriesType)
        {
            return Create(persist, container, key, SourceType.Regression, false, colors.LimitColor, seriesType, OfmSeriesType.Line, false);
        }

        public static ChartCurveViewModel CreateThreePointViewModel(IPersistCurve persist, DcaCurveContainer container, string key, ForecastColorGenerator colors, CurveSeriesType seriesType)
        {
            return Create(persist, container, key, SourceType.Regression, false, colors.FitColor, seriesType, null, true);
        }

        public static ChartCurveViewModel CreateFilterLineViewModel(IPersistCurve persist, DcaCurveContainer container, string key, Color color)
        {
            return Create(persist, container, key, SourceType.Regression, false, color, CurveSeriesType.CurveSeries, OfmSeriesType.Line, false);
        }

        private static ChartCurveViewModel Create(IPersistCurve persist, DcaCurveContainer container, string key, SourceType source, bool isCumulative,
            Color color, CurveSeriesType seriesType, OfmSeriesType? lineType, bool showMarkers)
        {
            var model = persist?.GetPersistedCurveModel(key) as OfmDcaCurveBase;
            if (model == null)
            {
                var variable = isCumulative ? container.CumVariable : container.RateVariable;
                model = new OfmDcaCurveBase(container.EntityIdentifier, variable?.VariableName, container.ForecastCase?.Name, container.ForecastPhase?.Name,
                    DeclineCurveHelper.ToAlgorithm(container.ForecastType), source, isCumulative)
                {
                    Key = key,
                    SeriesType = lineType?.ToString()
                };
                if (showMarkers)
                {
                    model.CMarkerType.DefaultValue = Infragistics.Controls.Charts.MarkerType.Circle.ToString();
                }
            }

            var curve = new ChartCurveViewModel(container, model) { CurveSeriesType = seriesType };
            curve.LineColor.UpdateCompoundColor(color);
            curve.MarkerColor.UpdateCompoundColor(color);
            return curve;
        }
    }
}
