using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    /// <summary>
    /// Base for turning model nodes and connections into 2D positions. Subclasses supply a node's
    /// own position and any position inherited from a cluster.
    /// </summary>
    internal abstract class PositionsProvider : IPositionsProvider
    {
        /// <summary>
        /// Determines the minimum number of points needed to be considered a valid polygon.
        /// </summary>
        private const int MinimumViablePointsCount = 2;

        public abstract Coordinates2D<ModelCT> GetNodePosition(IReadOnlyNode node, IReadOnlyModel queryable);

        /// <summary>
        /// Returns either at least two valid points or an empty list, so callers never receive a
        /// one-point path. The endpoints are reported as stored on the connection, even when their
        /// positions come from the stored points.
        /// </summary>
        public IImmutableList<Coordinates2D<ModelCT>> GetConnectionPoints(IReadOnlyConnection connection, IReadOnlyModel queryable, out IConnectionEndpoint start, out IConnectionEndpoint end)
        {
            start = connection.Start;
            end = connection.End;

            var rawPoints = connection.Points;
            // Invalid points are dropped before the count check. A three-point path with a NaN end
            // therefore ends up with two points and is still drawn.
            var points = GetPoints(queryable, start, end, rawPoints).Where(p => p.IsValid2D()).ToImmutableList();

            return points.Count >= MinimumViablePointsCount
                ? points
                : ImmutableList<Coordinates2D<ModelCT>>.Empty;
        }

        /// <summary>
        /// The first and last stored points are only fallbacks for the endpoints. Inner points pass
        /// through unchanged, so four stored points give start, two inner points and end.
        /// </summary>
        private IEnumerable<Coordinates2D<ModelCT>> GetPoints(IReadOnlyModel queryable, IConnectionEndpoint startEndpoint, IConnectionEndpoint endEndpoint, IReadOnlyList<Coordinates2D<ModelCT>> points)
        {
            points ??= ImmutableList<Coordinates2D<ModelCT>>.Empty;

            Coordinates2D<ModelCT>? startBreakpoint = null;
            Coordinates2D<ModelCT>? endBreakpoint = null;
            // Fallbacks are only taken when there are at least two points. With a single point,
            // both fallbacks stay null.
            if (points.Count >= MinimumViablePointsCount)
            {
                startBreakpoint = points[0];
                endBreakpoint = points[points.Count - 1];
            }

            var start = GetEndpointPosition(startEndpoint, queryable, startBreakpoint, out var sourceId);
            var end = GetEndpointPosition(endEndpoint, queryable, endBreakpoint, out var destinationId);
            // When both ends resolve to the same non-default node and there are no inner points,
            // the sequence is empty and the connection is not drawn.
            if (sourceId != default && sourceId == destinationId && points.Count <= 2)
            {
                // Ignoring this connection because there is an anchor/cluster in the middle
                yield break;
            }

            yield return start;

            // Skip(1).SkipLast(1) yields nothing for zero, one or two points.
            foreach (var point in points.Skip(1).SkipLast(1))
            {
                yield return point;
            }

            yield return end;
        }

        /// <summary>
        /// Returns the fallback, which may be null, whenever the endpoint cannot be resolved. In
        /// that case connectedId is default, so the self-loop check in GetPoints does not fire.
        /// </summary>
        private Coordinates2D<ModelCT> GetEndpointPosition(IConnectionEndpoint? endpoint, IReadOnlyModel queryable, Coordinates2D<ModelCT>?  fallback, out Id connectedId)
        {
            var result = fallback;
            if (endpoint != null && TryGetEndpointPosition(endpoint.Node, queryable, ref result!, out connectedId)) return result!;

            connectedId = default;
            return fallback!;
        }

        /// <summary>
        /// Leaves fallback unchanged and connectedId default whenever it returns false. The
        /// clustered position is checked before IsDeleted, so a deleted member can still resolve
        /// through its cluster.
        /// </summary>
        protected bool TryGetEndpointPosition(Id endpointId, IReadOnlyModel queryable, ref Coordinates2D<ModelCT>  fallback, out Id  connectedId)
        {
            connectedId = default;

            if (endpointId == default(Id) ||
                !queryable.TryResolve(endpointId, out IReadOnlyNode? endpoint))
            {
                return false;
            }

            if (TryGetClusteredPosition(endpoint, queryable, ref fallback, out connectedId))
            {
                return true;
            }

            if (endpoint.IsDeleted)
            {
                // This is the case when the user is moving the cluster and the connection
                // is already deleted (the user is holding the connection), and the model
                // has not processed the deletion of the connection yet
                return false;
            }

            var position = GetNodePosition(endpoint, queryable);
            if (!position.IsValid2D())
            {
                // Sometimes GetNodePosition returns NaN because the node is not
                // fully mounted. For example, when a host is disconnected and
                // mounted on a new cluster, the model can be momentarily in an
                // inconsistent state which can make this func return a non valid
                // position
                return false;
            }

            // Only a valid node position replaces the fallback.
            fallback = position;
            connectedId = endpointId;
            return true;
        }

        protected abstract bool TryGetClusteredPosition(IReadOnlyNode clusterMember, IReadOnlyModel queryable, ref Coordinates2D<ModelCT>  fallback, out Id  connectedId);
    }
}
