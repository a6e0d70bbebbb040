/*
 * Implements a group-item-id domain object whose data lives in one root dictionary part of the
 * model type "STRF_GROUP_ITEM_ID". It exposes that part's columns as typed properties, plus one
 * reference to a group entity that is cached and kept in sync. Reading GroupEntity takes the
 * REF_GROUPENTITY column, runs a static select query bound to that value and caches the result.
 * Setting it writes the target's ID into the column and refreshes the item collections on both the
 * old and new entities. Deletion first lets the accessor veto, and cloning and versioning carry
 * the reference or raw column values into another data source.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Transactions;

    /// <summary>
    /// Instances wrap a root dictionary part. The query, its model and the column map are static
    /// fields shared by every instance, while the ID and the group entity are cached per instance.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class GroupItemIdSeabedImpl : SeabedDOGObject, IImplGroupItemId, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplGroupItemId>
    {
        #region Relationship
        [CachedAttribute()]
        public IImplGroupEntity GroupEntity
        {
            get
            {
                // The lambda runs only when the cache holds nothing, so the query cost is paid
                // once until Uncache is called, either by the setter, OnUncache or a deletion
                // notice.
                return this.groupEntityCache.Get(() =>
                {
                    IImplGroupEntity groupEntity = null;
                    // Starting from DBNull.Value means a root part without the column ends in the
                    // same null result as an empty column.
                    object refValue = DBNull.Value;
                    IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.ThrowIfNotExisting);
                    if (rootPart != null)
                    {
                        refValue = rootPart.Get("REF_GROUPENTITY");
                    }
                    // When the column is DBNull no query runs and the property yields null.
                    if (refValue != DBNull.Value)
                    {
                        ISelectQuery query = null;
                        // The query object is built once per model and reused, and only the
                        // parameter value changes between calls.
                        query = SelectQueryToForceOrderByGroupItemIdGroupEntity(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                        if (groupEntity == null)
                        {
                            // The raw column value is bound as an INTEGER operand named
                            // REF_GROUPENTITY, which matches parameter 0 of the predicate built in
                            // SelectQueryToForceOrderByGroupItemIdGroupEntity.
                            groupEntity = this.QueryEntity<IImplGroupEntity>((ISimpleTableReference)query.TableReference, query, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(refValue, QueryDataTypes.INTEGER, "REF_GROUPENTITY")));
                        }
                    }
                    // Registering this instance as the subscriber lets OnObjectDeleted cast the
                    // event target back to this class and clear the cached reference when the
                    // referenced entity is deleted.
                    SubscribeToObjectDeleted(groupEntity, this, OnObjectDeleted);
                    return groupEntity;
                });
            }
            set
            {
                // Assigning the same instance that is already cached does nothing, but assigning
                // null always runs the full update even if the reference is already null.
                if (value == null || (object)value != (object)GroupEntity)
                {
                    // The old value is read before the cache is cleared, so this read may itself
                    // run the lazy query.
                    var previous = this.GroupEntity;
                    SubscribeToObjectDeleted(value, this, OnObjectDeleted);
                    groupEntityCache.Uncache();
                    // The entity's ID is stored only when the new value is good and has a root
                    // part, and every other case, including null, writes null into
                    // REF_GROUPENTITY.
                    if (value != null && value.IsGood && (value as GroupEntitySeabedImpl).GetRootPart(EntityCreateOption.ThrowIfNotExisting) != null)
                    {
                        this.PutColumn(
                            this.GetRootPart(EntityCreateOption.CreateIfNotExisting),
                            "REF_GROUPENTITY",
                                ((value as GroupEntitySeabedImpl).GetRootPart(EntityCreateOption.ThrowIfNotExisting) as IDictionaryObjectEx).GetInt("ID")
                            );
                    }
                    else
                    {
                        this.PutColumn(
                            this.GetRootPart(EntityCreateOption.CreateIfNotExisting),
                            "REF_GROUPENTITY",
                            null
                            );
                    }
                    // Each side drops its cached item list and raises a change for
                    // "GroupItemIdGroupEntity", so both the entity losing this item and the one
                    // gaining it see the new membership.
                    if ((GroupEntitySeabedImpl)previous != null)
                    {
                        ((GroupEntitySeabedImpl)previous).UncacheGroupItemIds(false);
                        (previous as GroupEntitySeabedImpl).RaiseCollectionChanged("GroupItemIdGroupEntity");
                    }
                    if ((GroupEntitySeabedImpl)value != null)
                    {
                        ((GroupEntitySeabedImpl)value).UncacheGroupItemIds(false);
                        (value as GroupEntitySeabedImpl).RaiseCollectionChanged("GroupItemIdGroupEntity");
                    }
                    // Putting the value straight into the cache means the next read returns it
                    // without querying the column that was just written.
                    groupEntityCache.Update(value);
                }
            }
        }

        /// <summary>
        /// Static, so one delegate serves every subscription, and the instance comes from
        /// args.TargetObject.
        /// </summary>
        static void OnObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs args)
        {
            ((GroupItemIdSeabedImpl)(args.TargetObject)).OnAnyDeleted(args.DeletedObject, null);
        }

        private void OnAnyDeleted(object deletedObject, EventArgs e)
        {
            IDictionaryObjectEx deletedPart = (IDictionaryObjectEx)deletedObject;
            // Only when the deleted part's State has the bit with value 8 set is the group entity
            // cache cleared, and other state changes are ignored.
            if (((int)deletedPart.State & 8) == 8)
            {
                UncacheResolvers(true);
            }
        }
        #endregion Relationship

        #region Attributes
        #region Id
        // GroupItemId.Id 
        /// <summary>
        /// Indicates the unique identifier.
        /// </summary>
        [UnitMeasurement("No_Unit")]
        [CachedAttribute()]
        public int Id
        {
            get
            {
                // The ID is read from the root part once and then served from cachedId, and the
                // setter keeps the two in step.
                if (!this.cachedId.HasValue)
                {
                    this.cachedId = this.GetInt(this.GetRootPart(EntityCreateOption.ThrowIfNotExisting), "ID");
                }
                return this.cachedId.Value;
            }
            set
            {
                // The ID is written through to the root part first, then cachedId is updated, so
                // later reads return the new value without going back to the part.
                this.PutInt(this.GetRootPart(EntityCreateOption.CreateIfNotExisting), "ID", value, true);
                this.cachedId = value;
            }
        }
        #endregion

        #region InsertDate
        // GroupItemId.InsertDate 
        /// <summary>
        /// Indicates the date on which this version of data was inserted.
        /// </summary>
        [UnitMeasurement("NA")]
        public System.DateTime InsertDate
        {
            get
            {
                return this.GetDate(this.GetRootPart(EntityCreateOption.ThrowIfNotExisting), "INSERT_DATE");
            }
            set
            {
                this.PutDate(this.GetRootPart(EntityCreateOption.CreateIfNotExisting), "INSERT_DATE", value, false);
            }
        }
        #endregion

        #region InsertUser
        // GroupItemId.InsertUser 
        /// <summary>
        /// Indicates the user identifier which requested for creation of this version of data.
        /// </summary>
        [UnitMeasurement("NA")]
        public string InsertUser
        {
            get
            {
                return this.GetString(this.GetRootPart(EntityCreateOption.ThrowIfNotExisting), "INSERT_USER");
            }
            set
            {
                // The final argument, 64, is passed as the column's length limit, and UPDATE_USER
                // uses the same limit.
                this.PutString(this.GetRootPart(EntityCreateOption.CreateIfNotExisting), "INSERT_USER", value, false, 64);
            }
        }
        #endregion

        #region InterfaceType
        public override Type InterfaceType
        {
            get
            {
                return typeof(IImplGroupItemId);
            }
        }
        #endregion

        #region RootModelType
        public override IDataModelType RootModelType
        {
            get
            {
                // A new model-type object is returned on each call, so callers should compare its
                // contents rather than its reference.
                return new StringDataModelType("STRF_GROUP_ITEM_ID");
            }
        }
        #endregion
        
        #region UpdateDate
        // GroupItemId.UpdateDate 
        /// <summary>
        /// Indicates the date on which this version of data was updated.
        /// </summary>
        [UnitMeasurement("NA")]
        public System.DateTime UpdateDate
        {
            get
            {
                return this.GetDate(this.GetRootPart(EntityCreateOption.ThrowIfNotExisting), "UPDATE_DATE");
            }
            set
            {
                this.PutDate(this.GetRootPart(EntityCreateOption.CreateIfNotExisting), "UPDATE_DATE", value, false);
            }
        }
        #endregion

        #region UpdateUser
        // GroupItemId.UpdateUser 
        /// <summary>
        /// Indicates the user identifier which requested for update of this version of data.
        /// </summary>
        [UnitMeasurement("NA")]
        public string UpdateUser
        {
            get
            {
                return this.GetString(this.GetRootPart(EntityCreateOption.ThrowIfNotExisting), "UPDATE_USER");
            }
            set
            {
                this.PutString(this.GetRootPart(EntityCreateOption.CreateIfNotExisting), "UPDATE_USER", value, false, 64);
            }
        }
        #endregion

        #region Value
        // GroupItemId.Value 
        public string Value
        {
            get
            {
                return this.GetString(this.GetRootPart(EntityCreateOption.ThrowIfNotExisting), "VALUE");
            }
            set
            {
                // VALUE is written with a length limit of 255, which is larger than the 64 used
                // for the user columns.
                this.PutString(this.GetRootPart(EntityCreateOption.CreateIfNotExisting), "VALUE", value, false, 255);
            }
        }
        #endregion
        #endregion Attributes

        #region Constructors
        // Constructor for being initialized with an existing root part.
        internal GroupItemIdSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        // Constructor for being initialized with key value pairs.
        internal GroupItemIdSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }
        #endregion Constructors

        #region Delete Methods
        /// <summary>
        /// The accessor's removing hook is asked first and can veto the delete. Only if it agrees
        /// does CanDeleteSource run, using the caller's collection.
        /// </summary>
        internal virtual bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            if (!((GroupItemIdSeabedImplAccessor)GetImplAccessor<IImplGroupItemId>(DataSource)).InvokeOnImplRemoving(this))
            {
                return false;
            }
            return this.CanDeleteSource(objectsToDelete);
        }

        /// <summary>
        /// A fresh collection is passed through CanDelete and then into base.Delete, so the same
        /// collection is used both for the checks and for the actual delete. A veto returns false
        /// and deletes nothing.
        /// </summary>
        internal virtual bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(objectsToDelete))
            {
                return false;
            }
            return base.Delete(objectsToDelete);
        }
        #endregion Delete Methods

        #region Cache Methods
        /// <summary>
        /// The map is built on first call and kept in a static field, so every instance shares it.
        /// It holds a single part entry that maps each root column to its property names.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (partToAttributePropertyPairsMap == null)
            {
                partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                // The capacity of 7 matches the seven columns added below.
                Dictionary<string, IList<string>> attributePropertyPairs = new Dictionary<string, IList<string>>(7);
                attributePropertyPairs.Add("ID", new string[] { "ID" });
                attributePropertyPairs.Add("INSERT_USER", new string[] { "InsertUser" });
                attributePropertyPairs.Add("INSERT_DATE", new string[] { "InsertDate" });
                attributePropertyPairs.Add("UPDATE_USER", new string[] { "UpdateUser" });
                attributePropertyPairs.Add("UPDATE_DATE", new string[] { "UpdateDate" });
                attributePropertyPairs.Add("VALUE", new string[] { "VALUE" });
                attributePropertyPairs.Add("REF_GROUPENTITY", new string[] { "GroupEntitySourceName" });
                partToAttributePropertyPairsMap.Add("", attributePropertyPairs);
            }
            return partToAttributePropertyPairsMap;
        }

        /// <summary>
        /// The base cleanup runs first, and then the group entity reference is cleared so it is
        /// queried again next time.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            UncacheResolvers(false);
        }
        #endregion Cache Methods

        #region Query Construction
        // Constructs the structured query to retrieve instances of Entity GroupItemId, in order by traversing Relationship GroupItemIdGroupEntity
        private static ISelectQuery SelectQueryToForceOrderByGroupItemIdGroupEntity(IModel model, IStructuredQueryFactory theQueryFactory)
        {
            // The query is rebuilt when none exists or when a different model object is passed,
            // compared by reference. Otherwise the cached query is returned as it is.
            if (groupEntityQuery == null || (object)model != queryModel)
            {
                IEntityDefinition entity = model.GetEntity("StarGroupItemId");
                ISimpleTableReference tableReference = theQueryFactory.CreateSimpleTableReference(entity, "StarGroupItemId");
                // The result ordering is INSERT_DATE followed by ID on the StarGroupItemId table
                // reference.
                IAttributeExpression expression = theQueryFactory.CreateAttributeExpression(false, false,
                    theQueryFactory.CreateAttributeOperand(entity.GetAttribute("INSERT_DATE"), tableReference),
                    theQueryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), tableReference)
                );
            // The predicate compares ID with parameter 0, an INTEGER named REF_GROUPENTITY with
            // index 0, which the GroupEntity getter fills in per call.
            groupEntityQuery = theQueryFactory.CreateSelectQuery(expression,
            tableReference,
                theQueryFactory.CreateBinaryPredicate(theQueryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), tableReference),
                    PredicateOperator.EQUAL_TO, theQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "REF_GROUPENTITY", 0)), null);
            queryModel = model;
            }
            return groupEntityQuery;
        }
        #endregion Query Construction

        #region Test Methods
        /// <summary>
        /// No part names are recognised, so any name returns false and the part is not set.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            switch (partName)
            {
                default:
                    {
                        return false;
                    }
            }
        }
        #endregion Test Methods

        #region IsEquals
        /// <summary>
        /// Typed equality defers to the object Equals override, so both paths give the same answer.
        /// </summary>
        bool IEquatable<IImplGroupItemId>.Equals(IImplGroupItemId other)
        {
            return this.Equals((object)other);
        }
        #endregion IsEquals

        #region Fields
        /// <summary>
        /// Null until Id is first read or set.
        /// </summary>
        private System.Nullable<int> cachedId;
        /// <summary>
        /// Holds the lazily loaded group entity for this instance only.
        /// </summary>
        private CacheReference<IImplGroupEntity> groupEntityCache = new CacheReference<IImplGroupEntity>();
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
        /// <summary>
        /// Records which model groupEntityQuery was built against, and a different model forces a
        /// rebuild.
        /// </summary>
        private static IModel queryModel;
        private static ISelectQuery groupEntityQuery;
        #endregion Fields

        #region GolliumMethods
        /// <summary>
        /// The deleted flag makes no difference, and both OnAnyDeleted and OnUncache just empty the
        /// group entity cache.
        /// </summary>
        internal void UncacheResolvers(bool deleted)
        {
            groupEntityCache.Uncache();
        }
        
        // Visits all the fields for deep cloning.
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            // A null implVersion returns null before any fields are visited.
            GroupItemIdSeabedImpl implVersionGroupItemId = (GroupItemIdSeabedImpl)implVersion;
            if (implVersionGroupItemId == null) { return null; }
            // If this object has no group entity, the copy's reference is left untouched.
            if (this.GroupEntity != null)
            {
                // The cloning rule for this relationship decides how the copy is handled.
                // CascadeClone clones the entity through the visitor and assigns it at once.
                // ResolveCloneReference assigns it later, through a callback, once the visitor
                // resolves the clone. Reference sets the copy's reference to null, and any other
                // rule leaves it as it was.
                ChasingTechnique cloningRule = implVersion.GetCloningRule("GroupItemIdGroupEntity", cloningContext);
                if (cloningRule == ChasingTechnique.CascadeClone)
                {
                    GroupEntitySeabedImpl groupEntity = (GroupEntitySeabedImpl)(object)this.GroupEntity;
                    implVersionGroupItemId.GroupEntity = (IImplGroupEntity)visitor.Execute(groupEntity, destinationDataSource);
                }
                if (cloningRule == ChasingTechnique.ResolveCloneReference)
                {
                    GroupEntitySeabedImpl groupEntity = (GroupEntitySeabedImpl)(object)this.GroupEntity;
                    // The lambda captures the copy, so the assignment goes through the GroupEntity
                    // setter whenever the visitor calls back.
                    visitor.Resolve(groupEntity, destinationDataSource, obj => implVersionGroupItemId.GroupEntity = (GroupEntitySeabedImpl)obj);
                }
                if (cloningRule == ChasingTechnique.Reference)
                {
                    implVersionGroupItemId.GroupEntity = null;
                }
            }
            return implVersionGroupItemId;
        }
        
        // Create a new version of data which copies the current GroupItemId's data into destination data source.
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            GroupItemIdSeabedImpl newVersion = null;

            // Create enclosing domain object.
            IDomainObject domainObject = ((GroupItemIdAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            newVersion = (GroupItemIdSeabedImpl)Accessor.Host.Admin.ToImpl<IImplGroupItemId>(domainObject);

            // Values are copied only when this object has a root part. Otherwise a new version
            // with no copied columns is returned.
            if (this.GetRootPart(EntityCreateOption.ThrowIfNotExisting) != null)
            {
                IDictionaryObjectEx newRootPart = newVersion.GetRootPart(EntityCreateOption.CreateIfNotExisting);
                // Raw values move with Get and Set on the dictionary and skip the typed setters.
                // That means no length limits are applied and no caches or collection-change
                // events are touched. For example, a REF_GROUPENTITY of 42 is written as 42
                // without looking up that entity.
                newRootPart.Set("VERSION_INFO", versionInfo);
                newRootPart.Set("VALUE", this.GetRootPart(EntityCreateOption.ThrowIfNotExisting).Get("VALUE"));
                newRootPart.Set("REF_GROUP_ITEM_ID", this.GetRootPart(EntityCreateOption.ThrowIfNotExisting).Get("REF_GROUP_ITEM_ID"));
                newRootPart.Set("REF_GROUPENTITY", this.GetRootPart(EntityCreateOption.ThrowIfNotExisting).Get("REF_GROUPENTITY"));
                newRootPart.Set("INSERT_DATE", this.GetRootPart(EntityCreateOption.ThrowIfNotExisting).Get("INSERT_DATE"));
                newRootPart.Set("INSERT_USER", this.GetRootPart(EntityCreateOption.ThrowIfNotExisting).Get("INSERT_USER"));
                newRootPart.Set("UPDATE_DATE", this.GetRootPart(EntityCreateOption.ThrowIfNotExisting).Get("UPDATE_DATE"));
            }
            return newVersion;
        }
        #endregion GolliumMethods
    }
}
