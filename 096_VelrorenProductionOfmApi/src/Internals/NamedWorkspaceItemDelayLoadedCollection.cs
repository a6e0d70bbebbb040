using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.Serialization;

namespace Velroren.Production.Ofm.Api.Internals
{
    /// <summary>
    /// A named item collection that will load its data lazily.
    /// </summary>
    /// <typeparam name="T">The type of the items in the collection.</typeparam>
    [DataContract]
    internal class NamedWorkspaceItemDelayLoadedCollection<T> : INamedWorkspaceItemReadOnlyCollection<T>, IAdd<T>, IRemoveByName, ICanInitializeIfNeeded where T : NamedWorkspaceItem
    {
        private Action<WorkspaceItemType, string, ChangeAction> _notifyAction;

        /// <summary>
        /// The actual cache of our items.
        /// </summary>
        [DataMember()]
        protected Dictionary<string, T> cache;

        /// <summary>
        /// Create a collection that has no DataLoader (empty collection).
        /// </summary>
        public NamedWorkspaceItemDelayLoadedCollection() { }

        private object _lockObject = new object();

        /// <summary>
        /// Creates a new named item collection.
        /// </summary>
        /// <param name="dataLoader">An action that loads the data.</param>
        /// <param name="notifyAction">An optional callback </param>
        public NamedWorkspaceItemDelayLoadedCollection(Action<IAdd<T>> dataLoader, Action<WorkspaceItemType, string, ChangeAction> notifyAction = null)
        {
            DataLoader = dataLoader;
            _notifyAction = notifyAction;
        }

        /// <summary>
        /// Removes the current cache, meaning that the next access will re-trigger a full load of the data.
        /// </summary>
        public void ResetCache()
        {
            cache = null;
            Notify(ChangeAction.Reset);
        }

        private volatile bool _isLoading = false;
        private void Notify(ChangeAction changeAction)
        {
            // Notifications are suppressed while the loader is filling the cache, so the initial
            // load does not raise one Added per item.
            if (!_isLoading && _notifyAction != null)
            {
                WorkspaceItemType itemType = WorkspaceItem.WorkspaceItemTypeForType(typeof(T));
                // The notification name is a backslash followed by the item type name.
                _notifyAction(itemType, @"\" + itemType.ToString(), changeAction);
            }
        }

        /// <summary>
        /// Gets the item with the given name.
        /// </summary>
        /// <param name="uniqueName">The name of the item to get.</param>
        /// <returns>The item with the given unique name or null, not found.</returns>
        public virtual T this[string uniqueName]
        {
            get
            {
                // An unknown name returns null, not an exception. A null name throws from the
                // dictionary, unlike GetItemOrDefault.
                InitializeIfNeeded();
                if (!cache.ContainsKey(uniqueName)) return null;
                return cache[uniqueName];
            }
        }

        public T GetItemOrDefault(string uniqueName)
        {
            InitializeIfNeeded();
            // Loads before checking for null, so even a null lookup triggers the initial load.
            if (uniqueName == null) return null;
            T item;
            cache.TryGetValue(uniqueName, out item);
            return item;
        }

        public virtual bool IsCached { get { return cache != null; } }
        /// <summary>
        /// The number of items in the collection.
        /// </summary>
        public virtual int Count
        {
            get
            {
                InitializeIfNeeded();
                return cache.Count;
            }
        }

        /// <summary>
        /// Gets the item at the given index.
        /// </summary>
        /// <param name="index">The index of the item to get.</param>
        /// <returns>The item.</returns>
        public virtual T this[int index]
        {
            get
            {
                InitializeIfNeeded();
                // The index is clamped to the valid range: -5 gives the first item and 99 of 3
                // items gives the last. An empty cache still throws from ElementAt.
                int i = Math.Max(0, Math.Min(index, cache.Values.Count - 1));
                return cache.Values.ElementAt(i);
            }
        }

        /// <summary>
        /// Get a new enumerator for the collection.
        /// </summary>
        /// <returns>The enumerator.</returns>
        public virtual IEnumerator<T> GetEnumerator()
        {
            Contract.Ensures(Contract.Result<IEnumerator<T>>() != null);
            InitializeIfNeeded();
            // Dictionary value order follows insertion, so this matches the order the loader added
            // items in.
            var enumerator = cache == null ? null : (IEnumerator<T>)(cache.Values.GetEnumerator());
            return enumerator;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            Contract.Ensures(Contract.Result<IEnumerator>() != null);
            var enumerator = GetEnumerator();
            return enumerator;
        }

        void IAdd<T>.Add(T item)
        {
            // Adds and removes are ignored until the cache has been loaded. The next load reads
            // the source, so it picks the change up. A duplicate unique name throws.
            if (cache == null) return;
            cache.Add(item.UniqueName, item);
            Notify(ChangeAction.Added);
        }

        void IRemoveByName.Remove(string itemName)
        {
            if (cache == null) return;
            cache.Remove(itemName);
            Notify(ChangeAction.Removed);
        }
        
        /// <summary>
        /// This core method is the central point of data loading in the NamedWorkspaceItemDelayloadedCollection class, it
        /// is called from all public methods as required and can also be called explicitly if needed.
        /// 
        /// It creates and empty cache (which marks the collection as no longer 'dirty') to avoid repeated calls should the 
        /// underlying LoadData also require the items via an LGC.
        /// 
        /// It calls the DataLoader (if it is set, the default collection has no loader) and passes 'this' as IAdd interface.
        /// </summary>
        protected virtual void LoadData()
        {
            lock (_lockObject)
            {
                // The flag is cleared only if the loader returns. An exception from the loader
                // leaves notifications suppressed and keeps the half-filled cache.
                if (cache == null)
                {
                    _isLoading = true;
                    // The empty cache is assigned before the loader runs, so re-entrant reads
                    // during loading see it and do not recurse. Names compare case-insensitively
                    // in the current culture.
                    cache = new Dictionary<string, T>(StringComparer.CurrentCultureIgnoreCase);
                    if (DataLoader != null)
                    {
                        // Pass in 'this(T)' as the type of instantiator
                        DataLoader(this);
                    }
                    _isLoading = false;
                }
            }
        }

        /// <summary>
        /// The action to be called when we need to load the data.
        /// </summary>
        private Action<IAdd<T>> DataLoader { get; set; }

        internal void RebuildIfNeeded()
        {
            // Does nothing when the cache was never loaded; there is nothing stale to invalidate.
            if (cache == null) return;
            foreach (var item in cache)
            {
                // Old instances are marked stale before the reload, so holders of them can detect
                // that they must look the item up again.
                item.Value.CanBeUsed = false;
            }
            this.cache = null;
            LoadData();
            Notify(ChangeAction.Reset);
        }

        public void InitializeIfNeeded()
        {
            if (cache == null || _isLoading) LoadData();
        }
    }
}
