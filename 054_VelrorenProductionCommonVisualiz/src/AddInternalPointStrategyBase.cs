using System;
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Gives a connection's points as they are drawn (its ends at its nodes' positions in the
    /// display) and hands the points with the added one to the connection's move strategy.
    /// </summary>
    public abstract class AddInternalPointStrategyBase : IAddInternalPointStrategy
    {
        private readonly IMoveConnectionStrategy _connectionStrategy;

        protected AddInternalPointStrategyBase(IMoveConnectionStrategy connectionStrategy)
        {
            _connectionStrategy = connectionStrategy;
        }

        public IImmutableList<Coordinates2D<ModelCT>> GetPoints(ITransactionContext context, IReadOnlyConnection connection)
        {
            var points = connection.Points ?? ImmutableList<Coordinates2D<ModelCT>>.Empty;
            if (points.Count < 2)
            {
                return points;
            }
            IReadOnlyNode node;
            if (connection.Start != null && context.TryResolve(connection.Start.Node, out node))
            {
                points = points.SetItem(0, GetNodePosition(context, node));
            }
            if (connection.End != null && context.TryResolve(connection.End.Node, out node))
            {
                points = points.SetItem(points.Count - 1, GetNodePosition(context, node));
            }
            return points;
        }

        public void FinalizePoints(Id connectionId, IImmutableList<Coordinates2D<ModelCT>> points, int pointIndex, IDisposable finishedMarker)
        {
            _connectionStrategy.UpdateInternalPoints(connectionId, points, pointIndex, finishedMarker);
        }

        public bool CanFinalizePoints(Id connectionId)
        {
            return _connectionStrategy.CanUpdateInternalPoints(connectionId);
        }

        protected abstract Coordinates2D<ModelCT> GetNodePosition(ITransactionContext context, IReadOnlyNode node);
    }
}
