/*
 * Maps one task-execution record, kept in a dictionary-backed root part of the "TaskExecutions"
 * model, onto typed properties. It also exposes a study reference and two child collections,
 * involved entities and results. Scalar getters read the root part read-only, and setters write it
 * back. Related objects are loaded lazily through shared static select queries and kept in
 * per-instance caches. Those caches are dropped on OnUncache or when a watched related object
 * reports deletion. Deletion first checks and locks every child through CanDelete before Delete
 * runs. MakeNewVersion and ExecuteOnDomainObjectFields together copy the record and then carry its
 * relations into a new version.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    public partial class TaskExecutionSeabedImpl : SeabedDOGObject, IImplTaskExecution, IDomainObjectImpl, global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplTaskExecution>
    {

        /// <summary>
        /// Wraps an existing root part, as when the object is built from stored data.
        /// </summary>
        internal TaskExecutionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, IDictionaryObject rootPart) : 
                base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Builds the object from name/value pairs instead of an existing root part; the base class
        /// interprets the array.
        /// </summary>
        internal TaskExecutionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, object[] initValuePairs) : 
                base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Like every text property here, reads the root part with ReadOnlyRetrieve and writes
        /// through GetRootPart(), passing 255 as the bound for this column.
        /// </summary>
        public string Comments {
            get {
                return GetString(GetRootPart(EntityCreateOption.ReadOnlyRetrieve), "Comments");
            }
            set {
                PutString(GetRootPart(), "Comments", value, false, 255);
            }
        }

        public string ConfigurationReference {
            get {
                return GetString(GetRootPart(EntityCreateOption.ReadOnlyRetrieve), "ConfigurationReference");
            }
            set {
                PutString(GetRootPart(), "ConfigurationReference", value, false, 255);
            }
        }

        public string Description {
            get {
                return GetString(GetRootPart(EntityCreateOption.ReadOnlyRetrieve), "Description");
            }
            set {
                PutString(GetRootPart(), "Description", value, false, 255);
            }
        }

        /// <summary>
        /// Marked cached: the ID column is read once and kept in cachedId, so later reads skip the
        /// root part.
        /// </summary>
        [CachedAttribute()]
        [UnitMeasurementAttribute("No_Unit")]
        public int Id {
            get {
                // A null cachedId means not yet read; after the first read every call returns the
                // stored value.
                if ((this.cachedId == null)) {
                    this.cachedId = GetInt(GetRootPart(EntityCreateOption.ReadOnlyRetrieve), "ID");
                }
                return this.cachedId.Value;
            }
            // Writes the column and then refreshes cachedId, so a later getter sees the new value
            // without rereading.
            set {
                PutInt(GetRootPart(), "ID", value, true);
                this.cachedId = value;
            }
        }

        /// <summary>
        /// Read-only here; the column is still copied as a raw value in MakeNewVersion.
        /// </summary>
        public global::System.IO.Stream InputData {
            get {
                return GetStream(GetRootPart(EntityCreateOption.ReadOnlyRetrieve), "InputData");
            }
        }

        [UnitMeasurementAttribute("NA")]
        public global::System.DateTime InsertDate {
            get {
                return GetDate(GetRootPart(EntityCreateOption.ReadOnlyRetrieve), "InsertDate");
            }
            set {
                PutDate(GetRootPart(), "InsertDate", value, false);
            }
        }

        /// <summary>
        /// The audit user names take a bound of 64 rather than the 255 used by the other text
        /// columns.
        /// </summary>
        [UnitMeasurementAttribute("NA")]
        public string InsertUser {
            get {
                return GetString(GetRootPart(EntityCreateOption.ReadOnlyRetrieve), "InsertUser");
            }
            set {
                PutString(GetRootPart(), "InsertUser", value, false, 64);
            }
        }

        public override global::System.Type InterfaceType {
            get {
                return typeof(IImplTaskExecution);
            }
        }

        /// <summary>
        /// Only exactly 1 maps to true: 1 gives true, while 0 and 2 give false.
        /// </summary>
        public static bool ConvertToBoolean(int originalValue)
        {
            if ((originalValue == 1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// true gives 1 and false gives 0, matching the form the IsTransient column stores.
        /// </summary>
        public static int ConvertToInt32(bool originalValue)
        {
            if (originalValue)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Loaded on first access by LoadInvolvedEntities and then served from
        /// involvedEntitiesCache until it is uncached.
        /// </summary>
        [CachedAttribute()]
        public IDomainObjectCollection<IImplInvolvedEntity> InvolvedEntities {
            get {
                return this.involvedEntitiesCache.Get(this.LoadInvolvedEntities);
            }
        }

        /// <summary>
        /// Stored as an integer column. The getter treats any nonzero value as true (for example 2
        /// gives true), and the setter always writes 1 or 0.
        /// </summary>
        public bool IsTransient {
            get {
                int tempProp = GetInt(GetRootPart(EntityCreateOption.ReadOnlyRetrieve), "IsTransient");
                bool returnVal = false;
                if ((tempProp != 0))
                {
                    returnVal = true;
                }
                return returnVal;
            }
            set {
                int tempProp = 0;
                if ((value == true))
                {
                    tempProp = 1;
                }
                PutInt(GetRootPart(), "IsTransient", tempProp, false);
            }
        }

        /// <summary>
        /// Loaded on first access by LoadResults and kept in resultsCache until it is uncached.
        /// </summary>
        [CachedAttribute()]
        public IDomainObjectCollection<IImplResult> Results {
            get {
                return this.resultsCache.Get(this.LoadResults);
            }
        }

        /// <summary>
        /// Names the model entity behind this object; a new type object is created on each call.
        /// </summary>
        public override IDataModelType RootModelType {
            get {
                return new StringDataModelType("TaskExecutions");
            }
        }

        public string Status {
            get {
                return GetString(GetRootPart(EntityCreateOption.ReadOnlyRetrieve), "Status");
            }
            set {
                PutString(GetRootPart(), "Status", value, false, 255);
            }
        }

        /// <summary>
        /// Loaded on first access by LoadStudy from the FKStudy column and held in studyCache.
        /// </summary>
        [CachedAttribute()]
        public IImplStudy Study {
            get {
                return this.studyCache.Get(this.LoadStudy);
            }
            set {
                // Assigning the same non-null study again does nothing; assigning null always runs
                // the body.
                if (((value == null) || !ReferenceEquals(value, this.Study)))
                {
                    // Captured before the cache is cleared, so the previous study's caches can
                    // still be refreshed below.
                    var oldValue = this.Study;
                    // Subscribes before anything else, so the new study's deletion clears this
                    // object's study cache.
                    SubscribeToObjectDeleted(value, this, new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedHandler(OnStudyDeletedDispatched));
                    this.studyCache.Uncache();
                    // The foreign key is written only when the new study is good and has a root
                    // part; otherwise FKStudy is cleared to null.
                    if (((value != null) 
                                && (((IDomainObjectImpl)value).IsGood && (((StudySeabedImpl)value).GetRootPart(EntityCreateOption.ReadOnlyRetrieve) != null))))
                    {
                        PutColumn(GetRootPart(), "FKStudy", ((StudySeabedImpl)value).GetRootPart(EntityCreateOption.ReadOnlyRetrieve).GetInt("ID"));
                    }
                    else
                    {
                        PutColumn(GetRootPart(), "FKStudy", null);
                    }
                    // The old and new studies both drop their task-execution caches, so each
                    // side's reverse collection reloads with the change.
                    if ((oldValue != null))
                    {
                        ((StudySeabedImpl)oldValue).UncacheTaskExecutionsCache(false);
                        ((StudySeabedImpl)oldValue).RaiseCollectionChanged("InvolvedEntities");
                    }
                    if ((value != null))
                    {
                        ((StudySeabedImpl)value).UncacheTaskExecutionsCache(false);
                        ((StudySeabedImpl)value).RaiseCollectionChanged("InvolvedEntities");
                    }
                    // Stores the assigned object last, so the next getter returns it directly
                    // instead of reloading through the foreign key.
                    this.studyCache.Update(value);
                }
            }
        }

        public string TaskName {
            get {
                return GetString(GetRootPart(EntityCreateOption.ReadOnlyRetrieve), "TaskName");
            }
            set {
                PutString(GetRootPart(), "TaskName", value, false, 255);
            }
        }

        public string Type {
            get {
                return GetString(GetRootPart(EntityCreateOption.ReadOnlyRetrieve), "Type");
            }
            set {
                PutString(GetRootPart(), "Type", value, false, 255);
            }
        }

        [UnitMeasurementAttribute("NA")]
        public global::System.DateTime UpdateDate {
            get {
                return GetDate(GetRootPart(EntityCreateOption.ReadOnlyRetrieve), "UpdateDate");
            }
            set {
                PutDate(GetRootPart(), "UpdateDate", value, false);
            }
        }

        [UnitMeasurementAttribute("NA")]
        public string UpdateUser {
            get {
                return GetString(GetRootPart(EntityCreateOption.ReadOnlyRetrieve), "UpdateUser");
            }
            set {
                PutString(GetRootPart(), "UpdateUser", value, false, 64);
            }
        }

        /// <summary>
        /// Static bridge for deletion events: casts the event's target back to this type and
        /// forwards the deleted object to the instance handler.
        /// </summary>
        private static void OnInvolvedEntityDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((TaskExecutionSeabedImpl)(e.TargetObject)).OnInvolvedEntityDeleted(e.DeletedObject, null);
        }

        private static void OnResultDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((TaskExecutionSeabedImpl)(e.TargetObject)).OnResultDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// Builds the study lookup once, with one integer parameter at index 0 compared to ID. It
        /// reuses the query while the same model instance is passed in. cachedModel is shared by
        /// all three query builders.
        /// </summary>
        private static ISelectQuery GetStudyQuery(IModel model, IStructuredQueryFactory factory)
        {
            if (((studyQuery != null) 
                        && ReferenceEquals(model, cachedModel)))
            {
                return studyQuery;
            }
            var entity = model.GetEntity("InvolvedEntities");
            var tableReference = factory.CreateSimpleTableReference(entity, "i");
            var attributes = factory.CreateAttributeExpression(false, false, new IOperand[] {
                    factory.CreateAttributeOperand(entity.GetAttribute("PKTaskExecution"), tableReference),
                    factory.CreateAttributeOperand(entity.GetAttribute("ID"), tableReference)});
            studyQuery = factory.CreateSelectQuery(attributes, tableReference, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("ID"), tableReference), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "int32_t", 0)));
            cachedModel = model;
            return studyQuery;
        }

        /// <summary>
        /// Same build-once pattern as GetStudyQuery, filtering on PKResult equal to the integer
        /// parameter at index 0.
        /// </summary>
        private static ISelectQuery GetInvolvedEntitiesQuery(IModel model, IStructuredQueryFactory factory)
        {
            if (((involvedEntitiesQuery != null) 
                        && ReferenceEquals(model, cachedModel)))
            {
                return involvedEntitiesQuery;
            }
            var entity = model.GetEntity("ResultDataElements");
            var tableReference = factory.CreateSimpleTableReference(entity, "r");
            var attributes = factory.CreateAttributeExpression(false, false, new IOperand[] {
                    factory.CreateAttributeOperand(entity.GetAttribute("CreatedAt"), tableReference),
                    factory.CreateAttributeOperand(entity.GetAttribute("PKResult"), tableReference),
                    factory.CreateAttributeOperand(entity.GetAttribute("ID"), tableReference)});
            involvedEntitiesQuery = factory.CreateSelectQuery(attributes, tableReference, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("PKResult"), tableReference), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "int32_t", 0)));
            cachedModel = model;
            return involvedEntitiesQuery;
        }

        /// <summary>
        /// Selects PKResult and ID from Results where PKResult equals the parameter. It is rebuilt
        /// only when the query is missing or a different model is passed.
        /// </summary>
        private static ISelectQuery GetResultsQuery(IModel model, IStructuredQueryFactory factory)
        {
            if (((resultsQuery != null) 
                        && ReferenceEquals(model, cachedModel)))
            {
                return resultsQuery;
            }
            var entity = model.GetEntity("Results");
            var tableReference = factory.CreateSimpleTableReference(entity, "r");
            var attributes = factory.CreateAttributeExpression(false, false, new IOperand[] {
                    factory.CreateAttributeOperand(entity.GetAttribute("PKResult"), tableReference),
                    factory.CreateAttributeOperand(entity.GetAttribute("ID"), tableReference)});
            resultsQuery = factory.CreateSelectQuery(attributes, tableReference, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("PKResult"), tableReference), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "int32_t", 0)));
            cachedModel = model;
            return resultsQuery;
        }

        private static void OnStudyDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((TaskExecutionSeabedImpl)(e.TargetObject)).OnStudyDeleted(e.DeletedObject, null);
        }

        /// <summary>Utility function used by business logic to convert int returned by .NET proxy field into bool expected by entity.
        ///</summary>
        public static bool ConvertToBooleanInternal(int originalValue)
        {
            // An int argument always has type Int32, so this branch runs and any nonzero value
            // gives true (for example 2 gives true).
            if ((originalValue.GetType() == typeof(Int32)))
            {
                return System.Convert.ToBoolean(originalValue);
            }
            return TaskExecutionSeabedImpl.ConvertToBoolean(originalValue);
        }

        /// <summary>Utility function used by business logic to convert bool returned by .NET proxy field into int expected by entity.
        ///</summary>
        public static int ConvertToInt32Internal(bool originalValue)
        {
            // A bool argument always has type bool, so this branch runs: true gives 1 and false
            // gives 0.
            if ((originalValue.GetType() == typeof(bool)))
            {
                return System.Convert.ToInt32(originalValue);
            }
            return TaskExecutionSeabedImpl.ConvertToInt32(originalValue);
        }

        /// <summary>This method verifies validity of deletion.
        ///</summary>
        internal virtual bool CanDelete(DomainObjectCollection<AbstractDOGObject> collection)
        {
            // The caller's collection gathers this object's dependents, so Delete can remove the
            // whole tree in one pass.
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = collection;
            // The accessor can veto deletion before any child is examined.
            if (!((TaskExecutionSeabedImplAccessor)GetImplAccessor<IImplTaskExecution>(DataSource)).CanDelete(this))
            {
                return false;
            }
            // Every dependent is locked in the current transaction as it is queued.
            var txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            // Each involved entity must itself be deletable, recursively adding its own
            // dependents; one refusal stops the whole check.
            if (this.involvedEntitiesCache.TrueForAll(this.LoadInvolvedEntities, new System.Predicate<IImplInvolvedEntity>((IImplInvolvedEntity impl) => {
                        return ((InvolvedEntitySeabedImpl)(impl)).CanDelete(objectsToDelete);
                    })))
            {
                // Locks and queues each involved entity only after all of them passed.
                this.involvedEntitiesCache.ForEach(this.LoadInvolvedEntities, new System.Action<IImplInvolvedEntity>((IImplInvolvedEntity obj) => {
                            txn.Lock(Accessor.Host.Admin.ToFacade(obj));
                            objectsToDelete.Add((AbstractDOGObject)obj);
                        }));
            }
            else
            {
                return false;
            }
            // The same check-then-lock sequence for results; by this point the involved entities
            // are already queued.
            if (this.resultsCache.TrueForAll(this.LoadResults, new System.Predicate<IImplResult>((IImplResult impl) => {
                        return ((ResultSeabedImpl)(impl)).CanDelete(objectsToDelete);
                    })))
            {
                this.resultsCache.ForEach(this.LoadResults, new System.Action<IImplResult>((IImplResult obj) => {
                            txn.Lock(Accessor.Host.Admin.ToFacade(obj));
                            objectsToDelete.Add((AbstractDOGObject)obj);
                        }));
            }
            else
            {
                return false;
            }
            // The final decision is left to CanDeleteSource with the full set of queued
            // dependents.
            return this.CanDeleteSource(objectsToDelete);
        }

        internal virtual bool Delete()
        {
            // Starts from an empty collection that CanDelete fills with this object's dependents.
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            // On refusal nothing is deleted and false is returned; otherwise the base class
            // deletes the gathered set.
            if ((this.CanDelete(objectsToDelete) == false))
            {
                return false;
            }
            return base.Delete(objectsToDelete);
        }

        bool System.IEquatable<IImplTaskExecution>.Equals(IImplTaskExecution other)
        {
            return this.Equals(other);
        }

        private DomainObjectCollection<IImplInvolvedEntity> LoadInvolvedEntities()
        {
            // The collection stays null when there is no root part. The null result is still
            // handed to the deletion subscription.
            DomainObjectCollection<IImplInvolvedEntity> returnEntities;
            var root = GetRootPart(EntityCreateOption.ReadOnlyRetrieve);
            object fromValue = DBNull.Value;
            if (root != null)
            {
                fromValue = root.GetInt("ID");
            }
            if (fromValue == System.DBNull.Value)
            {
                returnEntities = null;
            }
            else
            {
                // Binds this record's ID as the query parameter. The flag passed to QueryEntities
                // is the negation of root.IsNew.
                var query = GetInvolvedEntitiesQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                returnEntities = (DomainObjectCollection<IImplInvolvedEntity>)QueryEntities<IImplInvolvedEntity>(query.TableReference as Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference, query, !root.IsNew, 
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)fromValue, QueryDataTypes.INTEGER, "int32_t")));
                // Marks the cache complete, so the collection counts as a full load rather than a
                // partial one.
                returnEntities.CacheState = CollectionCacheState.Complete;
            }
            // Subscribes to each loaded item's deletion, so removing one clears this collection
            // cache.
            SubscribeToObjectDeleted<IImplInvolvedEntity>(returnEntities, this, new ObjectDeletedDispatchedHandler(OnInvolvedEntityDeletedDispatched));
            return returnEntities;
        }

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap() {
            // Built once and shared by all instances. The single empty-string key is the root
            // part, and each entry maps a property name to its column names.
            if ((partToAttributePropertyPairsMap == null))
            {
                partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                // Capacity 14 matches the fourteen entries added below.
                Dictionary<string, IList<string>> attrMapping = new Dictionary<string, IList<string>>(14);
                attrMapping.Add("ID", new String[] {
                                "ID"});
                attrMapping.Add("InsertUser", new String[] {
                        (("FKStud" + "y") 
                            + "Old")});
                attrMapping.Add("InsertDate", new String[] {
                                "InsertDate"});
                // The property name differs from the column name here; MakeNewVersion copies
                // UpdateUserName under the column name.
                attrMapping.Add("UpdateUser", new String[] {
                                "UpdateUserName"});
                attrMapping.Add("UpdateDate", new String[] {
                                "UpdateDate"});
                attrMapping.Add("ConfigurationReference", new String[] {
                                "ConfigurationReference"});
                attrMapping.Add("TaskName", new String[] {
                                "TaskName"});
                attrMapping.Add("IsTransient", new String[] {
                                "IsTransient"});
                attrMapping.Add("Status", new String[] {
                                "Status"});
                attrMapping.Add("Description", new String[] {
                                "Description"});
                attrMapping.Add("Comments", new String[] {
                                "Comments"});
                attrMapping.Add("Type", new String[] {
                                "Type"});
                attrMapping.Add("InputData", new String[] {
                                "InputData"});
                // The relationship property maps to the FKStudyOid column, which MakeNewVersion
                // copies as well.
                attrMapping.Add("FKStudy", new String[] {
                                "FKStudyOid"});
                partToAttributePropertyPairsMap.Add(string.Empty, attrMapping);
            }
            return partToAttributePropertyPairsMap;
        }

        /// <summary>
        /// Mirrors LoadInvolvedEntities: a null collection without a root part, otherwise a query
        /// bound to this record's ID, marked complete.
        /// </summary>
        private DomainObjectCollection<IImplResult> LoadResults()
        {
            DomainObjectCollection<IImplResult> returnResults;
            var root = GetRootPart(EntityCreateOption.ReadOnlyRetrieve);
            object fromValue = DBNull.Value;
            if (root != null)
            {
                fromValue = root.GetInt("ID");
            }
            if (fromValue == System.DBNull.Value)
            {
                returnResults = null;
            }
            else
            {
                // Uses the shared cached results query, rebuilt only if the model instance differs
                // from cachedModel.
                var query = GetResultsQuery( OdtDataSource.StarfishMetaModel ,StarfishQueryFactory);
                returnResults = (DomainObjectCollection<IImplResult>)QueryEntities<IImplResult>(query.TableReference as Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference, query, !root.IsNew, 
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)fromValue, QueryDataTypes.INTEGER, "int32_t")));
                returnResults.CacheState = CollectionCacheState.Complete;
            }
            // Each loaded result's deletion clears resultsCache, so the next access reloads.
            SubscribeToObjectDeleted<IImplResult>(returnResults, this, new ObjectDeletedDispatchedHandler(OnResultDeletedDispatched));
            return returnResults;
        }

        /// <summary>
        /// Reads the FKStudy column as an untyped value; DBNull means no study and leaves the
        /// result null.
        /// </summary>
        private IImplStudy LoadStudy()
        {
            IImplStudy returnVal = default(IImplStudy);
            object fromValue = DBNull.Value;
            var root = GetRootPart(EntityCreateOption.ReadOnlyRetrieve);
            if (root != null)
            {
                fromValue = root.Get("FKStudy");
            }
            if ((fromValue != System.DBNull.Value))
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery toQuery = null;
                toQuery = GetStudyQuery( OdtDataSource.StarfishMetaModel ,StarfishQueryFactory);
                // returnVal is still default here, so the query always runs once a foreign key is
                // present.
                if ((returnVal == null))
                {
                    returnVal = (IImplStudy)QueryEntity<IImplStudy>(toQuery.TableReference as Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference, toQuery, 
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(fromValue, QueryDataTypes.INTEGER, "int32_t")));
                }
            }
            // Subscribes even when no study was found, passing the null result along.
            SubscribeToObjectDeleted(returnVal, this, new ObjectDeletedDispatchedHandler(OnStudyDeletedDispatched));
            return returnVal;
        }

        private void OnInvolvedEntityDeleted(object invoker, EventArgs e)
        {
            // Clears the cache only when the invoker's state carries the Delete persistence flag;
            // other changes leave it intact.
            IDictionaryObjectEx invokeObj = ((IDictionaryObjectEx)(invoker));
            if (((invokeObj.State & DictionaryObjectState.Persistence.Delete) 
                        == DictionaryObjectState.Persistence.Delete))
            {
                this.UncacheInvolvedEntities(true);
            }
        }

        /// <summary>
        /// Runs base uncaching first, then drops the study and both collections so each reloads on
        /// next access.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            this.UncacheStudy(false);
            this.UncacheInvolvedEntities(false);
            this.UncacheResults(false);
        }

        /// <summary>
        /// Clears the collection regardless of the isDeleted argument.
        /// </summary>
        internal void UncacheInvolvedEntities(bool isDeleted)
        {
            this.involvedEntitiesCache.Uncache();
        }

        /// <summary>
        /// Same Delete-flag test as OnInvolvedEntityDeleted, applied to the results cache.
        /// </summary>
        private void OnResultDeleted(object invoker, EventArgs e)
        {
            IDictionaryObjectEx invokeObj = ((IDictionaryObjectEx)(invoker));
            if (((invokeObj.State & DictionaryObjectState.Persistence.Delete) 
                        == DictionaryObjectState.Persistence.Delete))
            {
                this.UncacheResults(true);
            }
        }

        /// <summary>
        /// Returns false for every name; the data lives only in the root part, as the attribute
        /// map's single empty-string key reflects.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }

        internal void UncacheResults(bool isDeleted)
        {
            this.resultsCache.Uncache();
        }

        /// <summary>
        /// Drops the cached study only when the notifying object is flagged for deletion.
        /// </summary>
        private void OnStudyDeleted(object invoker, EventArgs e)
        {
            IDictionaryObjectEx invokeObj = ((IDictionaryObjectEx)(invoker));
            if (((invokeObj.State & DictionaryObjectState.Persistence.Delete) 
                        == DictionaryObjectState.Persistence.Delete))
            {
                this.UncacheStudy(true);
            }
        }

        /// <summary>Uncaches the cached attribute Study
        ///</summary>
        internal void UncacheStudy(bool isDeleted)
        {
            this.studyCache.Uncache();
        }

        public override IVersionableImpl ExecuteOnDomainObjectFields(
                DomainObjectImplVisitorBase visitor, 
                IVersionableImpl implVersion, 
                object cloningContext, 
                INuDataSource destinationDataSource)
        {
            // A null target version yields null. A target of another implementation type makes the
            // cast throw.
            TaskExecutionSeabedImpl implVersionTaskExecution = ((TaskExecutionSeabedImpl)(implVersion));
            if ((implVersionTaskExecution == null))
            {
                return null;
            }
            ChasingTechnique localizedChasingTechnique;
            // The cloning rule chosen for the FKStudy relationship decides how the study reaches
            // the new version.
            if ((Study != null))
            {
                localizedChasingTechnique = implVersion.GetCloningRule(TaskExecutions.FKStudyRelationshipName, cloningContext);
                // Version: the visitor copies the study, and the copy becomes the new version's
                // study.
                if ((localizedChasingTechnique == ChasingTechnique.Version))
                {
                    StudySeabedImpl tempVarImplVersionStudy;
                    tempVarImplVersionStudy = ((StudySeabedImpl)(Study));
                    implVersionTaskExecution.Study = ((IImplStudy)(visitor.Execute(tempVarImplVersionStudy, destinationDataSource)));
                }
                // Resolve: the visitor supplies the matching object later through the callback,
                // which assigns it then.
                if ((localizedChasingTechnique == ChasingTechnique.Resolve))
                {
                    StudySeabedImpl tempVarImplVersionStudy1;
                    tempVarImplVersionStudy1 = ((StudySeabedImpl)(Study));
                    visitor.Resolve(tempVarImplVersionStudy1, destinationDataSource, delegate(IVersionableImpl obj)
                            {
                                implVersionTaskExecution.Study = ((StudySeabedImpl)(obj));
                            });
                }
                // Ignore: the new version gets no study. Any other rule leaves the value
                // MakeNewVersion copied.
                if ((localizedChasingTechnique == ChasingTechnique.Ignore))
                {
                    implVersionTaskExecution.Study = null;
                }
            }
            // For involved entities only the Version rule has an effect here.
            if ((InvolvedEntities != null))
            {
                localizedChasingTechnique = implVersion.GetCloningRule(TaskExecutions.InvolvedEntitiesRelationshipName, cloningContext);
                if ((localizedChasingTechnique == ChasingTechnique.Version))
                {
                    IEnumerator<IImplInvolvedEntity> tempEnumerator;
                    // Visiting in ascending Id order makes the copy sequence the same on every
                    // run.
                    tempEnumerator = System.Linq.Enumerable.OrderBy<IImplInvolvedEntity, int>(InvolvedEntities, delegate(IImplInvolvedEntity x)
                                {
                                    return x.Id;
                                }).GetEnumerator();
                    while (tempEnumerator.MoveNext())
                    {
                        InvolvedEntitySeabedImpl tempVarData;
                        tempVarData = ((InvolvedEntitySeabedImpl)(tempEnumerator.Current));
                        IVersionableImpl tempVar7;
                        tempVar7 = visitor.Execute(tempVarData, destinationDataSource);
                    }
                }
            }
            // Results follow the same pattern: only the Version rule, with each child visited in
            // Id order.
            if ((Results != null))
            {
                localizedChasingTechnique = implVersion.GetCloningRule(TaskExecutions.ResultsRelationshipName, cloningContext);
                if ((localizedChasingTechnique == ChasingTechnique.Version))
                {
                    IEnumerator<IImplResult> tempEnumerator1;
                    tempEnumerator1 = System.Linq.Enumerable.OrderBy<IImplResult, int>(Results, delegate(IImplResult x)
                                {
                                    return x.Id;
                                }).GetEnumerator();
                    while (tempEnumerator1.MoveNext())
                    {
                        ResultSeabedImpl tempVarAssetAttribute;
                        tempVarAssetAttribute = ((ResultSeabedImpl)(tempEnumerator1.Current));
                        IVersionableImpl tempVar9;
                        tempVar9 = visitor.Execute(tempVarAssetAttribute, destinationDataSource);
                    }
                }
            }
            return implVersionTaskExecution;
        }

        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, 
                string versionInfo, 
                INuDataSource destinationDataSource)
        {
            // Creates an empty instance through the facade accessor in the destination data
            // source, then unwraps it to this implementation type.
            TaskExecutionSeabedImpl addedObject = null;
            IDomainObject instantiatedObject;
            instantiatedObject = ((TaskExecutionAccessor)(Accessor.Host.Admin.GetFacadeAccessor(this))).Create(destinationDataSource, new object[0], true);
            addedObject = ((TaskExecutionSeabedImpl)(Accessor.Host.Admin.ToImpl<IImplTaskExecution>(instantiatedObject)));
            // Without a source root part the new object keeps its default values.
            if ((this.GetRootPart(EntityCreateOption.ReadOnlyRetrieve) != null))
            {
                IDictionaryObjectEx root;
                root = addedObject.GetRootPart();
                // Copies the version label, then each stored column as a raw value under its
                // column name. The ID is not copied, so the new record keeps its own.
                root.Set("VersionInfo", versionInfo);
                root.Set("Comments", this.GetRootPart(EntityCreateOption.ReadOnlyRetrieve).Get("Comments"));
                root.Set("ConfigurationReference", this.GetRootPart(EntityCreateOption.ReadOnlyRetrieve).Get("ConfigurationReference"));
                root.Set("Description", this.GetRootPart(EntityCreateOption.ReadOnlyRetrieve).Get("Description"));
                root.Set("InputData", this.GetRootPart(EntityCreateOption.ReadOnlyRetrieve).Get("InputData"));
                root.Set("IsTransient", this.GetRootPart(EntityCreateOption.ReadOnlyRetrieve).Get("IsTransient"));
                root.Set("Status", this.GetRootPart(EntityCreateOption.ReadOnlyRetrieve).Get("Status"));
                root.Set("TaskName", this.GetRootPart(EntityCreateOption.ReadOnlyRetrieve).Get("TaskName"));
                root.Set("Type", this.GetRootPart(EntityCreateOption.ReadOnlyRetrieve).Get("Type"));
                root.Set("Version", this.GetRootPart(EntityCreateOption.ReadOnlyRetrieve).Get("Version"));
                root.Set("UpdateUserName", this.GetRootPart(EntityCreateOption.ReadOnlyRetrieve).Get("UpdateUserName"));
                root.Set("InsertDate", this.GetRootPart(EntityCreateOption.ReadOnlyRetrieve).Get("InsertDate"));
                root.Set("InsertUser", this.GetRootPart(EntityCreateOption.ReadOnlyRetrieve).Get("InsertUser"));
                // Copies the study key as a raw value; ExecuteOnDomainObjectFields may later
                // replace the study according to the cloning rule.
                root.Set("FKStudyOid", this.GetRootPart(EntityCreateOption.ReadOnlyRetrieve).Get("FKStudyOid"));
            }
            return addedObject;
        }

        /// <summary>
        /// Replaces the cached collection with the given one and hooks the deletion handler, so
        /// removals still clear the cache.
        /// </summary>
        public virtual void UpdateInvolvedEntitiesCache(IEnumerable<IImplInvolvedEntity> collection) {
            this.UpdateCollectionCache(this.involvedEntitiesCache, collection, OnInvolvedEntityDeletedDispatched);
        }

        /// <summary>
        /// Same as UpdateInvolvedEntitiesCache, for the results collection.
        /// </summary>
        public virtual void UpdateResultsCache(IEnumerable<IImplResult> collection) {
            this.UpdateCollectionCache(this.resultsCache, collection, OnResultDeletedDispatched);
        }
        /// <summary>
        /// Records the model the static queries were built for. All three queries share this field,
        /// so building one records that model for the others too.
        /// </summary>
        private static IModel cachedModel;
        /// <summary>
        /// Null until the ID is first read or set.
        /// </summary>
        private System.Nullable<int> cachedId;
        private CollectionCache<IImplInvolvedEntity> involvedEntitiesCache = new CollectionCache<IImplInvolvedEntity>();
        private CollectionCache<IImplResult> resultsCache = new CollectionCache<IImplResult>();
        /// <summary>
        /// Holds the loaded study. It is emptied by UncacheStudy, by OnUncache and at the start of
        /// the Study setter.
        /// </summary>
        private CacheReference<IImplStudy> studyCache = new CacheReference<IImplStudy>();
        /// <summary>
        /// Static and built lazily by GetPartToAttributePropertyPairsMap; the same map serves every
        /// instance.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
        /// <summary>
        /// Built on first use and reused while cachedModel is the same model instance.
        /// </summary>
        private static ISelectQuery studyQuery;
        private static ISelectQuery involvedEntitiesQuery;
        private static ISelectQuery resultsQuery;
    }
}
