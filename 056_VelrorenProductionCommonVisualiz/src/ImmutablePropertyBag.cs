namespace Velroren.Production.Common.Visualization.Model.Impl
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Diagnostics;
    using Velroren.Production.Common.Visualization.Primitives;

    /// <summary>
    /// Corresponds to a bag of properties in for a model visual, that has an immutable data structure behind it.
    /// </summary>
    [DebuggerTypeProxy(typeof(ImmutablePropertyBagDebugView))]
    internal sealed class ImmutablePropertyBag : IImmutablePropertyBag
    {
        /// <summary>
        /// The unique identifier for the visual.
        /// </summary>
        private readonly Id _id;

        /// <summary>
        /// The immutable dictionary hold the property bag data.
        /// </summary>
        private readonly ImmutableDictionary<IProperty, PropertyValue> _properties;

        /// <inheritdoc />
        Id IReadOnlyPropertyBag.Id => _id;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImmutablePropertyBag"/> class.
        /// </summary>
        /// <param name="id">The id of the visual.</param>
        public ImmutablePropertyBag(Id id)
        {
            _id = id;
            _properties = ImmutableDictionary<IProperty, PropertyValue>.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImmutablePropertyBag"/> class.
        /// </summary>
        /// <param name="id">The id of the visual.</param>
        /// <param name="properties">The properties of the visual.</param>
        public ImmutablePropertyBag(Id id, IEnumerable<KeyValuePair<IProperty, PropertyValue>> properties)
            : this(id, properties.ToImmutableDictionary())
        {
        }

        /// <summary>
        /// Wraps an existing dictionary without copying, used by the public constructor and every
        /// change.
        /// </summary>
        private ImmutablePropertyBag(Id id, ImmutableDictionary<IProperty, PropertyValue> properties)
        {
            _id = id;
            _properties = properties;
        }

        /// <inheritdoc />
        IImmutablePropertyBag IImmutablePropertyBag.Set(IProperty property, PropertyValue value)
        {
            var updatedProperties = _properties;

            // Removing the key first keeps Add from throwing on an existing key.
            if (updatedProperties.TryGetValue(property, out PropertyValue existingValue))
            {
                updatedProperties = _properties.Remove(property);
            }

            var newPropertySetValue = value;
            return new ImmutablePropertyBag(_id, updatedProperties.Add(property, newPropertySetValue));
        }

        /// <inheritdoc />
        bool IReadOnlyPropertyBag.Get<T>(Property<T> property, out T value)
        {
            // A missing property gives default(T) and false.
            if (!_properties.TryGetValue(property, out PropertyValue propertyValue))
            {
                value = default(T);
                return false;
            }
            
            // Throws InvalidCastException if the stored value is not a T.
            value = (T)propertyValue.GetValue();
            return true;
        }
        
        /// <inheritdoc />
        T IReadOnlyPropertyBag.Get<T>(Property<T> property)
        {
            ((IReadOnlyPropertyBag)this).Get(property, out T value);
            return value;
        }

        /// <inheritdoc />
        IImmutablePropertyBag IImmutablePropertyBag.Overwrite(IReadOnlyPropertyBag immutablePropertyBag)
        {
            return new ImmutablePropertyBag(_id,
                _properties.SetItems(immutablePropertyBag)
                );
        }

        /// <inheritdoc />
        public IEnumerator<KeyValuePair<IProperty, PropertyValue>> GetEnumerator()
        {
            return _properties.GetEnumerator();
        }

        /// <inheritdoc />
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <inheritdoc />
        bool IReadOnlyPropertyBag.TryResolve<T>(out T resolvedObject)
        {
            var resolver = ((IReadOnlyPropertyBag)this).Get(Properties.Resolver);
            resolvedObject = default(T);
            return resolver != null && resolver.TryResolve(new ReadOnlyContext(this), _id, out resolvedObject);
        }
    }
}
