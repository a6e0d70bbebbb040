namespace Velroren.Production.Ofm.Charts.Common
{
    /// <summary>
    /// How values map onto a color scale.
    /// </summary>
    public enum ColorScaleType
    {
        Linear,
        Logarithmic,
        Exponential
    }
}
