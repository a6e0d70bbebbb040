/*
 * Attaches an EventHandler to the CatalogChanged event of an ICatalogChangedPublisher through the
 * StandardEventSubscription base, which receives the publisher, the handler, and lambdas that add
 * and remove it.
 */
using System;

using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Views.Catalog
{
  using Velroren.Production.Engineering.Catalogs;

  public class CatalogChangedSubscription : StandardEventSubscription<ICatalogChangedPublisher, CatalogDataChangedEventArgs>
  {
    public CatalogChangedSubscription(
      ICatalogChangedPublisher eventPublisher,
      EventHandler<CatalogDataChangedEventArgs> eventHandler)
      : base(eventPublisher, eventHandler, (importer, handler) => importer.CatalogChanged += handler, (importer, handler) => importer.CatalogChanged -= handler, true)
    {
    }
  }
}
