/*
 * Subscribes a handler to an INotifyPropertyChanged publisher through an intermediate subscription
 * delegate. That delegate calls Fire, and Fire calls the handler only while the subscription is
 * active. Dispose detaches the same intermediate handler.
 */
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    public class NotifyPropertyChangedSubscription : EventSubscription<INotifyPropertyChanged, PropertyChangedEventHandler>, ISubscription<PropertyChangedEventArgs>
    {
        protected readonly ISubscriptionDelegate<PropertyChangedEventArgs> SubscriptionDelegate;

        public NotifyPropertyChangedSubscription(INotifyPropertyChanged eventPublisher, PropertyChangedEventHandler del, bool useWeakDelegate = false) : base(eventPublisher, del, (x, y)=> x.PropertyChanged -= y) 
        {
            // With the weak option, the publisher reaches this subscription only through a weak
            // reference, so it can be collected once nothing else references it, and events are
            // then dropped. The strong option keeps it alive as long as the publisher lives.
            if (useWeakDelegate)
            {
                this.SubscriptionDelegate = new WeakSubscriptionDelegate<PropertyChangedEventArgs>(this);
            }
            else
            {
                this.SubscriptionDelegate = new StrongSubscriptionDelegate<PropertyChangedEventArgs>(this);
            }
            eventPublisher.PropertyChanged += SubscriptionDelegate.Handler;
        }
        
        public void Fire(object sender, PropertyChangedEventArgs e)
        {
            if (IsActive)
            {
                this.SubscriberDelegate(sender, e);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if(DisposeAction != null && this.EventPublisher != null && !this.IsDisposed)
            {
                DisposeAction(EventPublisher, SubscriptionDelegate.Handler);
            }
            base.Dispose(disposing);
        }
    }
}
