/*
 * Gives a mutable property-graph interface over an immutable graph held in a single field. Reads,
 * including the explicitly implemented read-only dictionary members, forward to whatever graph the
 * field holds at that moment. Each Set or Overwrite stores the graph returned by the call back
 * into the field, so a graph obtained earlier from AsImmutable is not reassigned by later writes.
 */
using System.Collections;
using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal class PropertyGraph : IPropertyGraph
    {
        /// <summary>
        /// Starts as an empty graph and is reassigned on every write.
        /// </summary>
        private IImmutablePropertyGraph _graph = new ImmutablePropertyGraph();

        public IImmutablePropertyGraph AsImmutable() => _graph;

        IEnumerable<Id> IReadOnlyDictionary<Id, IImmutablePropertyBag>.Keys => _graph.Keys;

        IEnumerable<IImmutablePropertyBag> IReadOnlyDictionary<Id, IImmutablePropertyBag>.Values => _graph.Values;

        int IReadOnlyCollection<KeyValuePair<Id, IImmutablePropertyBag>>.Count => _graph.Count;

        IImmutablePropertyBag IReadOnlyDictionary<Id, IImmutablePropertyBag>.this[Id key] => _graph[key];

        bool IReadOnlyDictionary<Id, IImmutablePropertyBag>.ContainsKey(Id key) => _graph.ContainsKey(key);

        public bool Get<T>(Id id, Property<T> property, out T  value) => _graph.Get(id, property, out value);

        public IReadOnlyPropertyBag Get(Id id) => _graph.Get(id);

        bool IReadOnlyDictionary<Id, IImmutablePropertyBag>.TryGetValue(Id key, out IImmutablePropertyBag value) => _graph.TryGetValue(key, out value);

        IEnumerator IEnumerable.GetEnumerator() => _graph.GetEnumerator();

        IEnumerator<KeyValuePair<Id, IImmutablePropertyBag>> IEnumerable<KeyValuePair<Id, IImmutablePropertyBag>>.GetEnumerator() => _graph.GetEnumerator();

        /// <summary>
        /// Storing the returned graph is what makes the change visible to later reads; calling Set
        /// without the assignment would have no effect here.
        /// </summary>
        public void Set<T>(Id id, Property<T> property, T value) => _graph = _graph.Set(id, property, value);

        public void Overwrite(IReadOnlyDictionary<Id, IImmutablePropertyBag> changes) => _graph = _graph.Overwrite(changes);

        public void Overwrite(Id id, IEnumerable<KeyValuePair<IProperty, PropertyValue>> properties) => _graph = _graph.Overwrite(id, properties);

    }
}
