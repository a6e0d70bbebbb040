/*
 * Combines IBoundaryPair and IFluidRatios into one contract and adds a settable IsActive flag.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IBoundaryPairExtension : IBoundaryPair, IFluidRatios
    {
        bool IsActive { get; set; }
    }
}
