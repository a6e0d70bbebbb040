/*
 * Turns a model change into node events of a type chosen by the subclass. Update takes a changed
 * id and collects the nodes it affects: the node itself, nodes that GetDisconnections reports for
 * a changed connection, and connection endpoints that can rotate or flip. It removes duplicates
 * and builds one event per node. Each event is either a deleted event or an updated event. An
 * updated event carries a rotation angle and a flip flag, both read from the first connection
 * segment attached to the node's controlling port, with geometry supplied by the injected
 * positions provider.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    public abstract class NodeFeedBase<TEvent> : Feed<TEvent>
    {
        /// <summary>
        /// Supplies a connection's resolved points together with its start and end endpoints; only
        /// ResolveConnection reads it.
        /// </summary>
        private readonly IPositionsProvider _positionsProvider;

        protected NodeFeedBase(IPositionsProvider positionsProvider)
        {
            _positionsProvider = positionsProvider;
        }

        public override void Update(Id id, IReadOnlyModel queryable)
        {
            // The hash set drops ids reached along more than one path, such as a node that changed
            // and is also an endpoint of its own connection, so each node gets one event. The
            // Select is lazy, so events are built only as PublishEvents enumerates them.
            var events = GetUpdatedNodes(id, queryable).ToImmutableHashSet()
                .Select(nodeId => CreateEvent(nodeId, queryable));

            PublishEvents(events);
        }

        /// <summary>
        /// By default an updated event needs a live node with an image; when this returns false,
        /// CreateEvent sends a deleted event instead.
        /// </summary>
        protected virtual bool CanCreateUpdatedEvent(IReadOnlyNode node)
        {
            return !node.IsDeleted && (node.Image != null);
        }

        protected virtual bool CanFlip(IReadOnlyNode node)
        {
            return node.RFStatus == NodeRotationFlipStatus.CanFlip;
        }

        protected virtual bool CanRotate(IReadOnlyNode node)
        {
            return node.RFStatus == NodeRotationFlipStatus.CanRotate;
        }
        
        protected abstract TEvent CreateUpdatedEvent(IReadOnlyNode node, IReadOnlyModel queryable, double angle, bool flipped);
        
        protected abstract TEvent CreateDeletedEvent(IReadOnlyNode node);

        private IEnumerable<Id> GetUpdatedNodes(Id id, IReadOnlyModel queryable)
        {
            // Both lookups run on the same id; only the kind it resolves to contributes ids, and
            // an id that resolves as neither yields nothing.
            return GetUpdatedNodesForConnectionChange(id, queryable)
                .Concat(GetUpdatedNodesForNodeChange(id, queryable));
        }

        private IEnumerable<Id> GetUpdatedNodesForConnectionChange(Id id, IReadOnlyModel queryable)
        {
            if (!queryable.TryResolve<IReadOnlyConnection>(id, out var connection))
            {
                yield break;
            }

            // Nodes reported as disconnected by this connection are refreshed whatever their
            // rotate or flip status, unlike the two endpoints below.
            foreach (var node in queryable.GetDisconnections(id))
            {
                yield return node;
            }

            // An endpoint needs a new event only when its angle or flip could depend on this
            // connection's geometry.
            if (CanRotateOrFlip(connection.Start, queryable, out var nodeId))
            {
                yield return nodeId;
            }

            if (CanRotateOrFlip(connection.End, queryable, out nodeId))
            {
                yield return nodeId;
            }
        }

        /// <summary>
        /// Holds the direction from the first to the second of the given points; extra points are
        /// ignored, and fewer than two make the index fail.
        /// </summary>
        private class Vector
        {
            private readonly Coordinates2D<ModelCT> _vector;

            public Vector(IEnumerable<Coordinates2D<ModelCT>> pts)
            {
                var arPts = pts.ToArray();
                _vector = arPts[1] - arPts[0];
            }

            public double X => _vector.X;

            public double Y => _vector.Y;

            public double Length => Math.Sqrt(X * X + Y * Y);
        }

        /// <summary>
        /// Pairs the points with the endpoints reported by the positions provider, so
        /// IsControllingEndpoint can tell which end of the point list touches the node.
        /// </summary>
        private class AnchoredConnection
        {
            public readonly IImmutableList<Coordinates2D<ModelCT>> Points;
            public readonly IConnectionEndpoint Start;
            public readonly IConnectionEndpoint End;

            public AnchoredConnection(IImmutableList<Coordinates2D<ModelCT>> points, IConnectionEndpoint start, IConnectionEndpoint end)
            {
                Points = points;
                Start = start;
                End = end;
            }
        }

        private IEnumerable<Id> GetUpdatedNodesForNodeChange(Id id, IReadOnlyModel queryable)
        {
            if (!queryable.TryResolve<IReadOnlyNode>(id, out var node))
            {
                yield break;
            }

            // The changed node is always included, even when it cannot rotate or flip.
            yield return id;

            // Each attached connection is handled as if it had changed, which pulls in neighbours
            // at its ends that can rotate or flip, and this node again if it qualifies; the hash
            // set in Update removes the repeat.
            foreach (var changedNode in GetConnections(node, queryable).SelectMany(connection => GetUpdatedNodesForConnectionChange(connection, queryable)))
            {
                yield return changedNode;
            }
        }

        /// <summary>
        /// Only the node-change path uses this override; TryGetControllingVector calls
        /// queryable.GetConnections directly.
        /// </summary>
        protected virtual IEnumerable<Id> GetConnections(IReadOnlyNode node, IReadOnlyModel queryable)
        {
            return queryable.GetConnections(node.Id);
        }

        private bool CanRotateOrFlip(IConnectionEndpoint endpoint, IReadOnlyModel queryable, out Id nodeId)
        {
            nodeId = default;

            if (endpoint == null)
            {
                return false;
            }

            if (!queryable.TryResolve<IReadOnlyNode>(endpoint.Node, out var node))
            {
                return false;
            }

            if (node.IsDeleted || !(CanRotate(node) || CanFlip(node)))
            {
                return false;
            }

            nodeId = node.Id;
            return true;
        }

        private TEvent CreateEvent(Id nodeId, IReadOnlyModel queryable)
        {
            if (!queryable.TryResolve<IReadOnlyNode>(nodeId, out var node))
            {
                // An id that no longer resolves yields default(TEvent), which is passed on to
                // PublishEvents as is.
                return default;
            }

            if (node.IsDeleted)
            {
                return CreateDeletedEvent(node);
            }

            var angle = GetRotationAngle(node, queryable);
            var flipped = GetFlipStatus(node, queryable);

            if (!CanCreateUpdatedEvent(node))
            {
                return CreateDeletedEvent(node);
            }

            return CreateUpdatedEvent(node, queryable, angle, flipped);
        }

        private double GetRotationAngle(IReadOnlyNode node, IReadOnlyModel queryable)
        {
            if (!CanRotate(node))
            {
                return 0;
            }

            if (!TryGetControllingVector(node, queryable, out var vector))
            {
                return 0;
            }

            var length = vector.Length;
            // Two coincident points give a zero-length vector with no direction, so the angle
            // falls back to 0 rather than taking Acos of 0/0.
            if (DoubleComparison.AlmostEqual(0, length))
            {
                return 0;
            }

            // Acos alone covers only 0 to π, and mirroring when Y is negative extends the range to
            // [0, 2π). Example: vector (0, -3) gives acos(0) = π/2, which becomes 2π − π/2 = 3π/2;
            // vector (-2, 0) gives π unchanged.
            var angle = Math.Acos(vector.X / length);

            if (vector.Y < 0)
            {
                angle = 2 * Math.PI - angle;
            }

            return angle;
        }

        private bool TryGetControllingVector(IReadOnlyNode node, IReadOnlyModel queryable, out Vector vector)
        {
            vector = null;
            if (node.Ports == null)
            {
                return false;
            }

            // ControllingPortComparer sorts ascending by Ports.X and then by Ports.Y, so the
            // controlling port has the smallest X, with ties going to the smallest Y.
            var controllingPort = node.Ports
                .OrderBy(p => p, new ControllingPortComparer())
                .FirstOrDefault();

            if (controllingPort.Position == PortPosition.Undefined)
            {
                return false;
            }

            // The first connection with at least two points attached at the controlling port
            // decides the vector, and later connections are ignored.
            foreach (var cId in queryable.GetConnections(node.Id))
            {
                foreach (var conn in ResolveConnection(cId, queryable))
                {
                    if (conn.Points.Count < 2)
                    {
                        continue;
                    }

                    // If the node sits at both ends, isStart wins and the list is read from its
                    // start.
                    var isStart = IsControllingEndpoint(node, controllingPort, conn.Start);
                    var isEnd = IsControllingEndpoint(node, controllingPort, conn.End);

                    if (!isStart && !isEnd)
                    {
                        continue;
                    }

                    // When the controlling port's X is negative, the pair is swapped so the vector
                    // points toward the node. In the example below, (9,0),(5,0) then gives (4,0)
                    // instead of (-4,0).
                    var rules = Ports.X(controllingPort) < 0;

                    // Reversing for an end connection puts the node's point first. Example: points
                    // (0,0),(5,0),(9,0) ending at the node give (9,0),(5,0), which is vector
                    // (-4,0).
                    var pts = (isStart ? conn.Points : conn.Points.Reverse()).Take(2);
                    pts = rules ? pts.Reverse() : pts;

                    vector = new Vector(pts);
                    return true;
                }
            }

            return false;
        }

        private static bool IsControllingEndpoint(IReadOnlyNode node, Port controllingPort, IConnectionEndpoint endpoint)
        {
            // A controlling port at PortPosition.Any matches any port of this node; otherwise the
            // two positions must be equal.
            return endpoint != null && endpoint.Node == node.Id && (controllingPort.Position == endpoint.Port.Position || controllingPort.Position == PortPosition.Any);
        }

        private bool GetFlipStatus(IReadOnlyNode node, IReadOnlyModel queryable)
        {
            if (!CanFlip(node))
            {
                return false;
            }

            if (!TryGetControllingVector(node, queryable, out var vector))
            {
                return false;
            }

            // The node counts as flipped when the controlling vector points toward negative X, as
            // in (-4,0); a vertical vector with X = 0 is not flipped.
            return vector.X < 0;
        }

        /// <summary>
        /// Yields zero or one item, so connection ids that fail to resolve are simply skipped by
        /// the loop in TryGetControllingVector.
        /// </summary>
        private IEnumerable<AnchoredConnection> ResolveConnection(Id connectionId, IReadOnlyModel queryable)
        {
            if (!queryable.TryResolve<IReadOnlyConnection>(connectionId, out var connection))
            {
                yield break;
            }

            var points = _positionsProvider.GetConnectionPoints(connection, queryable, out var start, out var end);

            yield return new AnchoredConnection(points, start, end);
        }

        private class ControllingPortComparer : IComparer<Port>
        {
            private readonly IComparer<int> _comparer = Comparer<int>.Default;
            
            public int Compare(Port lhs, Port rhs)
            {
                // The comparison result is an int, so AlmostEqual here only tests it for zero
                // before falling back to Y.
                var cmp = _comparer.Compare(Ports.X(lhs), Ports.X(rhs));

                if (DoubleComparison.AlmostEqual(0, cmp))
                {
                    return _comparer.Compare(Ports.Y(lhs), Ports.Y(rhs));
                }

                return cmp;
            }
        }
    }
}
