/*
 * Implements a booster parameter bag whose fields live in a dictionary-cache root part, and links
 * it to one multiphase booster. The Booster getter reads an integer from the root part and runs a
 * shared select query with that number; the setter writes the booster's Id column back and
 * refreshes both the old and new booster's cached bag collections. A cached reference holds the
 * loaded booster, and OnUncache, UncacheBooster and a deletion subscription clear it. Deletion
 * first asks the accessor through CanDelete. For versioning, MakeNewVersion copies selected
 * root-part values into a new object, and ExecuteOnDomainObjectFields applies the cloning rule for
 * the booster link.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Impl Class 

    [ExcludeFromCodeCoverage]
    public abstract class BoosterParameterBagSeabedImpl : ModelItemSeabedImpl, IImplBoosterParameterBag
    {
        #region Private Fields Declaration 

        /// <summary>
        /// Model that _cachedSelectQuery was built for; GetSelectQuery compares by reference and
        /// rebuilds when another model instance is passed. Static, so shared by every instance of
        /// the class.
        /// </summary>
        private static IModel _cachedModel;
        /// <summary>
        /// Built on the first call to GetPartToAttributePropertyPairsMap and reused afterwards by
        /// all instances.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> _partToAttributePropertyPairsMap;
        private static ISelectQuery _cachedSelectQuery;

    	/// <summary>
    	/// Per-instance cache of the linked booster; the Booster getter passes Get a loader lambda,
    	/// and Uncache is called wherever the stored link may have changed so the next Get reloads.
    	/// </summary>
    	CacheReference<IImplMultiphaseBooster> _Booster = new CacheReference<IImplMultiphaseBooster>();


        #endregion

        #region Constructor(s) 
        /// <summary>
        /// Both constructors only pass through to the base: this one with initial value pairs, the
        /// next with an existing root part.
        /// </summary>
        internal BoosterParameterBagSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal BoosterParameterBagSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }


        #endregion

        #region Properties 


        [CachedAttribute]
        public IImplMultiphaseBooster Booster
        {
            get
            {
                // Loader: a missing root part or a DBNull Booster column yields null; otherwise
                // the column value becomes the integer operand of the cached query, e.g. a column
                // holding 42 queries with 42.
                return _Booster.Get(() =>
                {
                    IImplMultiphaseBooster value = null;
                    object partValue = DBNull.Value;
                    // DoNotCreate means reading the link never creates an empty root part.
                    IDictionaryObjectEx p1RootPart = GetRootPart(EntityCreateOption.DoNotCreate);
                    if (p1RootPart != null)
                    {
                        partValue = p1RootPart.Get(BoosterParameterBag.AttributeId.Booster);
                    }
                    if (partValue != DBNull.Value)
                    {
                        var selectQuery = GetSelectQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                        {
                            if (value == null)
                            {
                                value = QueryEntity<IImplMultiphaseBooster>((ISimpleTableReference)selectQuery.TableReference, selectQuery, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(partValue, QueryDataTypes.INTEGER, MultiphaseBooster.AttributeId.Id))) as IImplMultiphaseBooster;
                            }
                        }
                    }
                    // Subscribing lets OnBoosterDeleted clear this cache when the loaded booster
                    // is deleted.
                    SubscribeToObjectDeleted(value, this, OnObjectDeletedDispatched);
                    return value;
                });
            }
            set
            {
                // Runs when clearing (null is always processed) or when a different instance is
                // assigned; assigning the same instance again does nothing.
                if (value == null || !ReferenceEquals(value, Booster))
                {
                    // Read before Uncache so the previous booster can still be notified after the
                    // column changes.
                    IImplMultiphaseBooster oldVal = Booster;
                    SubscribeToObjectDeleted(value as IDomainObjectImpl, this, OnObjectDeletedDispatched);
                    _Booster.Uncache();
                    // The booster's Id is stored only if it is non-null, IsGood and already has a
                    // root part; in every other case the column is written as null.
                    if (value != null && value.IsGood && (value as MultiphaseBoosterSeabedImpl).GetRootPart(EntityCreateOption.DoNotCreate) != null)
                    {
                        // CreateIfMissing so this bag gains a root part to hold the column even if
                        // it had none.
                        PutColumn(GetRootPart(EntityCreateOption.CreateIfMissing), BoosterParameterBag.AttributeId.Booster, (value as MultiphaseBoosterSeabedImpl).GetRootPart(EntityCreateOption.DoNotCreate).GetInt(CommonDictionaryCacheScheme.ColumnName.Id));
                    }
                    else
                    {
                        PutColumn(GetRootPart(EntityCreateOption.CreateIfMissing), BoosterParameterBag.AttributeId.Booster, null);
                    }
                    // First pass over the old and then the new booster: drop the cached selected
                    // bag and raise a change for the Booster collection.
                    if ((oldVal as MultiphaseBoosterSeabedImpl) != null)
                    {
                        (oldVal as MultiphaseBoosterSeabedImpl).UncacheSelectedParameterBag(false);
                        (oldVal as MultiphaseBoosterSeabedImpl).RaiseCollectionChanged(BoosterParameterBag.CollectionName.Booster);
                    }
                    if ((value as MultiphaseBoosterSeabedImpl) != null)
                    {
                        (value as MultiphaseBoosterSeabedImpl).UncacheSelectedParameterBag(false);
                        (value as MultiphaseBoosterSeabedImpl).RaiseCollectionChanged(BoosterParameterBag.CollectionName.Booster);
                    }
                    // Second pass does the same for each booster's defined parameter bags list, so
                    // both sides of the relationship reload.
                    if ((oldVal as MultiphaseBoosterSeabedImpl) != null)
                    {
                        (oldVal as MultiphaseBoosterSeabedImpl).UncacheDefinedParameterBags(false);
                        (oldVal as MultiphaseBoosterSeabedImpl).RaiseCollectionChanged(BoosterParameterBag.CollectionName.BoosterParameterBagListAsBooster);
                    }
                    if ((value as MultiphaseBoosterSeabedImpl) != null)
                    {
                        (value as MultiphaseBoosterSeabedImpl).UncacheDefinedParameterBags(false);
                        (value as MultiphaseBoosterSeabedImpl).RaiseCollectionChanged(BoosterParameterBag.CollectionName.BoosterParameterBagListAsBooster);
                    }
                    // Stores the assigned instance so the next get does not run the query.
                    _Booster.Update(value);
                }
            }
        }


        public override Type InterfaceType
        {
            get
            {
                return typeof(IImplBoosterParameterBag);
            }
        }

        /// <summary>
        /// Builds a new StringDataModelType from the type name part of DurableId on every access.
        /// </summary>
        public override IDataModelType RootModelType
        {
            get
            {
                return new StringDataModelType(ObjectId.TypeNameOf(DurableId));
            }
        }

        #endregion

        #region Cached Attributes

        #endregion

        #region Methods 

        /// <summary>
        /// Static handler; TargetObject is the bag passed as subscriber, so it is cast back and the
        /// deleted object is forwarded as the sender.
        /// </summary>
        private static void OnObjectDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((BoosterParameterBagSeabedImpl)e.TargetObject).OnBoosterDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// The accessor's RaiseImplRemoving can veto removal; a veto returns false before the base
        /// checks run.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> deleteQueue)
        {
            if (!((BoosterParameterBagSeabedImplAccessor)(object)GetImplAccessor<IImplBoosterParameterBag>(DataSource)).RaiseImplRemoving(this))
            {
                return false;
            }
            return base.CanDelete(deleteQueue);
        }

        /// <summary>
        /// Starts a fresh delete queue, fills it through CanDelete and only then lets the base
        /// delete with that same queue.
        /// </summary>
        internal override bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> deleteQueue = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(deleteQueue))
            {
                return false;
            }
            return base.Delete(deleteQueue);
        }

        /// <summary>
        /// Lazily builds one inner table of six entries, each mapping a key to a one-element array;
        /// the last entry is keyed by the Booster attribute id and maps to the Booster attribute
        /// name.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
        if (_partToAttributePropertyPairsMap == null)
            {
                _partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                IDictionary<string, IList<string>> tbl_BoosterParameterBag = new Dictionary<string, IList<string>>(6);
                tbl_BoosterParameterBag.Add(CommonDictionaryCacheScheme.ColumnName.Id, new string[] { CommonDictionaryCacheScheme.ColumnName.Id });
                tbl_BoosterParameterBag.Add(BoosterParameterBag.AttributeName.Id, new string[] { StarfishAttributeNames.Id_ });
                tbl_BoosterParameterBag.Add(BoosterParameterBag.AttributeName.BoosterParameterBagLabel, new string[] { StarfishAttributeNames.BoosterParameterBagLabel });
                tbl_BoosterParameterBag.Add(BoosterParameterBag.AttributeName.BoosterParameterBagModelInterfaceSettings, new string[] { StarfishAttributeNames.BoosterParameterBagModelInterfaceSettings });
                tbl_BoosterParameterBag.Add(BoosterParameterBag.AttributeName.ReverseRelationshipsModified, new string[] { StarfishAttributeNames.ReverseRelationshipsModified });
                tbl_BoosterParameterBag.Add(BoosterParameterBag.AttributeId.Booster, new string[] { BoosterParameterBag.AttributeName.Booster });
                _partToAttributePropertyPairsMap.Add(string.Empty, tbl_BoosterParameterBag);
            }
            return _partToAttributePropertyPairsMap;
        }


        /// <summary>
        /// After the base clears its state, the booster link is dropped too so the next read
        /// queries again.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            UncacheBooster(false);
        }

        /// <summary>
        /// Returns the cached query when it exists and was built for this same model instance;
        /// otherwise builds a select of five columns from the BoosterParameterBag table filtered by
        /// Id equal to integer parameter 0.
        /// </summary>
        private static ISelectQuery GetSelectQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (_cachedSelectQuery != null && ReferenceEquals(model, _cachedModel))
            {
                return _cachedSelectQuery;
            }
            else
            {
                var entity = model.GetEntity(BoosterParameterBag.TableName);
                var tableReference = queryFactory.CreateSimpleTableReference(entity, BoosterParameterBag.TableAlias);
                var attributeExpression = queryFactory.CreateAttributeExpression(false, false, new IOperand[] {
                    queryFactory.CreateAttributeOperand(entity.GetAttribute(BoosterParameterBag.AttributeNameDb.Id), tableReference),
                    queryFactory.CreateAttributeOperand(entity.GetAttribute(BoosterParameterBag.AttributeNameDb.BoosterParameterBagLabel), tableReference),
                    queryFactory.CreateAttributeOperand(entity.GetAttribute(BoosterParameterBag.AttributeNameDb.BoosterParameterBagModelInterfaceSettings), tableReference),
                    queryFactory.CreateAttributeOperand(entity.GetAttribute(BoosterParameterBag.AttributeNameDb.ReverseRelationshipsModified), tableReference),
                    queryFactory.CreateAttributeOperand(entity.GetAttribute(CommonDictionaryCacheScheme.ColumnName.Id), tableReference)});
                // Parameter slot 0 is filled by the value operand the Booster getter passes to
                // QueryEntity.
                _cachedSelectQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference,
                    queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(entity.GetAttribute(CommonDictionaryCacheScheme.ColumnName.Id), tableReference),
                        PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, MultiphaseBooster.AttributeId.Id, 0)),
                    null);
                // Recorded after the query is built so a later call with the same model reuses it.
                _cachedModel = model;
                return _cachedSelectQuery;
            }
        }

        /// <summary>
        /// The sender is the deleted object's dictionary entry; the cast throws if it is another
        /// type.
        /// </summary>
        private void OnBoosterDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx eventData = (IDictionaryObjectEx)sender;
            // Only the Deleted flag clears the link; other state changes leave the cached booster
            // in place.
            if ((eventData.State & DictionaryCacheState.Deleted) == DictionaryCacheState.Deleted)
            {
                UncacheBooster(true);
            }
        }

        /// <summary>
        /// Typed equality goes through the object overload so both paths give the same result.
        /// </summary>
        bool IEquatable<IImplBoosterParameterBag>.Equals(IImplBoosterParameterBag other)
        {
            return Equals((object)other);
        }

        #endregion

        #region Internal Methods 

        /// <summary>
        /// Rejects every part name, so no named part can be attached beyond the root part.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }


        /// <summary>
        /// Clears the cached booster; the next Booster read reloads it from the root-part column.
        /// </summary>
        internal void UncacheBooster(bool val)
        {
            _Booster.Uncache();
        }

        #endregion


        /// <summary>
        /// Applies the cloning rule for the Booster link onto implVersion; a null target returns
        /// null, and the direct cast throws for a non-null object of another type.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            BoosterParameterBagSeabedImpl implVersionBoosterParameterBag = (BoosterParameterBagSeabedImpl)implVersion;
            if (implVersionBoosterParameterBag == null)
            {
                return null;
            }
            // With no linked booster, the target's link is left as it is.
            if (Booster != null)
            {
                ChasingTechnique chasingTechnique = implVersion.GetCloningRule(BoosterParameterBag.AttributeName.Booster, cloningContext);
                // COPY: the visitor produces the destination booster, which is assigned at once
                // through the setter.
                if (chasingTechnique == ChasingTechnique.COPY)
                {
                    MultiphaseBoosterSeabedImpl realImplMultiphaseBooster = Booster as MultiphaseBoosterSeabedImpl;
                    implVersionBoosterParameterBag.Booster = visitor.Execute(realImplMultiphaseBooster, destinationDataSource) as IImplMultiphaseBooster;
                }
                // RESOLVE: assignment is deferred to the callback the visitor invokes with the
                // resolved object.
                if (chasingTechnique == ChasingTechnique.RESOLVE)
                {
                    MultiphaseBoosterSeabedImpl realImplMultiphaseBooster = Booster as MultiphaseBoosterSeabedImpl;
                    visitor.Resolve(realImplMultiphaseBooster, destinationDataSource, (obj) =>
                    {
                        implVersionBoosterParameterBag.Booster = (MultiphaseBoosterSeabedImpl)obj;
                    });
                }
                // SKIP_CHASING clears the target's link; any other rule value leaves it untouched.
                if (chasingTechnique == ChasingTechnique.SKIP_CHASING)
                {
                    implVersionBoosterParameterBag.Booster = null;
                }
            }
            return implVersionBoosterParameterBag;
        }

        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            BoosterParameterBagSeabedImpl newImplBoosterParameterBag = null;
            // Creates the new object in the destination data source with no initial values, then
            // takes its implementation.
            IDomainObject domainObject = (Accessor.Host.Admin.GetFacadeAccessor(this) as BoosterParameterBagAccessor).Create(destinationDataSource, new object[] { }, true);
            newImplBoosterParameterBag = Accessor.Host.Admin.ToImpl<IImplBoosterParameterBag>(domainObject) as BoosterParameterBagSeabedImpl;

            // Values are copied only when this bag has a root part; otherwise the new object keeps
            // its defaults and versionInfo is not set. The Booster link is not copied here.
            if (GetRootPart(EntityCreateOption.DoNotCreate) != null)
            {
                IDictionaryObjectEx rootPartNEW = newImplBoosterParameterBag.GetRootPart(EntityCreateOption.CreateIfMissing);
                rootPartNEW.Set(BoosterParameterBag.AttributeId.VersionInfo, versionInfo);
                rootPartNEW.Set(BoosterParameterBag.AttributeId.BoosterParameterBagLabel, GetRootPart(EntityCreateOption.DoNotCreate).Get(BoosterParameterBag.AttributeId.BoosterParameterBagLabel));
                rootPartNEW.Set(BoosterParameterBag.AttributeId.BoosterParameterBagModelInterfaceSettings, GetRootPart(EntityCreateOption.DoNotCreate).Get(BoosterParameterBag.AttributeId.BoosterParameterBagModelInterfaceSettings));
                rootPartNEW.Set(BoosterParameterBag.AttributeName.BoosterParameterBagLabel, GetRootPart(EntityCreateOption.DoNotCreate).Get(BoosterParameterBag.AttributeName.BoosterParameterBagLabel));
                rootPartNEW.Set(BoosterParameterBag.AttributeName.Id, GetRootPart(EntityCreateOption.DoNotCreate).Get(BoosterParameterBag.AttributeName.Id));
                rootPartNEW.Set(BoosterParameterBag.AttributeId.ReverseRelationshipsModified, GetRootPart(EntityCreateOption.DoNotCreate).Get(BoosterParameterBag.AttributeId.ReverseRelationshipsModified));
            }
            return newImplBoosterParameterBag;
        }
    }
    #endregion
}
