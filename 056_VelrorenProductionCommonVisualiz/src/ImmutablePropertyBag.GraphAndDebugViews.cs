/*
 * Immutable property graph keyed by Id, plus debugger proxies that show graphs and property bags
 * as expandable arrays. Every write on ImmutablePropertyGraph leaves the current instance
 * unchanged and returns a new graph wrapping an updated immutable dictionary, so older graphs stay
 * valid snapshots. The graph's DebuggerTypeProxy points at ImmutablePropertyGraphDebugView, which
 * wraps each bag in an ImmutablePropertyBagDebugView, which in turn wraps each property entry in a
 * PropertyBagEntryDebugView.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
    using Velroren.Production.Common.Visualization.Primitives;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Reflection;

    [ExcludeFromCodeCoverage]
    [DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
    internal class ImmutablePropertyBagDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly IImmutablePropertyBag _bag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PropertyBagEntryDebugView[] _items;

        public ImmutablePropertyBagDebugView(IImmutablePropertyBag bag)
        {
            _bag = bag;
        }

        public Id Id
        {
            get
            {
                return _bag.Id;
            }
        }

        [DebuggerDisplay("KeyValuePair<IProperty,PropertyValue>[{Items.Length,nq}]")]
        public PropertyBagEntryDebugView[] Items
        {
            get
            {
                // Built on first access and cached, so the bag is enumerated once per view
                // instance.
                return _items ?? (_items = _bag.AsEnumerable().Select(kvp => new PropertyBagEntryDebugView(kvp)).ToArray());
            }
        }

        public string GetDebuggerDisplay()
        {
            // Reading Items here also fills the cache; the doubled braces are literal, so a bag
            // with 3 entries shows as "{<id>, Count = 3}".
            return string.Format("{{{0}, Count = {1}}}", Id, Items.Length);
        }

        [ExcludeFromCodeCoverage]
        [DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
        internal class PropertyBagEntryDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly KeyValuePair<IProperty, PropertyValue> _entry;

            public PropertyBagEntryDebugView(KeyValuePair<IProperty, PropertyValue> entry)
            {
                _entry = entry;
            }

            public string GetDebuggerDisplay()
            {
                // Reads the non-public instance field "_name" by reflection on the key's runtime
                // type, rather than a public member of IProperty.
                object key = GetPrivateMember(Key, "_name");
                object value = this.Value.GetValue();
                return string.Format("{0} = {1}", key, value);
            }

            private object GetPrivateMember(object instance, string fieldName)
            {
                return instance.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(instance);
            }

            public IProperty Key
            {
                get { return _entry.Key; }
            }

            public PropertyValue Value
            {
                get { return _entry.Value; }
            }
        }
    }

    [DebuggerTypeProxy(typeof(ImmutablePropertyGraphDebugView))]
    internal sealed class ImmutablePropertyGraph : IImmutablePropertyGraph,  IReadOnlyDictionary<Id, IImmutablePropertyBag>
    {
        private readonly IImmutableDictionary<Id, IImmutablePropertyBag> _propertyBags;

        IEnumerable<Id> IReadOnlyDictionary<Id, IImmutablePropertyBag>.Keys
        {
            get { return _propertyBags.Keys; }
        }

        IEnumerable<IImmutablePropertyBag> IReadOnlyDictionary<Id, IImmutablePropertyBag>.Values
        {
            get { return _propertyBags.Values; }
        }

        IImmutablePropertyBag IReadOnlyDictionary<Id, IImmutablePropertyBag>.this[Id key]
        {
            get { return _propertyBags[key]; }
        }

        int IReadOnlyCollection<KeyValuePair<Id, IImmutablePropertyBag>>.Count
        {
            get { return _propertyBags.Count; }
        }

        public ImmutablePropertyGraph()
        {
            _propertyBags = ImmutableDictionary<Id, IImmutablePropertyBag>.Empty;
        }

        private ImmutablePropertyGraph(IImmutableDictionary<Id, IImmutablePropertyBag> bags)
        {
            _propertyBags = bags;
        }

        bool IReadOnlyDictionary<Id, IImmutablePropertyBag>.ContainsKey(Id key)
        {
            return _propertyBags.ContainsKey(key);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<KeyValuePair<Id, IImmutablePropertyBag>>)this).GetEnumerator();
        }

        IEnumerator<KeyValuePair<Id, IImmutablePropertyBag>> IEnumerable<KeyValuePair<Id, IImmutablePropertyBag>>.GetEnumerator()
        {
            return _propertyBags.GetEnumerator();
        }

        public bool Get<T>(Id id, Property<T> property, out T value)
        {
            IImmutablePropertyBag bag;
            // A missing id and a bag without the property both give false; only a missing id sets
            // value to default here, otherwise the bag decides.
            if (_propertyBags.TryGetValue(id, out bag))
            {
                return bag.Get(property, out value);
            }
            value = default(T);
            return false;
        }

        public IImmutablePropertyBag Get(Id id)
        {
            IImmutablePropertyBag bag;
            ((IReadOnlyDictionary<Id, IImmutablePropertyBag>)this).TryGetValue(id, out bag);
            return bag;
        }

        bool IReadOnlyDictionary<Id, IImmutablePropertyBag>.TryGetValue(Id id, out IImmutablePropertyBag bag)
        {
            return _propertyBags.TryGetValue(id, out bag);
        }

        /// <summary>
        /// Shared by both public Set overloads; an unknown id starts from an empty
        /// ImmutablePropertyBag, so setting a property also creates the node.
        /// </summary>
        private ImmutablePropertyGraph Set(Id id, IProperty property, PropertyValue value)
        {
            IImmutablePropertyBag bag;
            if (!_propertyBags.TryGetValue(id, out bag))
            {
                bag = new ImmutablePropertyBag(id);
            }

            // The bag returned by Set is kept, not the one looked up, and SetItem stores it under
            // id in a new dictionary.
            bag = bag.Set(property, value);
            return new ImmutablePropertyGraph(_propertyBags.SetItem(id, bag));
        }

        public IImmutablePropertyGraph Set<T>(Id id, Property<T> property, T value)
        {
            return this.Set(id, property, new PropertyValue(value));
        }

        public IImmutablePropertyGraph Set(Id id, IEnumerable<KeyValuePair<IProperty, PropertyValue>> properties)
        {
            // Folds over the pairs, each step feeding its new graph to the next, so a property
            // listed twice ends with its last value; an empty sequence returns this graph.
            return properties.Aggregate(this, (graph, pair) => graph.Set(id, pair.Key, pair.Value));
        }

        public IImmutablePropertyGraph Overwrite(IReadOnlyDictionary<Id, IImmutablePropertyBag> graph)
        {
            var bags = _propertyBags;
            foreach (var kvp in graph)
            {
                var id = kvp.Key;
                var value = kvp.Value;
                IImmutablePropertyBag oldValue;
                // Merges per bag: an id already present is combined through the old bag's
                // Overwrite, while a new id takes the incoming bag as it is; ids only in this
                // graph are kept.
                var newValue = bags.TryGetValue(id, out oldValue) ? oldValue.Overwrite(value) : value;
                bags = bags.SetItem(id, newValue);
            }

            return new ImmutablePropertyGraph(bags);
        }

        public IImmutablePropertyGraph Overwrite(Id id, IEnumerable<KeyValuePair<IProperty, PropertyValue>> properties)
        {
            // Unlike Set, this replaces the whole bag, so properties of id that are not in
            // properties are dropped.
            return new ImmutablePropertyGraph(_propertyBags.SetItem(id, new ImmutablePropertyBag(id, properties)));
        }

        public IImmutablePropertyGraph Remove(Id id)
        {
            // Removing an unknown id still yields a new graph with the same entries.
            return new ImmutablePropertyGraph(_propertyBags.Remove(id));
        }
    }

    [ExcludeFromCodeCoverage]
    internal class ImmutablePropertyGraphDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ImmutablePropertyGraph _graph;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ImmutablePropertyBagDebugView[] _items;

        public ImmutablePropertyGraphDebugView(ImmutablePropertyGraph graph)
        {
            _graph = graph;
        }

        [DebuggerDisplay("IImmutablePropertyBag[{Items.Length,nq}]")]
        public ImmutablePropertyBagDebugView[] Items
        {
            get
            {
                // Keys are dropped because each bag view shows its own Id; the array is built once
                // and cached.
                return _items ?? (_items = _graph.AsEnumerable().Select(kvp => new ImmutablePropertyBagDebugView(kvp.Value)).ToArray());
            }
        }
    }
}
