using System;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain.Export;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Calls the handler each time the well import service reports an import as finished, while the
    /// subscription is active; disposing it detaches the handler.
    /// </summary>
    public class WellImportFinishedSubscription : EventSubscription<IWellImportService, EventHandler<WellImporter.Status>>
    {
        public WellImportFinishedSubscription(IWellImportService eventPublisher, EventHandler<WellImporter.Status> eventHandler)
            : base(eventPublisher, eventHandler, (publisher, handler) => publisher.WellImportFinished -= handler)
        {
            EventPublisher.WellImportFinished += OnWellImportFinished;
        }

        private void OnWellImportFinished(object sender, WellImporter.Status e)
        {
            if (IsActive)
            {
                SubscriberDelegate(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                DisposeAction(EventPublisher, OnWellImportFinished);
            }

            base.Dispose(disposing);
        }
    }
}
