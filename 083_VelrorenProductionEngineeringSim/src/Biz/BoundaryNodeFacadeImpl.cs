/*
 * Adapts a boundary pair so callers can read its boundary node's active state and reach that
 * node's fluid override source. A junction supplies its simple source, and any other node is used
 * only if it implements the override interface itself. Setting ratios first stores the ratio types
 * on the pair, then hands the pair to that source, each step in its own transaction.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Simulation;
using Velroren.Production.Engineering.Simulation.Biz;

namespace Velroren.Production.Engineering.Simulation.Biz
{
    internal class BoundaryNodeFacadeImpl : IBoundaryNodeFacade
    {
        private readonly BoundaryPair condition;

        public BoundaryNodeFacadeImpl(BoundaryPair boundaryPair)
        {
            condition = boundaryPair;
        }

        public bool BoundaryNodeIsActive
        {
            get { return condition.BoundaryNode.IsActive; }
        }

        public IOverrideFluidSource GetOverrideFluidSource()
        {
            return GetOverrideFluidSource(condition.BoundaryNode);
        }

        public void SetFluidRatios(IOverrideFluidSource overrideFluidSource, GasOilRatioType gasOilRatioType, GasWaterRatioType gasWaterRatioType)
        {
            TransactionHelper.InsideTransaction(condition, delegate { condition.UseGasRatio = gasOilRatioType; condition.UseWaterRatio = gasWaterRatioType; });
            // This runs after the first transaction, so the pair passed to the source already
            // holds the new ratio types. The two writes commit separately.
            TransactionHelper.InsideTransaction(overrideFluidSource, (transaction) => overrideFluidSource.SetOverridePhaseRatios(condition));
        }

        private static IOverrideFluidSource GetOverrideFluidSource(NamedItem boundaryNode)
        {
            var junction = boundaryNode as Junction;
            if (junction != null)
            {
                return junction.SimpleSource;
            }
            // This yields null when the node is neither a junction nor an override source, so
            // callers of the public overload can receive null.
            return boundaryNode as IOverrideFluidSource;
        }
    }
}
