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
        Seismic
    }
}
