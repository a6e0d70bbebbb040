/*
 * Change notification listing added, removed and updated elements plus associated markers. Both
 * type parameters are covariant.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    public interface IRepositoryEvent<out ElementType, out MarkerType>
    {
        IEnumerable<ElementType> AddedItems { get; }

        IEnumerable<ElementType> RemovedItems { get; }

        IEnumerable<ElementType> UpdatedItems { get; }

        IEnumerable<MarkerType> AssociatedMarkers { get; }
    }
}
