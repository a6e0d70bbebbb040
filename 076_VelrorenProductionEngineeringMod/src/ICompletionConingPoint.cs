/*
 * Declares one point of GOR, water cut and liquid flow rate tied to a FluidLink.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICompletionConingPoint
    {
        FluidLink FluidLink { get; set; }
        double GOR { get; set; }
        double LiquidFlowRate { get; set; }
        double WaterCut { get; set; }
    }
}
