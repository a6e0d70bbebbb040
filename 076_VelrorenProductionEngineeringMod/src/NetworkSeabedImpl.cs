/*
 * Loads the equipment of a network by running a select query bound to an integer read from the
 * network's root part, and marks each resulting collection as not to be cleared from cache.
 * LoadAllEquipment passes a query builder to QueryEquipment, which binds the operands and runs the
 * query. LoadAllEquipment then subscribes OnEquipmentDeleted to deletion of the loaded items.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public partial class NetworkSeabedImpl : ModelItemSeabedImpl, IImplNetwork, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNetwork>
  {
    private DomainObjectCollection<IImplEquipment> LoadAllEquipment()
    {
      DomainObjectCollection<IImplEquipment> equipment = DomainObjectCollectionFactory<IImplEquipment>.NewCollection();
      // The lambda defers building the query until QueryEquipment has found an id, so no query is
      // built for a network without one.
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      if (equipment != null)
        equipment.CacheState = CollectionCacheState.MUST_NOT_CLEAR;
      base.SubscribeToObjectDeleted<IImplEquipment>((IEnumerable<IImplEquipment>) equipment, (INuIdentifiable) this, new ObjectDeletedDispatchedHandler(OnEquipmentDeleted));
      return equipment;
    }

    private DomainObjectCollection<IImplEquipment> QueryEquipment(Func<ISelectQuery> buildQuery, string leadingValue = null)
    {
      // DoNotCreate leaves a network without a root part with no id, so QueryEquipment returns
      // null instead of creating the part.
      IDictionaryObjectEx rootPart = base.GetRootPart(EntityCreateOption.DoNotCreate);
      object networkId = DBNull.Value;
      if (rootPart != null)
        networkId = rootPart.GetInt(dh17u8.mf5ztghr("ٌ١", 1541));
      if (DBNull.Value == networkId)
        return null;
      ISelectQuery query = buildQuery();
      IValueOperand idOperand = AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((object) (int) networkId, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227)));
      // When a leading value is given, it comes first and the id second.
      IValueOperand[] operands = leadingValue == null
        ? new IValueOperand[1] { idOperand }
        : new IValueOperand[2] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(leadingValue)), idOperand };
      // rootPart is non-null here, because a null root part keeps networkId as DBNull and returns
      // early.
      DomainObjectCollection<IImplEquipment> result = this.QueryEntities<IImplEquipment>((ISimpleTableReference) ((IQuery) query).TableReference, query, !rootPart.IsNew, operands);
      result.CacheState = CollectionCacheState.MUST_NOT_CLEAR;
      return result;
    }
  }
}
