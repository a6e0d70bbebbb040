using System;
using System.Windows;

namespace Velroren.Production.Engineering.Common.Events
{
    /// <summary>
    /// A listener for a weak event manager that hands each event of its type to a handler, so the
    /// source does not keep the listener's owner alive.
    /// </summary>
    public class WeakEventListener<TEventArgs> : IWeakEventListener where TEventArgs : EventArgs
    {
        private readonly EventHandler<TEventArgs> _handler;

        public WeakEventListener(EventHandler<TEventArgs> handler)
        {
            _handler = handler ?? throw new ArgumentNullException(nameof(handler));
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (!(e is TEventArgs args))
                return false;
            _handler(sender, args);
            return true;
        }
    }
}
