namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    /// <summary>
    /// Visual dimension a variable or entity drives.
    /// </summary>
    public enum DimensionType
    {
        ColorByEntity,
        ColorByVariable,
        SizeByVariable,
        ShapeByEntity
    }
}
