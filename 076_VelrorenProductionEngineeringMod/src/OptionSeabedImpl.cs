/*
 * Implements the base behaviour of an option domain object whose data lives in a dictionary-backed
 * root part, exposing a name and a lazily loaded link to its owning option collection. The link is
 * held in a per-instance cache: reads load it by running a shared, per-model select query on the
 * stored "collection__id" column, while writes update that column, refresh the option lists of the
 * old and new collections and refill the cache. Deletion of the linked collection's part, and any
 * uncache of this object, clear the cache so the next read reloads. Versioning creates a new
 * object, copies root-part columns into it and applies a cloning rule to the collection link.
 */
#region Type Definition of OptionSeabedImpl
#pragma warning disable 1591
namespace Velroren.Production.Engineering.Model.StandardDomain { 
#line 1
using System;
#line 1
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
#line 1
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
#line 1
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
#line 1
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
#line 1
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
#line 1
#line 1
using System.Collections.Generic;
#line 1
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
#line 1
using Velroren.Production.Engineering.Model.Infrastructure.Data;
#line 1
#line 1
#line 1
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
#line 1
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
#line 1
using Velroren.Production.Engineering.Model.Infrastructure;
#line 1
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
#pragma warning disable 1591
    /// <summary>
    /// provides the base implementation of interface <see cref="IImplOption"/>.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public abstract class OptionSeabedImpl : ModelItemSeabedImpl, IImplOption, System.IEquatable<IImplOption>
    {
        /// <summary>
        /// remember the <see cref="IModel"/> when the below
        /// QueryClause was pre-generated.
        /// </summary>
        private static IModel cachedQueryModel;
        /// <summary>
        /// Shared by all instances and built once on first use; it maps the root part (key
        /// string.Empty) to column-to-property names.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
        /// <summary>
        /// Select query for a collection by id, reused across instances while cachedQueryModel is
        /// the same model object.
        /// </summary>
        private static ISelectQuery cachedCollectionQuery;
        /// <summary>
        /// Per-instance holder for the loaded collection; cleared by the Collection setter,
        /// UncacheCollection and OnUncache.
        /// </summary>
        private CacheReference<IImplOptionCollection> collectionCache = new CacheReference<IImplOptionCollection>();
        internal OptionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }
        internal OptionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary />
        [Cached]
        public IImplOptionCollection Collection
        {
            get
            {
                // On a cache miss LoadCollection runs; its result, which may be null, is what the
                // getter returns.
                return collectionCache.Get(LoadCollection);
            }
            set
            {
                // Proceeds when assigning null or a different reference; assigning the same
                // non-null collection again does nothing. Reading Collection here may itself
                // trigger a load.
                if (value == null || (object)value != (object)Collection)
                {
                    // Captured before the cache is cleared so the previous owner can be notified
                    // below.
                    IImplOptionCollection oldCollection = Collection;
                    SubscribeToObjectDeleted((IDomainObjectImpl)value, this, OnCollectionDeleted);
                    collectionCache.Uncache();
                    // The new collection's "_id" is stored only when it is non-null, IsGood and
                    // already has a root part; in every other case the column is written as null.
                    if (value != null && ((IDomainObjectImpl)value).IsGood && ((OptionCollectionSeabedImpl)value).GetRootPart(EntityCreateOption.HfOnly) != null)
                        PutColumn(GetRootPart(EntityCreateOption.HfIfNull), "collection__id", ((OptionCollectionSeabedImpl)value).GetRootPart(EntityCreateOption.HfOnly).GetInt("_id"));
                    else
                        PutColumn(GetRootPart(EntityCreateOption.HfIfNull), "collection__id", null);

                    // Both the old and new collections drop their cached option lists and raise an
                    // "options" change, so each rebuilds its list with this option removed or
                    // added.
                    OptionCollectionSeabedImpl oldCollectionImpl = (OptionCollectionSeabedImpl)oldCollection;
                    if (oldCollectionImpl != null)
                    {
                        oldCollectionImpl.UncacheOptions(false);
                        oldCollectionImpl.RaiseCollectionChanged("options");
                    }

                    OptionCollectionSeabedImpl newCollectionImpl = (OptionCollectionSeabedImpl)value;
                    if (newCollectionImpl != null)
                    {
                        newCollectionImpl.UncacheOptions(false);
                        newCollectionImpl.RaiseCollectionChanged("options");
                    }
                    // Filled last, so the next read returns the assigned value without querying.
                    collectionCache.Update(value);
                }
            }
        }

        public override System.Type InterfaceType
        {
            get
            {
                return typeof(IImplOption);
            }
        }
        
        /// <summary />
        public string Name
        {
            // Reads use HfOnly and writes HfIfNull, so reading never creates a root part but the
            // first write does; writes pass a limit of 255.
            get { return GetString(GetRootPart(EntityCreateOption.HfOnly), "name"); }
            set { PutString(GetRootPart(EntityCreateOption.HfIfNull), "name", value, false, 255); }
        }
        public override IDataModelType RootModelType
        {
            get
            {
                // The type name is derived from DurableId rather than fixed.
                return new StringDataModelType(ObjectId.TypeNameOf(DurableId));
            }
        }

        /// <summary>
        /// Static so one delegate can serve every instance; it routes to the instance in
        /// e.TargetObject and passes the deleted object on as the sender, which
        /// OnCollectionPartDeleted casts to a dictionary part.
        /// </summary>
        private static void OnCollectionDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((OptionSeabedImpl)e.TargetObject).OnCollectionPartDeleted(e.DeletedObject, null);
        }

        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            // The accessor can veto removal before the base class checks run.
            if (!((OptionSeabedImplAccessor)GetImplAccessor<IImplOption>(DataSource)).OnImplRemoving(this))
                return false;

            return base.CanDelete(objectsToDelete);
        }
        internal override bool Delete()
        {
            // A fresh collection is filled by CanDelete and then handed to the base delete.
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

            if (!CanDelete(objectsToDelete))
                return false;

            return base.Delete(objectsToDelete);
        }

        private IImplOptionCollection LoadCollection()
        {
            IImplOptionCollection result = null;
            // DBNull.Value marks "no link": with no root part or an empty column, no query runs
            // and the result stays null.
            object collectionId = DBNull.Value;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.HfOnly);
            if (rootPart != null)
                collectionId = rootPart.Get("collection__id");

            if (collectionId != DBNull.Value)
            {
                // The cached query has one INTEGER parameter named "id"; the value operand below
                // binds collectionId to it.
                ISelectQuery query = GetCollectionQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                result = QueryEntity<IImplOptionCollection>((ISimpleTableReference)((IQuery)query).TableReference, query, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(collectionId, QueryDataTypes.INTEGER, "id")) });
            }
            // Subscription happens on every load, including when result is null.
            SubscribeToObjectDeleted((IDomainObjectImpl)result, this, OnCollectionDeleted);
            return result;
        }

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // Lazily built and never rebuilt; later calls return the same dictionary.
            if (partToAttributePropertyPairsMap == null)
            {
                partToAttributePropertyPairsMap = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>>();
                System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>> @__idPartToPropertyPairs = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>>(7);
                @__idPartToPropertyPairs.Add("name", new string[]{"name"});
                @__idPartToPropertyPairs.Add("_id", new string[]{"_id"});
                // Column names and property names differ in places: "uom" maps to
                // "uomAllowedKind__id" and "collection__id" to "collection".
                @__idPartToPropertyPairs.Add("uom", new string[]{"uomAllowedKind__id"});
                @__idPartToPropertyPairs.Add("description", new string[]{"description"});
                @__idPartToPropertyPairs.Add("kind", new string[]{"kind"});
                @__idPartToPropertyPairs.Add("_id_model", new string[]{"_id_model"});
                @__idPartToPropertyPairs.Add("collection__id", new string[]{"collection"});
                partToAttributePropertyPairsMap.Add(string.Empty, @__idPartToPropertyPairs);
            }
            return partToAttributePropertyPairsMap;
        }

        protected override void OnUncache()
        {
            base.OnUncache();
            UncacheCollection(false);
        }

        private static ISelectQuery GetCollectionQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Compared by reference, so a different model instance rebuilds the query and replaces
            // the shared cache.
            if (cachedCollectionQuery != null && model == cachedQueryModel)
                return cachedCollectionQuery;

            IEntityDefinition entity = model.GetEntity("OptionCollection");
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "optionCollection");
            IAttributeExpression selection = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute("_id"), table) });
            // Selects "_id" from the OptionCollection entity, aliased "optionCollection", where
            // "_id" equals parameter 0.
            cachedCollectionQuery = queryFactory.CreateSelectQuery(selection, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("_id"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "id", 0)), null);
            cachedQueryModel = model;
            return cachedCollectionQuery;
        }

        private void OnCollectionPartDeleted(object sender, System.EventArgs e)
        {
            IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
            // Flag test: only a part whose state includes Deleted clears the cached collection;
            // other notifications are ignored.
            if ((part.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
            {
                UncacheCollection(true);
            }
        }

        bool System.IEquatable<IImplOption>.Equals(IImplOption other)
        {
            // Routes the typed comparison to the object-level Equals so both give the same answer.
            return Equals((object)other);
        }

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Returns false for every part name.
            return false;
        }

        internal void UncacheCollection(bool invalidate)
        {
            // Only the cached reference is dropped; the stored "collection__id" is left as is, so
            // the next read reloads from it.
            collectionCache.Uncache();
        }

        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            OptionSeabedImpl implVersionOption = (OptionSeabedImpl)implVersion;

            // Without a target version nothing is copied and null is returned.
            if (implVersionOption == null)
                return null;

            // Collection -> OptionCollection:
            if (Collection != null)
            {
                // The rule comes from the target version for the "collection" property and selects
                // one of three treatments; any other value leaves the target's collection
                // unchanged.
                ChasingTechnique chasingTechnique = implVersion.GetCloningRule("collection", cloningContext);

                if (chasingTechnique == ChasingTechnique.ExecuteVisitor)
                {
                    OptionCollectionSeabedImpl @__value = (OptionCollectionSeabedImpl)Collection;

                    implVersionOption.Collection = (IImplOptionCollection)visitor.Execute(@__value, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.UseResolver)
                {
                    OptionCollectionSeabedImpl @__value = (OptionCollectionSeabedImpl)Collection;

                    // The assignment is deferred to a callback, so the target's collection is set
                    // only when the resolver supplies the object.
                    visitor.Resolve(@__value, destinationDataSource, obj => { implVersionOption.Collection = (OptionCollectionSeabedImpl)obj; });
                }

                // Clears the target's link, which through the setter also writes a null
                // "collection__id".
                if (chasingTechnique == ChasingTechnique.UseNull)
                    implVersionOption.Collection = null;
            }
            return implVersionOption;
        }
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            OptionSeabedImpl newVersion = null;

            // Creates an empty object in the destination data source through the facade accessor,
            // then obtains its implementation.
            IDomainObject newObject = ((OptionAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[] { }, true);

            newVersion = (OptionSeabedImpl)Accessor.Host.Admin.ToImpl<IImplOption>(newObject);

            // If this object has no root part, the new version keeps its defaults.
            if (GetRootPart(EntityCreateOption.HfOnly) != null)
            {
                IDictionaryObjectEx newRootPart = newVersion.GetRootPart(EntityCreateOption.HfIfNull);
                // versionInfo goes into "versionNumber"; the remaining columns are copied by key
                // from this object's root part.
                newRootPart.Set("versionNumber", versionInfo);
                newRootPart.Set("name", GetRootPart(EntityCreateOption.HfOnly).Get("name"));
                newRootPart.Set("_id_model", GetRootPart(EntityCreateOption.HfOnly).Get("_id_model"));
                newRootPart.Set("kind", GetRootPart(EntityCreateOption.HfOnly).Get("kind"));
                newRootPart.Set("description", GetRootPart(EntityCreateOption.HfOnly).Get("description"));
                newRootPart.Set("uom", GetRootPart(EntityCreateOption.HfOnly).Get("uom"));
                newRootPart.Set("collection", GetRootPart(EntityCreateOption.HfOnly).Get("collection"));
            }
            return newVersion;
        }
    }
}
#endregion
#pragma warning restore 1591
