/*
 * Keeps an in-memory cache of type well results keyed by their identifier's Key, shared through
 * one lazily created instance. InitializeCache loads the results from PluginManagerFacade once and
 * subscribes to its collection-changed event. After that, Add, Remove and Replace notifications
 * are mirrored into the cache through AddResult, RemoveResult and UpdateResult. Readers get every
 * cached result or one by identifier. Clear empties the cache and resets Initialized, so the next
 * InitializeCache call loads again.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.Caching;
using Velroren.Production.Ofm.Common.Models;
using static Velroren.Production.Ofm.Common.OfmServices;

namespace Velroren.Production.Ofm.Charts.Common.DataCache
{
    public class TypeWellResultCache
    {
        #region Private Fields

        /// <summary>
        /// The instance is built on the first read of Instance, not when the class loads.
        /// </summary>
        private static readonly System.Lazy<TypeWellResultCache> Lazy =
            new System.Lazy<TypeWellResultCache>(() => new TypeWellResultCache());

        private readonly ObjectCache ResultCache;

        #endregion

        #region Constructors

        internal TypeWellResultCache()
        {
            this.ResultCache = new MemoryCache("TypeWellCache");
        }

        #endregion

        #region Public Properties

        public static TypeWellResultCache Instance
        {
            get { return Lazy.Value; }
        }
        #endregion

        #region Public Members
        public void Clear()
        {
            // ToList takes a snapshot first, so removing entries does not alter the sequence being
            // enumerated.
            foreach (var r in ResultCache.ToList())
            {
                ResultCache.Remove(r.Key);
            }
            Initialized = false;

        }
        public void RemoveResult(TypeWellIdentifier identifier)
        {
            ResultCache.Remove(identifier.Key);
        }
        public void AddResult(TypeWellResult result)
        {
            // A result whose key is already cached is skipped, and the existing entry stays.
            if (ResultCache.All(x => x.Key != result.Identifier.Key))
            {
                ResultCache.Add(result.Identifier.Key, result, null);
            }
        }
        public void UpdateResult(TypeWellResult newResult, TypeWellIdentifier oldIdentifier)
        {
            // The old key is removed first, so a replacement with an unchanged key is not skipped
            // as a duplicate by AddResult.
            ResultCache.Remove(oldIdentifier.Key);
            AddResult(newResult);
        }
        public static bool Initialized = false;
        public void InitializeCache()
        {
            if (Initialized) return;
            foreach (var r in PluginManagerFacade.GetTypeWellResults(false))
            {
                // Set overwrites any entry with the same key, unlike AddResult.
                ResultCache.Set(r.Identifier.Key, r, null);
            }

            PluginManagerFacade.TypeWellResultsCollectionChanged += PluginManagerFacade_TypeWellResultCollectionChanged;

            Initialized = true;
        }

        private void PluginManagerFacade_TypeWellResultCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Only the first item of each notification is handled, and other actions such
                    // as Reset or Move change nothing.
                    this.AddResult(e.NewItems[0] as TypeWellResult);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    this.RemoveResult(e.OldItems[0] as TypeWellIdentifier);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    this.UpdateResult(e.NewItems[0] as TypeWellResult, e.OldItems[0] as TypeWellIdentifier);
                    break;
            }
        }

        public System.Collections.Generic.IList<TypeWellResult> GetTypeWellResults()
        {
            return ResultCache.Where(x => x.Value is TypeWellResult).Select(x => x.Value as TypeWellResult).ToList();
        }

        public TypeWellResult GetTypeWellResult(TypeWellIdentifier identifier)
        {
            // With no matching key, FirstOrDefault yields a default pair whose Value is null, so
            // null is returned.
            return
                ResultCache.FirstOrDefault(
                    x => x.Key == identifier.Key).Value as TypeWellResult;
        }
        #endregion
    }
}
