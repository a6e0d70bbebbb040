using System.Collections.Immutable;
using System.Linq;
using System.Reactive;
using System.Windows.Input;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Drawing.Impl;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Builds a connection from plain left clicks: the first click starts it (on a node or port, or on
    /// empty ground where the strategy allows), the click on a node or port ends it and hands its
    /// points to the strategy. Where internal points are allowed, clicks on empty ground in between
    /// add them. Each end is checked with the port rule when a node or port was hit.
    /// </summary>
    public abstract class InsertConnectionBehaviorBase : Behavior
    {
        private readonly IModel _model;
        private readonly IKeyboardWrapper _keyboard;
        private readonly IConnectionBuilderStrategy _strategy;
        private IConnectionEndpoint _start;
        private IImmutableList<Coordinates2D<ModelCT>> _points;

        protected InsertConnectionBehaviorBase(IEventHandlerHost host, IModel model, IModuleStateManager stateManager, IKeyboardWrapper keyboard, IConnectionBuilderStrategy strategy)
            : base(host)
        {
            _model = model;
            _keyboard = keyboard;
            _strategy = strategy;
        }

        /// <summary>Whether clicks on empty ground between the ends add internal points.</summary>
        protected abstract bool AllowsInternalPoints { get; }

        protected internal override void Activate(IEventHandlerHost host)
        {
            _start = null;
            RegisterDisposable(host.MouseButtonBeginClick.Subscribe(Observer.Create<IMouseClickEventTranslator>(OnMouseBeginClick)));
        }

        private void OnMouseBeginClick(IMouseClickEventTranslator translator)
        {
            if (translator.Start.Button != MouseButton.Left || _keyboard.IsKeyDown(Key.LeftCtrl) || _keyboard.IsKeyDown(Key.RightCtrl))
            {
                return;
            }
            translator.Install(new ClickInteraction(OnClick));
        }

        private void OnClick(IMouseButtonEventInfo info)
        {
            var item = info.PickedItems.FirstOrDefault(p => p.ItemType == ClusterRenderer.Node || p.ItemType == ClusterRenderer.Port);
            var endpoint = item == null ? new NodeEndpoint(default(Id), default(Port)) : new NodeEndpoint(item.ItemId, item.Port);
            if (_start == null)
            {
                if (item == null ? !_strategy.CanStart(endpoint) : !_strategy.CanStartWithPort(endpoint))
                    return;
                _strategy.Start(endpoint);
                _start = endpoint;
                _points = ImmutableList.Create(info.ModelPosition);
                return;
            }
            if (item == null && AllowsInternalPoints)
            {
                _points = _points.Add(info.ModelPosition);
                return;
            }
            var points = _points.Add(info.ModelPosition);
            if (item == null ? !_strategy.CanEnd(points, _start, endpoint) : !_strategy.CanEndWithPort(points, _start, endpoint))
                return;
            var start = _start;
            _start = null;
            _strategy.End(points, start, endpoint, _model.CreateInteraction());
        }
    }
}
