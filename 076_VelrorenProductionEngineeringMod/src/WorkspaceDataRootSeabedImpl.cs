/*
 * Maps a workspace data root record onto a domain object whose scalar properties read and write
 * columns of a root part. Getters fetch that part with NoCreate and setters with Create. The
 * Model, OpenStudy and Studies references are loaded lazily through parameterised select queries
 * that are built once, stored in static fields and reused while the query model stays the same;
 * the results are then held in per-instance caches. Each loader subscribes to deletion of what it
 * loaded, so a notification carrying the deleted state bit drops the matching cache and the next
 * read reloads it. Deletion gathers the Model and every study into one collection, locking each in
 * the current transaction, before the base delete runs. The cloning and versioning methods follow
 * references and copy root-part columns into a new version.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Transactions;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Common.Radix;
using Velroren.Production.Common.ActiveServices;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain {
using JetBrains.Annotations;

#region Model class: WorkspaceDataRoot

#region class WorkspaceDataRootSeabedImpl
/// <summary>Represents the domain object model WorkspaceDataRoot.</summary>
[ExcludeFromCodeCoverage]
public class WorkspaceDataRootSeabedImpl : SeabedDOGObject, IImplWorkspaceDataRoot, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplWorkspaceDataRoot> {
    /// <summary>
    /// Bit tested against the State of the part that sends a deletion notification; the three
    /// handlers clear a cache only when this bit is set, so other state changes leave cached
    /// references in place.
    /// </summary>
    private const int DeletedStateFlag = 8;

    /// <summary>
    /// Holds Id after its first read or after a write, so repeated reads skip the root-part lookup;
    /// OnUncache does not clear it.
    /// </summary>
    private int? cachedId;
    /// <summary>
    /// Shared by all instances; built on the first call to GetPartToAttributePropertyPairsMap and
    /// returned unchanged afterwards.
    /// </summary>
    private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
    private static ISelectQuery modelSelectQuery;
    private static ISelectQuery studiesSelectQuery;
    /// <summary>
    /// Model that the static queries were last built against; each query builder compares its
    /// argument with it before reusing its stored query, and every rebuild overwrites it.
    /// </summary>
    private static IModel cachedQueryModel;
    private static ISelectQuery openStudySelectQuery;

    /// <summary>
    /// Per-instance lazy holders: Get runs the matching Load method when nothing is cached, and the
    /// Uncache methods and the property setters clear them.
    /// </summary>
    private CacheReference<IImplModel> modelCache = new CacheReference<IImplModel>();
    private CacheReference<IImplStudy> openStudyCache = new CacheReference<IImplStudy>();
    private CollectionCache<IImplStudy> studiesCache = new CollectionCache<IImplStudy>();

    /// <summary>
    /// Resolves a column, entity or property name from an encoded string and a key through the
    /// dh17u8 helper; the single-argument overload passes an empty encoded string.
    /// </summary>
    private static string Text(string encoded, int key) {
        return JetBrains.Annotations.dh17u8.mf5ztghr(encoded, key);
    }

    private static string Text(int key) {
        return Text("", key);
    }

    /// <summary>
    /// Names of the root-part columns; each access calls Text again rather than storing the result.
    /// </summary>
    private static string CoordSystemColumn => Text(10749);
    private static string IdColumn => Text(1541);
    private static string InsertDateColumn => Text(64642);
    private static string InsertUserColumn => Text(50336);
    private static string ModelColumn => Text(31204);
    private static string NameColumn => Text(52606);
    private static string OpenStudyColumn => Text(22246);
    private static string UpdateDateColumn => Text(19869);
    private static string UpdateUserColumn => Text(47889);
    private static string WorkspaceGuidColumn => Text(33298);
    private static string WorkspaceStateDataColumn => Text(16866);
    private static string WorkspaceTypeColumn => Text(19867);
    private static string VersionInfoColumn => Text(12496);
    private static string RootModelTypeName => Text(64019);
    private static string StudyWorkspaceDataRootsCollection => Text(39656);
    private static string StudyEntityName => Text(41922);
    private static string StudyTableAlias => Text(47232);
    private static string StudyWorkspaceDataRootColumn => Text(26256);
    private static string KeyParameterName => Text(40227);
    private static string ModelEntityName => Text(23221);
    private static string ModelTableAlias => Text(63763);
    /// <summary>
    /// Property names, used as values in the attribute-to-property map and as keys when asking for
    /// cloning rules.
    /// </summary>
    private static string InsertDatePropertyName => Text(25802);
    private static string InsertUserPropertyName => Text("ϣτϙϏϘϞϿϙϏϘ", 938);
    private static string UpdateUserPropertyName => Text(37841);
    private static string UpdateDatePropertyName => Text(62186);
    private static string OpenStudyPropertyName => Text(5023);
    private static string ModelPropertyName => Text(20464);
    private static string StudiesPropertyName => Text(12056);

    /// <summary>
    /// WorkspaceType is stored as its enum member name; the WorkspaceType getter parses it back
    /// through EnumHelper.
    /// </summary>
    public static string ConvertToString(WorkspaceType originalValue) {
        return originalValue.ToString();
    }

    public static WorkspaceType ConvertToWorkspaceType(string originalValue) {
        return EnumHelper.FromString<WorkspaceType>(originalValue);
    }

    /// <summary>
    /// The two constructors differ only in how the base is seeded: with init value pairs or with an
    /// existing root part.
    /// </summary>
    internal WorkspaceDataRootSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs) {
    }

    internal WorkspaceDataRootSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart) {
    }

    public string CoordSystem {
        get {
            // NoCreate means a getter never creates a missing root part; setters pass Create so
            // the first write makes one.
            return this.GetString(GetRootPart(EntityCreateOption.NoCreate), CoordSystemColumn);
        }
        set {
            // The trailing number passed to PutString is 255 here and 64 for the user and type
            // columns.
            this.PutString(GetRootPart(EntityCreateOption.Create), CoordSystemColumn, value, false, 255);
        }
    }

    [UnitMeasurement("No_Unit")]
    [Cached]
    public int Id {
        get {
            // Lazy read; once set, the cached value is returned without checking the root part
            // again, so the Id column changed other than through this setter is not seen.
            if (!cachedId.HasValue) {
                cachedId = this.GetInt(GetRootPart(EntityCreateOption.NoCreate), IdColumn);
            }
            return cachedId.Value;
        }
        set {
            this.PutInt(GetRootPart(EntityCreateOption.Create), IdColumn, value, true);
            // The cache is updated after the column write, so it matches what was just stored.
            cachedId = value;
        }
    }

    [UnitMeasurement("NA")]
    public DateTime InsertDate {
        get {
            return this.GetDate(GetRootPart(EntityCreateOption.NoCreate), InsertDateColumn);
        }
        set {
            this.PutDate(GetRootPart(EntityCreateOption.Create), InsertDateColumn, value, false);
        }
    }

    [UnitMeasurement("NA")]
    public string InsertUser {
        get {
            return this.GetString(GetRootPart(EntityCreateOption.NoCreate), InsertUserColumn);
        }
        set {
            this.PutString(GetRootPart(EntityCreateOption.Create), InsertUserColumn, value, false, 64);
        }
    }

    public override Type InterfaceType {
        get {
            return typeof(IImplWorkspaceDataRoot);
        }
    }

    [Cached]
    public IImplModel Model {
        get {
            // LoadModel runs only when modelCache holds nothing; its result, even null, is what
            // the cache then returns.
            return modelCache.Get(LoadModel);
        }
        set {
            // A null assignment always takes this path; assigning the Model already held does
            // nothing, so no extra deletion subscription is made.
            if (value == null || value != this.Model) {
                IImplModel previousModel = this.Model;
                // Subscribes to deletion of the new model so OnModelDeletedDispatched can later
                // drop the cache.
                SubscribeToObjectDeleted((IDomainObjectImpl)value, this, OnModelDeletedDispatched);
                modelCache.Uncache();
                // The model's Id is written as the key only when the model is good and has a root
                // part; otherwise the column is set to null, yet the cache below still receives
                // value.
                if (value != null && ((IDomainObjectImpl)value).IsGood && ((ModelSeabedImpl)value).GetRootPart(EntityCreateOption.NoCreate) != null) {
                    this.PutColumn(GetRootPart(EntityCreateOption.Create), ModelColumn, (object)((ModelSeabedImpl)value).GetRootPart(EntityCreateOption.NoCreate).GetInt(IdColumn));
                } else {
                    this.PutColumn(GetRootPart(EntityCreateOption.Create), ModelColumn, (object)null);
                }
                // Updated after the column write, so the next read returns value without running
                // LoadModel.
                modelCache.Update(value);
            }
        }
    }

    public string Name {
        get {
            return this.GetString(GetRootPart(EntityCreateOption.NoCreate), NameColumn);
        }
        set {
            this.PutString(GetRootPart(EntityCreateOption.Create), NameColumn, value, false, 255);
        }
    }

    [Cached]
    public IImplStudy OpenStudy {
        get {
            return openStudyCache.Get(LoadOpenStudy);
        }
        set {
            if (value == null || value != OpenStudy) {
                IImplStudy previousStudy = OpenStudy;
                SubscribeToObjectDeleted((IDomainObjectImpl)value, this, OnOpenStudyDeletedDispatched);
                openStudyCache.Uncache();
                // Same key rule as Model: the study's Id is stored only for a good study with a
                // root part, otherwise null.
                if (value != null && ((IDomainObjectImpl)value).IsGood && ((StudySeabedImpl)value).GetRootPart(EntityCreateOption.NoCreate) != null) {
                    this.PutColumn(GetRootPart(EntityCreateOption.Create), OpenStudyColumn, (object)((StudySeabedImpl)value).GetRootPart(EntityCreateOption.NoCreate).GetInt(IdColumn));
                } else {
                    this.PutColumn(GetRootPart(EntityCreateOption.Create), OpenStudyColumn, (object)null);
                }
                // Both the study losing this root and the study gaining it drop their workspace
                // cache and raise a change event for the collection named by
                // StudyWorkspaceDataRootsCollection; switching from study A to study B notifies A
                // first, then B.
                if (previousStudy != null) {
                    ((StudySeabedImpl)previousStudy).UncacheWorkSpaceCache(false);
                    ((StudySeabedImpl)previousStudy).RaiseCollectionChanged(StudyWorkspaceDataRootsCollection);
                }
                if (value != null) {
                    ((StudySeabedImpl)value).UncacheWorkSpaceCache(false);
                    ((StudySeabedImpl)value).RaiseCollectionChanged(StudyWorkspaceDataRootsCollection);
                }
                openStudyCache.Update(value);
            }
        }
    }

    public override IDataModelType RootModelType {
        get {
            // A new type object wrapping RootModelTypeName is built on each access.
            return new StringDataModelType(RootModelTypeName);
        }
    }

    [Cached]
    public IDomainObjectCollection<IImplStudy> Studies {
        get {
            // Null when there is no root part or its Id is DBNull; LoadStudies decides this.
            return studiesCache.Get(LoadStudies);
        }
    }

    [UnitMeasurement("NA")]
    public DateTime UpdateDate {
        get {
            return this.GetDate(GetRootPart(EntityCreateOption.NoCreate), UpdateDateColumn);
        }
        set {
            this.PutDate(GetRootPart(EntityCreateOption.Create), UpdateDateColumn, value, false);
        }
    }

    [UnitMeasurement("NA")]
    public string UpdateUser {
        get {
            return this.GetString(GetRootPart(EntityCreateOption.NoCreate), UpdateUserColumn);
        }
        set {
            this.PutString(GetRootPart(EntityCreateOption.Create), UpdateUserColumn, value, false, 64);
        }
    }

    public string WorkspaceGuid {
        get {
            return this.GetString(GetRootPart(EntityCreateOption.NoCreate), WorkspaceGuidColumn);
        }
        set {
            this.PutString(GetRootPart(EntityCreateOption.Create), WorkspaceGuidColumn, value, false, 255);
        }
    }

    /// <summary>
    /// Read-only here; MakeNewVersion copies this column's raw value directly between root parts.
    /// </summary>
    public Stream WorkspaceStateData {
        get {
            return this.GetStream(GetRootPart(EntityCreateOption.NoCreate), WorkspaceStateDataColumn);
        }
    }

    public WorkspaceType WorkspaceType {
        get {
            return ConvertToWorkspaceType(this.GetString(GetRootPart(EntityCreateOption.NoCreate), WorkspaceTypeColumn));
        }
        set {
            this.PutString(GetRootPart(EntityCreateOption.Create), WorkspaceTypeColumn, ConvertToString(value), false, 64);
        }
    }

    /// <summary>
    /// Static dispatchers take the root from e.TargetObject and pass the deleted object as sender
    /// to the instance handler, which casts it to IDictionaryObjectEx to read its State.
    /// </summary>
    private static void OnModelDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e) {
        ((WorkspaceDataRootSeabedImpl)e.TargetObject).OnModelDeleted(e.DeletedObject, null);
    }

    private static void OnOpenStudyDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e) {
        ((WorkspaceDataRootSeabedImpl)e.TargetObject).OnOpenStudyDeleted(e.DeletedObject, null);
    }

    /// <summary>
    /// Selects the study's root-reference and Id attributes, filtered where the root reference
    /// equals parameter 0 (KeyParameterName); LoadStudies binds this root's own Id to that
    /// parameter.
    /// </summary>
    private static ISelectQuery GetStudiesQuery(IModel model, IStructuredQueryFactory factory) {
        // The stored query is reused only for the same model instance; any other model rebuilds
        // it.
        if (studiesSelectQuery != null && model == cachedQueryModel) {
            return studiesSelectQuery;
        }
        IEntityDefinition entity = model.GetEntity(StudyEntityName);
        ISimpleTableReference table = factory.CreateSimpleTableReference(entity, StudyTableAlias);
        IAttributeExpression attributes = factory.CreateAttributeExpression(false, false, new IOperand[] {
            factory.CreateAttributeOperand(entity.GetAttribute(StudyWorkspaceDataRootColumn), table),
            factory.CreateAttributeOperand(entity.GetAttribute(IdColumn), table)
        });
        studiesSelectQuery = factory.CreateSelectQuery(attributes, (ITableReference)table, (IConditional)factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(StudyWorkspaceDataRootColumn), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, KeyParameterName, 0)), (IOrderSpecification[])null);
        cachedQueryModel = model;
        return studiesSelectQuery;
    }

    private static void OnStudyDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e) {
        ((WorkspaceDataRootSeabedImpl)e.TargetObject).OnStudyDeleted(e.DeletedObject, null);
    }

    /// <summary>
    /// Same projection as the studies query, but the filter is on the study's Id, so LoadOpenStudy
    /// finds the study named by the OpenStudy column.
    /// </summary>
    private static ISelectQuery GetOpenStudyQuery(IModel model, IStructuredQueryFactory factory) {
        if (openStudySelectQuery != null && model == cachedQueryModel) {
            return openStudySelectQuery;
        }
        IEntityDefinition entity = model.GetEntity(StudyEntityName);
        ISimpleTableReference table = factory.CreateSimpleTableReference(entity, StudyTableAlias);
        IAttributeExpression attributes = factory.CreateAttributeExpression(false, false, new IOperand[] {
            factory.CreateAttributeOperand(entity.GetAttribute(StudyWorkspaceDataRootColumn), table),
            factory.CreateAttributeOperand(entity.GetAttribute(IdColumn), table)
        });
        openStudySelectQuery = factory.CreateSelectQuery(attributes, (ITableReference)table, (IConditional)factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(IdColumn), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, KeyParameterName, 0)), (IOrderSpecification[])null);
        cachedQueryModel = model;
        return openStudySelectQuery;
    }

    /// <summary>
    /// Projects fourteen attributes of the model entity and filters on its Id through parameter 0;
    /// LoadModel binds the value of this root's Model column.
    /// </summary>
    private static ISelectQuery GetModelQuery(IModel model, IStructuredQueryFactory factory) {
        if (modelSelectQuery != null && model == cachedQueryModel) {
            return modelSelectQuery;
        }
        IEntityDefinition entity = model.GetEntity(ModelEntityName);
        ISimpleTableReference table = factory.CreateSimpleTableReference(entity, ModelTableAlias);
        IAttributeExpression attributes = factory.CreateAttributeExpression(false, false, new IOperand[] {
            factory.CreateAttributeOperand(entity.GetAttribute(Text(5884)), table),
            factory.CreateAttributeOperand(entity.GetAttribute(Text(10244)), table),
            factory.CreateAttributeOperand(entity.GetAttribute(Text(53628)), table),
            factory.CreateAttributeOperand(entity.GetAttribute(Text(23367)), table),
            factory.CreateAttributeOperand(entity.GetAttribute(Text(22037)), table),
            factory.CreateAttributeOperand(entity.GetAttribute(Text(36962)), table),
            factory.CreateAttributeOperand(entity.GetAttribute(Text(5654)), table),
            factory.CreateAttributeOperand(entity.GetAttribute(Text(36022)), table),
            factory.CreateAttributeOperand(entity.GetAttribute(Text(33551)), table),
            factory.CreateAttributeOperand(entity.GetAttribute(Text(36009)), table),
            factory.CreateAttributeOperand(entity.GetAttribute(Text(34189)), table),
            factory.CreateAttributeOperand(entity.GetAttribute(Text(35667)), table),
            factory.CreateAttributeOperand(entity.GetAttribute(Text(27372)), table),
            factory.CreateAttributeOperand(entity.GetAttribute(IdColumn), table)
        });
        modelSelectQuery = factory.CreateSelectQuery(attributes, (ITableReference)table, (IConditional)factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(IdColumn), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, KeyParameterName, 0)), (IOrderSpecification[])null);
        cachedQueryModel = model;
        return modelSelectQuery;
    }

    /// <summary>
    /// The accessor may veto first; then the Model and every study must agree, each being locked in
    /// the current transaction and added to objectsToDelete; CanDeleteSource has the last word. A
    /// false return exits early, and anything already added stays in the collection.
    /// </summary>
    internal virtual bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete) {
        if (!((WorkspaceDataRootSeabedImplAccessor)GetImplAccessor<IImplWorkspaceDataRoot>(DataSource)).InvokeOnImplRemovingFromCoordinator(this)) {
            return false;
        }
        // Transaction for the default context; the locks below are taken on the facades of the
        // objects being gathered.
        INuTransaction txn = NuDataManager.TransactionManager.GetCurrent((object)OdtTransactionManager.DefaultCurrentContext);
        if (this.Model != null) {
            if (((ModelSeabedImpl)this.Model).CanDelete(objectsToDelete)) {
                txn.Lock(new object[] { Accessor.Host.Admin.ToFacade((IDomainObjectImpl)this.Model) });
                objectsToDelete.Add((AbstractDOGObject)this.Model);
            } else {
                return false;
            }
        }
        // TrueForAll asks every study before any is locked or added, so a veto from one study
        // keeps all studies out of the collection.
        if (studiesCache.TrueForAll(LoadStudies, impl => ((StudySeabedImpl)impl).CanDelete(objectsToDelete))) {
            studiesCache.ForEach(LoadStudies, obj => {
                txn.Lock(new object[] { Accessor.Host.Admin.ToFacade((IDomainObjectImpl)obj) });
                objectsToDelete.Add((AbstractDOGObject)obj);
            });
        } else {
            return false;
        }
        return this.CanDeleteSource(objectsToDelete);
    }

    internal virtual bool Delete() {
        // A fresh collection per call; nothing is deleted unless CanDelete approves this root and
        // everything it gathered, then the base removes the whole collection.
        DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
        if (!CanDelete(objectsToDelete)) {
            return false;
        }
        return base.Delete((IDomainObjectCollection<AbstractDOGObject>)objectsToDelete);
    }

    bool IEquatable<IImplWorkspaceDataRoot>.Equals(IImplWorkspaceDataRoot other) {
        // Delegates to the object overload of Equals.
        return this.Equals((object)other);
    }

    /// <summary>
    /// Reads the Model column from the root part; with no root part or a DBNull key it returns null
    /// without querying, otherwise it runs the model query with the key bound as an integer. The
    /// deletion subscription is made for whatever was loaded before modelCache stores it.
    /// </summary>
    private IImplModel LoadModel() {
        IImplModel model = null;
        object key = DBNull.Value;
        IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.NoCreate);
        if (rootPart != null) {
            key = ((IDictionaryObject)rootPart).Get(ModelColumn);
        }
        if (key != DBNull.Value) {
            ISelectQuery query = GetModelQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
            model = this.QueryEntity<IImplModel>((ISimpleTableReference)((IQuery)query).TableReference, query, new IValueOperand[] {
                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(key, QueryDataTypes.INTEGER, KeyParameterName))
            });
        }
        SubscribeToObjectDeleted((IDomainObjectImpl)model, this, OnModelDeletedDispatched);
        return model;
    }

    /// <summary>
    /// Same pattern as LoadModel, using the OpenStudy column as the key for the open-study query.
    /// </summary>
    private IImplStudy LoadOpenStudy() {
        IImplStudy study = null;
        object key = DBNull.Value;
        IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.NoCreate);
        if (rootPart != null) {
            key = ((IDictionaryObject)rootPart).Get(OpenStudyColumn);
        }
        if (key != DBNull.Value) {
            ISelectQuery query = GetOpenStudyQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
            study = this.QueryEntity<IImplStudy>((ISimpleTableReference)((IQuery)query).TableReference, query, new IValueOperand[] {
                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(key, QueryDataTypes.INTEGER, KeyParameterName))
            });
        }
        SubscribeToObjectDeleted((IDomainObjectImpl)study, this, OnOpenStudyDeletedDispatched);
        return study;
    }

    /// <summary>
    /// Holds one entry, under the empty-string part name for the root part, mapping each of the
    /// twelve columns to its property names. Id, Name, WorkspaceGuid, WorkspaceStateData,
    /// CoordSystem and WorkspaceType map to their own column name; the others map to the separate
    /// property-name strings.
    /// </summary>
    protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap() {
        if (partToAttributePropertyPairsMap == null) {
            partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
            Dictionary<string, IList<string>> rootPairs = new Dictionary<string, IList<string>>(12);
            rootPairs.Add(IdColumn, new string[] { IdColumn });
            rootPairs.Add(InsertUserColumn, new string[] { InsertUserPropertyName });
            rootPairs.Add(InsertDateColumn, new string[] { InsertDatePropertyName });
            rootPairs.Add(UpdateUserColumn, new string[] { UpdateUserPropertyName });
            rootPairs.Add(UpdateDateColumn, new string[] { UpdateDatePropertyName });
            rootPairs.Add(NameColumn, new string[] { NameColumn });
            rootPairs.Add(WorkspaceGuidColumn, new string[] { WorkspaceGuidColumn });
            rootPairs.Add(WorkspaceStateDataColumn, new string[] { WorkspaceStateDataColumn });
            rootPairs.Add(CoordSystemColumn, new string[] { CoordSystemColumn });
            rootPairs.Add(WorkspaceTypeColumn, new string[] { WorkspaceTypeColumn });
            rootPairs.Add(OpenStudyColumn, new string[] { OpenStudyPropertyName });
            rootPairs.Add(ModelColumn, new string[] { ModelPropertyName });
            partToAttributePropertyPairsMap.Add(string.Empty, rootPairs);
        }
        return partToAttributePropertyPairsMap;
    }

    /// <summary>
    /// Unlike the other loaders, the key is this root's own Id. No root part or a DBNull Id yields
    /// null. isStored is false for a root part that is still new, and the loaded collection is
    /// marked Cached.
    /// </summary>
    private DomainObjectCollection<IImplStudy> LoadStudies() {
        DomainObjectCollection<IImplStudy> studies;
        IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.NoCreate);
        object key = DBNull.Value;
        if (rootPart != null) {
            key = rootPart.GetInt(IdColumn);
        }
        if (DBNull.Value == key) {
            studies = null;
        } else {
            ISelectQuery query = GetStudiesQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
            bool isStored = !rootPart.IsNew;
            studies = this.QueryEntities<IImplStudy>((ISimpleTableReference)((IQuery)query).TableReference, query, isStored, new IValueOperand[] {
                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((object)(int)key, QueryDataTypes.INTEGER, KeyParameterName))
            });
            studies.CacheState = CollectionCacheState.Cached;
        }
        SubscribeToObjectDeleted<IImplStudy>(studies, this, OnStudyDeletedDispatched);
        return studies;
    }

    /// <summary>
    /// Clears the model cache only when bit 8 is set in the sender's state; a state of 9 (8 plus 1)
    /// clears it, a state of 4 does not.
    /// </summary>
    private void OnModelDeleted(object sender, EventArgs e) {
        IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
        if (((int)part.State & DeletedStateFlag) == DeletedStateFlag) {
            UncacheModel(true);
        }
    }

    /// <summary>
    /// Base uncaching runs first, then all three reference caches are cleared; cachedId is kept.
    /// </summary>
    protected override void OnUncache() {
        base.OnUncache();
        UncacheOpenStudy(false);
        UncacheModel(false);
        UncacheStudies(false);
    }

    protected override bool SetPartByName(string partName, IDictionaryObjectEx part) {
        // Always returns false: no part is assigned by name.
        return false;
    }

    internal void UncacheModel(bool deleted) {
        // Only clears the cache; the next Model read runs LoadModel and subscribes again.
        modelCache.Uncache();
    }

    private void OnOpenStudyDeleted(object sender, EventArgs e) {
        IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
        if (((int)part.State & DeletedStateFlag) == DeletedStateFlag) {
            UncacheOpenStudy(true);
        }
    }

    internal void UncacheOpenStudy(bool deleted) {
        openStudyCache.Uncache();
    }

    private void OnStudyDeleted(object sender, EventArgs e) {
        IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
        if (((int)part.State & DeletedStateFlag) == DeletedStateFlag) {
            UncacheStudies(true);
        }
    }

    internal void UncacheStudies(bool deleted) {
        studiesCache.Uncache();
    }

    /// <summary>
    /// For each non-null reference, the cloning rule for its property name decides what the copy
    /// gets: Chase assigns the visitor's clone, Resolve assigns through a callback, and Nullify
    /// clears the reference. Any other technique leaves the copy as it is. A null implVersion
    /// returns null.
    /// </summary>
    public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource) {
        WorkspaceDataRootSeabedImpl implVersionWorkspaceDataRoot = (WorkspaceDataRootSeabedImpl)implVersion;
        if (implVersionWorkspaceDataRoot == null) {
            return null;
        }
        ChasingTechnique technique;
        if (OpenStudy != null) {
            technique = implVersion.GetCloningRule(OpenStudyPropertyName, cloningContext);
            if (technique == ChasingTechnique.Chase) {
                StudySeabedImpl study = (StudySeabedImpl)OpenStudy;
                implVersionWorkspaceDataRoot.OpenStudy = (IImplStudy)visitor.Execute(study, destinationDataSource);
            }
            if (technique == ChasingTechnique.Resolve) {
                StudySeabedImpl study = (StudySeabedImpl)OpenStudy;
                // The assignment happens when the visitor invokes the callback, not necessarily
                // before this method returns.
                visitor.Resolve(study, destinationDataSource, obj => {
                    implVersionWorkspaceDataRoot.OpenStudy = (StudySeabedImpl)obj;
                });
            }
            if (technique == ChasingTechnique.Nullify) {
                implVersionWorkspaceDataRoot.OpenStudy = null;
            }
        }
        if (this.Model != null) {
            technique = implVersion.GetCloningRule(ModelPropertyName, cloningContext);
            if (technique == ChasingTechnique.Chase) {
                ModelSeabedImpl model = (ModelSeabedImpl)this.Model;
                implVersionWorkspaceDataRoot.Model = (IImplModel)visitor.Execute(model, destinationDataSource);
            }
            if (technique == ChasingTechnique.Resolve) {
                ModelSeabedImpl model = (ModelSeabedImpl)this.Model;
                visitor.Resolve(model, destinationDataSource, obj => {
                    implVersionWorkspaceDataRoot.Model = (ModelSeabedImpl)obj;
                });
            }
            if (technique == ChasingTechnique.Nullify) {
                implVersionWorkspaceDataRoot.Model = null;
            }
        }
        // Studies can only be chased, and each clone returned by the visitor is not assigned here.
        if (Studies != null) {
            technique = implVersion.GetCloningRule(StudiesPropertyName, cloningContext);
            if (technique == ChasingTechnique.Chase) {
                // Ordering by Id keeps the visiting order the same from run to run.
                foreach (StudySeabedImpl study in Studies.OrderBy(x => x.Id)) {
                    visitor.Execute(study, destinationDataSource);
                }
            }
        }
        return implVersionWorkspaceDataRoot;
    }

    /// <summary>
    /// Creates a new facade in the destination data source and takes its implementation. When this
    /// root has a root part, it writes versionInfo to the VersionInfo column and copies the listed
    /// columns' raw values into the new root part. Id is not among the copied columns.
    /// </summary>
    public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource) {
        IDomainObject facade = ((WorkspaceDataRootAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
        WorkspaceDataRootSeabedImpl newVersion = (WorkspaceDataRootSeabedImpl)Accessor.Host.Admin.ToImpl<IImplWorkspaceDataRoot>(facade);
        if (GetRootPart(EntityCreateOption.NoCreate) != null) {
            IDictionaryObject target = newVersion.GetRootPart(EntityCreateOption.Create);
            IDictionaryObjectEx source = GetRootPart(EntityCreateOption.NoCreate);
            target.Set(VersionInfoColumn, (object)versionInfo);
            target.Set(CoordSystemColumn, source.Get(CoordSystemColumn));
            target.Set(NameColumn, GetRootPart(EntityCreateOption.NoCreate).Get(NameColumn));
            target.Set(WorkspaceGuidColumn, GetRootPart(EntityCreateOption.NoCreate).Get(WorkspaceGuidColumn));
            target.Set(WorkspaceStateDataColumn, GetRootPart(EntityCreateOption.NoCreate).Get(WorkspaceStateDataColumn));
            target.Set(WorkspaceTypeColumn, GetRootPart(EntityCreateOption.NoCreate).Get(WorkspaceTypeColumn));
            target.Set(Text(27119), GetRootPart(EntityCreateOption.NoCreate).Get(Text(27119)));
            target.Set(Text(45048), GetRootPart(EntityCreateOption.NoCreate).Get(Text(45048)));
            target.Set(InsertDateColumn, GetRootPart(EntityCreateOption.NoCreate).Get(InsertDateColumn));
            target.Set(InsertUserColumn, GetRootPart(EntityCreateOption.NoCreate).Get(InsertUserColumn));
            target.Set(Text(35631), GetRootPart(EntityCreateOption.NoCreate).Get(Text(35631)));
        }
        return newVersion;
    }

    /// <summary>
    /// Replaces the studies cache contents with the given collection, subscribing
    /// OnStudyDeletedDispatched so a later study deletion clears it again.
    /// </summary>
    public virtual void UpdateStudiesCache(IEnumerable<IImplStudy> collection) {
        UpdateCollectionCache<IImplStudy>(studiesCache, collection, OnStudyDeletedDispatched);
    }
}
#endregion
#endregion
}
