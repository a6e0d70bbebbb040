/*
 * Store of identifiable objects keyed by DurableId. It supports lookup, existence checks, bulk
 * retrieval and clearing, and registration or removal either by object or by id, with SyncRoot and
 * IsSynchronized for callers that lock.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
  public interface IIdentifiableCache<ImplType> where ImplType : INuIdentifiable
  {
    object SyncRoot { get; }
    bool IsSynchronized { get; }
    ImplType Get(DurableId droid);
    bool Has(DurableId droid);
    ICollection<ImplType> GetAll();
    void Clear();
    void Register(ImplType obj, DurableId droid);
    void Register(ImplType obj);
    void Unregister(ImplType obj);
    void Unregister(DurableId droid);
  }
}
