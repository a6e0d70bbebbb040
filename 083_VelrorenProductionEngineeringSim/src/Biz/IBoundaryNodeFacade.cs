using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.Biz
{
    /// <summary>
    /// Base interface that represents a BoundaryPair and its siblings as both PT Node and Flow Rate Node
    /// </summary>
    internal interface IBoundaryNodeFacade
    {
        /// <summary>
        /// Whether this boundary node currently takes part in the operation.
        /// </summary>
        bool BoundaryNodeIsActive { get;}
        IOverrideFluidSource GetOverrideFluidSource();
        /// <summary>
        /// Applies the fluid source's ratios using the given gas-oil and gas-water ratio types.
        /// </summary>
        void SetFluidRatios(IOverrideFluidSource overrideFluidSource, GasOilRatioType gasOilRatioType, GasWaterRatioType gasWaterRatioType);
    }
}
