/*
 * Contract for queueing presentation updates: added model items, removed items by DurableId, and
 * changed items paired with an IRefreshStrategy, either one at a time or as a batch of tuples.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Desktop.Services.Presentation.RefreshStrategy;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation
{
    internal interface IPresentationQueue
    {
        void QueueAdded<T>(params T[] collection) where T : ModelItem;

        void QueueRemoved(params DurableId[] collection);

        void QueueChanged(DurableId droid, IRefreshStrategy refreshStrategy);

        void QueueChanged(Tuple<DurableId, IRefreshStrategy>[] collection);
    }
}
