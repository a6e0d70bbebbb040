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
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery01(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery02(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery03(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery04(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery05(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery06(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery07(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery08(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery09(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery10(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery11(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery12(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery13(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery14(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery15(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery16(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery17(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery18(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery19(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery20(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery21(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery22(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery23(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery24(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery25(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery26(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery27(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery28(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery29(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery30(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory), dh17u8.mf5ztghr("", 55511)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery31(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory), dh17u8.mf5ztghr("", 17885)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery32(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory), dh17u8.mf5ztghr("ﺪﺽﺴﺬﺎﺅﺎﺙﺂﺈﺻﺞﺆﺛ", 65259)));
      equipment.AddRange((IEnumerable<IImplEquipment>) this.QueryEquipment(() => BuildEquipmentQuery33(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory)));
      if (equipment != null)
        equipment.CacheState = CollectionCacheState.MUST_NOT_CLEAR;
      base.SubscribeToObjectDeleted<IImplEquipment>((IEnumerable<IImplEquipment>) equipment, (INuIdentifiable) this, new ObjectDeletedDispatchedHandler(this.OnEquipmentDeleted));
      return equipment;
    }

    private DomainObjectCollection<IImplEquipment> QueryEquipment(Func<ISelectQuery> buildQuery, string leadingValue = null)
    {
      IDictionaryObjectEx rootPart = base.GetRootPart(EntityCreateOption.DoNotCreate);
      object networkId = DBNull.Value;
      if (rootPart != null)
        networkId = rootPart.GetInt(dh17u8.mf5ztghr("ٌ١", 1541));
      if (DBNull.Value == networkId)
        return null;
      ISelectQuery query = buildQuery();
      IValueOperand idOperand = AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((object) (int) networkId, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227)));
      IValueOperand[] operands = leadingValue == null
        ? new IValueOperand[1] { idOperand }
        : new IValueOperand[2] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(leadingValue)), idOperand };
      DomainObjectCollection<IImplEquipment> result = this.QueryEntities<IImplEquipment>((ISimpleTableReference) ((IQuery) query).TableReference, query, !rootPart.IsNew, operands);
      result.CacheState = CollectionCacheState.MUST_NOT_CLEAR;
      return result;
    }
  }
}
