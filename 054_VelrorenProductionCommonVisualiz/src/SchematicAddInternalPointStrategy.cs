using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>Adds points to connections in the schematic display, where nodes stand at their schematic locations.</summary>
    public sealed class SchematicAddInternalPointStrategy : AddInternalPointStrategyBase
    {
        public SchematicAddInternalPointStrategy(IMoveConnectionStrategy connectionStrategy)
            : base(connectionStrategy)
        {
        }

        protected override Coordinates2D<ModelCT> GetNodePosition(ITransactionContext context, IReadOnlyNode node) => node.SchematicLocation;
    }
}
