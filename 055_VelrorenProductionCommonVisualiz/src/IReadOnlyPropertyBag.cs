using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    /// <summary>
    /// Property values of one visual, keyed by property and enumerable as pairs.
    /// </summary>
    public interface IReadOnlyPropertyBag : IEnumerable<KeyValuePair<IProperty, PropertyValue>>
    {
        /// <summary>
        /// Identifier of owner.
        /// </summary>
        Id Id { get; }

        /// <summary>
        /// Retrieves the content of a property attached to the item.
        /// </summary>
        T Get<T>(Property<T> property);

        /// <summary>
        /// Retrieves the content of a property attached to the item.
        /// </summary>
        bool Get<T>(Property<T> property, out T value);

        /// <summary>
        /// Attempts to resolve a visual instance from an identifier value.
        /// </summary>
        bool TryResolve<T>(out T resolvedObject) where T : class, IReadOnlyVisual;
    }
}
