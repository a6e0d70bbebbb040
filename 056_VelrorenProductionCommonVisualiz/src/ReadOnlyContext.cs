/*
 * Wraps one property bag as a visual context that can only read. Set, Clear and CreateId always
 * throw InvalidOperationException, and Dispose does nothing.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    /// <summary>
    /// A visual graph context that allows only read operations.
    /// </summary>
    internal sealed class ReadOnlyContext : IVisualContext
    {
        private readonly IReadOnlyPropertyBag _propertyBag;

        public ReadOnlyContext( IReadOnlyPropertyBag propertyBag )
        {
            _propertyBag = propertyBag;
        }

        public T Get<T>( Id id, Property<T> property )
        {
            // Get only serves the bag's own id; asking for any other id throws
            // NotSupportedException instead of returning a default.
            if( id != _propertyBag.Id )
            {
                throw new System.NotSupportedException();
            }

            return _propertyBag.Get(property);
        }

        public bool TryGet<T>( Id id, Property<T> property, out T  value )
            => _propertyBag.Get(property, out value);

        public void Set<T>( Id id, Property<T> property, T  value )
        {
            throw new System.InvalidOperationException();
        }

        public void Clear()
        {
            throw new System.InvalidOperationException();
        }

        public Id CreateId()
        {
            throw new System.InvalidOperationException();
        }

        public void Dispose()
        {
        }
    }
}
