using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Drawing.Impl;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Drags a node or comment: it follows the mouse in the interaction, and on release the
    /// strategy gets the final position together with the interaction, which it disposes once the
    /// model holds the position.
    /// </summary>
    public sealed class MoveNodeInteraction : ContinuousInteraction, IMouseDragInteraction
    {
        private readonly Id _id;
        private readonly IMoveNodeStrategy _strategy;
        private Coordinates2D<ModelCT> _start;
        private Coordinates2D<ModelCT> _startPosition;
        private Coordinates2D<ModelCT> _position;

        public MoveNodeInteraction(IModel model, Id itemId, IMoveNodeStrategy strategy)
            : base(model)
        {
            _id = itemId;
            _strategy = strategy;
        }

        public void Start(IMouseButtonEventInfo info)
        {
            _start = info.ModelPosition;
        }

        public void Move(IMouseEventInfo info)
        {
            if (IsDisposed || !info.IsInViewport)
                return;

            if (!GetInteractionContext().TryResolve(_id, out IMovableVisual visual))
            {
                Dispose();
                return;
            }

            // The position moves by the mouse's offset from where the drag started.
            if (_startPosition == null)
            {
                _startPosition = _strategy.GetPosition(visual);
                visual.IsInteracting = true;
            }
            _position = _startPosition + (info.ModelPosition - _start);
            _strategy.UpdatePosition(visual, _position);
        }

        public void Commit(IMouseButtonEventInfo info)
        {
            if (IsDisposed)
                return;

            Move(info);
            if (_position == null)
            {
                Dispose();
                return;
            }

            var completionMarker = GetInteractionContext();
            ProtectInteractionContext();
            _strategy.FinalizePosition(_id, _position, completionMarker);
        }
    }

    /// <summary>
    /// Drags one point of a connection. An end point released on a node or port is offered to
    /// the strategy as the connection's new end; otherwise the strategy gets the moved points.
    /// </summary>
    public sealed class MoveConnectionPointInteraction : ContinuousInteraction, IMouseDragInteraction
    {
        private readonly Id _id;
        private readonly int _pointIndex;
        private readonly IMoveConnectionStrategy _strategy;
        private IImmutableList<Coordinates2D<ModelCT>> _points;

        public MoveConnectionPointInteraction(IModel model, ICanvas canvas, Id connectionId, int pointIndex, IMoveConnectionStrategy strategy)
            : base(model)
        {
            _id = connectionId;
            _pointIndex = pointIndex;
            _strategy = strategy;
        }

        public void Start(IMouseButtonEventInfo info)
        {
        }

        public void Move(IMouseEventInfo info)
        {
            if (IsDisposed || !info.IsInViewport)
                return;

            if (!GetInteractionContext().TryResolve(_id, out IConnection connection) || connection.Points == null || _pointIndex >= connection.Points.Count)
            {
                Dispose();
                return;
            }

            _points = connection.Points.SetItem(_pointIndex, info.ModelPosition);
            connection.Points = _points;
        }

        public void Commit(IMouseButtonEventInfo info)
        {
            if (IsDisposed)
                return;

            Move(info);
            if (_points == null)
            {
                Dispose();
                return;
            }

            var finishedMarker = GetInteractionContext();
            ProtectInteractionContext();

            var target = info.PickedItems.FirstOrDefault(p => p.ItemId != _id && (p.ItemType == ClusterRenderer.Node || p.ItemType == ClusterRenderer.Port));
            var endpoint = target == null ? null : new NodeEndpoint(target.ItemId, target.Port);
            if (_pointIndex == 0)
            {
                if (endpoint != null && _strategy.CanUpdateStart(_id, endpoint))
                    _strategy.UpdateStart(_id, endpoint, finishedMarker);
                else
                    _strategy.UpdateStart(_id, _points, finishedMarker);
            }
            else if (_pointIndex == _points.Count - 1)
            {
                if (endpoint != null && _strategy.CanUpdateEnd(_id, endpoint))
                    _strategy.UpdateEnd(_id, endpoint, finishedMarker);
                else
                    _strategy.UpdateEnd(_id, _points, finishedMarker);
            }
            else if (_strategy.CanUpdateInternalPoints(_id))
            {
                _strategy.UpdateInternalPoints(_id, _points, _pointIndex, finishedMarker);
            }
            else
            {
                // Disposing the interaction drops the move.
                finishedMarker.Dispose();
            }
        }
    }

    /// <summary>
    /// Selects the item a drag starts on.
    /// </summary>
    public sealed class SelectMovingItemInteraction : ContinuousInteraction, IMouseDragInteraction
    {
        private readonly Id _id;
        private readonly ISelectStrategy _strategy;

        public SelectMovingItemInteraction(IModel model, Id itemId, ISelectStrategy strategy)
            : base(model)
        {
            _id = itemId;
            _strategy = strategy;
        }

        public void Start(IMouseButtonEventInfo info)
        {
            _strategy.SelectBest(_id, false);
        }

        public void Move(IMouseEventInfo info)
        {
        }

        public void Commit(IMouseButtonEventInfo info)
        {
        }
    }
}
