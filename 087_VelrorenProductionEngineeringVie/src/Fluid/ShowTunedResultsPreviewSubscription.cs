/*
 * Subscribes a handler to FluidFlashResultViewModel's ShowTunedResultsPreview event through
 * StandardEventSubscription, giving it the attach and detach lambdas and an optional weak-delegate
 * flag.
 */
using System;

using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class ShowTunedResultsPreviewSubscription : StandardEventSubscription<FluidFlashResultViewModel, EventArgs>
    {
        public ShowTunedResultsPreviewSubscription(FluidFlashResultViewModel eventPublisher, EventHandler<EventArgs> del, bool useWeakDelegate = false)
            : base(eventPublisher, del, (x, y) => x.ShowTunedResultsPreview += y, (x, y) => x.ShowTunedResultsPreview -= y, useWeakDelegate)
        {
        }
    }
}
