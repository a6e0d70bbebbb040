/*
 * Holds part of the model object's implementation. Persisted properties read and write values on
 * the object's root data part. Two reference properties store the referenced object's integer key
 * and keep a cached copy of the object. Static handlers send object-deleted notifications back to
 * the model instance they belong to, and static builders create parameterised select queries.
 * Getters read the root part without creating it, while setters request it with CREATE_IF_NEEDED,
 * so the first write creates the storage. The query builders share one static field that records
 * the model their cached queries were built for.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain {
  public partial class ModelSeabedImpl : ModelItemSeabedImpl, IImplModel, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplModel> {

    /// <summary>
    /// The getter returns the cached unit set and calls LoadUnitSet only when the cache has no
    /// value to give.
    /// </summary>
    [CachedAttribute]
    public IImplUnitSet UnitSet {
      get {
        return this.unitSetCache.Get(new Func<IImplUnitSet>(this.LoadUnitSet));
      }
      set {
        // A null value always passes this test, so assigning null runs the whole sequence again
        // even when no unit set is held. A non-null value that is the same reference as the
        // current one is ignored.
        if (value == null || (object) value != (object) this.UnitSet) {
          IImplUnitSet unitSet = this.UnitSet;
          // The deletion subscription is made before the stored key changes.
          // DispatchUnitSetDeleted is the callback, and this model is the target passed back to
          // it.
          this.SubscribeToObjectDeleted((IDomainObjectImpl) value, (INuIdentifiable) this, new ObjectDeletedDispatchedHandler(ModelSeabedImpl.DispatchUnitSetDeleted));
          // The cache is cleared before the column write and filled with value afterwards, so
          // later reads return the assigned object rather than one loaded from the old key.
          this.unitSetCache.Uncache();
          // The key is copied only from a non-null value that reports IsGood and already has a
          // root part. The cast assumes value is a UnitSetSeabedImpl and throws
          // InvalidCastException otherwise. In every other case null is stored, which leaves no
          // reference.
          if (value != null && value.IsGood && (object) ((UnitSetSeabedImpl) value).GetRootPart(EntityCreateOption.NONE) != null)
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "", (object) ((UnitSetSeabedImpl) value).GetRootPart(EntityCreateOption.NONE).GetInt(""));
          else
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "", (object) null);
          // Storing value here lets the next UnitSet read return it without calling LoadUnitSet.
          this.unitSetCache.Update((IImplUnitSet) value);
        }
      }
    }

    /// <summary>
    /// The flag is stored as an integer. The setter writes 1 or 0, and the getter treats any
    /// nonzero value as true, so a stored 2 reads back as true.
    /// </summary>
    public bool UserDefinedBICs {
      get {
        return this.GetInt(this.GetRootPart(EntityCreateOption.NONE), "") != 0;
      }
      set {
        this.PutInt((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "", value ? 1 : 0, false);
      }
    }

    /// <summary>
    /// Follows the same sequence as UnitSet: subscribe with DispatchUserProfileDeleted, clear the
    /// cache, store the profile's integer key or null, then cache value.
    /// </summary>
    [CachedAttribute]
    public IImplUserProfile UserProfileObject {
      get {
        return this.userProfileCache.Get(new Func<IImplUserProfile>(this.LoadUserProfile));
      }
      set {
        if (value == null || (object) value != (object) this.UserProfileObject) {
          IImplUserProfile userProfileObject = this.UserProfileObject;
          this.SubscribeToObjectDeleted((IDomainObjectImpl) value, (INuIdentifiable) this, new ObjectDeletedDispatchedHandler(ModelSeabedImpl.DispatchUserProfileDeleted));
          this.userProfileCache.Uncache();
          // As in UnitSet, a non-null value must be a UserProfileSeabedImpl for this cast to
          // succeed.
          if (value != null && value.IsGood && (object) ((UserProfileSeabedImpl) value).GetRootPart(EntityCreateOption.NONE) != null)
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "", (object) ((UserProfileSeabedImpl) value).GetRootPart(EntityCreateOption.NONE).GetInt(""));
          else
            this.PutColumn((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "", (object) null);
          this.userProfileCache.Update((IImplUserProfile) value);
        }
      }
    }

    /// <summary>
    /// Uses the same 1/0 integer encoding as UserDefinedBICs, but in its own column.
    /// </summary>
    public bool UseVPCForGasLift {
      get {
        return this.GetInt(this.GetRootPart(EntityCreateOption.NONE), "ƇơƷƄƂƑƔƽƠƕƳơƞƻƴƦ") != 0;
      }
      set {
        this.PutInt((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "ƇơƷƄƂƑƔƽƠƕƳơƞƻƴƦ", value ? 1 : 0, false);
      }
    }

    /// <summary>
    /// The enum is stored as text. ConvertToString maps it on write and ConvertToUseWellCurves maps
    /// the stored string back on read, so the two converters must stay inverse for a value to
    /// survive a round trip.
    /// </summary>
    public UseWellCurves UseWellCurves {
      get {
        return ModelSeabedImpl.ConvertToUseWellCurves(this.GetString(this.GetRootPart(EntityCreateOption.NONE), ""));
      }
      set {
        this.PutString((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "", ModelSeabedImpl.ConvertToString(value), false, 64);
      }
    }

    /// <summary>
    /// Same text round trip, with ConvertToViscosityMethod as the reading converter.
    /// </summary>
    public ViscosityMethod ViscosityCorrelation {
      get {
        return ModelSeabedImpl.ConvertToViscosityMethod(this.GetString(this.GetRootPart(EntityCreateOption.NONE), ""));
      }
      set {
        this.PutString((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "", ModelSeabedImpl.ConvertToString(value), false, 64);
      }
    }

    /// <summary>
    /// Same text round trip, with ConvertToVolShiftPropMethod as the reading converter.
    /// </summary>
    public VolShiftPropMethod VolumeShiftCorrelation {
      get {
        return ModelSeabedImpl.ConvertToVolShiftPropMethod(this.GetString(this.GetRootPart(EntityCreateOption.NONE), ""));
      }
      set {
        this.PutString((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "", ModelSeabedImpl.ConvertToString(value), false, 64);
      }
    }

    /// <summary>
    /// The UnitMeasurement attribute marks the stored double as a velocity quantity. This setter
    /// writes the value as given, without converting it.
    /// </summary>
    [UnitMeasurement("Velocity")]
    public double WindSpeed {
      get {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.NONE), "");
      }
      set {
        this.PutDouble((IDictionaryObjectEx) this.GetRootPart(EntityCreateOption.CREATE_IF_NEEDED), "", value, false);
      }
    }

    /// <summary>
    /// These are callbacks for deletion subscriptions. Each one is static and receives the model as
    /// e.TargetObject. It casts the model to ModelSeabedImpl, which throws InvalidCastException for
    /// any other type, and passes the deleted object with null EventArgs to that instance's handler
    /// for the matching reference.
    /// </summary>
    private static void DispatchFluidBinaryCoefficientsDeleted(
      object sender,
      ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).HandleFluidBinaryCoefficientsState(e.DeletedObject, (EventArgs) null);
    }

    /// <summary>
    /// Routes to the first of the three risk index limit handlers.
    /// </summary>
    private static void DispatchRiskIndexLimits1Deleted(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnRiskIndexLimits1StateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void DispatchDeWaardCorrosionModelDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnDeWaardCorrosionModelStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void DispatchFlowCorrelationDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnFlowCorrelationStateChanged(e.DeletedObject, (EventArgs) null);
    }

    /// <summary>
    /// Like the fluid handlers, this one is split across lines, but it follows the same
    /// cast-and-forward pattern.
    /// </summary>
    private static void DispatchHeatTransferOptionsDeleted(
      object sender,
      ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnHeatTransferOptionsStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void DispatchMaopModelDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnMaopModelStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void DispatchTpaCorrosionModelDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnTpaCorrosionModelStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void DispatchRiskIndexLimits2Deleted(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnRiskIndexLimits2StateChanged(e.DeletedObject, (EventArgs) null);
    }

    /// <summary>
    /// The fluid-related dispatchers call Handle...State methods rather than On...StateChanged, but
    /// the arguments passed are the same.
    /// </summary>
    private static void DispatchFluidComponentsDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).HandleFluidComponentsState(e.DeletedObject, (EventArgs) null);
    }

    private static void DispatchFluidsDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).HandleFluidsState(e.DeletedObject, (EventArgs) null);
    }

    private static void DispatchGisBookmarkDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnGisBookmarkStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void DispatchGisLayerPropertyDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnGisLayerPropertyStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void DispatchGisSettingsDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnGisSettingsStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void DispatchRiskIndexLimits3Deleted(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnRiskIndexLimits3StateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void DispatchModelPropertyDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnModelPropertyStateChanged(e.DeletedObject, (EventArgs) null);
    }

    /// <summary>
    /// The deleted network object reaches OnNetworkStateChanged as its first argument; no event
    /// data is supplied.
    /// </summary>
    private static void DispatchNetworkDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnNetworkStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void DispatchOperationDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnOperationStateChanged(e.DeletedObject, (EventArgs) null);
    }

    private static void DispatchOptionCollectionDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnOptionCollectionStateChanged(e.DeletedObject, (EventArgs) null);
    }

    /// <summary>
    /// This is the last dispatcher here and sends seawater geothermal survey deletions to its own
    /// handler.
    /// </summary>
    private static void DispatchSeawaterGeothermalSurveyDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((ModelSeabedImpl) e.TargetObject).OnSeawaterGeothermalSurveyStateChanged(e.DeletedObject, (EventArgs) null);
    }

    /// <summary>
    /// Builds a select of five attributes of one entity, filtered by one attribute being equal to
    /// integer parameter 0, and caches it in a static field. Callers get the cached query back
    /// until a different model is passed in.
    /// </summary>
    private static ISelectQuery bums77qtvkkfpd_a(IModel model, IStructuredQueryFactory queryFactory)
    {
      // The cached query is reused only when it exists and model is the same reference recorded in
      // drm88gsj. The other two builders also write drm88gsj, so the recorded model is the one
      // passed to whichever builder ran last.
      if (ModelSeabedImpl.jtlwyiywo3ji87gp514 != null && model == ModelSeabedImpl.drm88gsj)
        return ModelSeabedImpl.jtlwyiywo3ji87gp514;
      IEntityDefinition entity = model.GetEntity("");
      ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, "");
      // The five operands appear in the select list in array order, which fixes the column
      // positions that callers read from the results.
      IAttributeExpression selectExpression = queryFactory.CreateAttributeExpression(false, false, new IOperand[5]{ queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference) });
      // The WHERE clause compares an attribute with parameter 0 of type INTEGER, so the integer
      // must be bound to that parameter before the query runs. No order specification is given, so
      // the query imposes no row order.
      ModelSeabedImpl.jtlwyiywo3ji87gp514 = queryFactory.CreateSelectQuery(selectExpression, (ITableReference) tableReference, (IConditional) queryFactory.CreateBinaryPredicate((IOperand) queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference), PredicateOperator.EQUAL_TO, (IOperand) queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "", 0)), (IOrderSpecification[]) null);
      // The model is recorded only after the query is stored, so the cache check above sees a
      // query and a model that belong together.
      ModelSeabedImpl.drm88gsj = model;
      return ModelSeabedImpl.jtlwyiywo3ji87gp514;
    }

    /// <summary>
    /// Uses the same caching scheme as bums77qtvkkfpd_a, but selects a single attribute of a
    /// different entity with the same integer-parameter filter.
    /// </summary>
    private static ISelectQuery hfshqw1580nn6fr2(IModel model, IStructuredQueryFactory queryFactory)
    {
      if (ModelSeabedImpl.juv25lcy3klcf_if9rk != null && model == ModelSeabedImpl.drm88gsj)
        return ModelSeabedImpl.juv25lcy3klcf_if9rk;
      IEntityDefinition entity = model.GetEntity("ǈǟǖǁǬǨǽǝǻǨǧǺǯǬǻǆǹǽǠǦǧǺ");
      ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, "");
      IAttributeExpression selectExpression = queryFactory.CreateAttributeExpression(false, false, new IOperand[1] { queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference) });
      ModelSeabedImpl.juv25lcy3klcf_if9rk = queryFactory.CreateSelectQuery(selectExpression, (ITableReference) tableReference, (IConditional) queryFactory.CreateBinaryPredicate((IOperand) queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference), PredicateOperator.EQUAL_TO, (IOperand) queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "", 0)), (IOrderSpecification[]) null);
      // Overwrites the shared recorded model with this call's model.
      ModelSeabedImpl.drm88gsj = model;
      return ModelSeabedImpl.juv25lcy3klcf_if9rk;
    }

    /// <summary>
    /// A third builder with the same scheme: one selected attribute, an equality filter on integer
    /// parameter 0, and a result cached against the recorded model.
    /// </summary>
    private static ISelectQuery naao5gang998q0hq(IModel model, IStructuredQueryFactory queryFactory)
    {
      if (ModelSeabedImpl.ps5nv73lutdv3xwyn5z != null && model == ModelSeabedImpl.drm88gsj)
        return ModelSeabedImpl.ps5nv73lutdv3xwyn5z;
      IEntityDefinition entity = model.GetEntity("");
      ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, "");
      IAttributeExpression selectExpression = queryFactory.CreateAttributeExpression(false, false, new IOperand[1] { queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference) });
      // The query is kept in its own static field, so each builder's cached query is separate even
      // though the recorded model is shared.
      ModelSeabedImpl.ps5nv73lutdv3xwyn5z = queryFactory.CreateSelectQuery(selectExpression, (ITableReference) tableReference, (IConditional) queryFactory.CreateBinaryPredicate((IOperand) queryFactory.CreateAttributeOperand(entity.GetAttribute(""), tableReference), PredicateOperator.EQUAL_TO, (IOperand) queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "", 0)), (IOrderSpecification[]) null);
      ModelSeabedImpl.drm88gsj = model;
      return ModelSeabedImpl.ps5nv73lutdv3xwyn5z;
    }
  }
}
