namespace Velroren.Production.Ofm.Charts.Common
{
    /// <summary>
    /// Kind of curve container.
    /// </summary>
    public enum CurveContainerType
    {
        Line,
        Rate,
        Accumulative,
        Annotation,
        XYContainer,

        // The Y axis places of the line chart: left, right, and the seismic (time-depth) track.
        LeftYAxis,
        RightYAxis,
        Seismic,

        // The decline curve analysis's names: a forecast's rate (main, history, forecast) and
        // cumulative containers, its variable and filter containers.
        Variable,
        Filter,
        Main = Rate,
        History = Rate,
        Forecast = Rate,
        Cum = Accumulative,
        Cumulative = Accumulative,
        CumulativeProduction = Accumulative,
        InputVariable = Variable
    }
}
