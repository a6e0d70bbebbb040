using Velroren.Production.Common.Visualization.Drawing.Events;

namespace Velroren.Production.Common.Visualization.Drawing.Impl.Events
{
    /// <summary>
    /// Turns a mouse press into a click or a drag. A press released where it went down is a click:
    /// its translator is published, then committed with the release. A press that moves first is a
    /// drag: its translator is published and installed on the dispatcher, so it follows the moves
    /// and commits on the release.
    /// </summary>
    internal sealed class MouseEventReceiver : EventReceiver
    {
        private readonly IEventDispatcher _dispatcher;
        private readonly IEventHandlerHostInternal _host;
        private IMousePressEventInfo _press;
        private MouseDragEventTranslator _drag;

        public MouseEventReceiver(IEventDispatcher dispatcher, IEventHandlerHostInternal host)
        {
            _dispatcher = dispatcher;
            _host = host;
        }

        public override void OnMouseButtonDown(IMousePressEventInfo args)
        {
            if (_press == null)
                _press = args;
        }

        public override void OnMouseMove(IMouseEventInfo args)
        {
            if (_press == null || _drag != null || args.ScreenPosition == _press.ScreenPosition)
                return;

            _drag = new MouseDragEventTranslator(_press);
            _dispatcher.Install(_drag);
            _drag.Publish(_host);
            _drag.OnMouseMove(args);
        }

        public override void OnMouseButtonUp(IMouseButtonEventInfo args)
        {
            if (_press == null || args.Button != _press.Button)
                return;

            if (_drag == null)
            {
                using (var click = new MouseClickEventTranslator(_press))
                {
                    click.Publish(_host);
                    click.Commit(args);
                }
            }

            // The drag translator gets this release from the dispatcher itself and then leaves.
            _press = null;
            _drag = null;
        }
    }

    internal sealed class MouseClickEventTranslator : EventTranslator<IMouseClickInteraction>, IMouseClickEventTranslator
    {
        public MouseClickEventTranslator(IMousePressEventInfo start)
        {
            Start = start;
        }

        public IMousePressEventInfo Start { get; }

        public override void Publish(IEventHandlerHostInternal eventHandlerHost)
        {
            eventHandlerHost.PublishMouseButtonBeginClick(this);
        }

        protected override void OnInstalled(IMouseClickInteraction interaction)
        {
            interaction.Start(Start);
        }

        public void Commit(IMouseButtonEventInfo finish)
        {
            Apply(interaction => interaction.Commit(finish));
        }
    }

    internal sealed class MouseDragEventTranslator : EventTranslator<IMouseDragInteraction>, IMouseDragEventTranslator
    {
        public MouseDragEventTranslator(IMousePressEventInfo start)
        {
            Start = start;
        }

        public IMousePressEventInfo Start { get; }

        public override void Publish(IEventHandlerHostInternal eventHandlerHost)
        {
            eventHandlerHost.PublishMouseButtonBeginDrag(this);
        }

        protected override void OnInstalled(IMouseDragInteraction interaction)
        {
            interaction.Start(Start);
        }

        public override void OnMouseMove(IMouseEventInfo args)
        {
            Apply(interaction => interaction.Move(args));
        }

        public override void OnMouseButtonUp(IMouseButtonEventInfo args)
        {
            if (args.Button != Start.Button)
                return;

            Apply(interaction => interaction.Commit(args));
            Dispose();
        }
    }
}
