/*
 * Carries the catalog entities touched by a change to CatalogChanged handlers, copying them at
 * construction into its own list and exposing them only through a read-only wrapper.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Catalogs
{
    public class CatalogDataChangedEventArgs : EventArgs
    {
        private readonly List<ICatalogEntity> affectedEntities = new List<ICatalogEntity>();

        public CatalogDataChangedEventArgs(IEnumerable<ICatalogEntity> entities)
        {
            affectedEntities.AddRange(entities);
        }

        public IEnumerable<ICatalogEntity> AffectedEntities
        {
            get { return affectedEntities.AsReadOnly(); }
        }
    }
}
