/*
 * Declares one test point: bottom-hole flowing pressure, gas and liquid flow rates and static
 * reservoir pressure, with a FluidLink.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICompletionTestPoint
    {
        double BottomHoleFlowingPressure { get; set; }
        FluidLink FluidLink { get; set; }
        double GasFlowRate { get; set; }
        double LiquidFlowRate { get; set; }
        double StaticReservoirPressure { get; set; }
    }
}
