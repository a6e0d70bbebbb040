/*
 * Attaches a handler to an IActiveItemNotifier's ActiveItemChanged event and detaches it again,
 * using add and remove lambdas given to the base subscription, optionally through a weak delegate.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using System;

namespace Velroren.Production.Engineering.Views.Well
{
    public class ActiveItemSelectionChangedSubscription : BasicEventSubscription<IActiveItemNotifier>
    {
        public ActiveItemSelectionChangedSubscription(IActiveItemNotifier eventPublisher, EventHandler del, bool useWeakDelegate=false)
            : base(eventPublisher, del, (x, y) => x.ActiveItemChanged += y, (x, y) => x.ActiveItemChanged -= y, useWeakDelegate)
        { } 
    }
}
