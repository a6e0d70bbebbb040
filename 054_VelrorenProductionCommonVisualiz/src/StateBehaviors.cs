using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Windows.Input;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Primitives;
using Cursor = System.Windows.Forms.Cursor;
using FormsCursors = System.Windows.Forms.Cursors;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Pans the canvas while the middle button, or the left button with Ctrl held, is dragged; the
    /// canvas follows the mouse and shows the move cursor meanwhile.
    /// </summary>
    public sealed class PanBehavior : Behavior
    {
        private readonly ICursorStack _cursorStack;
        private readonly IKeyboardWrapper _keyboard;
        private readonly IPanable _canvas;

        public PanBehavior(IEventHandlerHost host, ICursorStack cursorStack, IKeyboardWrapper keyboard, IPanable canvas)
            : base(host)
        {
            _cursorStack = cursorStack;
            _keyboard = keyboard;
            _canvas = canvas;
        }

        protected internal override void Activate(IEventHandlerHost host)
        {
            RegisterDisposable(host.MouseButtonBeginDrag.Subscribe(Observer.Create<IMouseDragEventTranslator>(OnMouseBeginDrag)));
        }

        private void OnMouseBeginDrag(IMouseDragEventTranslator translator)
        {
            var ctrl = _keyboard.IsKeyDown(Key.LeftCtrl) || _keyboard.IsKeyDown(Key.RightCtrl);
            if (translator.Start.Button == MouseButton.Middle || (translator.Start.Button == MouseButton.Left && ctrl))
            {
                translator.Install(new PanInteraction(_canvas, _cursorStack));
            }
        }

        private sealed class PanInteraction : Interaction, IMouseDragInteraction
        {
            private readonly IPanable _canvas;
            private readonly ICursorStack _cursorStack;
            private IDisposable _cursor;
            private Coordinates2D<ScreenCT> _last;

            public PanInteraction(IPanable canvas, ICursorStack cursorStack)
            {
                _canvas = canvas;
                _cursorStack = cursorStack;
            }

            public void Start(IMouseButtonEventInfo info)
            {
                _last = info.ScreenPosition;
                _cursor = _cursorStack.Push(FormsCursors.SizeAll);
            }

            public void Move(IMouseEventInfo info)
            {
                _canvas.Pan(info.ScreenPosition - _last);
                _last = info.ScreenPosition;
            }

            public void Commit(IMouseButtonEventInfo info)
            {
                Move(info);
                Dispose();
            }

            protected override void Dispose(bool isDisposing)
            {
                if (isDisposing)
                {
                    _cursor?.Dispose();
                    _cursor = null;
                }
                base.Dispose(isDisposing);
            }
        }
    }

    /// <summary>Leaves the current state for the default one when Escape is pressed.</summary>
    public sealed class CancelBehavior : Behavior
    {
        private readonly IModuleStateManager _stateManager;

        public CancelBehavior(IEventHandlerHost host, IModuleStateManager stateManager)
            : base(host)
        {
            _stateManager = stateManager;
        }

        protected internal override void Activate(IEventHandlerHost host)
        {
#pragma warning disable 612, 618
            RegisterDisposable(host.GlobalKeyBeginPress.Subscribe(Observer.Create<IKeyPressEventTranslator>(OnKeyPress)));
#pragma warning restore 612, 618
        }

        private void OnKeyPress(IKeyPressEventTranslator translator)
        {
            if (translator.Key == Key.Escape)
            {
                translator.Install(new KeyPressInteraction(new KeyPressStrategyWrapper(_stateManager.MoveToDefaultState)));
            }
        }
    }

    /// <summary>Lets the canvas pick the items under the mouse while the state is active.</summary>
    public sealed class PickBehavior : Behavior
    {
        private readonly IPickable _canvas;

        public PickBehavior(ICanvas canvas)
            : base(canvas.EventHandlerHost)
        {
            _canvas = canvas;
        }

        protected internal override void Activate(IEventHandlerHost host)
        {
            _canvas.SetPickable(true);
            RegisterDisposable(Disposable.Create(() => _canvas.SetPickable(false)));
        }
    }

    /// <summary>Shows its cursor over the canvas while the state is active.</summary>
    public sealed class CursorBehavior : Behavior
    {
        private readonly ICursorStack _cursorStack;
        private readonly Cursor _cursor;

        public CursorBehavior(IEventHandlerHost host, ICursorStack cursorStack, Cursor cursor)
            : base(host)
        {
            _cursorStack = cursorStack;
            _cursor = cursor;
        }

        protected internal override void Activate(IEventHandlerHost host)
        {
            RegisterDisposable(_cursorStack.Push(_cursor));
        }
    }

    /// <summary>Inserts a node where the left button is clicked (without Ctrl), through the strategy.</summary>
    public sealed class InsertNodeBehavior : Behavior
    {
        private readonly IKeyboardWrapper _keyboard;
        private readonly IInsertNodeStrategy _strategy;

        public InsertNodeBehavior(IEventHandlerHost host, IModuleStateManager stateManager, IKeyboardWrapper keyboard, IInsertNodeStrategy strategy)
            : base(host)
        {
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
            translator.Install(new ClickInteraction(info => _strategy.Execute(info)));
        }
    }

    /// <summary>Opens the item under the mouse for editing on a plain left double-click.</summary>
    public sealed class EditBehavior : Behavior
    {
        private readonly IKeyboardWrapper _keyboard;
        private readonly IEditStrategy _strategy;

        public EditBehavior(IEventHandlerHost host, IKeyboardWrapper keyboard, IEditStrategy strategy)
            : base(host)
        {
            _keyboard = keyboard;
            _strategy = strategy;
        }

        protected internal override void Activate(IEventHandlerHost host)
        {
            RegisterDisposable(host.MouseDown.Subscribe(Observer.Create<IMousePressEventInfo>(OnMouseDown)));
        }

        private void OnMouseDown(IMousePressEventInfo info)
        {
            if (!info.IsDoubleClick || info.Button != MouseButton.Left || _keyboard.IsKeyDown(Key.LeftCtrl) || _keyboard.IsKeyDown(Key.RightCtrl))
            {
                return;
            }
            var item = info.PickedItems.FirstOrDefault();
            if (item != null)
            {
                _strategy.Edit(item.ItemId);
            }
        }
    }
}
