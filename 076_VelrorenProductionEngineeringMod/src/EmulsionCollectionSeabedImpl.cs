/*
 * Represents a stored emulsion collection whose emulsion points are loaded on demand by a query
 * that matches the collection's root ID and are held in a per-instance cache. Reading Points fills
 * the cache through _loadPoints, which also subscribes a handler that clears the cache when a
 * loaded point's state has the flag value 8 after a deletion event. Deletion first asks the
 * accessor hook and every point for permission, then locks each point in the current transaction
 * and adds it to the same delete list. Versioning builds a new collection in the destination
 * source and copies root values, while the cloning visitor walks the points in ascending Id order.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    public class EmulsionCollectionSeabedImpl : ModelItemSeabedImpl, IImplEmulsionCollection
    {
        #region Fields

        /// <summary>
        /// Built once on the first call to GetPartToAttributePropertyPairsMap and then shared by
        /// every instance of the class.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> _PartToAttributeMap;

        /// <summary>
        /// Empty until Points is read. _uncachePoints empties it again, and the next read runs the
        /// query again.
        /// </summary>
        private CollectionCache<IImplEmulsionPoint> _Points = new CollectionCache<IImplEmulsionPoint>();

        #endregion

        #region Constructors

        internal EmulsionCollectionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : 
                base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {

        }

        internal EmulsionCollectionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : 
                base(cacheApiInstance, accessor, dataSource, rootPart)
        {

        }

        #endregion

        #region Properties

        public override Type InterfaceType { get { return typeof(IImplEmulsionCollection); } }

        [Cached]
        public IDomainObjectCollection<IImplEmulsionPoint> Points
        {
            get
            {
                // The loader is passed in so the cache can fill itself only when it holds no
                // collection yet.
                return _Points.Get(_loadPoints);
            }
        }

        #endregion

        #region Protected/Internal Methods

        public override IDataModelType RootModelType
        {
            get
            {
                // A new type object is created on each read, so callers should compare values
                // rather than references.
                return new StringDataModelType("EmulsionCollection");
            }
        }

        /// <summary>
        /// The handler is static and shared by every subscription, so it finds the owning
        /// collection through TargetObject and passes the deleted object as the sender.
        /// </summary>
        private static void _ObjectDeletedHandlerForPoints(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            EmulsionCollectionSeabedImpl impl = (EmulsionCollectionSeabedImpl)e.TargetObject;
            impl._unregisterItemParentChildRelationship_Points(e.DeletedObject, null);
        }

        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            // The accessor hook can veto the removal before any point is checked or locked.
            if (!(((EmulsionCollectionSeabedImplAccessor)GetImplAccessor<IImplEmulsionCollection>(DataSource))).CallOnImplRemoving(this))
                return false;

            INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            // Every point must agree to deletion before any point is locked or queued. A single
            // refusal returns false, and base.CanDelete is then not consulted. Each point's own
            // CanDelete may add further objects to the same list.
            if (_Points.TrueForAll(_loadPoints, impl => ((EmulsionPointSeabedImpl)impl).CanDelete(objectsToDelete)))
                _Points.ForEach(_loadPoints, obj => { txn.Lock(Accessor.Host.Admin.ToFacade(obj)); objectsToDelete.Add((AbstractDOGObject)obj); });
            else
                return false;

            return base.CanDelete(objectsToDelete);
        }

        internal override bool Delete()
        {
            // The list is filled by CanDelete, so a veto anywhere leaves it unused and nothing is
            // deleted.
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

            if (!CanDelete(objectsToDelete))
                return false;

            return Delete(objectsToDelete);
        }

        #region Explicit interfaces implementation

        bool IEquatable<IImplEmulsionCollection>.Equals(IImplEmulsionCollection other)
        {
            return this.Equals(other);
        }

        #endregion

        /// <summary>
        /// Maps a part name to storage attribute names, and each attribute name to its property
        /// names. For example, "ID" on the root maps to the "ID" property.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (null == _PartToAttributeMap)
            {
                _PartToAttributeMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                Dictionary<string, IList<string>> rootAttributeMap = new Dictionary<string, IList<string>>(5);
                rootAttributeMap.Add("ID", new string[] { "ID" });
                rootAttributeMap.Add("_XM5006", new string[] { "_XMRefOwn_XM5030" });
                rootAttributeMap.Add("_XM6022", new string[] { "_XMVersionInformation" });
                rootAttributeMap.Add("_XM4090", new string[] { "_XMState" });
                rootAttributeMap.Add("_XM1683", new string[] { "_XMIsIntervention" });
                // The empty string is the key for the root part.
                _PartToAttributeMap.Add(string.Empty, rootAttributeMap);
            }

            return _PartToAttributeMap;
        }

        private DomainObjectCollection<IImplEmulsionPoint> _loadPoints()
        {
            // Stays null when there is no root part or no ID, and null is then returned to the
            // cache.
            DomainObjectCollection<IImplEmulsionPoint> coll = null;
            var root = GetRootPart(EntityCreateOption.DBCreate);
            object id = DBNull.Value;
            // The integer ID is boxed into an object so it can be compared with DBNull.Value
            // below.
            if (null != root)
                id = root.GetInt("ID");

            if (DBNull.Value != id)
            {
                var    sq = CreateEmulsionPointQuery(OdtDataSource.StarfishMetaModel);
                // Tells the query whether the root already exists in storage rather than being
                // new.
                var isOld = !root.IsNew;
                      // The collection's ID fills the query's single integer parameter at index 0,
                      // so only points whose _XM3760 equals this ID are returned.
                      coll = QueryEntities<IImplEmulsionPoint>((ISimpleTableReference)sq.TableReference, sq, isOld, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(id, QueryDataTypes.INTEGER, "0")));
                      coll.CacheState = CollectionCacheState.Normal;
            }

            // The subscription is made even when coll is null, for example when there is no ID.
            SubscribeToObjectDeleted(coll, this, _ObjectDeletedHandlerForPoints);

            return coll;
        }

        #endregion // Protected/Internal Methods

        #region Private Methods

        /// <summary>
        /// These two fields cache one query together with the model it was built from.
        /// </summary>
        private static IModel emulsionPointQueryModel;
        private static ISelectQuery emulsionPointQuery;

        private static ISelectQuery CreateEmulsionPointQuery(IModel model)
        {
            // The cached query is reused only for the same model instance. Any other model
            // rebuilds the query and replaces both cached fields.
            if ((null != emulsionPointQuery) && (model == emulsionPointQueryModel))
                return emulsionPointQuery;

            IEntityDefinition entity = model.GetEntity("EmulsionPoint");
            ISimpleTableReference table = AbstractDOGObject.StarfishQueryFactory.CreateSimpleTableReference(entity, "EmulsionPoint");
            IAttributeExpression attributes = AbstractDOGObject.StarfishQueryFactory.CreateAttributeExpression(false, false,
                                                AbstractDOGObject.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("_XM3760"), table),
                                                AbstractDOGObject.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table));
            // Selects _XM3760 and ID from EmulsionPoint where _XM3760 equals parameter 0.
            emulsionPointQuery = AbstractDOGObject.StarfishQueryFactory.CreateSelectQuery(attributes,
                                                table,
                                                AbstractDOGObject.StarfishQueryFactory.CreateBinaryPredicate(AbstractDOGObject.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("_XM3760"), table), PredicateOperator.EQUAL_TO, AbstractDOGObject.StarfishQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "0", 0)),
                                                null);
            emulsionPointQueryModel = model;
            return emulsionPointQuery;
        }

        #endregion // Private Methods

        #region Event Handlers for both object events and changed notifications.

        private void _unregisterItemParentChildRelationship_Points(object sender, EventArgs e)
        {
            IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
            // The cache is cleared only when the state includes the flag with value 8. A state of
            // 9 clears it, a state of 7 does not.
            if (((int)part.State & 8) == 8)
                _uncachePoints(isNotifyChanges: true);
        }

        #endregion

        #region Protected Members

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Always reports that no part was set, so assignment of parts by name is never done
            // here.
            return false;
        }

        #endregion

        #region Cache Related Methods

        protected override void OnUncache()
        {
            // The base cleanup runs first, then the points cache is dropped without change
            // notification.
            base.OnUncache();
            _uncachePoints(isNotifyChanges: false);
        }

        internal void _uncachePoints(bool isNotifyChanges)
        {
            _Points.Uncache();
        }

        #endregion // Cache Related Methods

        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            EmulsionCollectionSeabedImpl other = (EmulsionCollectionSeabedImpl)implVersion;
            // A null implVersion returns null before the points are touched.
            if (null == other)
                return null;
            // Reading Points may run the query. Points are visited only when the cloning rule for
            // "Points" is INCLUDE, and in ascending Id order, so the visit order does not depend
            // on query order.
            if (null != Points && implVersion.GetCloningRule("Points", cloningContext) == ChasingTechnique.INCLUDE)
                foreach (EmulsionPointSeabedImpl item in from x in Points
                                                         orderby x.Id
                                                         select (EmulsionPointSeabedImpl)x)
                    visitor.Execute(item, destinationDataSource);

            return other;
        }

        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            EmulsionCollectionSeabedImpl result = null;
            // The new facade is created in the destination data source, and its implementation is
            // then fetched through the host admin.
            IDomainObject newObj = ((EmulsionCollectionAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[] { }, true);
            result = (EmulsionCollectionSeabedImpl)Accessor.Host.Admin.ToImpl<IImplEmulsionCollection>(newObj);

            // Root values are copied only when this collection has a root part. ID is not copied,
            // so the new version keeps its own ID.
            if (null != GetRootPart(EntityCreateOption.DBCreate))
            {
                IDictionaryObjectEx newRoot = result.GetRootPart(EntityCreateOption.Create);
                ((IDictionaryObject)newRoot).Set("_XM4090", GetRootPart(EntityCreateOption.DBCreate).Get("_XM4090"));
                ((IDictionaryObject)newRoot).Set("_XM1683", GetRootPart(EntityCreateOption.DBCreate).Get("_XM1683"));
                ((IDictionaryObject)newRoot).Set("_XM6022", GetRootPart(EntityCreateOption.DBCreate).Get("_XM6022"));
                ((IDictionaryObject)newRoot).Set("_XM5006", GetRootPart(EntityCreateOption.DBCreate).Get("_XM5006"));
                ((IDictionaryObject)newRoot).Set("_XMRefOwn_XM5030", GetRootPart(EntityCreateOption.DBCreate).Get("_XMRefOwn_XM5030"));
                ((IDictionaryObject)newRoot).Set("_XM6022", versionInfo);
            }
            return result;
        }

        public virtual void UpdatePointsCache(IEnumerable<IImplEmulsionPoint> collection)
        {
            // The same deletion handler used by _loadPoints is passed here, so points put into the
            // cache this way are cleared by deletion events in the same way.
            UpdateCollectionCache(_Points, collection, _ObjectDeletedHandlerForPoints);
        }
    }
}
