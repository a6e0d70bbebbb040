/*
 * Describes a depth interval by its top and bottom measured depths, both settable.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IDownholeLocation
    {
        double BottomMeasuredDepth { get; set; }

        double TopMeasuredDepth { get; set; }
    }
}
