/*
 * Typed property bag. The value type of Get, Has and TryGet follows from the
 * IGeographicProperty<T> passed in, and Get falls back to the given default. The keyed form adds a
 * key and the list of properties.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    public interface IGeographicEntity
    {
        T Get<T>( IGeographicProperty<T> property, T defaultValue = default );

        bool Has<T>( IGeographicProperty<T> property );

        bool TryGet<T>( IGeographicProperty<T> property, out T value );
    }

    public interface IGeographicEntity<out TKey> : IGeographicEntity
    {
        TKey Key { get; }

        IEnumerable<IGeographicProperty> Properties { get; }
    }
}
