/*
 * Read-only indexed view of identifiable objects that raises collection-change notifications. The
 * out parameter lets a collection of a derived type stand in for a collection of its base type.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
  public interface IDomainObjectCollection<out ObjectType> : IEnumerable<ObjectType>,
      IEnumerable,
      INotifyCollectionChanged
    where ObjectType : INuIdentifiable
  {
     ObjectType this[int index] { get; }
     int Count { get; }
  }
}
