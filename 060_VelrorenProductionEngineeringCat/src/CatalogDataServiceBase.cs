/*
 * Provides the shared bookkeeping for catalog services: Save and Delete record the entity in a
 * locked list, and nested event scopes batch those records into one CatalogChanged event. A
 * counter updated with Interlocked tracks scope depth, and opening the outermost scope clears the
 * list. The DisposeAction returned by each scope wraps FireCatalogChanged, which decrements the
 * counter and raises the event only when the counter reaches zero. Queries, type support and Name
 * are left to subclasses.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Catalogs
{
    public abstract class CatalogDataServiceBase : ICatalogDataService, ICatalogChangedPublisher
    {
        private readonly List<ICatalogEntity> afftectedEntities = new List<ICatalogEntity>();
        /// <summary>
        /// Number of open event scopes; zero means none is open.
        /// </summary>
        private int scopeCount;

        #region ICatalogDataService Members

        public abstract IEnumerable<T> Get<T>(bool includeForwardNavigationProperties = false)
            where T : class;

        public abstract IEnumerable<T> Get<T>(bool includeForwardNavigationProperties, bool includeBackwardNavigationProperties)
            where T : class;

        public abstract IEnumerable<T> Get<T>(Expression<Func<T, bool>> predicate, bool includeForwardNavigationProperties = false)
            where T : class;

        public abstract IEnumerable<T> Get<T>(Expression<Func<T, bool>> predicate, bool includeForwardNavigationProperties, bool includeBackwardNavigationProperties)
            where T : class;

        public abstract bool Any<T>(Expression<Func<T, bool>> predicate) where T : class;

        /// <summary>
        /// Records the entity only; subclasses do the actual write and call this afterwards.
        /// </summary>
        public virtual void Save<T>(T entity) where T : class, ICatalogEntity
        {
            AddAffectedEntity(entity);
        }

        public virtual void Delete<T>(T entity) where T : class, ICatalogEntity
        {
            AddAffectedEntity(entity);
        }

        public event EventHandler<CatalogDataChangedEventArgs> CatalogChanged;

        public IDisposable NewEventScope()
        {
            if (Interlocked.Increment(ref scopeCount) == 1)
            {
                // Only the outermost scope clears, so entities recorded before it opened,
                // including those saved outside any scope, never reach an event.
                ClearAffectedEntities();
            }
            return new DisposeAction(FireCatalogChanged);
        }

        public IDisposable NewEventScopeWithEntity(ICatalogEntity entity)
        {
            if (Interlocked.Increment(ref scopeCount) == 1)
            {
                ClearAffectedEntities();
            }
            AddAffectedEntity(entity);
            return new DisposeAction(FireCatalogChanged);
        }

        public abstract bool IsTypeSupported<T>()
            where T : class;

        public abstract bool IsReadOnly<T>()
            where T : class;

        public abstract string Name { get; }

        #endregion

        protected void AddAffectedEntity(ICatalogEntity entity)
        {
            lock (afftectedEntities)
            {
                afftectedEntities.Add(entity);
            }
        }


        /// <summary>
        /// Fires the CatalogChanged event when the outermost scope ends.
        /// </summary>
        private void FireCatalogChanged()
        {
            // Example: opening two nested scopes brings the count to 2; ending the inner one drops
            // it to 1 and returns here, and ending the outer one drops it to 0 and fires once for
            // both.
            if (Interlocked.Decrement(ref scopeCount) != 0)
            {
                return;
            }

            lock (afftectedEntities)
            {
                // Handlers run while the lock is held, so other threads adding entities wait until
                // they return; with no subscribers the list is kept until the next outermost scope
                // clears it.
                if (CatalogChanged != null && afftectedEntities.Any())
                {
                    CatalogChanged(this, new CatalogDataChangedEventArgs(afftectedEntities));
                    ClearAffectedEntities();
                }
            }
        }

        /// <summary>
        /// Clears all temporary data.
        /// </summary>
        private void ClearAffectedEntities()
        {
            lock (afftectedEntities)
            {
                afftectedEntities.Clear();
            }
        }
    }
}
