/*
 * Starts a zoom-to-area drag. Activation subscribes to the start of mouse drags. A left-button
 * drag with neither Ctrl key held installs a new ZoomAreaInteraction, which draws the rectangle
 * and zooms the canvas when the drag ends.
 */
using System;
using System.Reactive;
using System.Windows.Input;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Integration
{
    public sealed class ZoomAreaBehavior : Behavior
    {
        private readonly IKeyboardWrapper _keyboard;
        private readonly ICanvas _canvas;
        private readonly IModel _model;
        private readonly IModuleStateManager _stateManager;

        internal IObserver<IMouseDragEventTranslator> MouseDragObserver { get; private set; }

        public ZoomAreaBehavior(IModel model, ICanvas canvas, IModuleStateManager stateManager, IKeyboardWrapper keyboard)
            : base(canvas.EventHandlerHost)
        {
            _model = model;
            _canvas = canvas;
            _stateManager = stateManager;
            _keyboard = keyboard;

            // Built once and exposed internally, so each activation subscribes this same observer.
            MouseDragObserver = Observer.Create<IMouseDragEventTranslator>(OnMouseBeginDrag);
        }

        protected internal override void Activate(IEventHandlerHost host)
        {
            RegisterDisposable(host.MouseButtonBeginDrag.Subscribe(MouseDragObserver));
        }

        private void OnMouseBeginDrag(IMouseDragEventTranslator translator)
        {
            // Drags with any button other than left, or with either Ctrl key held, install
            // nothing.
            if (translator.Start.Button != MouseButton.Left ||
                _keyboard.IsKeyDown(Key.LeftCtrl) ||
                _keyboard.IsKeyDown(Key.RightCtrl))
            {
                return;
            }

            // A new interaction is made for each drag, so no rectangle or Shift state carries over
            // from the previous drag.
            translator.Install(new ZoomAreaInteraction(_model, _canvas, _stateManager, _keyboard));
        }
    }
}
