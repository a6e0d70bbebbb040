using System;
using System.Linq;
using System.Reactive;
using System.Windows.Input;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Adds an internal point to the connection under a plain left click: the strategy supplies the
    /// connection's points, the click goes into the segment nearest to it, and the strategy
    /// finalizes the new points (an added bend, or a split where the strategy splits).
    /// </summary>
    public sealed class AddInternalPointBehavior : Behavior
    {
        private readonly IModel _model;
        private readonly IKeyboardWrapper _keyboard;
        private readonly IAddInternalPointStrategy _strategy;

        public AddInternalPointBehavior(IEventHandlerHost host, IModel model, IModuleStateManager stateManager, IKeyboardWrapper keyboard, IAddInternalPointStrategy strategy)
            : base(host)
        {
            _model = model;
            _keyboard = keyboard;
            _strategy = strategy;
        }

        protected internal override void Activate(IEventHandlerHost host)
        {
            RegisterDisposable(host.MouseButtonBeginClick.Subscribe(Observer.Create<IMouseClickEventTranslator>(OnMouseBeginClick)));
        }

        private void OnMouseBeginClick(IMouseClickEventTranslator translator)
        {
            if (translator.Start.Button != MouseButton.Left || _keyboard.IsKeyDown(Key.LeftCtrl) || _keyboard.IsKeyDown(Key.RightCtrl))
            {
                return;
            }
            var item = translator.Start.PickedItems.FirstOrDefault(i => i.ItemType == "ConnectionRenderer.Connection");
            if (item != null)
            {
                translator.Install(new AddInternalPointInteraction(_model, item.ItemId, _strategy));
            }
        }

        private sealed class AddInternalPointInteraction : ContinuousInteraction, IMouseClickInteraction
        {
            private readonly Id _id;
            private readonly IAddInternalPointStrategy _strategy;

            public AddInternalPointInteraction(IModel model, Id connectionId, IAddInternalPointStrategy strategy)
                : base(model)
            {
                _id = connectionId;
                _strategy = strategy;
            }

            public void Start(IMouseButtonEventInfo startInfo)
            {
            }

            public void Commit(IMouseButtonEventInfo finishInfo)
            {
                var context = GetInteractionContext();
                IReadOnlyConnection connection;
                var points = context.TryResolve(_id, out connection) ? _strategy.GetPoints(context, connection) : null;
                if (points == null || points.Count < 2 || !_strategy.CanFinalizePoints(_id))
                {
                    Dispose();
                    return;
                }
                var click = finishInfo.ModelPosition;
                var index = Enumerable.Range(1, points.Count - 1)
                    .OrderBy(i => DistanceToSegment(click, points[i - 1], points[i])).First();
                ProtectInteractionContext();
                _strategy.FinalizePoints(_id, points.Insert(index, click), index, context);
                Dispose();
            }

            private static double DistanceToSegment(Coordinates2D<ModelCT> p, Coordinates2D<ModelCT> a, Coordinates2D<ModelCT> b)
            {
                double dx = b.X - a.X, dy = b.Y - a.Y, lengthSquared = dx * dx + dy * dy;
                var t = lengthSquared > 0 ? Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / lengthSquared)) : 0;
                double x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
                return Math.Sqrt(x * x + y * y);
            }
        }
    }
}
