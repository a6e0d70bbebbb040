using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>Adds points to connections on the map, where a clustered node is drawn at its cluster's anchor.</summary>
    public sealed class ClusteredAddInternalPointStrategy : AddInternalPointStrategyBase
    {
        public ClusteredAddInternalPointStrategy(IMoveConnectionStrategy connectionStrategy)
            : base(connectionStrategy)
        {
        }

        protected override Coordinates2D<ModelCT> GetNodePosition(ITransactionContext context, IReadOnlyNode node)
        {
            IReadOnlyNode anchor;
            return node.ClusterAnchorId != node.Id && context.TryResolve(node.ClusterAnchorId, out anchor)
                ? anchor.PhysicalLocation
                : node.PhysicalLocation;
        }
    }
}
