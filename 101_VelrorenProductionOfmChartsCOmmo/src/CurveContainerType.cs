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
        XYContainer
    }
}
