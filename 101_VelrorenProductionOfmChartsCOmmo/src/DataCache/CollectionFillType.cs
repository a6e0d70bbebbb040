namespace Velroren.Production.Ofm.Charts.Common.DataCache
{
    /// <summary>
    /// How gaps in a series are filled.
    /// </summary>
    public enum CollectionFillType
    {
        None,
        FillForward,
        FillBackward,
        FillForwardAndBackward,
        LinearInterpolation,
        LinearInterpolationWithFillForward,
        LinearInterpolationWithFillBackward,
        Initialize
    }
}
