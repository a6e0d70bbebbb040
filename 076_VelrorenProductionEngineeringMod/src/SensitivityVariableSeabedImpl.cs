/*
 * Implements a sensitivity variable domain object. Its scalar fields (two flags and a variable
 * type) are stored under attribute keys on a root dictionary part, while its operation and its
 * list of double values are loaded on demand into per-instance caches. The flags are written as 1
 * or 0 and read back as true for any non-zero integer, and the variable type is stored as its enum
 * name. The values list comes from one static select query, bound to an integer id read from the
 * root part. Deletion handlers clear the caches when related objects are flagged for deletion.
 * Delete checks cascade to the double values, and versioning and cloning copy fields into another
 * entity.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    public class SensitivityVariableSeabedImpl : BaseVariableSeabedImpl, IImplSensitivityVariable {
        
        /// <summary>
        /// The model that valuesListQuery was built against. GetValuesListQuery compares it by
        /// reference with the model it is given and rebuilds the query when they differ. Being
        /// static, it is shared by every instance.
        /// </summary>
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel valuesListQueryModel;
        
        /// <summary>
        /// Built on first call to GetPartToAttributePropertyPairsMap and then reused by every
        /// instance, because the field is static and is only assigned while it is null.
        /// </summary>
        private static global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>> partToAttributePropertyPairsMap;
        
        /// <summary>
        /// Shared select query for loading double values. It is reused while the same model is
        /// passed in and replaced, for all instances, when a different model arrives.
        /// </summary>
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery valuesListQuery;
        
        /// <summary>
        /// Only exactly 1 maps to true, so ConvertToBoolean(2) is false. This differs from the
        /// ApplyAll and IsActive getters, which treat any non-zero stored value as true.
        /// </summary>
        public static bool ConvertToBoolean(int originalValue) {
            if ((originalValue == 1)) {
                return true;
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Produces the same 1/0 encoding that the ApplyAll and IsActive setters write.
        /// </summary>
        public static int ConvertToInt32(bool originalValue) {
            if (originalValue) {
                return 1;
            }
            else {
                return 0;
            }
        }
        
        /// <summary>
        /// Parses the stored string through EnumHelper. The VariableType getter uses it on the
        /// value read from the root part.
        /// </summary>
        public static SensitivityVariableType ConvertToSensitivityVariableType(string originalValue) {
            return EnumHelper.FromString<SensitivityVariableType>(originalValue);
        }
        
        /// <summary>
        /// Uses the enum's ToString, so a defined member becomes its name. A value outside the
        /// enum's members becomes its numeric text, which is the standard .NET behaviour.
        /// </summary>
        public static string ConvertToString(SensitivityVariableType originalValue) {
            return originalValue.ToString();
        }
        
        /// <summary>
        /// Holds the operation returned by LoadOperation. It is filled on the first read of
        /// Operation through Get and cleared by UncacheOperation, OnUncache and the Operation
        /// setter.
        /// </summary>
        private global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplOperation> operationCache = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplOperation>();
        
        /// <summary>
        /// Holds the collection built by LoadValuesList. UncacheValuesList and OnUncache clear it,
        /// and UpdateValuesListCache refreshes it from outside.
        /// </summary>
        private global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplDoubleValue> valuesListCache = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplDoubleValue>();
        
        /// <summary>
        /// Wraps an already existing root dictionary part; all state is passed straight to the base
        /// class.
        /// </summary>
        internal SensitivityVariableSeabedImpl(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject rootPart) : 
                base(cacheApiInstance, accessor, dataSource, rootPart) {
        }
        
        /// <summary>
        /// Builds the object from a flat init value array instead of an existing root part; the
        /// base class interprets the array.
        /// </summary>
        internal SensitivityVariableSeabedImpl(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, object[] initValuePairs) : 
                base(cacheApiInstance, accessor, dataSource, initValuePairs) {
        }
        
        [global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute()]
        public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplDoubleValue> ValuesList {
            get {
                // The first read runs LoadValuesList and later reads reuse the cached collection.
                // The result can be null when the root part is missing or no id is stored, so
                // callers must check for null.
                return this.valuesListCache.Get(this.LoadValuesList);
            }
        }
        
        public bool ApplyAll {
            get {
                // Reads with returnNullIfMissing so a get never creates the root part. Any
                // non-zero stored integer counts as true, so a stored 2 reads back as true.
                int getAsNullable = this.GetInt(this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing), "\uF8E9");
                bool returnVariable = false;
                if ((getAsNullable != 0)) {
                    returnVariable = true;
                }
                return returnVariable;
            }
            set {
                int setValue = 0;
                if (value) {
                    setValue = 1;
                }
                // Uses forceCreate so that setting the flag creates the root part if it does not
                // yet exist. Only 1 or 0 is ever written.
                this.PutInt(this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.forceCreate), "\uF8E9", setValue, false);
            }
        }
        
        /// <summary>
        /// Reports the impl interface this object exposes.
        /// </summary>
        public override global::System.Type InterfaceType {
            get {
                return typeof(IImplSensitivityVariable);
            }
        }
        
        public bool IsActive {
            get {
                // Same encoding as ApplyAll under a different attribute key: any non-zero value
                // reads as true, and the get does not create the root part.
                int getAsNullable = this.GetInt(this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing), "\uF5E5");
                bool returnVariable = false;
                if ((getAsNullable != 0)) {
                    returnVariable = true;
                }
                return returnVariable;
            }
            set {
                int setValue = 0;
                if (value) {
                    setValue = 1;
                }
                // forceCreate makes the root part exist before the 1/0 value is stored.
                this.PutInt(this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.forceCreate), "\uF5E5", setValue, false);
            }
        }
        
        [global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute()]
        public IImplOperation Operation {
            get {
                // Loads through LoadOperation on first access; until the cache is cleared, later
                // reads return the cached reference.
                return this.operationCache.Get(this.LoadOperation);
            }
            set {
                // The body runs when the new value is null or differs from the current one.
                // Assigning null when the operation is already null still runs it, which clears
                // the cache and notifies again. Assigning the same non-null operation does
                // nothing.
                if (((value == null) 
                            || (value != this.Operation))) {
                    // The previous operation is captured before the cache is cleared so that its
                    // sensitivity list can be refreshed below. After Uncache, reading Operation
                    // would reload from storage instead.
                    global::Velroren.Production.Engineering.Model.StandardDomain.IImplOperation cachedObject = this.Operation;
                    // Subscribes the deletion handler for the incoming operation, so that the
                    // cache is cleared if that operation is later flagged for deletion.
                    this.SubscribeToObjectDeleted(value, this, OnOperationDeletedDispatched);
                    this.operationCache.Uncache();
                    // Foreign data is written only for a non-null value whose IsGood is true.
                    // Nothing is written for null or for a value that is not good.
                    if (((value != null) 
                                && value.IsGood)) {
                        // Stores the type of the operation's root part as a string. The cast
                        // requires the value to be an OperationSeabedImpl; any other
                        // IImplOperation implementation throws InvalidCastException here.
                        this.PutString(this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.forceCreate), "\u5123", ((OperationSeabedImpl)(value)).GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.forceCreate).Type.ToString(), false, 0);
                        this.PutInt(this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.forceCreate), "\u8271", this.GetInt(((OperationSeabedImpl)(value)).GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.forceCreate), "\uF241"), false);
                    }
                    // The old operation drops its cached sensitivity list and raises a collection
                    // change, so that listeners see this variable leave it.
                    if ((OperationSeabedImpl)(cachedObject) != null) {
                        ((OperationSeabedImpl)(cachedObject)).UncacheSensitivityList(false);
                        ((OperationSeabedImpl)(cachedObject)).RaiseCollectionChanged("\uE5D1");
                    }
                    // The new operation is refreshed the same way, so that its sensitivity list is
                    // reloaded with this variable included.
                    if ((OperationSeabedImpl)(value) != null) {
                        ((OperationSeabedImpl)(value)).UncacheSensitivityList(false);
                        ((OperationSeabedImpl)(value)).RaiseCollectionChanged("\uE5D1");
                    }
                    // Puts the new value into the cache only after the side effects, so that a
                    // later read of Operation returns it without a reload.
                    this.operationCache.Update(value);
                }
            }
        }
        
        public override global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDataModelType RootModelType {
            get {
                // Returns a new StringDataModelType instance on every call rather than a shared
                // one.
                return new global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType("\uF4A9");
            }
        }
        
        public global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableType VariableType {
            get {
                // Reads the stored string with returnNullIfMissing and parses it into the enum;
                // the get does not create the root part.
                return global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl.ConvertToSensitivityVariableType(this.GetString(this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing), "\uF4AA"));
            }
            set {
                // Writes the enum name with forceCreate, so setting the type creates the root part
                // when it is absent.
                this.PutString(this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.forceCreate), "\uF4AA", global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl.ConvertToString(value), false, 64);
            }
        }
        
        /// <summary>
        /// Static handler for operation deletion. It recovers the subscribing instance from
        /// args.TargetObject, casts it, and forwards the deleted object with null event args.
        /// </summary>
        private static void OnOperationDeletedDispatched(object sender, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedEventArgs args) {
            ((SensitivityVariableSeabedImpl)(args.TargetObject)).OnOperationDeleted(args.DeletedObject, null);
        }
        
        /// <summary>
        /// Static handler for deletion of a values list item. It routes to the owning instance in
        /// the same way as OnOperationDeletedDispatched.
        /// </summary>
        private static void OnValuesListItemDeletedDispatched(object sender, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedEventArgs args) {
            ((SensitivityVariableSeabedImpl)(args.TargetObject)).OnValuesListItemDeleted(args.DeletedObject, null);
        }
        
        /// <summary>
        /// First asks the accessor whether this object may be deleted. It then requires every
        /// double value to pass its own CanDelete against the same collection. Only after all of
        /// them pass does it lock each one and add it to the set, so a refusal leaves nothing
        /// locked or added by this method. Finally it defers to base.CanDelete.
        /// </summary>
        internal override bool CanDelete(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> collectedObjects) {
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> objectsToDelete = collectedObjects;
            global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImplAccessor implAccessor = ((global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImplAccessor)(base.GetImplAccessor<global::Velroren.Production.Engineering.Model.StandardDomain.IImplSensitivityVariable>(base.DataSource)));
            if (implAccessor.CanDelete(this)) {
                // The current transaction is fetched once, before the loops, and is used to lock
                // each child that will be deleted along with this object.
                global::Velroren.Production.Engineering.Model.Infrastructure.Transaction.INuTransaction txn = global::Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.TransactionManager.GetCurrent(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtTransactionManager.DefaultCurrentContext);
                // Each child receives the shared objectsToDelete collection, so that any nested
                // objects it collects end up in the same deletion set.
                bool chainedCanDelete = this.valuesListCache.TrueForAll(this.LoadValuesList, (global::Velroren.Production.Engineering.Model.StandardDomain.IImplDoubleValue impl) => {
                            return ((DoubleValueSeabedImpl)(impl)).CanDelete(objectsToDelete);
                        });
                if (chainedCanDelete) {
                    this.valuesListCache.ForEach(this.LoadValuesList, (global::Velroren.Production.Engineering.Model.StandardDomain.IImplDoubleValue obj) => {
                        // Locks the facade of the double value, not the impl, in the current
                        // transaction before queuing it.
                        txn.Lock(this.Accessor.Host.Admin.ToFacade(obj));
                        objectsToDelete.Add(((DoubleValueSeabedImpl)(obj)));
                    });
                }
                else {
                    return false;
                }
                // Only reached when the accessor and every child agreed; the base class then adds
                // its own checks and collected objects.
                return base.CanDelete(objectsToDelete);
            }
            else {
                return false;
            }
        }
        
        internal override bool Delete() {
            // A fresh collection is filled by CanDelete with this object's children, and then
            // base.Delete removes everything collected.
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> objectsToDelete = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollectionFactory<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject>.NewCollection();
            // When any check refuses, false is returned and base.Delete is not called for the
            // collected objects.
            if ((this.CanDelete(objectsToDelete) == false)) {
                return false;
            }
            return base.Delete(objectsToDelete);
        }
        
        bool global::System.IEquatable<IImplSensitivityVariable>.Equals(IImplSensitivityVariable other) {
            // Routes typed equality to the object-level Equals override, so both forms of
            // comparison give the same result.
            return this.Equals(((object)(other)));
        }
        
        /// <summary>
        /// Returns null when the root part is missing. Otherwise it looks up the half-association
        /// parent under the key that the attribute map assigns to both foreign attributes written
        /// by the Operation setter.
        /// </summary>
        private IImplOperation LoadOperation() {
            global::Velroren.Production.Engineering.Model.StandardDomain.IImplOperation sinkParent = null;
            if ((this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing) != null)) {
                sinkParent = this.GetHalfAssocParent<global::Velroren.Production.Engineering.Model.StandardDomain.IImplOperation>(this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing), "\u30EB");
            }
            // The subscription is requested even when sinkParent is null, in the same way the
            // setter subscribes a possibly null value.
            this.SubscribeToObjectDeleted(sinkParent, this, OnOperationDeletedDispatched);
            return sinkParent;
        }
        
        /// <summary>
        /// The map holds a single entry under string.Empty. It maps each of 17 attribute keys to a
        /// one-element list of property keys. Most keys map to themselves. Two foreign attributes
        /// both map to the key LoadOperation uses for the operation, and one maps to the cloning
        /// key used for ValuesRange.
        /// </summary>
        protected override global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>> GetPartToAttributePropertyPairsMap() {
            if ((global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl.partToAttributePropertyPairsMap == null)) {
                global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl.partToAttributePropertyPairsMap = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>>();
                // The capacity of 17 matches the number of attribute entries added below.
                global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.IList<string>> attributeMap = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.IList<string>>(17);
                attributeMap.Add("\uF4AA", new string[] {
                            "\uF4AA"});
                attributeMap.Add("\uF5E5", new string[] {
                            "\uF5E5"});
                attributeMap.Add("\uF8E9", new string[] {
                            "\uF8E9"});
                attributeMap.Add("\uD7ED", new string[] {
                            "\uD7ED"});
                attributeMap.Add("\uFC91", new string[] {
                            "\uFC91"});
                attributeMap.Add("\uF3FE", new string[] {
                            "\uF3FE"});
                attributeMap.Add("\uD9D3", new string[] {
                            "\uD96E"});
                attributeMap.Add("\uF43C", new string[] {
                            "\uF43C"});
                attributeMap.Add("\uF425", new string[] {
                            "\uF425"});
                attributeMap.Add("\uF241", new string[] {
                            "\uF241"});
                attributeMap.Add("\uF1A1", new string[] {
                            "\uF45F"});
                attributeMap.Add("\uF12F", new string[] {
                            "\uF130"});
                attributeMap.Add("\uD9D5", new string[] {
                            "\uD956"});
                attributeMap.Add("\uEEA7", new string[] {
                            "\uEF2B"});
                attributeMap.Add("\u8271", new string[] {
                            "\u30EB"});
                attributeMap.Add("\u5123", new string[] {
                            "\u30EB"});
                attributeMap.Add("\uEEA9", new string[] {
                            "\uA664"});
                // The map is stored only after it has been fully populated.
                global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl.partToAttributePropertyPairsMap.Add(string.Empty, attributeMap);
            }
            return global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl.partToAttributePropertyPairsMap;
        }
        
        private global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<IImplDoubleValue> LoadValuesList() {
            // With returnNullIfMissing, a missing root part leaves nullableId as DBNull.Value,
            // which makes the method return null instead of running a query.
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootObject = this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing);
            object nullableId = System.DBNull.Value;
            if ((rootObject != null)) {
                // The integer under this key is also the attribute that the query projects
                // alongside SensitivityVariableID, and it is bound as the query parameter.
                nullableId = rootObject.GetInt("\uF241");
            }
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<IImplDoubleValue> returnValue;
            // This is a reference comparison on object. A boxed integer never matches, so the null
            // branch is taken only when the root part is missing or when GetInt itself returned
            // DBNull.Value.
            if ((global::System.DBNull.Value == nullableId)) {
                returnValue = null;
            }
            else {
                // Reuses the shared query when the data source's meta model is the one it was
                // built for.
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl.GetValuesListQuery(base.OdtDataSource.StarfishMetaModel, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
                // asNew is true when the root object is not new; it is passed unchanged to
                // QueryEntities.
                bool asNew = (rootObject.IsNew == false);
                // The (int) cast unboxes nullableId, so it requires GetInt to have returned a
                // boxed int. For example, a stored id of 42 binds 42 as the parameter, and the
                // query selects double values whose SensitivityVariableID equals 42.
                returnValue = this.QueryEntities<global::Velroren.Production.Engineering.Model.StandardDomain.IImplDoubleValue>(((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)(query.TableReference)), query, asNew, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(((int)(nullableId)), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "\uF27A")));
                // Marks the loaded collection as PartiallyCached rather than fully cached.
                returnValue.CacheState = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCacheState.PartiallyCached;
            }
            // The deletion handler is subscribed on the collection, which may be null when no id
            // was found.
            this.SubscribeToObjectDeleted<global::Velroren.Production.Engineering.Model.StandardDomain.IImplDoubleValue>(returnValue, this, OnValuesListItemDeletedDispatched);
            return returnValue;
        }
        
        /// <summary>
        /// The base class clears its state first, then both association caches are dropped so that
        /// the next read of Operation or ValuesList reloads from storage.
        /// </summary>
        protected override void OnUncache() {
            base.OnUncache();
            this.UncacheOperation(false);
            this.UncacheValuesList(false);
        }
        
        /// <summary>
        /// Returns the cached query when one exists and was built for this same model instance.
        /// Otherwise it builds a select on the DoubleValue entity filtered by
        /// SensitivityVariableID, with a single integer parameter at index 0. It stores both the
        /// query and the model before returning.
        /// </summary>
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetValuesListQuery(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory) {
            if (((global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl.valuesListQuery != null) 
                        && (model == global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl.valuesListQueryModel))) {
                return global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl.valuesListQuery;
            }
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = model.GetEntity("DoubleValue");
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, "\uF2D4");
            // The projection lists SensitivityVariableID and one further attribute of the
            // DoubleValue entity, both against the same table reference.
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("SensitivityVariableID"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("\uF241"), tableReference));
            // Compares SensitivityVariableID for equality with parameter 0; LoadValuesList
            // supplies that parameter as an INTEGER value under the same name.
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IBinaryPredicate predicate = queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("SensitivityVariableID"), tableReference), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "\uF27A", 0));
            // The last argument passed to CreateSelectQuery is null.
            global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl.valuesListQuery = queryFactory.CreateSelectQuery(expression, tableReference, predicate, null);
            global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl.valuesListQueryModel = model;
            return global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl.valuesListQuery;
        }
        
        /// <summary>
        /// Converts the stored integer to a boolean for callers that use the internal conversion.
        /// </summary>
        public static bool ConvertToBooleanInternal(int originalValue) {
            global::System.Type sourceType = typeof(int);
            if ((originalValue.GetType() == typeof(int))) {
                // Convert.ToBoolean returns true for any non-zero integer, so 2 yields true here
                // while ConvertToBoolean(2) yields false.
                return global::System.Convert.ToBoolean(originalValue);
            }
            else {
                return global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl.ConvertToBoolean(originalValue);
            }
        }
        
        /// <summary>
        /// Converts a boolean to the stored integer for callers that use the internal conversion.
        /// </summary>
        public static int ConvertToInt32Internal(bool originalValue) {
            global::System.Type sourceType = typeof(bool);
            if ((originalValue.GetType() == typeof(bool))) {
                // Convert.ToInt32 maps true to 1 and false to 0, the same encoding as
                // ConvertToInt32.
                return global::System.Convert.ToInt32(originalValue);
            }
            else {
                return global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl.ConvertToInt32(originalValue);
            }
        }
        
        /// <summary>
        /// Casts the deleted object to IDictionaryObjectEx. It clears the operation cache only when
        /// every bit of ToBeDeleted is set in its state. A notification for an object in any other
        /// state leaves the cached operation in place.
        /// </summary>
        private void OnOperationDeleted(object deletedObject, global::System.EventArgs e) {
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootObject = ((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(deletedObject));
            if (((rootObject.State & global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.ObjectStateDescriptor.ToBeDeleted) 
                        == global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.ObjectStateDescriptor.ToBeDeleted)) {
                // After the cache is cleared, the next read of Operation runs LoadOperation again,
                // which resolves the parent afresh and re-subscribes.
                this.UncacheOperation(true);
            }
        }
        
        /// <summary>
        /// Returns false for every part name, so no named part can be assigned to this object
        /// through this method.
        /// </summary>
        protected override bool SetPartByName(string partName, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx part) {
            return false;
        }
        
        /// <summary>
        /// Drops the cached operation, so the next read of Operation calls LoadOperation.
        /// </summary>
        internal void UncacheOperation(bool notify) {
            this.operationCache.Uncache();
        }
        
        /// <summary>
        /// Drops the cached collection, so the next read of ValuesList runs the query again.
        /// </summary>
        internal void UncacheValuesList(bool notify) {
            this.valuesListCache.Uncache();
        }
        
        /// <summary>
        /// Mirrors OnOperationDeleted for items of the values list: only an item flagged
        /// ToBeDeleted makes the whole collection reload on next access.
        /// </summary>
        private void OnValuesListItemDeleted(object deletedObject, global::System.EventArgs e) {
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootObject = ((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(deletedObject));
            if (((rootObject.State & global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.ObjectStateDescriptor.ToBeDeleted) 
                        == global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.ObjectStateDescriptor.ToBeDeleted)) {
                this.UncacheValuesList(true);
            }
        }
        
        /// <summary>
        /// Visits each association according to the cloning rule that implVersion returns for its
        /// key. Clone assigns the result of visitor.Execute. Resolve assigns through a callback
        /// passed to visitor.Resolve. Null clears the field. Any other rule leaves the field
        /// untouched. The direct cast on implVersion throws for an object of another type; when
        /// implVersion is null, the body is skipped and null is returned.
        /// </summary>
        public override global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl ExecuteOnDomainObjectFields(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl implVersion, object cloningContext, global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource) {
            global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl implVersionSensitivityVariable = ((global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl)(implVersion));
            if (((implVersionSensitivityVariable == null) 
                        == false)) {
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique fieldCloningRule;
                // An association is only considered when this object has one; a null operation is
                // never cleared or resolved on the target.
                if ((this.Operation != null)) {
                    fieldCloningRule = implVersion.GetCloningRule("\u30EB", cloningContext);
                    if ((fieldCloningRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Clone)) {
                        global::Velroren.Production.Engineering.Model.StandardDomain.OperationSeabedImpl assocObjectClone = ((global::Velroren.Production.Engineering.Model.StandardDomain.OperationSeabedImpl)(this.Operation));
                        // The visitor produces the operation's counterpart in the destination data
                        // source, and it is assigned through the Operation setter, with that
                        // setter's side effects on both operations.
                        implVersionSensitivityVariable.Operation = ((global::Velroren.Production.Engineering.Model.StandardDomain.IImplOperation)(visitor.Execute(assocObjectClone, destinationDataSource)));
                    }
                    if ((fieldCloningRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve)) {
                        global::Velroren.Production.Engineering.Model.StandardDomain.OperationSeabedImpl assocObjectResolve = ((global::Velroren.Production.Engineering.Model.StandardDomain.OperationSeabedImpl)(this.Operation));
                        // The assignment happens inside the callback, so the target's Operation is
                        // set only when and if the visitor invokes it.
                        visitor.Resolve(assocObjectResolve, destinationDataSource, (obj) => {
                                    implVersionSensitivityVariable.Operation = ((global::Velroren.Production.Engineering.Model.StandardDomain.OperationSeabedImpl)(obj));
                                });
                    }
                    if ((fieldCloningRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Null)) {
                        implVersionSensitivityVariable.Operation = null;
                    }
                }
                if ((this.ValuesList != null)) {
                    // For the values list, only the Clone rule is acted on; Resolve and Null do
                    // nothing here.
                    fieldCloningRule = implVersion.GetCloningRule("\uF462", cloningContext);
                    if ((fieldCloningRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Clone)) {
                        // Elements are visited in ascending Id order, so the visitor sees them in
                        // a stable order that does not depend on collection order.
                        foreach (global::Velroren.Production.Engineering.Model.StandardDomain.IImplDoubleValue implComplexElement in global::System.Linq.Enumerable.OrderBy(this.ValuesList, (x) => {
                                    return x.Id;
                                })) {
                            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl implementationObject = visitor.Execute(((global::Velroren.Production.Engineering.Model.StandardDomain.DoubleValueSeabedImpl)(implComplexElement)), destinationDataSource);
                        }
                    }
                }
                // BaseObject, ValuesRange and PropertyOwner are inherited members, handled with
                // the same three-rule pattern under their own cloning keys.
                if ((this.BaseObject != null)) {
                    fieldCloningRule = implVersion.GetCloningRule("\uF29C", cloningContext);
                    if ((fieldCloningRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Clone)) {
                        global::Velroren.Production.Engineering.Model.StandardDomain.NamedItemSeabedImpl assocObjectClone = ((global::Velroren.Production.Engineering.Model.StandardDomain.NamedItemSeabedImpl)(this.BaseObject));
                        implVersionSensitivityVariable.BaseObject = ((global::Velroren.Production.Engineering.Model.StandardDomain.IImplNamedItem)(visitor.Execute(assocObjectClone, destinationDataSource)));
                    }
                    if ((fieldCloningRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve)) {
                        global::Velroren.Production.Engineering.Model.StandardDomain.NamedItemSeabedImpl assocObjectResolve = ((global::Velroren.Production.Engineering.Model.StandardDomain.NamedItemSeabedImpl)(this.BaseObject));
                        visitor.Resolve(assocObjectResolve, destinationDataSource, (obj) => {
                                    implVersionSensitivityVariable.BaseObject = ((global::Velroren.Production.Engineering.Model.StandardDomain.NamedItemSeabedImpl)(obj));
                                });
                    }
                    if ((fieldCloningRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Null)) {
                        implVersionSensitivityVariable.BaseObject = null;
                    }
                }
                // The cloning key for ValuesRange is also the property key that one attribute maps
                // to in GetPartToAttributePropertyPairsMap.
                if ((this.ValuesRange != null)) {
                    fieldCloningRule = implVersion.GetCloningRule("\uA664", cloningContext);
                    if ((fieldCloningRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Clone)) {
                        global::Velroren.Production.Engineering.Model.StandardDomain.RangeSeabedImpl assocObjectClone = ((global::Velroren.Production.Engineering.Model.StandardDomain.RangeSeabedImpl)(this.ValuesRange));
                        implVersionSensitivityVariable.ValuesRange = ((global::Velroren.Production.Engineering.Model.StandardDomain.IImplRange)(visitor.Execute(assocObjectClone, destinationDataSource)));
                    }
                    if ((fieldCloningRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve)) {
                        global::Velroren.Production.Engineering.Model.StandardDomain.RangeSeabedImpl assocObjectResolve = ((global::Velroren.Production.Engineering.Model.StandardDomain.RangeSeabedImpl)(this.ValuesRange));
                        visitor.Resolve(assocObjectResolve, destinationDataSource, (obj) => {
                                    implVersionSensitivityVariable.ValuesRange = ((global::Velroren.Production.Engineering.Model.StandardDomain.RangeSeabedImpl)(obj));
                                });
                    }
                    if ((fieldCloningRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Null)) {
                        implVersionSensitivityVariable.ValuesRange = null;
                    }
                }
                if ((this.PropertyOwner != null)) {
                    fieldCloningRule = implVersion.GetCloningRule("\uD977", cloningContext);
                    if ((fieldCloningRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Clone)) {
                        global::Velroren.Production.Engineering.Model.StandardDomain.ModelItemSeabedImpl assocObjectClone = ((global::Velroren.Production.Engineering.Model.StandardDomain.ModelItemSeabedImpl)(this.PropertyOwner));
                        implVersionSensitivityVariable.PropertyOwner = ((global::Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem)(visitor.Execute(assocObjectClone, destinationDataSource)));
                    }
                    if ((fieldCloningRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve)) {
                        global::Velroren.Production.Engineering.Model.StandardDomain.ModelItemSeabedImpl assocObjectResolve = ((global::Velroren.Production.Engineering.Model.StandardDomain.ModelItemSeabedImpl)(this.PropertyOwner));
                        visitor.Resolve(assocObjectResolve, destinationDataSource, (obj) => {
                                    implVersionSensitivityVariable.PropertyOwner = ((global::Velroren.Production.Engineering.Model.StandardDomain.ModelItemSeabedImpl)(obj));
                                });
                    }
                    if ((fieldCloningRule == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Null)) {
                        implVersionSensitivityVariable.PropertyOwner = null;
                    }
                }
            }
            // Returns the target cast as this type; it is null when implVersion was null.
            return implVersionSensitivityVariable;
        }
        
        /// <summary>
        /// Creates a new domain object in destinationDataSource through the facade accessor, with
        /// an empty init array, and converts it back to its impl. It then copies the raw values of
        /// 14 attribute keys from this root part into the new root part, and stores versionInfo
        /// under its own key. Associations and the values list are not copied by this method.
        /// </summary>
        public override global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl MakeNewVersion(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, string versionInfo, global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource) {
            global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl newEntity = null;
            global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObject newDo = ((global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableAccessor)(this.Accessor.Host.Admin.GetFacadeAccessor(this))).Create(destinationDataSource, new object[0], true);
            newEntity = ((global::Velroren.Production.Engineering.Model.StandardDomain.SensitivityVariableSeabedImpl)(this.Accessor.Host.Admin.ToImpl<global::Velroren.Production.Engineering.Model.StandardDomain.IImplSensitivityVariable>(newDo)));
            // When this object has no root part, the new entity is returned with none of the
            // fields copied and without versionInfo set.
            if ((this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing) != null)) {
                // forceCreate makes the new entity's root part exist before values are set on it.
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx newPart = newEntity.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.forceCreate);
                // The version text goes under a key distinct from every copied key.
                newPart.Set("\uEEAC", versionInfo);
                // Values are copied with Get and Set on the dictionary parts, bypassing property
                // getters, so the stored integers and strings move without the 1/0 or enum
                // conversions.
                newPart.Set("\uF8E9", this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing).Get("\uF8E9"));
                newPart.Set("\uF5E5", this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing).Get("\uF5E5"));
                newPart.Set("\uF4AA", this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing).Get("\uF4AA"));
                newPart.Set("\uD7ED", this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing).Get("\uD7ED"));
                newPart.Set("\uF425", this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing).Get("\uF425"));
                newPart.Set("\uF3FE", this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing).Get("\uF3FE"));
                newPart.Set("\uF43C", this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing).Get("\uF43C"));
                newPart.Set("\uD9D3", this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing).Get("\uD9D3"));
                newPart.Set("\uFC91", this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing).Get("\uFC91"));
                newPart.Set("\uEF92", this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing).Get("\uEF92"));
                newPart.Set("\uF043", this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing).Get("\uF043"));
                newPart.Set("\uF12F", this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing).Get("\uF12F"));
                newPart.Set("\uF1A1", this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing).Get("\uF1A1"));
                newPart.Set("\uF2B0", this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.returnNullIfMissing).Get("\uF2B0"));
            }
            return newEntity;
        }
        
        public virtual void UpdateValuesListCache(System.Collections.Generic.IEnumerable<global::Velroren.Production.Engineering.Model.StandardDomain.IImplDoubleValue> collection) {
            // Hands the cache, the new items and OnValuesListItemDeletedDispatched, the same
            // handler LoadValuesList subscribes, to UpdateCollectionCache.
            this.UpdateCollectionCache(this.valuesListCache, collection, OnValuesListItemDeletedDispatched);
        }
    }
}
