/*
 * Exposes a single CatalogChanged event that carries CatalogDataChangedEventArgs to subscribers.
 */
using System;

namespace Velroren.Production.Engineering.Catalogs
{
    public interface ICatalogChangedPublisher
    {
        event EventHandler<CatalogDataChangedEventArgs> CatalogChanged;
    }
}
