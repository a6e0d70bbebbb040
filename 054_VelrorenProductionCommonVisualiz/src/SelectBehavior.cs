using System;
using System.Collections.Generic;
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
    /// Selects through the strategy: a plain left click selects the item under the mouse (none on
    /// empty ground), a left drag that starts on empty ground selects the items in the dragged box;
    /// Shift adds to the selection.
    /// </summary>
    public sealed class SelectBehavior : Behavior
    {
        private readonly ICanvas _canvas;
        private readonly IKeyboardWrapper _keyboard;
        private readonly ISelectStrategy _strategy;

        public SelectBehavior(IModel model, ICanvas canvas, IKeyboardWrapper keyboard, ISelectStrategy strategy)
            : base(canvas.EventHandlerHost)
        {
            _canvas = canvas;
            _keyboard = keyboard;
            _strategy = strategy;
        }

        protected internal override void Activate(IEventHandlerHost host)
        {
            RegisterDisposable(host.MouseButtonBeginClick.Subscribe(Observer.Create<IMouseClickEventTranslator>(OnMouseBeginClick)));
            RegisterDisposable(host.MouseButtonBeginDrag.Subscribe(Observer.Create<IMouseDragEventTranslator>(OnMouseBeginDrag)));
        }

        private bool IsShiftDown => _keyboard.IsKeyDown(Key.LeftShift) || _keyboard.IsKeyDown(Key.RightShift);

        private bool IsCtrlDown => _keyboard.IsKeyDown(Key.LeftCtrl) || _keyboard.IsKeyDown(Key.RightCtrl);

        private void OnMouseBeginClick(IMouseClickEventTranslator translator)
        {
            if (translator.Start.Button != MouseButton.Left || IsCtrlDown)
            {
                return;
            }
            var item = translator.Start.PickedItems.FirstOrDefault();
            var shift = IsShiftDown;
            translator.Install(new ClickInteraction(info =>
            {
                if (item != null)
                    _strategy.SelectBest(item.ItemId, shift);
                else
                    _strategy.SelectMany(new Id[0], shift);
            }));
        }

        private void OnMouseBeginDrag(IMouseDragEventTranslator translator)
        {
            if (translator.Start.Button != MouseButton.Left || IsCtrlDown || translator.Start.PickedItems.Any())
            {
                return;
            }
            translator.Install(new SelectAreaInteraction(this, IsShiftDown));
        }

        private sealed class SelectAreaInteraction : Interaction, IMouseDragInteraction
        {
            private readonly SelectBehavior _behavior;
            private readonly bool _shift;
            private Coordinates2D<ModelCT> _start;

            public SelectAreaInteraction(SelectBehavior behavior, bool shift)
            {
                _behavior = behavior;
                _shift = shift;
            }

            public void Start(IMouseButtonEventInfo info)
            {
                _start = info.ModelPosition;
            }

            public void Move(IMouseEventInfo info)
            {
            }

            public void Commit(IMouseButtonEventInfo info)
            {
                var end = info.ModelPosition;
                var bounds = new Bounds<Coordinates2D<ModelCT>>(
                    new Coordinates2D<ModelCT>(Math.Min(_start.X, end.X), Math.Min(_start.Y, end.Y)),
                    new Coordinates2D<ModelCT>(Math.Max(_start.X, end.X), Math.Max(_start.Y, end.Y)));
                IReadOnlyCollection<Id> ids = _behavior._canvas.FindObjects(bounds).Select(p => p.ItemId).Distinct().ToList();
                _behavior._strategy.SelectMany(ids, _shift);
                Dispose();
            }
        }
    }
}
