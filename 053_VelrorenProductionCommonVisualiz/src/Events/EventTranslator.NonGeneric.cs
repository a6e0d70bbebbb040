/*
 * Base for receivers that also publish to an event handler host. It remembers the dispatcher that
 * installs it and, when disposed, uninstalls itself from that dispatcher.
 */
using Velroren.Production.Common.Visualization.Drawing.Events;

namespace Velroren.Production.Common.Visualization.Drawing.Impl.Events
{
    abstract class EventTranslator : EventReceiver, IDispatchedEventTranslator
    {
        private IEventDispatcher _dispatcher;
        private bool _isDisposed;

        public abstract void Publish(IEventHandlerHostInternal eventHandlerHost);

        ~EventTranslator()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        public override void Install(IEventDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        protected virtual void Dispose(bool isDisposing)
        {
            // This is skipped on the finalizer path and when the translator was never installed. A
            // second Dispose finds _isDisposed set and does nothing.
            if (!_isDisposed && isDisposing && _dispatcher != null)
            {
                _dispatcher.Uninstall(this);
            }
            _isDisposed = true;
        }
    }
}
