using System;
using System.Reactive.Disposables;
using Velroren.Production.Common.Visualization.Drawing;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// A behavior that subscribes to the canvas's events while active: Activate lets the derived
    /// class subscribe, and Deactivate drops every subscription it registered.
    /// </summary>
    public abstract class Behavior : IBehavior
    {
        private readonly IEventHandlerHost _host;
        private readonly CompositeDisposable _subscriptions = new CompositeDisposable();

        protected Behavior(IEventHandlerHost host)
        {
            _host = host;
        }

        public void Activate()
        {
            Activate(_host);
        }

        public void Deactivate()
        {
            _subscriptions.Clear();
        }

        protected internal abstract void Activate(IEventHandlerHost host);

        protected void RegisterDisposable(IDisposable disposable)
        {
            _subscriptions.Add(disposable);
        }
    }
}
