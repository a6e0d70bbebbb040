namespace Velroren.Production.Ofm.Charts.Common
{
    /// <summary>
    /// Series kind used to render a curve.
    /// </summary>
    public enum CurveSeriesType
    {
        OfmSeries,
        CurveSeries,
        ScatterSeries,
        ScatterLineSeries,
        AnnotationSeries,
        HorizontalSeries,
        VerticalSeries,
        ThreePointSeries,

        // Curve kinds the line chart's builders and inspector name: a plain line, a step line, a
        // cross plot (Y against another variable) and a datum line.
        Line,
        Step,
        CrossPlot,
        Datum,

        // The decline curve analysis's names, and its forecast and filter limit curves.
        ForecastResult,
        LimitHigh,
        LimitLow,
        HorizontalLineLimit = HorizontalSeries,
        VerticalLineLimit = VerticalSeries,
        ThreePointCurve = ThreePointSeries,
        Annotations = AnnotationSeries
    }
}
