/*
 * Exposes compressor catalog data stored in a root dictionary part, plus a lazily loaded
 * collection of child compressor curve records. Scalar values are read with AvoidCreate, so a read
 * never creates the root part, and written with CreateIfMissing. Curves are fetched by a
 * parameterized select query keyed on the root's ID and held in a per-instance collection cache.
 * That cache is dropped whenever a curve is reported deleted or the object is uncached. Deletion
 * first checks an accessor hook, then asks every curve whether it can be deleted, and only then
 * locks and collects the curves before deferring to the base class.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using Velroren.Production.Engineering.Model.Infrastructure.Data;
  using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
  
  #pragma warning disable 1591
  
  [ExcludeFromCodeCoverage]
  public class CompressorCatalogDataSeabedImpl : BaseCatalogPumpDataSeabedImpl, IImplCompressorCatalogData
  {
    /// <summary>
    /// Records the meta model the cached select query was built against; a call with a different
    /// model rebuilds and replaces the shared query.
    /// </summary>
    private static IModel m_PerformanceCurveSelectQuery_MetaModel;
    /// <summary>
    /// Static and built once on the first call to GetPartToAttributePropertyPairsMap, then shared
    /// by every instance of this class.
    /// </summary>
    private static IDictionary<string, IDictionary<string, IList<string>>> m_TablePartTPMap;
    private static ISelectQuery m_PerformanceCurveSelectQuery;
    /// <summary>
    /// Per-instance cache that LoadPerformanceCurve fills on first read; ResetPerformanceCurveCache
    /// empties it so the next read queries again.
    /// </summary>
    private readonly CollectionCache<IImplCompressorCurveData> m_PerformanceCurveCollectionCache = new CollectionCache<IImplCompressorCurveData>();

    internal CompressorCatalogDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart) { }
    internal CompressorCatalogDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs) { }

    protected override object[] InitNameValuePairs
    {
      get
      {
        // Appends this class's table name pair to the pairs supplied by the base class.
        return CombineInitNameValuePairs(base.InitNameValuePairs, Attributes.TABLE_NAME, Tables.COMPRESSOR_CATALOG_DATA);
      }
    } // end of InitNameValuePairs

    public double HeadFactor
    {
      // Reading with AvoidCreate leaves an absent root part absent, while the setter below creates
      // the root part before storing the value.
      get { return GetDouble(GetRootPart(EntityCreateOption.AvoidCreate), Attributes.HEAD_FACTOR); }
      set { PutDouble(GetRootPart(EntityCreateOption.CreateIfMissing) as IDictionaryObjectEx, Attributes.HEAD_FACTOR, value); }
    } // end of HeadFactor

    // -- this section is generated from the database schema --

    public override System.Type InterfaceType { get { return typeof(IImplCompressorCatalogData); } }

    [UnitMeasurement("Surface_Gas_Flowrate")]
    public double MaxFlowRate
    { 
      get { return GetDouble(GetRootPart(EntityCreateOption.AvoidCreate), Attributes.MAX_FLOWRATE); }
      set { PutDouble(GetRootPart(EntityCreateOption.CreateIfMissing) as IDictionaryObjectEx, Attributes.MAX_FLOWRATE, value); }
    } // end of MaxFlowRate

    [UnitMeasurement("Surface_Gas_Flowrate")]
    public double MinFlowRate
    { 
      get { return GetDouble(GetRootPart(EntityCreateOption.AvoidCreate), Attributes.MIN_FLOWRATE); }
      set { PutDouble(GetRootPart(EntityCreateOption.CreateIfMissing) as IDictionaryObjectEx, Attributes.MIN_FLOWRATE, value); }
    } // end of MinFlowRate

    /// <summary>
    /// LoadPerformanceCurve runs only when the cache holds nothing, so repeated reads reuse the
    /// same collection until the cache is reset.
    /// </summary>
    [Cached]
    public IDomainObjectCollection<IImplCompressorCurveData> PerformanceCurve
    {
      get
      {
        return m_PerformanceCurveCollectionCache.Get(LoadPerformanceCurve);
      }
    }
    
    public override IDataModelType RootModelType
    {
      // A new StringDataModelType for the compressor catalog table is built on every read.
      get { return new StringDataModelType(Tables.COMPRESSOR_CATALOG_DATA); }
    }
    
    /// <summary>
    /// Casts the event's target back to this class and forwards the deleted object; this is the
    /// handler given to SubscribeToObjectDeleted and UpdateCollectionCache.
    /// </summary>
    private static void OnPerformanceCurveDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((CompressorCatalogDataSeabedImpl)e.TargetObject).OnPerformanceCurveDeleted(e.DeletedObject, null);
    }
    
    /// <summary>
    /// If the accessor's removing hook vetoes, the method returns false before any curve is
    /// examined.
    /// </summary>
    internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
    {
      // Delete <-Dependents by aggregation-
      if (!((CompressorCatalogDataSeabedImplAccessor)GetImplAccessor<IImplCompressorCatalogData>(this.DataSource)).InternalOnImplRemovingDelegate(this)) return false;
      // The current transaction is fetched up front so each curve added below is locked in that
      // same transaction.
      var txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
      // Every curve must pass its own CanDelete before any curve is locked or added; a single
      // refusal returns false and skips the base check.
      if (m_PerformanceCurveCollectionCache.TrueForAll(LoadPerformanceCurve,
        impl => ((CompressorCurveDataSeabedImpl) impl).CanDelete(objectsToDelete)))
      {
        m_PerformanceCurveCollectionCache.ForEach(LoadPerformanceCurve, (IImplCompressorCurveData obj) =>
        {
          // Locks the facade of each curve before the curve joins the set to delete.
          txn.Lock(new object[] {Accessor.Host.Admin.ToFacade(obj)});
          objectsToDelete.Add((AbstractDOGObject)obj);
        });
      }
      else return false;
      return base.CanDelete(objectsToDelete);
    } // def canDelete
    
    /// <summary>
    /// Starts from an empty collection, fills it through CanDelete, and calls the base delete only
    /// when that check succeeds.
    /// </summary>
    internal override bool Delete()
    {
      var objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
      if (!CanDelete(objectsToDelete)) return false;
      return base.Delete(objectsToDelete);
    } // delete
    
    bool IEquatable<IImplCompressorCatalogData>.Equals(IImplCompressorCatalogData other)
    {
      return Equals((object)other);
    }
    
    protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
    {
      // Only the first call builds the map; later calls return the same instance.
      if (m_TablePartTPMap == null)
      {
        m_TablePartTPMap = new Dictionary<string, IDictionary<string, IList<string>>>();
        // The capacity of 13 equals the number of entries added below.
        Dictionary<string, IList<string>> mapping = new Dictionary<string, IList<string>>(13);
        mapping.Add(Attributes.MAX_FLOWRATE, new[]{ Attributes.MAX_FLOWRATE });
        mapping.Add(Attributes.MIN_FLOWRATE, new[]{ Attributes.MIN_FLOWRATE });
        mapping.Add(Attributes.HEAD_FACTOR, new[]{ Attributes.HEAD_FACTOR });
        mapping.Add(Attributes.CATALOG_DATABASE, new[]{ Attributes.CATALOG_DATABASE });
        mapping.Add(Attributes.ENTRY_DATE_TIME, new[]{ Attributes.ENTRY_DATE_TIME });
        mapping.Add(Attributes.IS_PUBLIC, new[]{ Attributes.IS_PUBLIC });
        mapping.Add(Attributes.MODEL_NUMBER, new[]{ Attributes.MODEL_NUMBER });
        mapping.Add(Attributes.NAME, new[]{ Attributes.NAME });
        mapping.Add(Attributes.ID, new[]{ Attributes.ID });
        mapping.Add(EntityNames.COMPRESSOR_CURVE_DATA, new[]{ EntityNames.COMPRESSOR_CURVE_DATA });
        mapping.Add(Attributes.MANUFACTURER, new[]{ Attributes.MANUFACTURER });
        mapping.Add(Attributes.VERSION_INFO, new[]{ Attributes.VERSION_INFO });
        mapping.Add(Attributes.DATE_MODIFIED, new[]{ Attributes.DATE_MODIFIED });
        // The mapping is stored under String.Empty, the only key this map ever holds.
        m_TablePartTPMap.Add(String.Empty, mapping);
      }
      return m_TablePartTPMap;
    }

    private DomainObjectCollection<IImplCompressorCurveData> LoadPerformanceCurve()
    {
      DomainObjectCollection<IImplCompressorCurveData> curves;
      // The primary key stays DBNull when there is no root part or when its ID field holds DBNull.
      var root = GetRootPart(EntityCreateOption.AvoidCreate);
      // Be Safe - old compressor catalog data (SBII and previous) may have these fields missing
      object primary_key = DBNull.Value;
      if (root != null) primary_key = root.GetInt(Attributes.ID);
      // Without a key no query runs, and a null collection is passed on to the subscription and
      // returned.
      if (DBNull.Value == primary_key) curves = null;
      else
      {
        var selectQuery = GetPerformanceCurveSelectQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
        // The update condition is true only for a root part that is not new.
        var updateCondition_PerformanceCurve = !root.IsNew;
        curves = this.QueryEntities<IImplCompressorCurveData>(
          (ISimpleTableReference)selectQuery.TableReference,
          selectQuery, updateCondition_PerformanceCurve,
          StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((int)primary_key), QueryDataTypes.INTEGER, Attributes.PARENT_ID)));
        // Marks the collection as holding the complete set of curves for this catalog entry.
        curves.CacheState = CollectionCacheState.EntireCollection;
      }
      SubscribeToObjectDeleted<IImplCompressorCurveData>(
        curves,
        this,
        OnPerformanceCurveDeletedDispatched);
      return curves;
    }

    protected override void OnUncache()
    {
      // The base class uncaches first, and then the curve collection is dropped so the next read
      // reloads it.
      base.OnUncache();
      ResetPerformanceCurveCache(false);
    }
    
    private static ISelectQuery GetPerformanceCurveSelectQuery(IModel myModel, IStructuredQueryFactory myFactory)
    {
      // Reuses the static query only when it was built for the same meta model that is passed in
      // now.
      if (m_PerformanceCurveSelectQuery != null && myModel == m_PerformanceCurveSelectQuery_MetaModel)
      {
        return m_PerformanceCurveSelectQuery;
      }
      var myEntity = myModel.GetEntity(EntityNames.COMPRESSOR_CURVE_DATA);
      // All operands below refer to the compressor curve entity through the table alias "a".
      var curveTable = myFactory.CreateSimpleTableReference(myEntity, "a");
      var expression = myFactory.CreateAttributeExpression(false, false,
        myFactory.CreateAttributeOperand(myEntity.GetAttribute(Attributes.COMPRESSOR_CATALOG_DATA_ID), curveTable),
        myFactory.CreateAttributeOperand(myEntity.GetAttribute(Attributes.ID), curveTable)
        );
      // The predicate compares the curve's catalog-data ID with parameter slot 0, which
      // LoadPerformanceCurve fills for each instance.
      m_PerformanceCurveSelectQuery =
        myFactory.CreateSelectQuery
        (
          expression,
          curveTable,
          myFactory.CreateBinaryPredicate(
            myFactory.CreateAttributeOperand(myEntity.GetAttribute(Attributes.COMPRESSOR_CATALOG_DATA_ID), curveTable),
            PredicateOperator.EQUAL_TO,
            myFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, Attributes.PARENT_ID, 0)),
          null
        );
      m_PerformanceCurveSelectQuery_MetaModel = myModel;
      return m_PerformanceCurveSelectQuery;
    }
    
    private void OnPerformanceCurveDeleted(object aObject, EventArgs e)
    {
      IDictionaryObjectEx obj = (IDictionaryObjectEx) aObject;
      // The cache is reset only when the Deleted flag is set; other dispatched states leave the
      // cached curves in place.
      if ((obj.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
      {
        this.ResetPerformanceCurveCache();
      }
    }
    
    protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
    {
      // Accepts no named parts and always reports false.
      return false;
    } // SetPartByName
    
    internal void ResetPerformanceCurveCache(bool validateUpdate = true)
    {
      m_PerformanceCurveCollectionCache.Uncache();
    }
    
    /// <summary>
    /// Returns null when implVersion is null; otherwise returns the same impl after optionally
    /// visiting the curves.
    /// </summary>
    public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource) {
        CompressorCatalogDataSeabedImpl impl = (CompressorCatalogDataSeabedImpl)implVersion;
        if (impl == null) {
            return null;
        }
        if ((this.PerformanceCurve != null)) {
            // The rule is looked up under the key "PerformanceCurve.Cloning", and the curves are
            // visited only when that rule is Shallow.
            ChasingTechnique performanceCurveChasingTechnique = implVersion.GetCloningRule(("PerformanceCurve" + ("." + "Cloning")), cloningContext);
            if ((performanceCurveChasingTechnique == ChasingTechnique.Shallow)) {
                // Curves are visited in ascending Id order, so the visitor sees the same order on
                // every run.
                IEnumerator<IImplCompressorCurveData> compressorCurveDataIterator = PerformanceCurve.OrderBy(x => x.Id).GetEnumerator();
                while (compressorCurveDataIterator.MoveNext()) {
                    CompressorCurveDataSeabedImpl performanceCurveCloned = (CompressorCurveDataSeabedImpl)compressorCurveDataIterator.Current;
                    IVersionableImpl performanceCurveCloned_visited = visitor.Execute(performanceCurveCloned, destinationDataSource);
                }
            }
        }
        return impl;
    }
    
    /// <summary>
    /// Creates a new facade object in the destination data source through this class's facade
    /// accessor, then converts it back to its implementation.
    /// </summary>
    public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource) {
        CompressorCatalogDataSeabedImpl tmp = null;
        IDomainObject obj = ((CompressorCatalogDataAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[] {}, true);
        tmp = ((CompressorCatalogDataSeabedImpl)Accessor.Host.Admin.ToImpl<IImplCompressorCatalogData>(obj));
        // Root fields are copied only when this object has a root part; otherwise the new object
        // keeps its defaults.
        if ((GetRootPart(EntityCreateOption.AvoidCreate) != null)) {
            IDictionaryObjectEx tmpRootPart = tmp.GetRootPart(EntityCreateOption.CreateIfMissing);
            // VERSION_INFO takes the supplied string instead of the source value.
            tmpRootPart.Set(Attributes.VERSION_INFO, versionInfo);
            tmpRootPart.Set(Attributes.HEAD_FACTOR, GetRootPart(EntityCreateOption.AvoidCreate).Get(Attributes.HEAD_FACTOR));
            tmpRootPart.Set(Attributes.MAX_FLOWRATE, GetRootPart(EntityCreateOption.AvoidCreate).Get(Attributes.MAX_FLOWRATE));
            tmpRootPart.Set(Attributes.MIN_FLOWRATE, GetRootPart(EntityCreateOption.AvoidCreate).Get(Attributes.MIN_FLOWRATE));
            tmpRootPart.Set(Attributes.IS_PUBLIC, GetRootPart(EntityCreateOption.AvoidCreate).Get(Attributes.IS_PUBLIC));
            tmpRootPart.Set(Attributes.CATALOG_DATABASE, GetRootPart(EntityCreateOption.AvoidCreate).Get(Attributes.CATALOG_DATABASE));
            tmpRootPart.Set(Attributes.ENTRY_DATE_TIME, GetRootPart(EntityCreateOption.AvoidCreate).Get(Attributes.ENTRY_DATE_TIME));
            tmpRootPart.Set(Attributes.MODEL_NUMBER, GetRootPart(EntityCreateOption.AvoidCreate).Get(Attributes.MODEL_NUMBER));
            tmpRootPart.Set(Attributes.NAME, GetRootPart(EntityCreateOption.AvoidCreate).Get(Attributes.NAME));
            tmpRootPart.Set(Attributes.OWNER_ID, GetRootPart(EntityCreateOption.AvoidCreate).Get(Attributes.OWNER_ID));
            tmpRootPart.Set(Attributes.DESCRIPTION, GetRootPart(EntityCreateOption.AvoidCreate).Get(Attributes.DESCRIPTION));
            tmpRootPart.Set(Attributes.MANUFACTURER, GetRootPart(EntityCreateOption.AvoidCreate).Get(Attributes.MANUFACTURER));
            // Copies the stored curve entry value as it is; the curve objects themselves are not
            // visited or duplicated here.
            tmpRootPart.Set(EntityNames.COMPRESSOR_CURVE_DATA, GetRootPart(EntityCreateOption.AvoidCreate).Get(EntityNames.COMPRESSOR_CURVE_DATA));
            tmpRootPart.Set(Attributes.DATE_MODIFIED, GetRootPart(EntityCreateOption.AvoidCreate).Get(Attributes.DATE_MODIFIED));
        }
        return tmp;
    }
    
    /// <summary>
    /// Hands the given collection to the base helper together with the static deletion handler, so
    /// curves added this way also reset the cache when deleted.
    /// </summary>
    public virtual void UpdatePerformanceCurveCache(IEnumerable<IImplCompressorCurveData> collection)
    {
      UpdateCollectionCache(m_PerformanceCurveCollectionCache, collection, OnPerformanceCurveDeletedDispatched);
    }
    
  }
}
#pragma warning restore 1591
