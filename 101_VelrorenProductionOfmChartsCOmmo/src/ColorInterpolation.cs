namespace Velroren.Production.Ofm.Charts.Common
{
    /// <summary>
    /// Color space used when blending between scale colors.
    /// </summary>
    public enum ColorInterpolation
    {
        RGB,
        HSV
    }
}
