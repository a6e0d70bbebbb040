/*
 * Holds a point's size value, its color-by and shape-by names, and its color value.
 */
namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface IDimensionsItem
    {
        double RadiusValue { get; set; }
        string ColorByName { get; set; }
        string ShapeByName { get; set; }
        double ColorByValue { get; set; }

    }
}
