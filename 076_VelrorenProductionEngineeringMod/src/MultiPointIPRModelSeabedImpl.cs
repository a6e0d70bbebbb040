/*
 * Implements a multi-point inflow model stored in a seabed data source, which owns a collection of
 * inflow data points that is loaded lazily. InflowData fills its cache through RetrieveInflowData.
 * That method reads the root part's id, runs a select query shared across instances and filtered
 * on that id, and subscribes to deletions so that removing a point clears the cache. CanDelete
 * cascades to the data points, locking and queuing each one before the base check runs.
 * ExecuteOnDomainObjectFields and MakeNewVersion copy this model into a new version, applying a
 * cloning rule to each reference. The attribute map and the query are static, so every instance
 * shares them.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Xml.Serialization;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.EngineService.Client;
using Velroren.Production.Engineering.Model.Infrastructure.Security;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using JetBrains.Annotations;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    public class MultiPointIPRModelSeabedImpl : CompletionModelSeabedImpl, IImplMultiPointIPRModel
    {
        /// <summary>
        /// Holds the loaded data points. It is filled on the first read of InflowData, cleared by
        /// UncacheInflowData and replaced by UpdateInflowDataCache.
        /// </summary>
        private CollectionCache<IImplIPRModelDataPoint> _inflowData = new CollectionCache<IImplIPRModelDataPoint>();

        internal MultiPointIPRModelSeabedImpl([NotNull] OdtCacheApi cacheApiInstance, [NotNull] AbstractImplAccessor accessor, [NotNull] INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal MultiPointIPRModelSeabedImpl([NotNull] OdtCacheApi cacheApiInstance, [NotNull] AbstractImplAccessor accessor, [NotNull] INuDataSource dataSource, [NotNull] IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        [CachedAttribute]
        public IDomainObjectCollection<IImplIPRModelDataPoint> InflowData
        {
            get
            {
                // RetrieveInflowData is passed as a delegate, so the database query runs only when
                // the cache calls it.
                return _inflowData.Get(() => RetrieveInflowData());
            }
        }

        public override Type InterfaceType
        {
            get { return typeof(IImplMultiPointIPRModel); }
        }

        public override IDataModelType RootModelType
        {
            // A new StringDataModelType is built on each call.
            get { return new StringDataModelType("MultiPointIPRModelSeabed"); }
        }

        /// <summary>
        /// This handler is static, so the owning model is recovered from TargetObject. The deleted
        /// object is passed on as the sender so that its state can be inspected.
        /// </summary>
        private static void OnInflowDataObjectDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((MultiPointIPRModelSeabedImpl)e.TargetObject).InflowData_ObjectDeleted(e.DeletedObject, null);
        }

        internal override bool CanDelete([NotNull] DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            // The accessor's veto is checked first, so a refusal returns before anything is locked
            // or added to the list.
            if (!((MultiPointIPRModelSeabedImplAccessor)GetImplAccessor<IImplMultiPointIPRModel>(DataSource)).OnImplRemovingForeign(this))
            {
                return false;
            }

            // The current transaction is fetched once, so every child lock below is taken in the
            // same transaction.
            INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);

            // Every data point must agree to deletion before any is locked. A single refusal makes
            // the whole model refuse, and the list then holds no data points.
            if (_inflowData.TrueForAll(RetrieveInflowData, impl => ((IPRModelDataPointSeabedImpl)impl).CanDelete(objectsToDelete)))
            {
                // Each point is locked through its facade and appended to the list, so the
                // children are queued before base.CanDelete runs.
                _inflowData.ForEach(RetrieveInflowData, obj => { txn.Lock(Accessor.Host.Admin.ToFacade(obj)); objectsToDelete.Add((AbstractDOGObject)obj); });
            }

            else
            {
                return false;
            }
            return base.CanDelete(objectsToDelete);
        }

        internal override bool Delete()
        {
            // Delete starts with an empty list that CanDelete fills. base.Delete runs only when
            // every check has passed.
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(objectsToDelete))
            {
                return false;
            }
            return base.Delete(objectsToDelete);
        }

        bool IEquatable<IImplMultiPointIPRModel>.Equals(IImplMultiPointIPRModel other)
        {
            // Interface equality falls back to object equality, so both kinds of comparison give
            // the same answer.
            return this.Equals((object)other);
        }

        private DomainObjectCollection<IImplIPRModelDataPoint> RetrieveInflowData()
        {
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.UseDefault);

            // theObject stays DBNull when there is no root part, so no query runs and the method
            // returns null.
            Object theObject = DBNull.Value;

            if (rootPart != null)
            {
                theObject = rootPart.GetInt("MultiPointIPRModelSeabedId");
            }

            DomainObjectCollection<IImplIPRModelDataPoint> nestedObject = null;

            if (DBNull.Value != theObject)
            {
                // The query object is shared statically and rebuilt only when the meta model
                // changes.
                ISelectQuery query = STARFISH_InflowData(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);

                // No sync condition is added while the root part is still new.
                bool addSyncCondition = !rootPart.IsNew;

                // The root id is bound as the integer value of the query's DATABASE_REFERENCE
                // parameter.
                nestedObject = this.QueryEntities<IImplIPRModelDataPoint>(query.TableReference as ISimpleTableReference, query, addSyncCondition,
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)theObject, QueryDataTypes.INTEGER, "DATABASE_REFERENCE")));
                // Caching is turned off on the returned collection because the _inflowData field
                // does the caching.
                nestedObject.CacheState = CollectionCacheState.DISABLED;
            }

            // The subscription is made even when nestedObject is null.
            this.SubscribeToObjectDeleted(nestedObject, this, OnInflowDataObjectDeletedDispatched);

            return nestedObject;
        }

        private static IDictionary<string, IDictionary<string, IList<string>>> _ruseattrprops = null;
        /// <summary>
        /// The map is built on the first call and then reused by every instance. The empty-string
        /// key holds the root part's entries, each mapping an attribute to its properties. Both
        /// status and tstVersionInfo map to "mainPart", and the capacity of 7 matches the seven
        /// entries.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (_ruseattrprops == null)
            {
                _ruseattrprops = new Dictionary<string, IDictionary<string, IList<string>>>();

                Dictionary<string, IList<string>> partToAttributeProperty = new Dictionary<string, IList<string>>(7);

                partToAttributeProperty.Add("MultiPointIPRModelSeabedId", new[] { "MultiPointIPRModelSeabedId" });
                partToAttributeProperty.Add("FluidLink_Id", new[] { "FluidLink_FluidLinkSeabedId" });
                partToAttributeProperty.Add("kl_id", new[] { "kl_id" });
                partToAttributeProperty.Add("RateGivenByReservoirName", new[] { "RateGivenByReservoirName" });
                partToAttributeProperty.Add("rn_id", new[] { "rn_id" });
                partToAttributeProperty.Add("status", new[] { "mainPart" });
                partToAttributeProperty.Add("tstVersionInfo", new[] { "mainPart" });

                _ruseattrprops.Add(string.Empty, partToAttributeProperty);
            }
            return _ruseattrprops;
        }

        private static IModel lastModelInuse;
        private static ISelectQuery _balancemet;

        /// <summary>
        /// The query is reused only while the same model is passed. For example, calls with A, A, B
        /// and then A build the query three times, because each change of model overwrites both
        /// statics.
        /// </summary>
        private static ISelectQuery STARFISH_InflowData(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (_balancemet != null && model == lastModelInuse)
            {
                return _balancemet;
            }
            IEntityDefinition entity = model.GetEntity("IPRModelDataPointSeabed");
            ISimpleTableReference tableRef = queryFactory.CreateSimpleTableReference(entity, "TABLEREFERENCE");
            // Selects the owner id and the DataPointId columns from the data point table.
            IAttributeExpression expr = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
            {
                queryFactory.CreateAttributeOperand(entity.GetAttribute("MultiPointIPRModelSeabedId"), tableRef),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("DataPointId"), tableRef)
            });
            // The predicate compares the owner id with integer parameter 0, which
            // RetrieveInflowData fills with this model's id.
            _balancemet = queryFactory.CreateSelectQuery(expr, tableRef, queryFactory.CreateBinaryPredicate(
                queryFactory.CreateAttributeOperand(entity.GetAttribute("MultiPointIPRModelSeabedId"), tableRef),
                PredicateOperator.EQUAL_TO,
                queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "DATABASE_REFERENCE", 0)
            ), null);

            lastModelInuse = model;
            return _balancemet;
        }

        private void InflowData_ObjectDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx PART = (IDictionaryObjectEx)sender;
            // The bitwise test matches DELETED even when other state flags are set along with it.
            // Any other state leaves the cache as it is.
            if ((PART.State & DictionaryObjectState.DELETED) == DictionaryObjectState.DELETED)
            {
                UncacheInflowData(true);
            }
        }

        protected override void OnUncache()
        {
            // The base uncache runs first, and then the data point collection is cleared as well.
            base.OnUncache();
            UncacheInflowData(false);
        }

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // No part names are handled here, so every name returns false.
            switch (partName)
            {
                default:
                    {
                        return false;
                    }
            }
        }

        #region INDIVIDUAL CACHING
        internal void UncacheInflowData(bool parentIsDeleted)
        {
            // The whole collection is dropped and loads again on the next read of InflowData.
            _inflowData.Uncache();
        }
        #endregion

        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, Object cloningContext, INuDataSource destinationDataSource)
        {
            // A null implVersion returns null. An implVersion of another type makes the cast
            // throw.
            MultiPointIPRModelSeabedImpl implVersionMultiPointIPRModel = (MultiPointIPRModelSeabedImpl)implVersion;

            if (implVersionMultiPointIPRModel == null)
                return null;

            // Reading InflowData here loads the collection if it is not cached yet.
            if (InflowData != null)
            {
                ChasingTechnique cloningRule = implVersion.GetCloningRule("InflowData", cloningContext);
                if (cloningRule == ChasingTechnique.NEWCLONE)
                {
                    // Points are visited in ascending Id order, so cloning follows a stable order.
                    // The visitor's results are not assigned to the new version here.
                    foreach (IPRModelDataPointSeabedImpl dataPoint in InflowData.OrderBy(x => x.Id))
                    {
                        IVersionableImpl returnedObject = visitor.Execute(dataPoint, destinationDataSource);
                    }
                }
            }

            if (FluidLink != null)
            {
                // NEWCLONE clones the link and assigns it. CHASINGONNEWVERSION assigns it later
                // through the resolve callback. NOTCHASINGONNEWVERSION clears it. Any other rule
                // leaves the new version's link unchanged.
                ChasingTechnique cloningRule = implVersion.GetCloningRule("FluidLink", cloningContext);
                if (cloningRule == ChasingTechnique.NEWCLONE)
                {
                    FluidLinkSeabedImpl item = ((FluidLinkSeabedImpl)this.FluidLink);
                    implVersionMultiPointIPRModel.FluidLink = (IImplFluidLink)visitor.Execute(item, destinationDataSource);
                }
                if (cloningRule == ChasingTechnique.CHASINGONNEWVERSION)
                {
                    FluidLinkSeabedImpl item = ((FluidLinkSeabedImpl)this.FluidLink);
                    visitor.Resolve(item, destinationDataSource,
                        (obj) => { implVersionMultiPointIPRModel.FluidLink = (FluidLinkSeabedImpl)obj; });
                }
                if (cloningRule == ChasingTechnique.NOTCHASINGONNEWVERSION)
                {
                    implVersionMultiPointIPRModel.FluidLink = null;
                }
            }

            return implVersionMultiPointIPRModel;
        }

        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, [NotNull] string versionInfo, [NotNull] INuDataSource destinationDataSource)
        {
            MultiPointIPRModelSeabedImpl newVersion = null;
            // The new object is created in the destination data source through the facade
            // accessor, with no initial values.
            var newVersionObject = ((MultiPointIPRModelAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            newVersion = (MultiPointIPRModelSeabedImpl)Accessor.Host.Admin.ToImpl<IImplMultiPointIPRModel>(newVersionObject);
            // Fields are copied only when this object has a root part. Name gets versionInfo
            // instead of the source's name, and the new root part is created if it does not exist
            // yet.
            if (GetRootPart(EntityCreateOption.UseDefault) != null)
            {
                IDictionaryObjectEx PART_NEW_DICT_OBJ = newVersion.GetRootPart(EntityCreateOption.CreateIfNecessary);

                PART_NEW_DICT_OBJ.Set("Name", versionInfo);
                PART_NEW_DICT_OBJ.Set("DataSourceRef", GetRootPart(EntityCreateOption.UseDefault).Get("DataSourceRef"));
                PART_NEW_DICT_OBJ.Set("FluidLink_Id", GetRootPart(EntityCreateOption.UseDefault).Get("FluidLink_Id"));
                PART_NEW_DICT_OBJ.Set("RateGivenByReservoirName", GetRootPart(EntityCreateOption.UseDefault).Get("RateGivenByReservoirName"));
                PART_NEW_DICT_OBJ.Set("kl_id", GetRootPart(EntityCreateOption.UseDefault).Get("kl_id"));
                PART_NEW_DICT_OBJ.Set("rn_id", GetRootPart(EntityCreateOption.UseDefault).Get("rn_id"));
            }
            return newVersion;

        }

        public virtual void UpdateInflowDataCache(IEnumerable<IImplIPRModelDataPoint> collection)
        {
            // Replaces the cached points and registers the same deletion handler used by
            // RetrieveInflowData, so deleting a supplied point still clears the cache.
            base.UpdateCollectionCache(_inflowData, collection, OnInflowDataObjectDeletedDispatched);
        }
    }
}
