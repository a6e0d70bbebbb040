/*
 * Packages the items added, updated and removed in a repository change, plus the markers tied to
 * that change, into one read-only event object. The static helpers build the common shapes: all
 * four collections, markers only, or a single updated element. Each collection is stored as passed
 * and is neither copied nor enumerated here. A lazy sequence is therefore evaluated by whoever
 * reads the property, each time it is read.
 */
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
  public static class RepositoryEvent
  {
    #region Constructors and Destructors

    public static IRepositoryEvent<ElementType, MarkerType> FromCollections<ElementType, MarkerType>(IEnumerable<ElementType> addedItems, IEnumerable<ElementType> updatedItems, IEnumerable<ElementType> removedItems, IEnumerable<MarkerType> associatedMarkers)
    {
      return new RepositoryEvent<ElementType, MarkerType>(addedItems, updatedItems, removedItems, associatedMarkers);
    }

    /// <summary>
    /// Extension that builds an event carrying only markers, with all three item collections empty.
    /// </summary>
    public static IRepositoryEvent<ElementType, MarkerType> ToRepositoryEvent<ElementType, MarkerType>(this IEnumerable<MarkerType> markers)
    {
      return new RepositoryEvent<ElementType, MarkerType>(markers);
    }

    #endregion

    /// <summary>
    /// Wraps one element as the only updated item, with empty added, removed and marker
    /// collections, and fixes the marker type to IGeographicMarker.
    /// </summary>
    public static IRepositoryEvent<ElementType, IGeographicMarker> ToRepositoryUpdatedEvent<ElementType>(
      this ElementType node)
    {
      return new RepositoryEvent<ElementType, IGeographicMarker>(Enumerable.Empty<ElementType>(),
        Enumerable.Repeat(node, 1), Enumerable.Empty<ElementType>());
    }
  }

  public class RepositoryEvent<ElementType, MarkerType> : IRepositoryEvent<ElementType, MarkerType>
  {
    #region Properties and Indexers

    private readonly IEnumerable<ElementType> addedItems;
    private readonly IEnumerable<MarkerType> associatedMarkers;
    private readonly IEnumerable<ElementType> removedItems;
    private readonly IEnumerable<ElementType> updatedItems;

    #endregion

    #region Constructors and Destructors
    /// <summary>
    /// Supplies an empty marker sequence when a change has no markers.
    /// </summary>
    internal RepositoryEvent(IEnumerable<ElementType> addedItems, IEnumerable<ElementType> updatedItems, IEnumerable<ElementType> removedItems)
      : this(addedItems, updatedItems, removedItems, Enumerable.Empty<MarkerType>())
    {
    }

    internal RepositoryEvent(IEnumerable<MarkerType> associatedMarkers)
      : this(Enumerable.Empty<ElementType>(), Enumerable.Empty<ElementType>(), Enumerable.Empty<ElementType>(), associatedMarkers)
    {
    }

    /// <summary>
    /// Arguments are not checked; a null collection comes back as null from its property.
    /// </summary>
    public RepositoryEvent(IEnumerable<ElementType> addedItems, IEnumerable<ElementType> updatedItems, IEnumerable<ElementType> removedItems, IEnumerable<MarkerType> associatedMarkers)
    {
      this.addedItems = addedItems;
      this.updatedItems      = updatedItems;
      this.removedItems   = removedItems;
      this.associatedMarkers = associatedMarkers;
    }

    #endregion

    #region Properties
    public IEnumerable<ElementType> AddedItems
    {
      get { return this.addedItems; }
    }

    public IEnumerable<MarkerType> AssociatedMarkers
    {
      get { return this.associatedMarkers; }
    }

    public IEnumerable<ElementType> RemovedItems
    {
      get { return this.removedItems; }
    }

    public IEnumerable<ElementType> UpdatedItems
    {
      get { return this.updatedItems; }
    }

    #endregion
  }
}
