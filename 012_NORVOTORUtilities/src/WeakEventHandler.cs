using System;

namespace NORVOTOR.Utilities
{
    /// <summary>
    /// Forwards an event to an instance method of T without keeping the instance alive; once the
    /// instance is collected, the next event unregisters the handler through the callback.
    /// </summary>
    public class WeakEventHandler<T, E> : IWeakEventHandler<E> where T : class where E : EventArgs
    {
        private delegate void OpenEventHandler(T target, object sender, E e);

        private readonly WeakReference _target;
        private readonly OpenEventHandler _openHandler;
        private readonly EventHandler<E> _handler;
        private UnregisterCallback<E> _unregister;

        public WeakEventHandler(EventHandler<E> eventHandler, UnregisterCallback<E> unregister)
        {
            _target = new WeakReference(eventHandler.Target);
            _openHandler = (OpenEventHandler)Delegate.CreateDelegate(typeof(OpenEventHandler), null, eventHandler.Method);
            _handler = Invoke;
            _unregister = unregister;
        }

        public EventHandler<E> Handler
        {
            get { return _handler; }
        }

        public EventHandler<E> Register(UnregisterCallback<E> unregister)
        {
            _unregister = unregister;
            return _handler;
        }

        public void Unregister()
        {
            if (_unregister != null)
            {
                _unregister(_handler);
                _unregister = null;
            }
        }

        private void Invoke(object sender, E e)
        {
            T target = (T)_target.Target;
            if (target != null)
                _openHandler(target, sender, e);
            else
                Unregister();
        }
    }
}
