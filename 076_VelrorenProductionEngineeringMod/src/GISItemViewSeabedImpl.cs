/*
 * Wraps one stored record, its root part, as a GIS view domain object. Scalar columns (Id, insert
 * and update date and user) are read from and written to the root part directly. Two references
 * are cached lazily: an annotation location, found by an integer key through a shared select
 * query, and an associated node, found through an association parent link. Each reference loads on
 * first read, is replaced on set, and is cleared when the referenced object reports deletion or
 * when this object is uncached. Deletion, versioning and cloning hooks pass these references along
 * with this object.
 */
#pragma warning disable 1591

#region

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// GISView.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class GISItemViewSeabedImpl
    : SeabedDOGObject,
        IImplGISItemView,
        IEquatable<IImplGISItemView>
    {
        /// <summary>
        /// Wraps a root part that already exists; every accessor below reads and writes that part.
        /// </summary>
        internal GISItemViewSeabedImpl(
            OdtCacheApi cacheApiInstance,
            AbstractImplAccessor accessor,
            INuDataSource dataSource,
            IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Hands initial value pairs to the base instead of an existing root part.
        /// </summary>
        internal GISItemViewSeabedImpl(
            OdtCacheApi cacheApiInstance,
            AbstractImplAccessor accessor,
            INuDataSource dataSource,
            object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Returns the interface this implementation is resolved and cast against.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(IImplGISItemView);
            }
        }

        /// <summary>
        /// Gets the root model type for this class
        /// </summary>
        /// <value>
        /// The root model type.
        /// </value>
        public override IDataModelType RootModelType
        {
            get
            {
                // A new model type object is built from a fixed key on every read, so two reads do
                // not return the same reference.
                return new StringDataModelType("ß2¿\u000bÝ«ô\u0007À");
            }
        }

#pragma warning disable 1591

        #region cache backing fields

        /// <summary>
        /// Null means the Id has not been read or set yet, so the next read of Id goes to the root
        /// part.
        /// </summary>
        private int? idCache;

        /// <summary>
        /// Model the shared annotation location query was built for, shared by all instances. It is
        /// compared by reference to decide whether that query can be reused.
        /// </summary>
        private static IModel annotationLocationQueryModel;

        /// <summary>
        /// Built once on the first call and then shared by every instance.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;

        /// <summary>
        /// Shared select query, rebuilt only when a different model instance is passed in.
        /// </summary>
        private static ISelectQuery annotationLocationQuery;

        #endregion


        #region Attributes

        #region Annotation Location

        /// <summary>
        /// Lazy holder: Get runs the loader only while nothing is cached, and Uncache makes the
        /// next read load again.
        /// </summary>
        private readonly CacheReference<IImplAnnotationLocation> annotationLocationCache = new CacheReference<IImplAnnotationLocation>();

        /// <summary>
        /// Reads the stored integer key from the root part and looks up the matching annotation
        /// location through the shared query. The result is null when there is no root part or the
        /// column holds DBNull.
        /// </summary>
        private IImplAnnotationLocation LoadAnnotationLocation()
        {
            IImplAnnotationLocation implAnnotationLocation = null;
            // Starts as DBNull so that a missing root part takes the same path as an empty column.
            object obj = DBNull.Value;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.None);
            if (rootPart != null)
            {
                obj = rootPart.Get("[107Z109B113A6791bc4f-6250-47f2-9f65-1f9aa314b5ad]");
            }

            if (obj != DBNull.Value)
            {
                ISelectQuery query = null;
                // Fetched on each load, but built only once per model instance.
                query = GetAnnotationLocationQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                if (implAnnotationLocation == null)
                {
                    // Binds the stored key as the query's single integer parameter and runs the
                    // query against its own table reference.
                    implAnnotationLocation = QueryEntity<IImplAnnotationLocation>((ISimpleTableReference)query.TableReference, query, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, "[107E104B110A4e5885ec-b9c4-445e-8143-69d3db32d17a]")));
                }
            }

            // Registers this object so that deleting the loaded annotation location clears this
            // cache through the static dispatcher below.
            SubscribeToObjectDeleted(implAnnotationLocation, this, OnAnnotationLocationDeletedDispatched);
            return implAnnotationLocation;
        }

        /// <summary>
        /// The handler is static, so the subscription holds no delegate bound to an instance. The
        /// target comes from the event args and is cast back to this type.
        /// </summary>
        private static void OnAnnotationLocationDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs args)
        {
            ((GISItemViewSeabedImpl)args.TargetObject).OnAnnotationLocationDeleted(args.DeletedObject, null);
        }

        /// <summary>
        /// Clears the cached annotation location, so the next read of AnnotationLocation loads it
        /// again from the stored key.
        /// </summary>
        internal void UncacheAnnotationLocation(bool disposeChildren)
        {
            annotationLocationCache.Uncache();
        }

        /// <summary>
        /// Clears the cache only when the sender's state has the Deleted flag set. Other
        /// notifications leave the cache as it is.
        /// </summary>
        private void OnAnnotationLocationDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)sender;
            if ((dictionaryObjectEx.State & DOGObjectState.Deleted) == DOGObjectState.Deleted)
            {
                UncacheAnnotationLocation(disposeChildren: true);
            }
        }

        /// <summary>
        /// Gets or sets the annotation location.
        /// </summary>
        [Cached]
        public IImplAnnotationLocation AnnotationLocation
        {
            get
            {
                // The first read calls LoadAnnotationLocation, and later reads return the cached
                // value until it is uncached.
                return annotationLocationCache.Get(() => LoadAnnotationLocation());
            }
            set
            {
                // Runs when assigning null or a different object. Assigning the current object
                // again does nothing, but null is always written, even when the reference is
                // already null.
                if (value == null || !ReferenceEquals(value, AnnotationLocation))
                {
                    IImplAnnotationLocation annotationLocation = AnnotationLocation;
                    // Subscribes the new value so that deleting it later clears this cache.
                    SubscribeToObjectDeleted(value, this, OnAnnotationLocationDeletedDispatched);
                    annotationLocationCache.Uncache();
                    // The stored key is copied from the new object's Id column only when the
                    // object is good and has a root part. Otherwise the column is cleared to null.
                    // For example, assigning an object whose root part holds Id 42 writes 42 into
                    // this object's reference column.
                    if (value != null && value.IsGood && ((AnnotationLocationSeabedImpl)value).GetRootPart(EntityCreateOption.None) != null)
                    {
                        // CreateIfOldVersion is used on this object's side, so the part is
                        // obtained for writing, while the value's part is only read.
                        PutColumn(GetRootPart(EntityCreateOption.CreateIfOldVersion), "[107Z109B113A6791bc4f-6250-47f2-9f65-1f9aa314b5ad]", ((AnnotationLocationSeabedImpl)value).GetRootPart(EntityCreateOption.None).GetInt("[106Z102B112A9b3e9bba-9dfc-4041-8e27-9555238a4710]"));
                    }
                    else
                    {
                        PutColumn(GetRootPart(EntityCreateOption.CreateIfOldVersion), "[107Z109B113A6791bc4f-6250-47f2-9f65-1f9aa314b5ad]", null);
                    }

                    // Caches the value exactly as assigned, even when the stored key was set to
                    // null because the value was not good or had no root part.
                    annotationLocationCache.Update(value);
                }
            }
        }

        #endregion

        #region AssociatedNode

        /// <summary>
        /// Lazy holder for the associated node, with the same load, uncache and update pattern as
        /// the annotation location.
        /// </summary>
        private readonly CacheReference<IImplModelItem> associatedNodeCache = new CacheReference<IImplModelItem>();

        /// <summary>
        /// Reads the association parents on one named link. No parents gives null, one parent gives
        /// that item, and more than one is reported as a cardinality error with an expected count
        /// of 1.
        /// </summary>
        private IImplModelItem LoadAssociatedNode()
        {
            DomainObjectCollection<IImplModelItem> assocParents = GetAssocParents<IImplModelItem>(GetRootPart(EntityCreateOption.None), "[107Z113B97A0c99ad810d-9602-4382-9285-e0c26820cd70]");
            IImplModelItem implModelItem = null;
            if (assocParents != null)
            {
                if (assocParents.Count == 1)
                {
                    implModelItem = assocParents[0];
                }
                else if (assocParents.Count > 1)
                {
                    // For example, two parents on this link break the one-parent rule and reach
                    // this call instead of being returned.
                    ThrowDataStoreCardinalityError("[107Z113B97A0c99ad810d-9602-4382-9285-e0c26820cd70]", 1, assocParents);
                }
            }

            // Registers for deletion of the loaded node so the cache is cleared when the node goes
            // away.
            SubscribeToObjectDeleted(implModelItem, this, OnAssociatedNodeDeletedDispatched);
            return implModelItem;
        }

        private static void OnAssociatedNodeDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs args)
        {
            ((GISItemViewSeabedImpl)args.TargetObject).OnAssociatedNodeDeleted(args.DeletedObject, null);
        }

        /// <summary>
        /// Clears the cached node, so the next read queries the association parents again.
        /// </summary>
        internal void UncacheAssociatedNode(bool disposeChildren)
        {
            associatedNodeCache.Uncache();
        }

        /// <summary>
        /// Only a sender whose state includes Deleted clears the cache.
        /// </summary>
        private void OnAssociatedNodeDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)sender;
            if ((dictionaryObjectEx.State & DOGObjectState.Deleted) == DOGObjectState.Deleted)
            {
                UncacheAssociatedNode(true);
            }
        }

        /// <summary>
        /// Gets or sets the associated node.
        /// </summary>
        [Cached]
        public IImplModelItem AssociatedNode
        {
            get
            {
                // Loads through association parents on first read and serves the cached item
                // afterwards.
                return associatedNodeCache.Get(() => LoadAssociatedNode());
            }
            set
            {
                // Same entry rule as AnnotationLocation: a null value always passes, and the same
                // reference is skipped.
                if (value == null || !ReferenceEquals(value, this.AssociatedNode))
                {
                    IImplModelItem associatedNode = this.AssociatedNode;
                    SubscribeToObjectDeleted(value, this, OnAssociatedNodeDeletedDispatched);
                    associatedNodeCache.Uncache();
                    // A good value makes the node's root part the association parent of this root
                    // part. Either part is obtained with CreateIfOldVersion first.
                    if (value != null && value.IsGood)
                    {
                        SetAssocParent(GetRootPart(EntityCreateOption.CreateIfOldVersion), ((ModelItemSeabedImpl)value).GetRootPart(EntityCreateOption.CreateIfOldVersion), "[107Z113B97A0c99ad810d-9602-4382-9285-e0c26820cd70]");
                    }
                    else
                    {
                        // A null or not-good value removes the association parent link on this
                        // link name from this object's root part.
                        RemoveAssocParent(GetRootPart(EntityCreateOption.CreateIfOldVersion), null, "[107Z113B97A0c99ad810d-9602-4382-9285-e0c26820cd70]");
                    }

                    // Caches the assigned value, so the next read does not query association
                    // parents.
                    associatedNodeCache.Update(value);
                }
            }
        }

        #endregion

        #region Id

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        [UnitMeasurement("No_Unit")]
        [Cached]
        public int Id
        {
            get
            {
                // Only the first read touches the root part. Later reads return the cached int.
                if (!idCache.HasValue)
                {
                    idCache = GetInt(GetRootPart(EntityCreateOption.None), "[106Z102B112A9b3e9bba-9dfc-4041-8e27-9555238a4710]");
                }

                return idCache.Value;
            }
            set
            {
                // The root part is written before the cache is updated, so the cache holds what
                // was passed to the store.
                PutInt(GetRootPart(EntityCreateOption.CreateIfOldVersion), "[106Z102B112A9b3e9bba-9dfc-4041-8e27-9555238a4710]", value, true);
                idCache = value;
            }
        }

        #endregion

        #region InsertDate

        /// <summary>
        /// Gets or sets the insert date.
        /// </summary>
        [UnitMeasurement("NA")]
        public DateTime InsertDate
        {
            get
            {
                // Nothing is cached for dates: every read goes to the root part, unlike Id.
                return GetDate(GetRootPart(EntityCreateOption.None), "[102A100B107Z106b302d582f-016d-40cf-bf1d-d01e88a22341]");
            }
            set
            {
                // Writes through to the root part, which is obtained with CreateIfOldVersion.
                PutDate(GetRootPart(EntityCreateOption.CreateIfOldVersion), "[102A100B107Z106b302d582f-016d-40cf-bf1d-d01e88a22341]", value, false);
            }
        }

        #endregion

        #region InsertUser

        /// <summary>
        /// Gets or sets the insert user.
        /// </summary>
        [UnitMeasurement("NA")]
        public string InsertUser
        {
            get
            {
                // Read straight from the root part on every access.
                return GetString(GetRootPart(EntityCreateOption.None), "NA-rwm-cgreatedby");
            }
            set
            {
                // Passes 64 as the size argument, the same value used for UpdateUser.
                PutString(GetRootPart(EntityCreateOption.CreateIfOldVersion), "NA-rwm-cgreatedby", value, false, 64);
            }
        }

        #endregion

        #region UpdateDate

        /// <summary>
        /// Gets or sets the update date.
        /// </summary>
        [UnitMeasurement("NA")]
        public DateTime UpdateDate
        {
            get
            {
                // Uncached, like InsertDate: each read queries the root part.
                return GetDate(GetRootPart(EntityCreateOption.None), "36138358-436d-47cd-9107-7cc1a3289a63");
            }
            set
            {
                // Writes through to the root part, which is obtained with CreateIfOldVersion.
                PutDate(GetRootPart(EntityCreateOption.CreateIfOldVersion), "36138358-436d-47cd-9107-7cc1a3289a63", value, false);
            }
        }

        #endregion

        #region UpdateUser

        /// <summary>
        /// Gets or sets the update user.
        /// </summary>
        [UnitMeasurement("NA")]
        public string UpdateUser
        {
            get
            {
                // Read straight from the root part on every access.
                return GetString(GetRootPart(EntityCreateOption.None), "NA-rwm-clastupdatedby");
            }
            set
            {
                // Same size argument of 64 as InsertUser.
                PutString(GetRootPart(EntityCreateOption.CreateIfOldVersion), "NA-rwm-clastupdatedby", value, false, 64);
            }
        }

        #endregion



        #endregion

        /// <summary>
        /// Built on the first call and reused after that. All six column keys sit under the
        /// empty-string part name, and each maps to a one-element list of property names. The Id
        /// and annotation location keys map to themselves.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (partToAttributePropertyPairsMap == null)
            {
                partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                // The capacity of 6 matches the six entries added below.
                Dictionary<string, IList<string>> dictionary = new Dictionary<string, IList<string>>(6);
                dictionary.Add("[106Z102B112A9b3e9bba-9dfc-4041-8e27-9555238a4710]", new string[1] { "[106Z102B112A9b3e9bba-9dfc-4041-8e27-9555238a4710]" });
                dictionary.Add("NA-rwm-cgreatedby", new string[1] { "InsertUser-dck-pn_cgr" });
                dictionary.Add("[102A100B107Z106b302d582f-016d-40cf-bf1d-d01e88a22341]", new string[1] { "InsertDate-dck-pn_sdasohs" });
                dictionary.Add("NA-rwm-clastupdatedby", new string[1] { "UpdateUser-dck-pn_sdasohs" });
                dictionary.Add("36138358-436d-47cd-9107-7cc1a3289a63", new string[1] { "UpdateDate-dck-pn_sdasohs" });
                dictionary.Add("[107Z109B113A6791bc4f-6250-47f2-9f65-1f9aa314b5ad]", new string[1] { "[107Z109B113A6791bc4f-6250-47f2-9f65-1f9aa314b5ad]" });
                partToAttributePropertyPairsMap.Add(string.Empty, dictionary);
            }

            return partToAttributePropertyPairsMap;
        }

        /// <summary>
        /// Calls the base first, then clears both reference caches so they load again on the next
        /// read. The Id cache is held separately in idCache and is not touched here.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            UncacheAssociatedNode(disposeChildren: false);
            UncacheAnnotationLocation(disposeChildren: false);
        }

        /// <summary>
        /// Returns false for every part name and does not store the given part.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }

        /// <summary>
        /// Returns the cached query when it was built for this same model instance. Otherwise it
        /// builds a select of the entity's Id attribute, filtered by Id equal to integer parameter
        /// 0, and caches the query together with the model.
        /// </summary>
        private static ISelectQuery GetAnnotationLocationQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (annotationLocationQuery != null && object.ReferenceEquals(model, annotationLocationQueryModel))
            {
                return annotationLocationQuery;
            }

            IEntityDefinition entity = model.GetEntity("[106Z102B107e104A105c707f9f98-5f9f-4d7d-b803-7294f8f4435b]");
            ISimpleTableReference simpleTableReference = queryFactory.CreateSimpleTableReference(entity, "ͯ\u0378ͱ͚ͯ̀̀́\u034F͚͇͍́̀́͢\u034F͚͇̟́̀");
            IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("[106Z102B112A9b3e9bba-9dfc-4041-8e27-9555238a4710]"), simpleTableReference));
            // Parameter 0 in this predicate is the slot that LoadAnnotationLocation fills with the
            // stored key value.
            annotationLocationQuery = queryFactory.CreateSelectQuery(expression, simpleTableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("[106Z102B112A9b3e9bba-9dfc-4041-8e27-9555238a4710]"), simpleTableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "[107E104B110A4e5885ec-b9c4-445e-8143-69d3db32d17a]", 0)), null);
            // Recording the model right after building the query keeps the reuse check pairing
            // this query with this model.
            annotationLocationQueryModel = model;
            return annotationLocationQuery;
        }

#pragma warning restore 1591

        /// <summary>
        /// The accessor's removing hook is asked first, and a false answer vetoes deletion. If an
        /// annotation location exists, it must itself be deletable; it is then locked in the
        /// current transaction and added to the set. CanDeleteSource makes the final decision over
        /// the whole set.
        /// </summary>
        internal virtual bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            GISItemViewSeabedImplAccessor gISItemViewSeabedImplAccessor = (GISItemViewSeabedImplAccessor)GetImplAccessor<IImplGISItemView>(DataSource);
            if (!gISItemViewSeabedImplAccessor.SeabedOnImplRemoving(this))
            {
                return false;
            }

            // The transaction is taken from the default current context before any object is
            // locked.
            INuTransaction nuTransaction = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            if (AnnotationLocation != null)
            {
                // The annotation location's own check gets the same set, so it can add its own
                // objects before this one adds it.
                if (((AnnotationLocationSeabedImpl)AnnotationLocation).CanDelete(objectsToDelete))
                {
                    nuTransaction.Lock(base.Accessor.Host.Admin.ToFacade(AnnotationLocation));
                    objectsToDelete.Add((AbstractDOGObject)AnnotationLocation);
                }
                else
                {
                    // One annotation location that cannot be deleted blocks deletion of this view.
                    return false;
                }
            }

            return CanDeleteSource((IDomainObjectCollection<AbstractDOGObject>)objectsToDelete);
        }

        /// <summary>
        /// Collects everything to delete into a fresh set through CanDelete. Nothing is deleted if
        /// any check fails, and the base then deletes the collected set.
        /// </summary>
        internal virtual bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(objectsToDelete))
            {
                return false;
            }

            return base.Delete((IDomainObjectCollection<AbstractDOGObject>)objectsToDelete);
        }

        /// <summary>
        /// Delegates to object Equals, so typed and untyped equality give the same result.
        /// </summary>
        bool IEquatable<IImplGISItemView>.Equals(IImplGISItemView other)
        {
            return Equals((object)other);
        }

        #region Versioning and Cloning hook methods

        /// <summary>
        /// Applies cloning rules to the references of the new version, and returns null when
        /// implVersion is not this type. For each non-null reference, CreateNewTarget assigns a
        /// visited copy at once, ResolveCreateNewTarget assigns the target in a callback, and Reuse
        /// sets the copy's reference to null. Any other technique leaves the copy's reference
        /// unchanged.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            GISItemViewSeabedImpl gISItemViewSeabedImpl = implVersion as GISItemViewSeabedImpl;
            if ((object)gISItemViewSeabedImpl == null)
            {
                return null;
            }

            ChasingTechnique chasingTechnique;
            if (AssociatedNode != null)
            {
                // The rule is asked of the target version, not of this object, using the link name
                // and the cloning context.
                chasingTechnique = implVersion.GetCloningRule("[107Z113B97A0c99ad810d-9602-4382-9285-e0c26820cd70]", cloningContext);
                if (chasingTechnique == ChasingTechnique.CreateNewTarget)
                {
                    ModelItemSeabedImpl implObj = (ModelItemSeabedImpl)AssociatedNode;
                    gISItemViewSeabedImpl.AssociatedNode = (ModelItemSeabedImpl)visitor.Execute(implObj, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.ResolveCreateNewTarget)
                {
                    ModelItemSeabedImpl implObj2 = (ModelItemSeabedImpl)AssociatedNode;
                    // The callback assigns the node whenever the visitor resolves the target, so
                    // the copy may get no node until then.
                    visitor.Resolve(implObj2, destinationDataSource, delegate(IVersionableImpl obj)
                    {
                        gISItemViewSeabedImpl.AssociatedNode = (ModelItemSeabedImpl)obj;
                    });
                }

                if (chasingTechnique == ChasingTechnique.Reuse)
                {
                    // Under Reuse the copy ends up with no associated node.
                    gISItemViewSeabedImpl.AssociatedNode = null;
                }
            }

            if (AnnotationLocation != null)
            {
                // Asks the target version for the rule on the annotation location column key, the
                // same key the setter writes.
                chasingTechnique = implVersion.GetCloningRule("[107Z109B113A6791bc4f-6250-47f2-9f65-1f9aa314b5ad]", cloningContext);
                if (chasingTechnique == ChasingTechnique.CreateNewTarget)
                {
                    AnnotationLocationSeabedImpl implObj3 = (AnnotationLocationSeabedImpl)AnnotationLocation;
                    gISItemViewSeabedImpl.AnnotationLocation = (AnnotationLocationSeabedImpl)visitor.Execute(implObj3, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.ResolveCreateNewTarget)
                {
                    AnnotationLocationSeabedImpl implObj4 = (AnnotationLocationSeabedImpl)AnnotationLocation;
                    // Deferred assignment, like the associated node, through the visitor's
                    // callback.
                    visitor.Resolve(implObj4, destinationDataSource, delegate(IVersionableImpl obj)
                    {
                        gISItemViewSeabedImpl.AnnotationLocation = (AnnotationLocationSeabedImpl)obj;
                    });
                }

                if (chasingTechnique == ChasingTechnique.Reuse)
                {
                    // Under Reuse the copy ends up with no annotation location.
                    gISItemViewSeabedImpl.AnnotationLocation = null;
                }
            }

            return gISItemViewSeabedImpl;
        }

        /// <summary>
        /// Creates a new object in the destination data source through the facade accessor,
        /// converts it to this implementation, and copies version and audit values from this root
        /// part. The Id and both references are not copied here.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            GISItemViewSeabedImpl newVersion = null;
            IDomainObject domainObject = ((GISItemViewAccessor)base.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            newVersion = (GISItemViewSeabedImpl)base.Accessor.Host.Admin.ToImpl<IImplGISItemView>(domainObject);
            // Without a root part on this object, the new object is returned with nothing copied.
            if (GetRootPart(EntityCreateOption.None) != null)
            {
                IDictionaryObjectEx rootPart = newVersion.GetRootPart(EntityCreateOption.CreateIfOldVersion);
                // The given versionInfo is stored as passed. The revision comment, the summary and
                // the four audit columns are copied unchanged from this root part.
                rootPart.Set("VersionInfo", versionInfo);
                rootPart.Set("LastRevComment", GetRootPart(EntityCreateOption.None).Get("LastRevComment"));
                rootPart.Set("LastRevSummary", GetRootPart(EntityCreateOption.None).Get("LastRevSummary"));
                rootPart.Set("[102A100B107Z106b302d582f-016d-40cf-bf1d-d01e88a22341]", GetRootPart(EntityCreateOption.None).Get("[102A100B107Z106b302d582f-016d-40cf-bf1d-d01e88a22341]"));
                rootPart.Set("NA-rwm-cgreatedby", GetRootPart(EntityCreateOption.None).Get("NA-rwm-cgreatedby"));
                rootPart.Set("36138358-436d-47cd-9107-7cc1a3289a63", GetRootPart(EntityCreateOption.None).Get("36138358-436d-47cd-9107-7cc1a3289a63"));
            }

            return newVersion;
        }

#pragma warning restore 1591

        #endregion

    }
}
