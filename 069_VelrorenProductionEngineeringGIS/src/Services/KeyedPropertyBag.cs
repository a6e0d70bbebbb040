using System.Collections.Immutable;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// Base of the immutable geographic entities: a key and the values of the properties set on
    /// it. Setting a value returns the new set of values, from which the entity builds its copy.
    /// </summary>
    public abstract class KeyedPropertyBag<TKey>
    {
        private readonly ImmutableDictionary<IGeographicProperty, GeographicPropertyValue> propertyValues;

        protected KeyedPropertyBag(TKey key, ImmutableDictionary<IGeographicProperty, GeographicPropertyValue> propertyValues)
        {
            Key = key;
            this.propertyValues = propertyValues;
        }

        public TKey Key { get; }

        protected bool Has<T>(IGeographicProperty<T> property)
        {
            return propertyValues.ContainsKey(property);
        }

        protected T Get<T>(IGeographicProperty<T> property)
        {
            return Get(property, default(T));
        }

        protected T Get<T>(IGeographicProperty<T> property, T defaultValue)
        {
            return propertyValues.TryGetValue(property, out var value) ? property.GetAs(value) : defaultValue;
        }

        protected ImmutableDictionary<IGeographicProperty, GeographicPropertyValue> Set<T>(IGeographicProperty<T> property, T value)
        {
            return propertyValues.SetItem(property, property.SetAs(value));
        }
    }
}
