/*
 * Implements a persisted fluid-component object whose scalar values live in a dictionary-backed
 * root part and whose related objects are loaded on demand by cached queries. Each scalar property
 * reads the root part through typed getters and writes it through typed setters, creating the part
 * on first write. The related model and the three dependent collections are loaded by the Query_*
 * builders, which use statically cached select queries and register for deletion events that drop
 * the matching cache. Deletion first walks the dependents through CanDelete, locking and gathering
 * each one, and versioning or cloning copies the stored values and walks the relations under
 * per-relation cloning rules.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
  using System;

  #region Impl_RootPart
  using System.Collections.Generic;
  using System.Collections;
  using System.Linq;
  using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
  using Velroren.Production.Engineering.Model.Infrastructure.Data;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
  using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
  using System.Runtime.CompilerServices;
  #endregion

  #region Impl_RootPart

  #region FluidComponentSeabedImpl
  /// <summary>
  /// Domain implementation for a fluid component, built on ModelItemSeabedImpl. It keeps one
  /// reference cache for the owning model and three collection caches for dependents, and clears
  /// all four when the object is uncached or when a cached item is flagged for deletion.
  /// </summary>
  [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
  public class FluidComponentSeabedImpl : ModelItemSeabedImpl, IImplFluidComponent
  {
    /// <summary>
    /// Maps a stored integer to a flag by exact match: only 1 gives true, so 0, 2 and -1 all give
    /// false.
    /// </summary>
    public static bool ConvertToBoolean(int originalValue)
    {
      if(originalValue == 1)
        return true;
      return false;
    }

    /// <summary>
    /// Turns the stored text form of the hydrocarbon form back into the enum through
    /// EnumHelper.FromString; the HydrocarbonForm getter is the caller.
    /// </summary>
    public static HydrocarbonForm ConvertToHydrocarbonForm(String originalValue)
    {
      return EnumHelper.FromString<HydrocarbonForm>(originalValue);
    }

    /// <summary>
    /// Inverse of ConvertToBoolean for the stored form: true becomes 1 and false becomes 0.
    /// </summary>
    public static int ConvertToInt32(bool originalValue)
    {
      if(originalValue)
        return 1;
      
      return 0;
    }
    
    /// <summary>
    /// Produces the enum member's name, which is the text the HydrocarbonForm setter stores and the
    /// getter later parses back.
    /// </summary>
    public static String ConvertToString(HydrocarbonForm originalValue)
    {
      return originalValue.ToString();
    }

    /// <summary>
    /// A boxed int always reports Int32 as its type, so the check passes and
    /// System.Convert.ToBoolean decides the result, which is true for any non-zero value; for
    /// example 2 gives true here while ConvertToBoolean(2) gives false.
    /// </summary>
    public static bool ConvertToBooleanInternal(int originalValue)
    {
      Type sourceType = typeof(int);
      if(((object)originalValue).GetType() == sourceType)
        return System.Convert.ToBoolean(originalValue);
      return ConvertToBoolean(originalValue);
    }

    /// <summary>
    /// A boxed bool always reports Boolean as its type, so System.Convert.ToInt32 decides the
    /// result: 1 for true and 0 for false, the same as ConvertToInt32.
    /// </summary>
    public static int ConvertToInt32Internal(bool originalValue)
    {
      Type sourceType = typeof(bool);
      if(((object)originalValue).GetType() == sourceType)
        return System.Convert.ToInt32(originalValue);
      return ConvertToInt32(originalValue);
    }

    /// <summary>
    /// Meta-model that the four static select queries were last built for; every Select*Query
    /// method compares its argument against this field and overwrites it after a rebuild.
    /// </summary>
    private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model;
    /// <summary>
    /// Lazily built property-to-attribute map, shared by all instances because it is static.
    /// </summary>
    private static System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string,System.Collections.Generic.IList<string>>> partToAttributePropertyPairsMap;
    /// <summary>
    /// Cached query used by SelectBinaryCoefficients2Query.
    /// </summary>
    private static ISelectQuery cachedFluidComponentSelect;
    /// <summary>
    /// Cached query used by SelectModelByIdQuery to load the owning model.
    /// </summary>
    private static ISelectQuery cachedSelectFluidComponentByIdQuery;
    /// <summary>
    /// Cached query used by SelectUsedByQuery.
    /// </summary>
    private static ISelectQuery cachedFluidComponentSelect1;
    /// <summary>
    /// Cached query used by SelectBinaryCoefficients1Query.
    /// </summary>
    private static ISelectQuery cachedFluidComponentSelect2;
    /// <summary>
    /// Per-instance cache of the first coefficient collection, filled on first read of
    /// BinaryCoefficients1 and cleared by UncacheBinaryCoefficients1.
    /// </summary>
    private CollectionCache<IImplFluidBinaryCoefficient> m_BinaryCoefficients1Cache = new CollectionCache<IImplFluidBinaryCoefficient>();
    private CollectionCache<IImplFluidBinaryCoefficient> m_BinaryCoefficients2Cache = new CollectionCache<IImplFluidBinaryCoefficient>();
    /// <summary>
    /// Per-instance cache of the owning model, filled by Query_Model and replaced directly by the
    /// Model setter.
    /// </summary>
    private CacheReference<IImplModel> m_ModelCache = new CacheReference<IImplModel>();
    /// <summary>
    /// Per-instance cache of the fraction objects that reference this component, used both by
    /// UsedBy and by CanDelete.
    /// </summary>
    private CollectionCache<IImplFluidComponentFraction> m_UsedByCache = new CollectionCache<IImplFluidComponentFraction>();
    
    /// <summary>
    /// Wraps an existing root part; all set-up happens in the base constructor.
    /// </summary>
    internal FluidComponentSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
    {
    }

    /// <summary>
    /// Builds the object from initial value pairs; all set-up happens in the base constructor.
    /// </summary>
    internal FluidComponentSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, Object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
    {
    }

    /// <summary>
    /// Reports the implementation interface this object is exposed through, used by the hosting
    /// layer to pick accessors and facades.
    /// </summary>
    public override Type InterfaceType
    {
      get { return typeof(IImplFluidComponent); }
    }

    /// <summary>
    /// Decides whether this component can be removed and gathers everything that must go with it.
    /// The accessor's OnImplRemoving may veto first; then each dependent group (UsedBy, then
    /// BinaryCoefficients1, then BinaryCoefficients2) must agree as a whole through its own
    /// CanDelete before its members are locked and added. The first refusal returns false at once,
    /// and items already gathered from earlier groups stay in objectsToDelete, which Delete throws
    /// away in that case.
    /// </summary>
    internal override Boolean CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)

    {
    
      // The accessor's removal hook runs before any dependent is touched, so a veto here leaves
      // the transaction without new locks.
      if(!((FluidComponentSeabedImplAccessor)GetImplAccessor<IImplFluidComponent>(DataSource)).OnImplRemoving(this))
        return false;

        // Current transaction for the default context; dependents are locked in it so they stay
        // stable until the delete completes.
        INuTransaction txn = NuDataManager.TransactionManager.GetCurrent((object)OdtTransactionManager.DefaultCurrentContext);
        // TrueForAll loads UsedBy through the cache if needed and asks every fraction whether it
        // can go, which can recurse into that fraction's own dependents and add them to the same
        // collection.
        if (m_UsedByCache.TrueForAll(Query_UsedBy, impl => ((FluidComponentFractionSeabedImpl)impl).CanDelete(objectsToDelete)))
        {
          // Each fraction is locked by its facade and then queued for deletion, so the later base
          // delete removes dependents along with this object.
          m_UsedByCache.ForEach(Query_UsedBy, obj => { txn.Lock(new object[]{Accessor.Host.Admin.ToFacade(obj)}); objectsToDelete.Add((AbstractDOGObject)obj); });
        }
        else
          return false;


        // Same all-or-nothing check for the first coefficient collection, run only after the
        // fractions have been accepted.
        if (m_BinaryCoefficients1Cache.TrueForAll(Query_BinaryCoefficients1, impl => ((FluidBinaryCoefficientSeabedImpl)impl).CanDelete(objectsToDelete)))
        {
          m_BinaryCoefficients1Cache.ForEach(Query_BinaryCoefficients1, obj => { txn.Lock(new object[]{Accessor.Host.Admin.ToFacade(obj)}); objectsToDelete.Add((AbstractDOGObject)obj); });
        }
        else
          return false;

        // Same check for the second coefficient collection; only when all three groups agree does
        // control reach the base class.
        if (m_BinaryCoefficients2Cache.TrueForAll(Query_BinaryCoefficients2, impl => ((FluidBinaryCoefficientSeabedImpl)impl).CanDelete(objectsToDelete)))
        {
          m_BinaryCoefficients2Cache.ForEach(Query_BinaryCoefficients2, obj => { txn.Lock(new object[]{Accessor.Host.Admin.ToFacade(obj)}); objectsToDelete.Add((AbstractDOGObject)obj); });
        }
        else
          return false;
      // The base class makes the final decision for this object itself, after its dependents are
      // already gathered.
      return base.CanDelete(objectsToDelete);
    }

    /// <summary>
    /// Starts a fresh collection for each delete attempt, so nothing gathered by a refused
    /// CanDelete survives into a later attempt.
    /// </summary>
    internal override Boolean Delete()
    {
      DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

      if(!CanDelete(objectsToDelete))
        return false;
      // Only reached when CanDelete accepted; the base Delete receives this object's dependents as
      // well.
      return base.Delete(objectsToDelete);
    }
      
    #region IEquatable<IImplFluidComponent>
    /// <summary>
    /// Interface equality delegates to Equals(object), so both forms of comparison always agree.
    /// </summary>
    bool IEquatable<IImplFluidComponent>.Equals(IImplFluidComponent obj)
    {
      return this.Equals((object)obj);
    }
    #endregion // IEquatable<IImplFluidComponent>

    /// <summary>
    /// Builds, or reuses, the query that loads one model row by its ID. The select list has
    /// fourteen operands ending in ID, and the filter compares ID with parameter 0, named "Id" and
    /// typed as an integer.
    /// </summary>
    private static ISelectQuery SelectModelByIdQuery(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel, IStructuredQueryFactory queryFactory)
    {
      // Reuse requires both a built query and the same meta-model as the last build; a different
      // meta-model forces a rebuild.
      if(cachedSelectFluidComponentByIdQuery != null && metaModel == model)
        return cachedSelectFluidComponentByIdQuery;
      IEntityDefinition entity = metaModel.GetEntity("");
      ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "");
      IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[]{
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table)});
      // The single parameter operand is filled at execution time by Query_Model with the stored
      // model reference.
      cachedSelectFluidComponentByIdQuery = queryFactory.CreateSelectQuery(attributes, table, (IConditional)queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "Id", 0)), (IOrderSpecification[])null);
      // Recorded after the build so that the next call with the same meta-model takes the early
      // return.
      model = metaModel;
      return cachedSelectFluidComponentByIdQuery;
    }

    /// <summary>
    /// Builds, or reuses, the query for the fraction rows that refer to this component; it selects
    /// three operands ending in ID and filters on one column equal to the integer parameter
    /// "FluidComponentId".
    /// </summary>
    private static ISelectQuery SelectUsedByQuery(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel, IStructuredQueryFactory queryFactory)
    {
      if(cachedFluidComponentSelect1 != null && metaModel == model)
        return cachedFluidComponentSelect1;
      IEntityDefinition entity = metaModel.GetEntity("");
      ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "");
      IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[]{
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table)});
      // Query_UsedBy supplies this component's own ID as the parameter value.
      cachedFluidComponentSelect1 = queryFactory.CreateSelectQuery(attributes, table, (IConditional)queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "FluidComponentId", 0)), (IOrderSpecification[])null);
      model = metaModel;
      return cachedFluidComponentSelect1;
    }

    /// <summary>
    /// Builds, or reuses, the query for the first coefficient collection; it selects four operands
    /// including ModelID and ID and filters on one column equal to the integer parameter
    /// "FluidComponentId".
    /// </summary>
    private static ISelectQuery SelectBinaryCoefficients1Query(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel, IStructuredQueryFactory queryFactory)
    {
      if(cachedFluidComponentSelect2 != null && metaModel == model)
        return cachedFluidComponentSelect2;
      IEntityDefinition entity = metaModel.GetEntity("");
      ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "");
      IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[]{
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute("ModelID"), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table)});
      cachedFluidComponentSelect2 = queryFactory.CreateSelectQuery(attributes, table, (IConditional)queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "FluidComponentId", 0)), (IOrderSpecification[])null);
      model = metaModel;
      return cachedFluidComponentSelect2;
    }

    /// <summary>
    /// Builds, or reuses, the query for the second coefficient collection; it has the same shape as
    /// the first and keeps its result in cachedFluidComponentSelect.
    /// </summary>
    private static ISelectQuery SelectBinaryCoefficients2Query(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel, IStructuredQueryFactory queryFactory)
    {
      if(cachedFluidComponentSelect != null && metaModel == model)
        return cachedFluidComponentSelect;
      IEntityDefinition entity = metaModel.GetEntity("");
      ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "");
      IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[]{
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute("ModelID"), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table)});
      cachedFluidComponentSelect = queryFactory.CreateSelectQuery(attributes, table, (IConditional)queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(""), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "FluidComponentId", 0)), (IOrderSpecification[])null);
      model = metaModel;
      return cachedFluidComponentSelect;
    }

    /// <summary>
    /// Cache builder for BinaryCoefficients1. It takes this component's ID from the root part and
    /// runs the coefficient query with that ID as "FluidComponentId". Without a root part the ID
    /// stays DBNull and the result is null.
    /// </summary>
    private DomainObjectCollection<IImplFluidBinaryCoefficient> Query_BinaryCoefficients1()
    {
      DomainObjectCollection<IImplFluidBinaryCoefficient> list;
      // AssertExist does not create a root part, so reading the collection never creates stored
      // state.
      IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.AssertExist);
      object fkValue = DBNull.Value;
      if(rootPart != null)
        fkValue = rootPart.GetInt("ID");
      // GetInt returns a boxed int, so this branch runs whenever a root part exists.
      if(DBNull.Value != (object)fkValue)
      {
        var selectQuery = SelectBinaryCoefficients1Query(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
        // The flag passed to QueryEntities is true only when the root part already exists in
        // storage, that is, when it is not new.
        bool unfilteredQuery = !rootPart.IsNew;
        list = QueryEntities<IImplFluidBinaryCoefficient>((ISimpleTableReference)(selectQuery.TableReference), selectQuery, unfilteredQuery,  new IValueOperand[]{AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)fkValue, QueryDataTypes.INTEGER, "FluidComponentId"))});
        // Marked Uncached on the collection itself; the CollectionCache that called this builder
        // holds the result.
        list.CacheState = CollectionCacheState.Uncached;
      }
      else
        list = null;
      // Registers BinaryCoefficients1Cache_ObjectDeleted so that deleting any listed coefficient
      // clears this cache; a null list is passed along as well.
      SubscribeToObjectDeleted<IImplFluidBinaryCoefficient>(list, this, BinaryCoefficients1Cache_ObjectDeleted);      return list;
    }

    /// <summary>
    /// Cache builder for BinaryCoefficients2; it follows the same steps as
    /// Query_BinaryCoefficients1 but uses the second coefficient query and its own deletion
    /// handler.
    /// </summary>
    private DomainObjectCollection<IImplFluidBinaryCoefficient> Query_BinaryCoefficients2()
    {
      DomainObjectCollection<IImplFluidBinaryCoefficient> list;
      IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.AssertExist);
      object fkValue = DBNull.Value;
      if(rootPart != null)
        fkValue = rootPart.GetInt("ID");
      if(DBNull.Value != (object)fkValue)
      {
        var selectQuery = SelectBinaryCoefficients2Query(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
        bool unfilteredQuery = !rootPart.IsNew;
        list = QueryEntities<IImplFluidBinaryCoefficient>((ISimpleTableReference)(selectQuery.TableReference), selectQuery, unfilteredQuery,  new IValueOperand[]{AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)fkValue, QueryDataTypes.INTEGER, "FluidComponentId"))});
        list.CacheState = CollectionCacheState.Uncached;
      }
      else
        list = null;
      SubscribeToObjectDeleted<IImplFluidBinaryCoefficient>(list, this, BinaryCoefficients2Cache_ObjectDeleted);      return list;
    }

    /// <summary>
    /// Cache builder for Model. It reads the stored "ModelID" value as an object, so a missing
    /// reference arrives as DBNull and yields null, and otherwise loads that model through the
    /// by-ID query.
    /// </summary>
    private IImplModel Query_Model()
    {
      IImplModel model = null;
      Object fkValue = DBNull.Value;
      IDictionaryObjectEx p = GetRootPart(EntityCreateOption.AssertExist);
      if(p != null)
        fkValue = p.Get("ModelID");
      // Only a real reference value reaches the query; with no root part fkValue is still DBNull
      // and the method returns null.
      if(fkValue != DBNull.Value)
      {
        ISelectQuery selectQuery = null;
        selectQuery = SelectModelByIdQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
        // The local model is always null at this point, so the query runs on every call that has a
        // reference value.
        if(model == null)
          model = QueryEntity<IImplModel>((ISimpleTableReference)(selectQuery.TableReference), selectQuery, new IValueOperand[]{AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(fkValue, QueryDataTypes.INTEGER, "Id"))});
      }
      // Subscribes for deletion of the loaded model so ModelCache_ObjectDeleted can clear
      // m_ModelCache.
      SubscribeToObjectDeleted((IDomainObjectImpl)model, this, ModelCache_ObjectDeleted);      return model;
    }

    /// <summary>Returns a Map with Key = PartName and Value = Set of AttributeNames</summary>
    
    protected override global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>> GetPartToAttributePropertyPairsMap()
    {
      // Built once on first use and then shared; later calls return the same dictionary.
      if (partToAttributePropertyPairsMap == null)
      {
        partToAttributePropertyPairsMap = new System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.IDictionary<string,global::System.Collections.Generic.IList<string>>>();
      
        // Holds exactly the 36 entries added below, most of which map a property to the attribute
        // of the same name.
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>> t = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>>(36);
        t.Add("Name", new string[] {"Name"} );
        t.Add("MolecularWeight", new string[] {"MolecularWeight"} );
        t.Add("Tcrit", new string[] {"Tcrit"} );
        t.Add("Tboil", new string[] {"Tboil"} );
        t.Add("Tmelt", new string[] {"Tmelt"} );
        t.Add("Pcrit", new string[] {"Pcrit"} );
        t.Add("Vcrit", new string[] {"Vcrit"} );
        t.Add("Zcrit", new string[] {"Zcrit"} );
        t.Add("VcritViscosity", new string[] {"VcritViscosity"} );
        t.Add("Acf", new string[] {"Acf"} );
        t.Add("Parachor", new string[] {"Parachor"} );
        t.Add("OmegaA", new string[] {"OmegaA"} );
        t.Add("OmegaB", new string[] {"OmegaB"} );
        t.Add("ReferenceDensity", new string[] {"ReferenceDensity"} );
        t.Add("EoSVolumeShift", new string[] {"EoSVolumeShift"} );
        t.Add("SpecificGravity", new string[] {"SpecificGravity"} );
        t.Add("WatsonKFactor", new string[] {"WatsonKFactor"} );
        t.Add("HeatVapourisation", new string[] {"HeatVapourisation"} );
        t.Add("CalorificValue", new string[] {"CalorificValue"} );
        t.Add("ThermExpCoeff", new string[] {"ThermExpCoeff"} );
        t.Add("HydrocarbonForm", new string[] {"HydrocarbonForm"} );
        t.Add("IsActive", new string[] {"IsActive"} );
        t.Add("IsUserDefined", new string[] {"IsUserDefined"} );
        t.Add("ThermalCoefficient0", new string[] {"ThermalCoefficient0"} );
        t.Add("ThermalCoefficient1", new string[] {"ThermalCoefficient1"} );
        t.Add("ThermalCoefficient2", new string[] {"ThermalCoefficient2"} );
        t.Add("ThermalCoefficient3", new string[] {"ThermalCoefficient3"} );
        t.Add("ThermalCoefficient4", new string[] {"ThermalCoefficient4"} );
        t.Add("ThermalCoefficient5", new string[] {"ThermalCoefficient5"} );
        t.Add("ThermalCoefficient6", new string[] {"ThermalCoefficient6"} );
        t.Add("ID", new string[] {"ID"} );

        // These five entries map to different attribute names; for example "Vendor" maps to
        // "GcVendor" and "ModelRef" maps to "ModelID". Dictionary.Add throws on a repeated key, so
        // each property may appear only once.
        t.Add("Entity", new string[] {"EntityId"} );
        t.Add("Vendor", new string[] {"GcVendor"} );
        t.Add("ModelRef", new string[] {"ModelID"} );
        t.Add("ParentId", new string[] {"ParentID"} );
        t.Add("ModelID", new string[] {"Model"} );
        // All entries go under a single part key, since this object stores everything in its root
        // part.
        partToAttributePropertyPairsMap.Add(string.Empty, t);
      }
      return partToAttributePropertyPairsMap;
    }

    /// <summary>Cache Builder</summary>
    
    private DomainObjectCollection<IImplFluidComponentFraction> Query_UsedBy()
    {
      // Cache builder for UsedBy. It starts from null, so a missing root part yields a null
      // collection rather than an empty one.
      DomainObjectCollection<IImplFluidComponentFraction> list = null;
      IDictionaryObjectEx p = GetRootPart(EntityCreateOption.AssertExist);

      object fkValue = DBNull.Value;
      if(p != null)
        fkValue = p.GetInt("ID");

      // With a root part, the boxed ID from GetInt is never DBNull, so the query runs with this
      // component's ID.
      if(fkValue != (object)DBNull.Value)
      {
        var selectQuery = SelectUsedByQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
        bool unfilteredQuery = !p.IsNew;
        list = QueryEntities<IImplFluidComponentFraction>((ISimpleTableReference)(selectQuery.TableReference), selectQuery, unfilteredQuery, new IValueOperand[]{AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)fkValue, QueryDataTypes.INTEGER, "FluidComponentId"))});
        list.CacheState = CollectionCacheState.Uncached;
      }
      // Registers UsedByCache_ObjectDeleted so that deleting a referencing fraction clears this
      // cache.
      SubscribeToObjectDeleted<IImplFluidComponentFraction>(list, this, UsedByCache_ObjectDeleted);      return list;
    }

    /// <summary>
    /// Runs the base uncache first and then clears all four relation caches, so the next read of
    /// Model, UsedBy or either coefficient collection queries again.
    /// </summary>
    protected override void OnUncache()
    {
      base.OnUncache();

      UncacheModel(false);
      UncacheUsedBy(false);
      UncacheBinaryCoefficients1(false);
      UncacheBinaryCoefficients2(false);
    }

    /// <summary>
    /// Copies the relations of this object onto implVersion during a visitor-driven clone. For
    /// Model, the cloning rule for "Model" chooses between cloning the model, resolving it later
    /// through a callback, or clearing it. For each collection, only the Clone rule does any work.
    /// The same version object is returned for chaining.
    /// </summary>
    public override global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl ExecuteOnDomainObjectFields(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl implVersion, object cloningContext, global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
    {
      FluidComponentSeabedImpl implVersionFluidComponent = (FluidComponentSeabedImpl)implVersion;
      // A null implVersion stops the walk and returns null; an object of another type fails at the
      // cast above.
      if (implVersionFluidComponent == null)
      {
        return null;
      }
      global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique chasingRule;
      // Reading Model may load it through Query_Model; with no model, nothing is set on the copy.
      if (this.Model != null)
      {
        chasingRule = implVersion.GetCloningRule("Model", cloningContext);
        if (chasingRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Clone)
        {
          ModelSeabedImpl oMapTo = (ModelSeabedImpl)this.Model;
          var result = visitor.Execute(oMapTo, destinationDataSource);
          implVersionFluidComponent.Model = (IImplModel)result;
        }
        // Resolve hands the assignment to the visitor's callback, so the copy's Model may be set
        // only after this method returns.
        if (chasingRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve)
        {
          ModelSeabedImpl oMapTo = (ModelSeabedImpl)this.Model;
          visitor.Resolve(oMapTo, destinationDataSource, (t) => { implVersionFluidComponent.Model = (ModelSeabedImpl)t; });
        }
        // DoNothing explicitly clears the copy's model reference instead of leaving whatever it
        // held; any other rule value leaves it unchanged.
        if (chasingRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.DoNothing)
        {
          implVersionFluidComponent.Model = null;
        }
      } 
      if (this.UsedBy != null)
      {
        chasingRule = implVersion.GetCloningRule("UsedBy", cloningContext);
        if(chasingRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Clone)
        {
          // Fractions are visited in ascending Id order, which makes the order of clones
          // repeatable; for example Ids 7, 3, 5 are visited as 3, 5, 7.
          foreach (var oMapTo in (from x in UsedBy orderby x.Id select (FluidComponentFractionSeabedImpl)x))
          {
            var result = visitor.Execute(oMapTo, destinationDataSource);
          }
        }
      }
      if (this.BinaryCoefficients1 != null)
      {
        chasingRule = implVersion.GetCloningRule("BinaryCoefficients1", cloningContext);
        if(chasingRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Clone)
        {
          foreach (var oMapTo in (from x in BinaryCoefficients1 orderby x.Id select (FluidBinaryCoefficientSeabedImpl)x))
          {
            var result = visitor.Execute(oMapTo, destinationDataSource);
          }
        }
      }
      if (this.BinaryCoefficients2 != null)
      {
        chasingRule = implVersion.GetCloningRule("BinaryCoefficients2", cloningContext);
        if(chasingRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Clone)
        {
          foreach (var oMapTo in (from x in BinaryCoefficients2 orderby x.Id select (FluidBinaryCoefficientSeabedImpl)x))
          {
            var result = visitor.Execute(oMapTo, destinationDataSource);
          }
        }
      }

      return implVersionFluidComponent;
    }

    /// <summary>
    /// Creates a new version of this component in destinationDataSource and copies every stored
    /// value into it. The new object is created through the facade accessor with no initial values
    /// and then turned back into its implementation. If this object has a root part, VersionInfo is
    /// set from the argument and each attribute is copied one by one; ID is not among them, so the
    /// new version keeps the ID it received on creation.
    /// </summary>
    public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
    {
      FluidComponentSeabedImpl newInstance = null;
      // The facade is created first so that the hosting layer registers the new object before its
      // values are written.
      var newImpl = ((FluidComponentAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new Object[0], true); newInstance = (FluidComponentSeabedImpl)Accessor.Host.Admin.ToImpl<IImplFluidComponent>(newImpl);
      // Without a root part there is nothing to copy, and the new instance is returned with
      // default values.
      if (this.GetRootPart(EntityCreateOption.AssertExist) != null)
      {
      // CreateNew gives the new instance a root part to write into, since it was created with no
      // values.
      IDictionaryObjectEx overrideRoot = newInstance.GetRootPart(EntityCreateOption.CreateNew);
      overrideRoot.Set("VersionInfo", versionInfo);
      overrideRoot.Set("EntityId",this.GetRootPart(EntityCreateOption.AssertExist).Get("EntityId"));
      overrideRoot.Set("MolecularWeight",this.GetRootPart(EntityCreateOption.AssertExist).Get("MolecularWeight"));
      overrideRoot.Set("Name",this.GetRootPart(EntityCreateOption.AssertExist).Get("Name"));
      overrideRoot.Set("OmegaA",this.GetRootPart(EntityCreateOption.AssertExist).Get("OmegaA"));
      overrideRoot.Set("OmegaB",this.GetRootPart(EntityCreateOption.AssertExist).Get("OmegaB"));
      overrideRoot.Set("Parachor",this.GetRootPart(EntityCreateOption.AssertExist).Get("Parachor"));
      overrideRoot.Set("Pcrit",this.GetRootPart(EntityCreateOption.AssertExist).Get("Pcrit"));
      overrideRoot.Set("ReferenceDensity",this.GetRootPart(EntityCreateOption.AssertExist).Get("ReferenceDensity"));
      overrideRoot.Set("EoSVolumeShift",this.GetRootPart(EntityCreateOption.AssertExist).Get("EoSVolumeShift"));
      overrideRoot.Set("SpecificGravity",this.GetRootPart(EntityCreateOption.AssertExist).Get("SpecificGravity"));
      overrideRoot.Set("Tboil",this.GetRootPart(EntityCreateOption.AssertExist).Get("Tboil"));
      overrideRoot.Set("Tcrit",this.GetRootPart(EntityCreateOption.AssertExist).Get("Tcrit"));
      overrideRoot.Set("ThermalCoefficient0",this.GetRootPart(EntityCreateOption.AssertExist).Get("ThermalCoefficient0"));
      overrideRoot.Set("ThermalCoefficient1",this.GetRootPart(EntityCreateOption.AssertExist).Get("ThermalCoefficient1"));
      overrideRoot.Set("ThermalCoefficient2",this.GetRootPart(EntityCreateOption.AssertExist).Get("ThermalCoefficient2"));
      overrideRoot.Set("ThermalCoefficient3",this.GetRootPart(EntityCreateOption.AssertExist).Get("ThermalCoefficient3"));
      overrideRoot.Set("ThermalCoefficient4",this.GetRootPart(EntityCreateOption.AssertExist).Get("ThermalCoefficient4"));
      overrideRoot.Set("ThermalCoefficient5",this.GetRootPart(EntityCreateOption.AssertExist).Get("ThermalCoefficient5"));
      overrideRoot.Set("ThermalCoefficient6",this.GetRootPart(EntityCreateOption.AssertExist).Get("ThermalCoefficient6"));
      overrideRoot.Set("ThermExpCoeff",this.GetRootPart(EntityCreateOption.AssertExist).Get("ThermExpCoeff"));
      overrideRoot.Set("Tmelt",this.GetRootPart(EntityCreateOption.AssertExist).Get("Tmelt"));
      overrideRoot.Set("Vcrit",this.GetRootPart(EntityCreateOption.AssertExist).Get("Vcrit"));
      overrideRoot.Set("VcritViscosity",this.GetRootPart(EntityCreateOption.AssertExist).Get("VcritViscosity"));
      overrideRoot.Set("WatsonKFactor",this.GetRootPart(EntityCreateOption.AssertExist).Get("WatsonKFactor"));
      overrideRoot.Set("Zcrit",this.GetRootPart(EntityCreateOption.AssertExist).Get("Zcrit"));
      overrideRoot.Set("Acf",this.GetRootPart(EntityCreateOption.AssertExist).Get("Acf"));
      overrideRoot.Set("ModelRef",this.GetRootPart(EntityCreateOption.AssertExist).Get("ModelRef"));
      overrideRoot.Set("HeatVapourisation",this.GetRootPart(EntityCreateOption.AssertExist).Get("HeatVapourisation"));
      overrideRoot.Set("CalorificValue",this.GetRootPart(EntityCreateOption.AssertExist).Get("CalorificValue"));
      overrideRoot.Set("HydrocarbonForm",this.GetRootPart(EntityCreateOption.AssertExist).Get("HydrocarbonForm"));
      overrideRoot.Set("IsActive",this.GetRootPart(EntityCreateOption.AssertExist).Get("IsActive"));
      overrideRoot.Set("IsUserDefined",this.GetRootPart(EntityCreateOption.AssertExist).Get("IsUserDefined"));
      overrideRoot.Set("Entity",this.GetRootPart(EntityCreateOption.AssertExist).Get("Entity"));
      overrideRoot.Set("Vendor",this.GetRootPart(EntityCreateOption.AssertExist).Get("Vendor"));
      overrideRoot.Set("ParentId",this.GetRootPart(EntityCreateOption.AssertExist).Get("ParentId"));
      }
      return newInstance;
    }

    /// <summary>
    /// Replaces the first coefficient cache with the given collection and keeps deletion tracking
    /// wired to BinaryCoefficients1Cache_ObjectDeleted.
    /// </summary>
    public virtual void UpdateBinaryCoefficients1Cache(IEnumerable<IImplFluidBinaryCoefficient> collection)
    {
      UpdateCollectionCache(m_BinaryCoefficients1Cache, collection, BinaryCoefficients1Cache_ObjectDeleted);
    }

    /// <summary>
    /// Replaces the second coefficient cache with the given collection, wired to
    /// BinaryCoefficients2Cache_ObjectDeleted.
    /// </summary>
    public virtual void UpdateBinaryCoefficients2Cache(IEnumerable<IImplFluidBinaryCoefficient> collection)
    {
      UpdateCollectionCache(m_BinaryCoefficients2Cache, collection, BinaryCoefficients2Cache_ObjectDeleted);
    }

    /// <summary>
    /// Replaces the UsedBy cache with the given collection, wired to UsedByCache_ObjectDeleted.
    /// </summary>
    public virtual void UpdateUsedByCache(IEnumerable<IImplFluidComponentFraction> collection)
    {
      UpdateCollectionCache(m_UsedByCache, collection, UsedByCache_ObjectDeleted);
    }

    /// <summary>
    /// Accepts no named parts, because all of this object's values live in the root part; the false
    /// result reports that nothing was set.
    /// </summary>
    protected override bool SetPartByName(String partName, IDictionaryObjectEx part)
    {
      return false;
    }

      #region cache maintenance methods

      #region explicit property changed event registration

      /// <summary>
      /// Static so a single delegate serves every instance; the event carries the instance in
      /// TargetObject and the deleted object's state is passed on as the sender.
      /// </summary>
      private static void BinaryCoefficients1Cache_ObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
      {
        ((FluidComponentSeabedImpl)e.TargetObject).BinaryCoefficients1Cache_UpdatedState(e.DeletedObject, null);
      }

      private static void BinaryCoefficients2Cache_ObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
      {
        ((FluidComponentSeabedImpl)e.TargetObject).BinaryCoefficients2Cache_UpdatedState(e.DeletedObject, null);
      }

      /// <summary>
      /// Routes a deletion of the cached model to the owning component's ModelCache_UpdatedState.
      /// </summary>
      private static void ModelCache_ObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
      {
        ((FluidComponentSeabedImpl)e.TargetObject).ModelCache_UpdatedState(e.DeletedObject, null);
      }

      private static void UsedByCache_ObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
      {
        ((FluidComponentSeabedImpl)e.TargetObject).UsedByCache_UpdatedState(e.DeletedObject, null);
      }
      #endregion explicit property changed event registration

        private void ModelCache_UpdatedState(object sender, EventArgs e)
        {
          IDictionaryObjectEx state = (IDictionaryObjectEx)sender;
          // Masks the state flags so that only ToBeDeleted matters; a state with ToBeDeleted plus
          // other flags still qualifies, and one without it leaves the cache alone.
          if( (state.State & NuObjectState.ToBeDeleted) == NuObjectState.ToBeDeleted)
          {
            UncacheModel(true);
          }
        }

        /// <summary>
        /// Clears the first coefficient cache only when the reported object is flagged ToBeDeleted.
        /// </summary>
        private void BinaryCoefficients1Cache_UpdatedState(object sender, EventArgs e)
        {
          IDictionaryObjectEx state = (IDictionaryObjectEx)sender;
          if( (state.State & NuObjectState.ToBeDeleted) == NuObjectState.ToBeDeleted)
          {
            UncacheBinaryCoefficients1(true);
          }
        }

        /// <summary>
        /// Clears the second coefficient cache only when the reported object is flagged
        /// ToBeDeleted.
        /// </summary>
        private void BinaryCoefficients2Cache_UpdatedState(object sender, EventArgs e)
        {
          IDictionaryObjectEx state = (IDictionaryObjectEx)sender;
          if( (state.State & NuObjectState.ToBeDeleted) == NuObjectState.ToBeDeleted)
          {
            UncacheBinaryCoefficients2(true);
          }
        }

        /// <summary>
        /// Clears the UsedBy cache only when the reported object is flagged ToBeDeleted.
        /// </summary>
        private void UsedByCache_UpdatedState(object sender, EventArgs e)
        {
          IDictionaryObjectEx state = (IDictionaryObjectEx)sender;
          if( (state.State & NuObjectState.ToBeDeleted) == NuObjectState.ToBeDeleted)
          {
            UncacheUsedBy(true);
          }
        }



      /// <summary>
      /// Drops the cached first coefficient collection so the next read of BinaryCoefficients1 runs
      /// Query_BinaryCoefficients1 again.
      /// </summary>
      internal void UncacheBinaryCoefficients1(bool exclusionBool)
      {
        m_BinaryCoefficients1Cache.Uncache();
      }

      /// <summary>
      /// Drops the cached second coefficient collection so the next read runs
      /// Query_BinaryCoefficients2 again.
      /// </summary>
      internal void UncacheBinaryCoefficients2(bool exclusionBool)
      {
        m_BinaryCoefficients2Cache.Uncache();
      }

      /// <summary>
      /// Drops the cached model so the next read of Model runs Query_Model again.
      /// </summary>
      internal void UncacheModel(bool exclusionBool)
      {
        m_ModelCache.Uncache();
      }

      /// <summary>
      /// Drops the cached fraction collection so the next read of UsedBy runs Query_UsedBy again.
      /// </summary>
      internal void UncacheUsedBy(bool exclusionBool)
      {
        m_UsedByCache.Uncache();
      }
      #endregion cache maintenance methods

    #region PartSetter and PartGetter methods

    #endregion PartSetter and PartGetter methods

    #region Part Getters
    /// <summary>
    /// Returns a new StringDataModelType naming the stored type each time the property is read.
    /// </summary>
    public override IDataModelType RootModelType
    {
      get { return new StringDataModelType("FluidComponent");}
    }




    #endregion Part Getters

    #region Attributes
    /// <summary>
    /// Each scalar attribute follows the same pattern: the getter reads with AssertExist and so
    /// never creates a root part, while the setter uses CreateNew so the first write creates it.
    /// The unit attribute records the quantity the value is expressed in.
    /// </summary>
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
    public double Acf
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"Acf");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"Acf",value,false);
      }
    }
    [Cached]
    public IDomainObjectCollection<IImplFluidBinaryCoefficient> BinaryCoefficients1
    {
      // The first read runs Query_BinaryCoefficients1 through the cache, and later reads return
      // the cached collection until one of the uncache paths clears it.
      get { return m_BinaryCoefficients1Cache.Get(()=>Query_BinaryCoefficients1()); }
    }

    [Cached]
    public IDomainObjectCollection<IImplFluidBinaryCoefficient> BinaryCoefficients2
    {
      get { return m_BinaryCoefficients2Cache.Get(()=>Query_BinaryCoefficients2()); }
    }

    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Molar_Energy")]
    public double CalorificValue
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"CalorificValue");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"CalorificValue",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
    public double EoSVolumeShift
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"EoSVolumeShift");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"EoSVolumeShift",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Molar_Energy")]
    public double HeatVapourisation
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"HeatVapourisation");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"HeatVapourisation",value,false);
      }
    }
    /// <summary>
    /// Stored as text rather than a number; the getter parses the stored string and the setter
    /// writes the member name, limited to 64 characters.
    /// </summary>
    public HydrocarbonForm HydrocarbonForm
    {
      get
      {
        return ConvertToHydrocarbonForm(this.GetString(this.GetRootPart(EntityCreateOption.AssertExist),"HydrocarbonForm"));
      }
      set
      {
        this.PutString((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"HydrocarbonForm",ConvertToString(value),false,64);
      }
    }
    /// <summary>
    /// Stored as an integer; any non-zero stored value reads as true, so a stored 5 reads true, and
    /// writing always stores 1 or 0.
    /// </summary>
    public Boolean IsActive
    {
      get
      {
        int intValue = this.GetInt(this.GetRootPart(EntityCreateOption.AssertExist),"IsActive");
        Boolean value = false;

        if(intValue != 0)
          value = true;

        return value;
      }
      set
      {
        int intValue = 0;
        if(value)
          intValue = 1;
        this.PutInt((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"IsActive",intValue,false);
      }
    }
    /// <summary>
    /// Same integer encoding as IsActive: non-zero reads as true, and writes store 1 or 0.
    /// </summary>
    public Boolean IsUserDefined
    {
      get
      {
        int intValue = this.GetInt(this.GetRootPart(EntityCreateOption.AssertExist),"IsUserDefined");
        Boolean value = false;

        if(intValue != 0)
          value = true;

        return value;
      }
      set
      {
        int intValue = 0;
        if(value)
          intValue = 1;
        this.PutInt((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"IsUserDefined",intValue,false);
      }
    }
    /// <summary>
    /// Reference to the owning model. The getter loads it lazily through Query_Model. The setter
    /// rewrites the stored ModelID column and refreshes the FluidComponents collection on both the
    /// old and the new model.
    /// </summary>
    [Cached]
    public IImplModel Model
    {
      get { return m_ModelCache.Get(Query_Model); }
      
      set
      { 
        // Skips the work when the same model is assigned again; assigning null always runs, even
        // when no model was set.
        if (value == null || !object.ReferenceEquals(value,this.Model))
        {
          // Read before the cache is cleared, so the old model is still known for the refresh
          // further down.
          IImplModel oldValue = this.Model;
          // Subscribes for deletion of the new model; a null value is passed along as well.
          SubscribeToObjectDeleted((IDomainObjectImpl)value, this, ModelCache_ObjectDeleted);
          m_ModelCache.Uncache();
          // The ID is written only for a model that reports IsGood and has a root part; any other
          // value, including null, clears the column instead.
          if(value != null && ((IDomainObjectImpl)value).IsGood && ((ModelSeabedImpl)value).GetRootPart(EntityCreateOption.AssertExist) != null)
          {
            this.PutColumn(this.GetRootPart(EntityCreateOption.CreateNew), "ModelID", (object)((ModelSeabedImpl)value).GetRootPart(EntityCreateOption.AssertExist).GetInt("ID"));
          }
          else
          {
            this.PutColumn(this.GetRootPart(EntityCreateOption.CreateNew), "ModelID", null); // SET NULL
          }
          // The old model drops its cached component list and raises a change for it, so it no
          // longer shows this component.
          if((ModelSeabedImpl)oldValue != null)
          {
            ((ModelSeabedImpl)oldValue).UncacheFluidComponents(false);
            ((ModelSeabedImpl)oldValue).RaiseCollectionChanged("FluidComponents");
          }
          // The new model does the same, so it shows this component the next time its list is
          // read.
          if((ModelSeabedImpl)value != null)
          {
            ((ModelSeabedImpl)value).UncacheFluidComponents(false);
            ((ModelSeabedImpl)value).RaiseCollectionChanged("FluidComponents");
          }
          // Stores the new value directly, so the next read of Model returns it without running
          // Query_Model.
          m_ModelCache.Update(value);
        }
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
    public double MolecularWeight
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"MolecularWeight");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"MolecularWeight",value,false);
      }
    }
    /// <summary>
    /// Stored as a string limited to 255 characters by the setter.
    /// </summary>
    public String Name
    {
      get
      {
        return this.GetString(this.GetRootPart(EntityCreateOption.AssertExist),"Name");
      }
      set
      {
        this.PutString((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"Name",value,false,255);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
    public double OmegaA
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"OmegaA");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"OmegaA",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
    public double OmegaB
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"OmegaB");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"OmegaB",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
    public double Parachor
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"Parachor");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"Parachor",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Pressure")]
    public double Pcrit
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"Pcrit");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"Pcrit",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Density")]
    public double ReferenceDensity
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"ReferenceDensity");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"ReferenceDensity",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
    public double SpecificGravity
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"SpecificGravity");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"SpecificGravity",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Temperature")]
    public double Tboil
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"Tboil");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"Tboil",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Temperature")]
    public double Tcrit
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"Tcrit");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"Tcrit",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
    public double ThermalCoefficient0
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"ThermalCoefficient0");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"ThermalCoefficient0",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
    public double ThermalCoefficient1
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"ThermalCoefficient1");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"ThermalCoefficient1",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
    public double ThermalCoefficient2
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"ThermalCoefficient2");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"ThermalCoefficient2",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
    public double ThermalCoefficient3
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"ThermalCoefficient3");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"ThermalCoefficient3",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
    public double ThermalCoefficient4
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"ThermalCoefficient4");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"ThermalCoefficient4",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
    public double ThermalCoefficient5
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"ThermalCoefficient5");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"ThermalCoefficient5",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
    public double ThermalCoefficient6
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"ThermalCoefficient6");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"ThermalCoefficient6",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Inverse_Temperature")]
    public double ThermExpCoeff
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"ThermExpCoeff");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"ThermExpCoeff",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Temperature")]
    public double Tmelt
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"Tmelt");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"Tmelt",value,false);
      }
    }
    /// <summary>
    /// The first read runs Query_UsedBy through the cache; CanDelete also reads this cache to find
    /// the fractions that must be deleted with this component.
    /// </summary>
    [Cached]
    public IDomainObjectCollection<IImplFluidComponentFraction> UsedBy
    {
      get { return m_UsedByCache.Get(Query_UsedBy); }
    }

    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Molar_Volume")]
    public double Vcrit
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"Vcrit");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"Vcrit",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Viscosity")]
    public double VcritViscosity
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"VcritViscosity");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"VcritViscosity",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
    public double WatsonKFactor
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"WatsonKFactor");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"WatsonKFactor",value,false);
      }
    }
    [ global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
    public double Zcrit
    {
      get
      {
        return this.GetDouble(this.GetRootPart(EntityCreateOption.AssertExist),"Zcrit");
      }
      set
      {
        this.PutDouble((IDictionaryObjectEx)this.GetRootPart(EntityCreateOption.CreateNew),"Zcrit",value,false);
      }
    }
    #endregion Attributes
  }
  #endregion
  #endregion
}
