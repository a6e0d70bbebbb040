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
        ThreePointSeries
    }
}
