namespace Velroren.Production.Ofm.Charts.Common
{
    /// <summary>
    /// Color space used when blending between scale colors.
    /// </summary>
    public enum ColorInterpolation
    {
        RGB,
        HSV,

        // The map's colour scales (105) store these kinds of interpolation.
        Linear,
        Band,
        Flat,
        Hsl,
        LOG
    }
}
