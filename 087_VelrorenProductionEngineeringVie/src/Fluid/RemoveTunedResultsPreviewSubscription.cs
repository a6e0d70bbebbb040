/*
 * Subscribes a handler to FluidFlashResultViewModel's RemoveTunedResultsPreview event through
 * StandardEventSubscription, giving it the attach and detach lambdas and an optional weak-delegate
 * flag.
 */
using System;

using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class RemoveTunedResultsPreviewSubscription : StandardEventSubscription<FluidFlashResultViewModel, EventArgs>
    {
        public RemoveTunedResultsPreviewSubscription(FluidFlashResultViewModel eventPublisher, EventHandler<EventArgs> del, bool useWeakDelegate = false)
            : base(eventPublisher, del, (x, y) => x.RemoveTunedResultsPreview += y, (x, y) => x.RemoveTunedResultsPreview -= y, useWeakDelegate)
        {
        }
    }
}
