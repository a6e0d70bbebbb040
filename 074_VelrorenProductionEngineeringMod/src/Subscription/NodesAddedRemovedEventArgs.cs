/*
 * Event args carrying the domain objects that were added and removed.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
  public class NodesAddedRemovedEventArgs : EventArgs
  {
    readonly List<IDomainObject> _addedObjects = new List<IDomainObject>();
    readonly List<IDomainObject> _removedObjects = new List<IDomainObject>();

    public NodesAddedRemovedEventArgs(IEnumerable<IDomainObject> addedObjects, IEnumerable<IDomainObject> removedObjects)
    {
      // Both sequences are copied into private lists now, so later changes to the caller's
      // collections do not show here. A null argument makes AddRange throw ArgumentNullException.
      _addedObjects.AddRange(addedObjects);
      _removedObjects.AddRange(removedObjects);
    }

    public IEnumerable<IDomainObject> AddedObjects{ get { return _addedObjects;}}
    public IEnumerable<IDomainObject> RemovedObjects{get { return _removedObjects;}}
  }
}
