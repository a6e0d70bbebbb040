/*
 * Keeps one view object per Id, plus the pick handles it exposes, in immutable dictionaries that
 * are replaced whole on each change. Replace first drops any entry already stored under the Id,
 * calling Remove on its view object and unmapping its handles. It then stores the new object and
 * indexes its handles both by Id and by picked item. Disposing explicitly removes every stored
 * view object and empties all three maps.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    sealed class RendererCache<TViewObject> : IRendererCache<TViewObject>
        where TViewObject : IRendererViewObject
    {
        private IImmutableDictionary<Id, TViewObject> _primaryViewObjects;
        private IImmutableDictionary<Id, IImmutableList<IPickHandle>> _pickHandlesById;
        /// <summary>
        /// Keyed by each handle's PickableItem; if two handles share an item, SetItem keeps the
        /// last one added, and removing either owner's Id deletes that key.
        /// </summary>
        private IImmutableDictionary<Object, IPickHandle> _pickHandlesByPickedObject;
        private bool _isDisposed;

        public RendererCache()
        {
            _primaryViewObjects = ImmutableDictionary<Id, TViewObject>.Empty;
            _pickHandlesById = ImmutableDictionary<Id, IImmutableList<IPickHandle>>.Empty;
            _pickHandlesByPickedObject = ImmutableDictionary<Object, IPickHandle>.Empty;
        }

        private void Dispose(bool isDisposing)
        {
            if (_isDisposed)
                return;
            
            if (isDisposing)
            {
                // Only explicit Dispose reaches here; the finalizer passes false, so view objects
                // are then left as they are.
                foreach (var renderable in _primaryViewObjects.Values)
                    renderable.Remove();

                _primaryViewObjects = _primaryViewObjects.Clear();
                _pickHandlesById = _pickHandlesById.Clear();
                _pickHandlesByPickedObject = _pickHandlesByPickedObject.Clear();
            }

            _isDisposed = true;
        }

       void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~RendererCache()
        {
            Dispose(false);
        }

        #region IRendererCache implementation
        IEnumerable<TViewObject> IRendererCache<TViewObject>.GetViewObjects()
        {
            return _primaryViewObjects.Values;
        }

        void IRendererCache<TViewObject>.Remove(Id id)
        {
            if (!_primaryViewObjects.TryGetValue(id, out var cacheEntry))
                return;

            // Replace always sets _pickHandlesById and _primaryViewObjects together, so an Id
            // found above also has a handle list here.
            _pickHandlesByPickedObject = _pickHandlesById[id].Aggregate(_pickHandlesByPickedObject,
                (current, handle) => current.Remove(handle.PickableItem));
            _primaryViewObjects = _primaryViewObjects.Remove(id);
            _pickHandlesById = _pickHandlesById.Remove(id);
            cacheEntry.Remove();
        }

        void IRendererCache<TViewObject>.Replace(Id id, TViewObject cacheEntry)
        {
            // If the visual id is already in the cache, it means that a visual update is requested.
            // In such a case, we remove the cache entry and insert the new entry.
            ((IRendererCache<TViewObject>) this).Remove(id);

            _primaryViewObjects = _primaryViewObjects.SetItem(id, cacheEntry);

            // Materialized once so the same handle list feeds the picked-item map and the per-Id
            // list that Remove later reads back.
            var pickHandles = cacheEntry.GetPickHandles().ToImmutableList();
            _pickHandlesByPickedObject = pickHandles.Aggregate(_pickHandlesByPickedObject,
                (currentMap, pickHandle) => currentMap.SetItem(pickHandle.PickableItem, pickHandle));
            _pickHandlesById = _pickHandlesById.SetItem(id, pickHandles);

        }

        bool IRendererCache<TViewObject>.TryGetViewObject(Id id, out TViewObject cacheEntry)
        {
            return _primaryViewObjects.TryGetValue(id, out cacheEntry);
        }

        bool IRendererCache<TViewObject>.TryGetPickHandle(object pickedItem, out IPickHandle cacheEntry)
        {
            return _pickHandlesByPickedObject.TryGetValue(pickedItem, out cacheEntry);
        }
        #endregion
    }
}
