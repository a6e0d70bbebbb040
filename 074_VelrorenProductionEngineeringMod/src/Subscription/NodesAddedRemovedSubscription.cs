/*
 * Ties a handler to an INodesAddedRemovedService's NodesAddedRemoved event, forwarding raised
 * events only while the subscription is active and detaching on dispose.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    public class NodesAddedRemovedSubscription : EventSubscription<INodesAddedRemovedService, EventHandler<NodesAddedRemovedEventArgs>>
    {
        public NodesAddedRemovedSubscription(INodesAddedRemovedService publisher, EventHandler<NodesAddedRemovedEventArgs> eventHandler) : base(publisher, eventHandler, (x,y)=>x.NodesAddedRemoved -= y)
        {
            publisher.NodesAddedRemoved += Fire;
        }
        public void Fire(object sender, NodesAddedRemovedEventArgs s)
        {
            if (this.IsActive)
            {
                this.SubscriberDelegate(sender, s);
            }
        }
        /// <summary>
        /// Fire is passed as a fresh delegate, but delegates compare by target and method, so this
        /// removes the one added in the constructor; the IsDisposed check stops a repeat.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(DisposeAction != null && this.EventPublisher != null && !this.IsDisposed)
            {
                DisposeAction(EventPublisher, Fire);
            }
            base.Dispose(disposing);
        }
    }
}
