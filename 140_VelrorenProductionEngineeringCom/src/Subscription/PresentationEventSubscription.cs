using System;
using System.Linq;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;

namespace Velroren.Production.Engineering.Common.Subscription
{
    /// <summary>
    /// Subscribes a handler to the presentation event service until disposed; with item types,
    /// the handler sees only the presentations of those types (and every completed transaction).
    /// </summary>
    public sealed class PresentationEventSubscription : IDisposable
    {
        private readonly IPresentationEventService service;
        private readonly EventHandler<PresentationEventArgs> handler;
        private readonly ModelItemType[] types;

        public PresentationEventSubscription(IPresentationEventService service, EventHandler<PresentationEventArgs> handler, params ModelItemType[] types)
        {
            this.service = service;
            this.handler = handler;
            this.types = types ?? new ModelItemType[0];
            service.PresentationChanged += OnPresentationChanged;
        }

        public void Dispose()
        {
            service.PresentationChanged -= OnPresentationChanged;
        }

        private void OnPresentationChanged(object sender, PresentationEventArgs e)
        {
            if (types.Length == 0)
            {
                handler(sender, e);
                return;
            }
            Func<PresentationItemEventInfo, bool> wanted = i => types.Contains(i.Presentation.Type);
            handler(sender, new PresentationEventArgs(e.NewItems.Where(wanted), e.ChangedItems.Where(wanted), e.OldItems.Where(wanted), e.AssociatedTransactions));
        }
    }
}
