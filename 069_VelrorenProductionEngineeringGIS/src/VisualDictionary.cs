/*
 * Keeps two two-way maps. One pairs equipment durable ids with their visual ids, and the other
 * pairs equipment durable ids with their annotation visual ids. All four concurrent dictionaries
 * are created once in the constructor and handed by reference to every VisualTransaction built
 * here. Transactions write to them and this class only reads, so lookups see a transaction's edits
 * as soon as they are made, whether or not it later commits.
 */
using System.Linq;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork
{
    public class VisualDictionary : IVisualDictionary
    {
        private readonly IDictionary<DurableId, Id> _durableIdToIdDictionary;
        private readonly IDictionary<Id, DurableId> _idToDurableIdDictionary;
        /// <summary>
        /// Keyed by equipment durable id, valued by that equipment's annotation visual id;
        /// VisualTransaction receives it as its equipment-to-annotation map.
        /// </summary>
        private readonly IDictionary<DurableId, Id> _durableIdAnnotationIdToIdDictionary;
        private readonly IDictionary<Id, DurableId> _idToDurableIdAnnotationDictionary;
        private readonly IVisualHost _model;

        public VisualDictionary(IVisualHost model)
        {
            _model = model;
            _durableIdToIdDictionary = new ConcurrentDictionary<DurableId, Id>();
            _idToDurableIdDictionary = new ConcurrentDictionary<Id, DurableId>();
            _durableIdAnnotationIdToIdDictionary = new ConcurrentDictionary<DurableId, Id>();
            _idToDurableIdAnnotationDictionary = new ConcurrentDictionary<Id, DurableId>();
        }

        /// <summary>
        /// Only equipment mappings count, so a dictionary holding nothing but annotation mappings
        /// reports false.
        /// </summary>
        public bool HasItems => _durableIdToIdDictionary.Any();

        public bool TryGetDurableId(Id id, out DurableId durableId)
        {
            return TryGet(_idToDurableIdDictionary, id, out durableId);
        }

        public bool TryGetVizId(DurableId durableId, out Id id)
        {
            return TryGet(_durableIdToIdDictionary, durableId, out id);
        }

        /// <summary>
        /// Looks in the equipment map first, then in the annotation map.
        /// </summary>
        public bool TryGetAnyDurableId(Id id, out DurableId durableId)
        {
            // The out value comes from whichever map matched first, and the result does not say
            // which one it was.
            return TryGetDurableId(id, out durableId) || TryGet(_idToDurableIdAnnotationDictionary, id, out durableId);
        }

        /// <summary>
        /// Only the annotation map is consulted; the equipment map is never tried.
        /// </summary>
        public bool TryGetEquipmentDurableIdByAnnotationId(Id id, out DurableId durableId)
        {
            if (_idToDurableIdAnnotationDictionary.ContainsKey(id))
            {
                durableId = _idToDurableIdAnnotationDictionary[id];
                return true;
            }
            durableId = null;
            return false;
        }

        /// <summary>
        /// ConcurrentDictionary.Keys returns a snapshot, so later adds or removals do not appear in
        /// the returned collection.
        /// </summary>
        public IEnumerable<Id> GetAnnotationIds()
        {
            return _idToDurableIdAnnotationDictionary.Keys;
        }

        /// <summary>
        /// Lazy: nothing is looked up until enumeration. An unmapped durable id yields default(Id),
        /// so the output keeps the input's count and order.
        /// </summary>
        public IEnumerable<Id> TryGetVizIds(IEnumerable<DurableId> durableIds)
        {
            foreach (var durableId in durableIds)
            {
                TryGetVizId(durableId, out var id);
                yield return id;
            }
        }

        /// <summary>
        /// commitSynchronously defaults to false, so Dispose on this transaction starts the commit
        /// without waiting for it.
        /// </summary>
        public IVisualTransaction CreateVisualTransaction()
        {
            return new VisualTransaction(_model, _durableIdToIdDictionary, _idToDurableIdDictionary, _durableIdAnnotationIdToIdDictionary, _idToDurableIdAnnotationDictionary);
        }

        public IVisualTransaction CreateVisualTransaction(bool commitSynchronously)
        {
            return new VisualTransaction(_model, _durableIdToIdDictionary, _idToDurableIdDictionary, _durableIdAnnotationIdToIdDictionary, _idToDurableIdAnnotationDictionary, commitSynchronously);
        }

        /// <summary>
        /// Returns the live map rather than a copy, so writes through it change what lookups and
        /// later transactions see.
        /// </summary>
        public IDictionary<Id, DurableId> GetVizIdDictionary()
        {
            return _idToDurableIdDictionary;
        }

        public IDictionary<DurableId, Id> GetDurableIdDictionary()
        {
            return _durableIdToIdDictionary;
        }

        /// <summary>
        /// The two overloads differ only by key type. This one yields null when the key is absent,
        /// and the other yields default(Id).
        /// </summary>
        private static bool TryGet(IDictionary<Id, DurableId> dictionary, Id id, out DurableId durableId)
        {
            if (dictionary.ContainsKey(id))
            {
                durableId = dictionary[id];
                return true;
            }
            durableId = null;
            return false;
        }

        private static bool TryGet(IDictionary<DurableId, Id> dictionary, DurableId durableId, out Id id)
        {
            if (dictionary.ContainsKey(durableId))
            {
                id = dictionary[durableId];
                return true;
            }
            id = default(Id);
            return false;
        }
    }
}
