/*
 * Base for keyed geographic entities whose property values live in an immutable dictionary keyed
 * by property. Typed reads convert a stored value through the property's GetAs, and Set returns a
 * new table built with SetAs, so a derived class can create a new entity from it. Equality and
 * hashing look only at the runtime type and the key, so two entities of the same type and key are
 * equal even when their values differ.
 */
namespace Velroren.Production.Engineering.GISNetwork.Services
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Immutable;

    abstract class GeographicEntityBase<TKey> : IGeographicEntity<TKey>
    {
        private readonly TKey key;
        private readonly ImmutableDictionary<IGeographicProperty, GeographicPropertyValue> valueTable;

        protected GeographicEntityBase(TKey key, ImmutableDictionary<IGeographicProperty, GeographicPropertyValue> valueTable)
        {
            this.key = key;
            this.valueTable = valueTable;
        }

        public TKey Key => this.key;

        public IEnumerable<IGeographicProperty> Properties => this.valueTable.Keys;

        /// <summary>
        /// A missing property yields defaultValue rather than failing; a stored value is still
        /// returned even when it equals the default.
        /// </summary>
        public T Get<T>(IGeographicProperty<T> property, T defaultValue = default)
        {
            if (!this.TryGet(property, out var value))
                return defaultValue;

            return value;
        }

        public bool Has<T>(IGeographicProperty<T> property)
        {
            return this.valueTable.ContainsKey(property);
        }

        public bool TryGet<T>(IGeographicProperty<T> property, out T value)
        {
            if (this.valueTable.TryGetValue(property, out var genericValue))
            {
                value = property.GetAs(genericValue);
                return true;
            }

            value = default;
            return false;
        }

        public override bool Equals(object that)
        {
            if (that == null || this.GetType() != that.GetType())
                return false;

            return this.Key.Equals(((GeographicEntityBase<TKey>)that).Key);
        }

        public override int GetHashCode()
        {
            return this.Key.GetHashCode();
        }

        /// <summary>
        /// The entity's own table is left unchanged, and SetItem replaces any value already stored
        /// for the property; the caller must wrap the returned table in a new entity.
        /// </summary>
        protected ImmutableDictionary<IGeographicProperty, GeographicPropertyValue> Set<T>(IGeographicProperty<T> property, T value)
        {
            return this.valueTable.SetItem(property, property.SetAs(value));
        }
    }
}
