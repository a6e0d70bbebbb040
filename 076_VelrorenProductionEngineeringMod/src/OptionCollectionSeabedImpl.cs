/*
 * Implements an option collection as a data-backed domain object. Its Id and its insert and update
 * audit fields are read from and written to a root dictionary part. Its Options are loaded lazily
 * by running five parameterised select queries, one per option entity, each filtered on the
 * collection's Id. The five query objects are built once per query model and kept in static fields
 * shared by every instance. The loaded option list sits in a collection cache that is cleared when
 * an option is deleted or the object is uncached, so the next read reloads it. Deletion first
 * gathers and locks every option through CanDelete, then deletes the whole gathered set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region OptionCollection

    /// <summary>
    /// Every getter here fetches the root part with EntityCreateOption.AllowNearestM and every
    /// setter with EntityCreateOption.New. Keep that pairing when adding a property so it behaves
    /// like the others.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class OptionCollectionSeabedImpl : SeabedDOGObject, IImplOptionCollection
    {
        #region private variables

        /// <summary>
        /// Cached copy of the Id attribute. It is filled on the first read and overwritten by the
        /// setter, so later reads skip the root part.
        /// </summary>
        private int? _id;
        /// <summary>
        /// The query model that the cached select queries were last built against. One value is
        /// shared by all five builders, and any builder that rebuilds its query overwrites it.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel _queryModel;
        /// <summary>
        /// Lazily built attribute-to-property map shared by all instances. It is created on the
        /// first call to GetPartToAttributePropertyPairsMap.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> _partToAttributePropertyPairsMap;
        /// <summary>
        /// Cached select query for the first option entity. It is reused while the model passed in
        /// equals _queryModel.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _optionsQuery1;
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _optionsQuery2;
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _optionsQuery3;
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _optionsQuery4;
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _optionsQuery5;
        /// <summary>
        /// Per-instance cache of the loaded Options. It is filled through LoadOptions and emptied
        /// by UncacheOptions.
        /// </summary>
        private readonly CollectionCache<IImplOption> _cOptions = new CollectionCache<IImplOption>();

        /// <summary>
        /// Builds the object around an existing root part; all setup happens in the base
        /// constructor.
        /// </summary>
        internal OptionCollectionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Builds the object from alternating initial value pairs; the pairs are handed to the base
        /// constructor unchanged.
        /// </summary>
        internal OptionCollectionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Reports the implementation interface this object is registered under.
        /// </summary>
        public override Type InterfaceType => typeof(IImplOptionCollection);

        /// <summary>
        /// Model type name used for the root part, taken from
        /// HelperFunctions.OptionCollectionModelType.
        /// </summary>
        public override IDataModelType RootModelType => new StringDataModelType(HelperFunctions.OptionCollectionModelType);


        #endregion

        #region properties

        #region Id
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("No_Unit")]
        [Cached]
        public int Id
        {
            get
            {
                if (!this._id.HasValue)
                {
                    // Reads the Id only once. Later changes made to the root part directly,
                    // without going through this setter, are not seen until _id is reset.
                    this._id = GetInt(GetRootPart(EntityCreateOption.AllowNearestM), HelperFunctions.IdAttribute);
                }
                return this._id.Value;
            }
            set
            {
                // Writes through to the root part before updating the cache, so the stored value
                // and _id match after the set. This is the only setter that passes true as the
                // last flag.
                this.PutInt(this.GetRootPart(EntityCreateOption.New), HelperFunctions.IdAttribute, value, true);
                this._id = value;
            }
        }
        #endregion

        #region InsertDate
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("NA")]
        public DateTime InsertDate
        {
            // InsertDate is addressed by a literal attribute name, the same literal used in
            // GetPartToAttributePropertyPairsMap and MakeNewVersion. Renaming it means changing
            // all three places.
            get { return GetDate(GetRootPart(EntityCreateOption.AllowNearestM), "InsertDate"); }
            set { PutDate(GetRootPart(EntityCreateOption.New), "InsertDate", value, false); }
        }

        #endregion

        #region InsertUser
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("NA")]
        public string InsertUser
        {
            get { return GetString(GetRootPart(EntityCreateOption.AllowNearestM), "InsertUser"); }
            // Writes use 64 as the final argument, the same value the UpdateUser setter passes.
            set { PutString(GetRootPart(EntityCreateOption.New), "InsertUser", value, false, 64); }
        }

        #endregion

        #region Options
        [Cached]
        public IDomainObjectCollection<IImplOption> Options
        {
            get
            {
                // The first access runs LoadOptions and stores the result. Later accesses return
                // the cached collection until UncacheOptions clears it.
                return this._cOptions.Get(this.LoadOptions);
            }
        }
        #endregion

        #region UpdateDate
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("NA")]
        public DateTime UpdateDate
        {
            get { return GetDate(GetRootPart(EntityCreateOption.AllowNearestM), HelperFunctions.UpdateDateAttribute); }
            set { PutDate(GetRootPart(EntityCreateOption.New), HelperFunctions.UpdateDateAttribute, value, false); }
        }

        #endregion

        #region UpdateUser
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("NA")]
        public string UpdateUser
        {
            get { return GetString(GetRootPart(EntityCreateOption.AllowNearestM), HelperFunctions.UpdateUserAttribute); }
            set { PutString(GetRootPart(EntityCreateOption.New), HelperFunctions.UpdateUserAttribute, value, false, 64); }
        }

        #endregion


        #endregion

        #region Methods

        /// <summary>
        /// Static handler registered for each loaded option. It recovers the owning collection from
        /// TargetObject and forwards the deleted object to OnOptionDeleted. Because the handler is
        /// static, one delegate shape serves every instance.
        /// </summary>
        private static void OnOptionsObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs eventArgs)
        {
            ((OptionCollectionSeabedImpl)eventArgs.TargetObject).OnOptionDeleted(eventArgs.DeletedObject, null);
        }

        #region internal virtual bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)

        /// <summary>
        /// Decides whether this collection and all its options may be deleted, and fills
        /// objectsToDelete as it goes. The steps run in order. First the accessor vetoes this
        /// object. Next every option must agree, each adding its own dependents to the shared list.
        /// Only after all have agreed is each option locked in the current transaction and added to
        /// the list. A false result at any step stops before later steps run.
        /// </summary>
        internal virtual bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            // Local alias of the parameter, captured by the two anonymous delegates below.
            DomainObjectCollection<AbstractDOGObject> objectsToDelete2 = objectsToDelete;
            if (!((OptionCollectionSeabedImplAccessor)GetImplAccessor<IImplOptionCollection>(this.DataSource)).CanDelete(this))
            {
                return false;
            }
            // The transaction is fetched once, before the loops, so every option is locked in the
            // same current transaction.
            INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext) as INuTransaction;
            // TrueForAll loads Options through LoadOptions if the cache is empty. It stops at the
            // first option that refuses deletion, so later options are not asked.
            if (!this._cOptions.TrueForAll(this.LoadOptions, delegate (IImplOption impl)
            {
                OptionSeabedImpl optionSeabedImpl = (OptionSeabedImpl)((object)impl);
                return optionSeabedImpl.CanDelete(objectsToDelete2);
            }))
            {
                return false;
            }
            // Locking happens only after every option has agreed. Options are therefore never
            // locked for a delete that is then refused by a sibling.
            this._cOptions.ForEach(this.LoadOptions, delegate (IImplOption obj)
            {
                // Locks the option's facade rather than the implementation object, converting it
                // through the host admin.
                txn.Lock(new object[]
                {
                this.Accessor.Host.Admin.ToFacade((IDomainObjectImpl)obj)
                });
                objectsToDelete2.Add((AbstractDOGObject)(object)obj);
            });
            // The final decision about this object itself is made with the full list, including
            // all options added above.
            return this.CanDeleteSource(objectsToDelete2);
        }

        #endregion

        #region internal virtual bool Delete()

        /// <summary>
        /// Starts from an empty collection, lets CanDelete fill it with this object's dependents,
        /// and deletes the whole set through the base class. It returns false without deleting
        /// anything when CanDelete refuses.
        /// </summary>
        internal virtual bool Delete()
        {
            var objectsToDelete = DomainObjectCollectionFactory<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject>.NewCollection();
            if (!this.CanDelete(objectsToDelete))
            {
                return false;
            }
            return base.Delete(objectsToDelete);
        }

        #endregion
        /// <summary>
        /// Explicit interface implementation that forwards to the inherited Equals, so both
        /// equality paths give the same answer.
        /// </summary>
        bool System.IEquatable<IImplOptionCollection>.Equals(IImplOptionCollection other)
        {
            return Equals(other);
        }

        /// <summary>
        /// Builds the Options list by appending the results of the five option queries in order,
        /// query 1 first. Each query is filtered on this collection's Id. The list is marked
        /// NotLoaded, and every entry is then subscribed to deletion events so that removing an
        /// option clears the cache.
        /// </summary>
        private DomainObjectCollection<IImplOption> LoadOptions()
        {
            DomainObjectCollection<IImplOption> options = DomainObjectCollectionFactory<IImplOption>.NewCollection();
            options.AddRange(this.QueryOptions(GetOptionsQuery1));
            options.AddRange(this.QueryOptions(GetOptionsQuery2));
            options.AddRange(this.QueryOptions(GetOptionsQuery3));
            options.AddRange(this.QueryOptions(GetOptionsQuery4));
            options.AddRange(this.QueryOptions(GetOptionsQuery5));
            if (options != null)
            {
                options.CacheState = CollectionCacheState.NotLoaded;
            }
            // Subscribing here is what keeps the cache current. Without it, a deleted option would
            // stay in Options until the next uncache.
            base.SubscribeToObjectDeleted<IImplOption>(options, this, new ObjectDeletedDispatchedHandler(OnOptionsObjectDeleted));
            return options;
        }

        /// <summary>
        /// Runs one option query for this collection. The root part's Id is bound as an integer
        /// parameter under HelperFunctions.IdParameterName. The method returns null, without
        /// querying, when there is no root part or its Id is DBNull.
        /// </summary>
        private DomainObjectCollection<IImplOption> QueryOptions(Func<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery> createQuery)
        {
            IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.AllowNearestM);
            object collectionId = DBNull.Value;
            if (rootPart != null)
            {
                // collectionId stays DBNull.Value when no root part exists, which sends the method
                // to the null return below.
                collectionId = rootPart.GetInt(HelperFunctions.IdAttribute);
            }
            if (DBNull.Value == collectionId)
            {
                return null;
            }
            // The builder is handed the shared meta model and query factory. Its static cache is
            // reused as long as that model does not change between calls.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = createQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
            // A root part still marked new has not been stored yet. That is passed to
            // QueryEntities as isPersisted = false.
            bool isPersisted = !rootPart.IsNew;
            // The table reference is taken from the query itself, so the entity searched is
            // whichever one the builder chose.
            DomainObjectCollection<IImplOption> result = QueryEntities<IImplOption>((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)query.TableReference, query, isPersisted, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[]
            {
            AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)collectionId, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, HelperFunctions.IdParameterName))
            });
            // Marks the partial result NotLoaded, matching the state LoadOptions gives the
            // combined list.
            result.CacheState = CollectionCacheState.NotLoaded;
            return result;
        }

        /// <summary>
        /// Returns the static map from part name to attribute-to-property lists. Only the root
        /// part, keyed by string.Empty, is listed. It has five entries: Id maps to itself, and the
        /// four audit attributes map to their property names.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // Built on the first call and reused afterwards; all instances share the same
            // dictionary.
            if (OptionCollectionSeabedImpl._partToAttributePropertyPairsMap == null)
            {
                OptionCollectionSeabedImpl._partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                Dictionary<string, IList<string>> attributeProperties = new Dictionary<string, IList<string>>(5);
                attributeProperties.Add(HelperFunctions.IdAttribute, new string[] { HelperFunctions.IdAttribute });
                attributeProperties.Add("InsertUser", new string[] { HelperFunctions.InsertUserPropertyName });
                attributeProperties.Add("InsertDate", new string[] { HelperFunctions.InsertDatePropertyName });
                attributeProperties.Add(HelperFunctions.UpdateUserAttribute, new string[] { HelperFunctions.UpdateUserPropertyName });
                attributeProperties.Add(HelperFunctions.UpdateDateAttribute, new string[] { HelperFunctions.UpdateDatePropertyName });
                OptionCollectionSeabedImpl._partToAttributePropertyPairsMap.Add(string.Empty, attributeProperties);
            }
            return OptionCollectionSeabedImpl._partToAttributePropertyPairsMap;
        }

        #region protected override void OnUncache()

        /// <summary>
        /// Runs the base uncache first, then drops the Options cache so the next read reruns the
        /// queries.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            this.UncacheOptions(false);
        }

        #endregion

        /// <summary>
        /// Called with each object reported by the deletion subscription. It clears the Options
        /// cache only when the Deleted bit is set in the part's State flags. For example, a State
        /// with Deleted plus other flags still matches, because the mask keeps only the Deleted
        /// bit.
        /// </summary>
        private void OnOptionDeleted(object deletedObject, EventArgs eventArgs)
        {
            IDictionaryObjectEx part = (IDictionaryObjectEx)deletedObject;
            if ((part.State & DataObjectStates.Deleted) == DataObjectStates.Deleted)
            {
                this.UncacheOptions(true);
            }
        }

        /// <summary>
        /// Always reports that no part was set, so no named sub-part is assigned through this path.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }

        /// <summary>
        /// Empties the Options cache so the next read of Options calls LoadOptions again.
        /// </summary>
        internal void UncacheOptions(bool uncacheEntity)
        {
            this._cOptions.Uncache();
        }

        #region Hosting

        #region Public

        /// <summary>
        /// Visits the Options as part of a clone or version walk. It casts implVersion to this
        /// class and returns null if that gives null. When the cloning rule for "Options" is Chase,
        /// it runs the visitor on each option in ascending Id order against the destination data
        /// source. For any other rule the options are skipped. The object returned is implVersion
        /// itself.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            OptionCollectionSeabedImpl obj = (OptionCollectionSeabedImpl)implVersion;
            if (obj == null)
            {
                return null;
            }
            // Reading Options here triggers LoadOptions if the cache is empty.
            if (this.Options != null)
            {
                ChasingTechnique cloningRule = implVersion.GetCloningRule.Invoke("Options", cloningContext);
                if (cloningRule == ChasingTechnique.Chase)
                {
                    // Sorting by Id makes the visit order independent of which query returned each
                    // option. For example, options with Ids 7, 2 and 5 are visited as 2, 5 and 7.
                    foreach (var option in from x in this.Options
                                         orderby x.Id
                                         select x)
                    {
                        OptionSeabedImpl optionSeabedImpl = (OptionSeabedImpl)((object)option);
                        IVersionableImpl src = visitor.Execute(optionSeabedImpl, destinationDataSource);
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Creates a new option collection in the destination data source through the facade
        /// accessor and converts it back to its implementation. If this object has a root part, the
        /// method writes versionInfo into the new root part and copies the originated version,
        /// instance id, insert date, insert user and parent entity. The update fields, Id and
        /// Options are not copied here.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            OptionCollectionSeabedImpl result = null;
            OptionCollectionAccessor facadeAccessor = (OptionCollectionAccessor)this.Accessor.Host.Admin.GetFacadeAccessor(this);
            Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObject create = facadeAccessor.Create(destinationDataSource, new object[0], true);
            result = (OptionCollectionSeabedImpl)this.Accessor.Host.Admin.ToImpl<IImplOptionCollection>(create);
            // Without a root part on this object, the new object is returned with only the values
            // Create gave it.
            if (base.GetRootPart(EntityCreateOption.AllowNearestM) != null)
            {
                // The new root part is fetched with EntityCreateOption.New, as the setters do,
                // before values are written into it.
                IDictionaryObjectEx rootPart = result.GetRootPart(EntityCreateOption.New);
                ((IDictionaryObject)rootPart).Set("__entityVersion", versionInfo);
                ((IDictionaryObject)rootPart).Set(DomainObject.k_EntityVersionOriginated, base.GetRootPart(EntityCreateOption.AllowNearestM).Get(DomainObject.k_EntityVersionOriginated));
                ((IDictionaryObject)rootPart).Set(DomainObject.k_InstanceId, base.GetRootPart(EntityCreateOption.AllowNearestM).Get(DomainObject.k_InstanceId));
                ((IDictionaryObject)rootPart).Set("InsertDate", base.GetRootPart(EntityCreateOption.AllowNearestM).Get("InsertDate"));
                ((IDictionaryObject)rootPart).Set("InsertUser", base.GetRootPart(EntityCreateOption.AllowNearestM).Get("InsertUser"));
                ((IDictionaryObject)rootPart).Set(DomainObject.k_ParentStoveEntity, base.GetRootPart(EntityCreateOption.AllowNearestM).Get(DomainObject.k_ParentStoveEntity));
            }
            return result;
        }

        #endregion

        #endregion

        #endregion

        #region private queries

        /// <summary>
        /// Builds, or returns from cache, the select for the first option entity. It selects the
        /// collection-id and Id columns, filtered where the collection-id equals integer parameter
        /// 0 named HelperFunctions.IdParameterName. The cached query is reused only while the model
        /// passed in is the same one recorded in _queryModel.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetOptionsQuery1(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
            if (OptionCollectionSeabedImpl._optionsQuery1 != null && model == OptionCollectionSeabedImpl._queryModel)
            {
                return OptionCollectionSeabedImpl._optionsQuery1;
            }
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = model.GetEntity(HelperFunctions.OptionEntityName1);
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference simpleTabRef = queryFactory.CreateSimpleTableReference(entity, HelperFunctions.OptionTableAlias1);
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression resultExp = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[]
            {
            queryFactory.CreateAttributeOperand(entity.GetAttribute(HelperFunctions.OptionCollectionIdAttribute), simpleTabRef),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(HelperFunctions.IdAttribute), simpleTabRef)
            });
            // The parameter operand is a placeholder. Its value is supplied per call by
            // QueryOptions as a data value carrying the same parameter name.
            OptionCollectionSeabedImpl._optionsQuery1 = queryFactory.CreateSelectQuery(resultExp, simpleTabRef, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(HelperFunctions.OptionCollectionIdAttribute), simpleTabRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, HelperFunctions.IdParameterName, 0)), null);
            // Records the model only after the query is built, so the cache check above passes on
            // the next call with this model.
            OptionCollectionSeabedImpl._queryModel = model;
            return OptionCollectionSeabedImpl._optionsQuery1;
        }

        /// <summary>
        /// Same query shape as GetOptionsQuery1, built against HelperFunctions.OptionEntityName2
        /// and OptionTableAlias2 and cached in _optionsQuery2.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetOptionsQuery2(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
            if (OptionCollectionSeabedImpl._optionsQuery2 != null && model == OptionCollectionSeabedImpl._queryModel)
            {
                return OptionCollectionSeabedImpl._optionsQuery2;
            }
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = model.GetEntity(HelperFunctions.OptionEntityName2);
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference simpleTabRef = queryFactory.CreateSimpleTableReference(entity, HelperFunctions.OptionTableAlias2);
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression resultExp = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[]
            {
            queryFactory.CreateAttributeOperand(entity.GetAttribute(HelperFunctions.OptionCollectionIdAttribute), simpleTabRef),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(HelperFunctions.IdAttribute), simpleTabRef)
            });
            OptionCollectionSeabedImpl._optionsQuery2 = queryFactory.CreateSelectQuery(resultExp, simpleTabRef, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(HelperFunctions.OptionCollectionIdAttribute), simpleTabRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, HelperFunctions.IdParameterName, 0)), null);
            OptionCollectionSeabedImpl._queryModel = model;
            return OptionCollectionSeabedImpl._optionsQuery2;
        }

        /// <summary>
        /// Same query shape as GetOptionsQuery1, built against HelperFunctions.OptionEntityName3
        /// and OptionTableAlias3 and cached in _optionsQuery3.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetOptionsQuery3(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
            if (OptionCollectionSeabedImpl._optionsQuery3 != null && model == OptionCollectionSeabedImpl._queryModel)
            {
                return OptionCollectionSeabedImpl._optionsQuery3;
            }
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = model.GetEntity(HelperFunctions.OptionEntityName3);
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference simpleTabRef = queryFactory.CreateSimpleTableReference(entity, HelperFunctions.OptionTableAlias3);
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression resultExp = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[]
            {
            queryFactory.CreateAttributeOperand(entity.GetAttribute(HelperFunctions.OptionCollectionIdAttribute), simpleTabRef),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(HelperFunctions.IdAttribute), simpleTabRef)
            });
            OptionCollectionSeabedImpl._optionsQuery3 = queryFactory.CreateSelectQuery(resultExp, simpleTabRef, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(HelperFunctions.OptionCollectionIdAttribute), simpleTabRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, HelperFunctions.IdParameterName, 0)), null);
            OptionCollectionSeabedImpl._queryModel = model;
            return OptionCollectionSeabedImpl._optionsQuery3;
        }

        /// <summary>
        /// Same query shape as GetOptionsQuery1, built against HelperFunctions.OptionEntityName4
        /// and OptionTableAlias4 and cached in _optionsQuery4.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetOptionsQuery4(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
            if (OptionCollectionSeabedImpl._optionsQuery4 != null && model == OptionCollectionSeabedImpl._queryModel)
            {
                return OptionCollectionSeabedImpl._optionsQuery4;
            }
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = model.GetEntity(HelperFunctions.OptionEntityName4);
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference simpleTabRef = queryFactory.CreateSimpleTableReference(entity, HelperFunctions.OptionTableAlias4);
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression resultExp = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[]
            {
            queryFactory.CreateAttributeOperand(entity.GetAttribute(HelperFunctions.OptionCollectionIdAttribute), simpleTabRef),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(HelperFunctions.IdAttribute), simpleTabRef)
            });
            OptionCollectionSeabedImpl._optionsQuery4 = queryFactory.CreateSelectQuery(resultExp, simpleTabRef, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(HelperFunctions.OptionCollectionIdAttribute), simpleTabRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, HelperFunctions.IdParameterName, 0)), null);
            OptionCollectionSeabedImpl._queryModel = model;
            return OptionCollectionSeabedImpl._optionsQuery4;
        }

        /// <summary>
        /// Same query shape as GetOptionsQuery1, built against HelperFunctions.OptionEntityName5
        /// and OptionTableAlias5 and cached in _optionsQuery5.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetOptionsQuery5(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
            if (OptionCollectionSeabedImpl._optionsQuery5 != null && model == OptionCollectionSeabedImpl._queryModel)
            {
                return OptionCollectionSeabedImpl._optionsQuery5;
            }
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = model.GetEntity(HelperFunctions.OptionEntityName5);
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference simpleTabRef = queryFactory.CreateSimpleTableReference(entity, HelperFunctions.OptionTableAlias5);
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression resultExp = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[]
            {
            queryFactory.CreateAttributeOperand(entity.GetAttribute(HelperFunctions.OptionCollectionIdAttribute), simpleTabRef),
            queryFactory.CreateAttributeOperand(entity.GetAttribute(HelperFunctions.IdAttribute), simpleTabRef)
            });
            OptionCollectionSeabedImpl._optionsQuery5 = queryFactory.CreateSelectQuery(resultExp, simpleTabRef, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(HelperFunctions.OptionCollectionIdAttribute), simpleTabRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, HelperFunctions.IdParameterName, 0)), null);
            // Each builder writes the same shared _queryModel field, so the last builder run sets
            // the model that every builder's cache check compares against.
            OptionCollectionSeabedImpl._queryModel = model;
            return OptionCollectionSeabedImpl._optionsQuery5;
        }

        #endregion
        /// <summary>
        /// Replaces the Options cache with the given collection through the base helper. It
        /// registers the same deletion handler LoadOptions uses, so deleting one of the supplied
        /// options still clears the cache.
        /// </summary>
        public virtual void UpdateOptionsCache(IEnumerable<IImplOption> collection)
        {
            base.UpdateCollectionCache<IImplOption>(this._cOptions, collection, new ObjectDeletedDispatchedHandler(OnOptionsObjectDeleted));
        }
    }
    #endregion
}
