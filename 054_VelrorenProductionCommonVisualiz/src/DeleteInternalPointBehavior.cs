using System.Linq;
using System.Reactive;
using System.Windows.Input;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Removes the internal point of a connection that a plain left click hits; the connection's
    /// ends stay. The strategy takes the remaining points.
    /// </summary>
    public sealed class DeleteInternalPointBehavior : Behavior
    {
        private readonly IModel _model;
        private readonly IKeyboardWrapper _keyboard;
        private readonly IMoveConnectionStrategy _strategy;

        public DeleteInternalPointBehavior(IEventHandlerHost host, IModel model, IModuleStateManager stateManager, IKeyboardWrapper keyboard, IMoveConnectionStrategy strategy)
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
            var item = translator.Start.PickedItems.FirstOrDefault(p => p.ItemType == "ConnectionRenderer.ConnectionPoint");
            if (item == null || !_strategy.CanUpdateInternalPoints(item.ItemId))
            {
                return;
            }
            translator.Install(new ClickInteraction(info =>
            {
                var context = _model.CreateInteraction();
                IReadOnlyConnection connection;
                if (!context.TryResolve(item.ItemId, out connection) || connection.Points == null ||
                    item.PointIndex <= 0 || item.PointIndex >= connection.Points.Count - 1)
                {
                    context.Dispose();
                    return;
                }
                _strategy.UpdateInternalPoints(item.ItemId, connection.Points.RemoveAt(item.PointIndex), item.PointIndex - 1, context);
            }));
        }
    }
}
