namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Linq.Expressions;

    using JetBrains.Annotations;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

    /// <summary>
    ///  Represents the Odt Seabed Impl <see cref="TabularDataItem"/>.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class TabularDataItemSeabedImpl : DataItemSeabedImpl, IImplTabularDataItem, IImplDataItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplDataItem>, IEquatable<IImplTabularDataItem>
    {
        /// <summary>
        /// The cache of the IndexArray reference.
        /// </summary>
        private CacheReference<IImplArrayDimension> indexAttributeCache = new CacheReference<IImplArrayDimension>();

        /// <summary>
        /// The cache of the ValueArrays collection.
        /// </summary>
        private CollectionCache<IImplArrayDimension> valueArraysCache = new CollectionCache<IImplArrayDimension>();
        /// <summary>
        /// Method stub for injection constructor.
        /// </summary>
        /// <param name="cacheApiInstance">The cache api repository.</param>
        /// <param name="accessor">The repository accessor.</param>
        /// <param name="dataSource">The data source.</param>
        /// <param name="rootPart">The root part of the object.</param>
        internal TabularDataItemSeabedImpl(
            OdtCacheApi cacheApiInstance, 
            AbstractImplAccessor accessor, 
            INuDataSource dataSource, 
            IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Method stub for injection constructor.
        /// </summary>
        /// <param name="cacheApiInstance">The cache api repository.</param>
        /// <param name="accessor">The repository accessor.</param>
        /// <param name="dataSource">The data source.</param>
        /// <param name="initValuePairs">The initial values to set on the object.</param>
        internal TabularDataItemSeabedImpl(
            OdtCacheApi cacheApiInstance, 
            AbstractImplAccessor accessor, 
            INuDataSource dataSource, 
            object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Gets or sets the IndexArray.
        /// </summary>
        [Cached]
        public IImplArrayDimension IndexArray
        {
            get
            {
                return this.indexAttributeCache.Get(this.GetIndexAttributeCore);
            }

            set
            {
                if (value == null || !ReferenceEquals(value, this.IndexArray))
                {
                    var init = this.IndexArray;
                    base.SubscribeToObjectDeleted((IDomainObjectImpl)value, (INuIdentifiable)this, IndexArray_ObjectDeleted);

                    this.indexAttributeCache.Uncache();
                    if (value != null && ((IDomainObjectImpl)value).IsGood && ((ArrayDimensionSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.DoNotCreateAndUseDefaultView), dh17u8.mf5ztghr("", 22365), ((ArrayDimensionSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt(dh17u8.mf5ztghr("", 1541)));
                    }
                    else
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.DoNotCreateAndUseDefaultView), dh17u8.mf5ztghr("", 22365), null);
                    }

                    if (init != null)
                    {
                        ((ArrayDimensionSeabedImpl)init).UpdateTabularDataItemReference(false);
                        ((AbstractDOGObject)init).RaiseCollectionChanged(dh17u8.mf5ztghr("", 14976));
                    }

                    if (value != null)
                    {
                        ((ArrayDimensionSeabedImpl)value).UpdateTabularDataItemReference(false);
                        ((AbstractDOGObject)value).RaiseCollectionChanged(dh17u8.mf5ztghr("", 14976));
                    }

                    this.indexAttributeCache.Update(value);
                }
            }
        }

        /// <summary>
        /// Gets the interface type of this implementation.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(IImplTabularDataItem);
            }
        }

        /// <summary>
        /// Gets the literal representing the model type for the object that represents the root
        /// part of this object.
        /// </summary>
        public override IDataModelType RootModelType
        {
            get
            {
                return new StringDataModelType(dh17u8.mf5ztghr("", 27385));
            }
        }

        /// <summary>
        /// Gets the ValueArrays.
        /// </summary>
        [Cached]
        public IDomainObjectCollection<IImplArrayDimension> ValueArrays
        {
            get
            {
                return this.valueArraysCache.Get(this.GetValueArraysCore);
            }
        }

        /// <summary>
        /// Object deleted handler for children object deletion.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="eventArgs">The event parameters.</param>
        private static void IndexArray_ObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs eventArgs)
        {
            ((TabularDataItemSeabedImpl)eventArgs.TargetObject).OnIndexArrayDeleted(eventArgs.DeletedObject, null);
        }

        /// <summary>
        /// Object deleted handler for children object deletion.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="eventArgs">The event parameters.</param>
        private static void ValueArrays_ObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs eventArgs)
        {
            ((TabularDataItemSeabedImpl)eventArgs.TargetObject).OnValueArraysDeleted(eventArgs.DeletedObject, null);
        }

        /// <summary>
        /// A value indicating if a TabularDataItemInstance can be deleted.
        /// </summary>
        /// <param name="objectsToDelete">
        /// The objects that will be deleted.
        /// </param>
        /// <returns>
        /// True if all conditions for a delete are met and the instance can be deleted, false 
        /// otherwise.
        /// </returns>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            if (!((TabularDataItemSeabedImplAccessor)this.GetImplAccessor<IImplTabularDataItem>(this.DataSource)).OnImplRemoving(this))
            {
                return false;
            }

            INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            if (this.IndexArray != null)
            {
                if (((ArrayDimensionSeabedImpl)this.IndexArray).CanDelete(objectsToDelete))
                {
                    txn.Lock(new object[] { this.Accessor.Host.Admin.ToFacade((IDomainObjectImpl)this.IndexArray) });
                    objectsToDelete.Add((AbstractDOGObject)this.IndexArray);
                }
                else
                {
                    return false;
                }
            }

            if (this.valueArraysCache.TrueForAll(this.GetValueArraysCore, impl => ((ArrayDimensionSeabedImpl)impl).CanDelete(objectsToDelete)))
            {
                this.valueArraysCache.ForEach(this.GetValueArraysCore, obj => 
                {
                    txn.Lock(new object[] { this.Accessor.Host.Admin.ToFacade((IDomainObjectImpl)obj) });
                    objectsToDelete.Add((AbstractDOGObject)obj);
                });
            }
            else
            {
                return false;
            }
            return base.CanDelete(objectsToDelete);
        }

        /// <summary>
        /// Deletes an instance of TabularDataItem.
        /// </summary>
        /// <returns>
        /// True if the TabularDataItem is deleted from the data source, otherwise false.
        /// </returns>
        internal override bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> delObjects = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!this.CanDelete(delObjects))
            {
                return false;
            }

            return base.Delete(delObjects);
        }

        #region IEquatable<TabularDataItem> Members

        /// <summary>
        /// Determines whether the specified <see cref="ITabularDataItem"/> is equal to the 
        /// current <see cref="TabularDataItem"/>.
        /// </summary>
        /// <param name="other">
        /// The <see cref="ITabularDataItem"/> to compare with the current <see 
        /// cref="TabularDataItem"/>.
        /// </param>
        /// <returns>
        /// True if the specified <paramref name="other"/> is equal to the current <see 
        /// cref="TabularDataItem"/>, otherwise false.
        /// </returns>
        bool System.IEquatable<IImplTabularDataItem>.Equals(IImplTabularDataItem other)
        {
            return this.Equals((object)other);
        }

        /// <summary>
        /// Method stub for indexAttribute Get method for core.
        /// </summary>
        /// <returns>Returns member IndexArray.</returns>
        private IImplArrayDimension GetIndexAttributeCore()
        {
            IImplArrayDimension colRefdEntity = null;
            object colRefAttrValue = DBNull.Value;
            var entity = this.GetRootPart(EntityCreateOption.DoNotCreate);
            if (entity != null)
            {
                colRefAttrValue = entity.Get(dh17u8.mf5ztghr("", 22365));
            }

            if (colRefAttrValue != DBNull.Value)
            {
                ISelectQuery query = null;
                query = GetStarfishQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (colRefdEntity == null)
                {
                    colRefdEntity = this.QueryEntity<IImplArrayDimension>((ISimpleTableReference)query.TableReference, query, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(colRefAttrValue, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227))));
                }
            }

            base.SubscribeToObjectDeleted((IDomainObjectImpl)colRefdEntity, (INuIdentifiable)this, IndexArray_ObjectDeleted);
            return colRefdEntity;
        }

        /// <summary>
        /// The cached root part by name to attribute property pairs map.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;

        /// <summary>
        /// Gets the root part by name to attribute property pairs map.
        /// </summary>
        /// <returns>A dictionary of root part by name to attribute property pairs map.
        /// </returns>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (partToAttributePropertyPairsMap == null)
            {
                partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                Dictionary<string, IList<string>> rootTuple = new Dictionary<string, IList<string>>(11);
                rootTuple.Add(dh17u8.mf5ztghr("", 1541), new[] { dh17u8.mf5ztghr("", 1541) });
                rootTuple.Add(dh17u8.mf5ztghr("", 50336), new[] { dh17u8.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938) });
                rootTuple.Add(dh17u8.mf5ztghr("", 64642), new[] { dh17u8.mf5ztghr("", 25802) });
                rootTuple.Add(dh17u8.mf5ztghr("", 47889), new[] { dh17u8.mf5ztghr("", 37841) });
                rootTuple.Add(dh17u8.mf5ztghr("", 19869), new[] { dh17u8.mf5ztghr("", 62186) });
                rootTuple.Add(dh17u8.mf5ztghr("", 52606), new[] { dh17u8.mf5ztghr("", 52606) });
                rootTuple.Add(dh17u8.mf5ztghr("", 3206), new[] { dh17u8.mf5ztghr("", 51756) });
                rootTuple.Add(dh17u8.mf5ztghr("", 60636), new[] { dh17u8.mf5ztghr("", 60636) });
                rootTuple.Add(dh17u8.mf5ztghr("", 9683), new[] { dh17u8.mf5ztghr("", 9683) });
                rootTuple.Add(dh17u8.mf5ztghr("", 22365), new[] { dh17u8.mf5ztghr("", 46859) });
                rootTuple.Add(dh17u8.mf5ztghr("", 16274), new[] { dh17u8.mf5ztghr("", 19297) });
                partToAttributePropertyPairsMap.Add(string.Empty, rootTuple);
            }

            return partToAttributePropertyPairsMap;
        }

        /// <summary>
        /// Method stub for valueArrays Get method for core.
        /// </summary>
        /// <returns>Returns member ValueArrays.</returns>
        private DomainObjectCollection<IImplArrayDimension> GetValueArraysCore()
        {
            DomainObjectCollection<IImplArrayDimension> colRefdEntity;
            var entity = this.GetRootPart(EntityCreateOption.DoNotCreate);
            object rootId = DBNull.Value;
            if (entity != null)
            {
                rootId = entity.GetInt(dh17u8.mf5ztghr("", 1541));
            }

            if (DBNull.Value == rootId)
            {
                colRefdEntity = null;
            }
            else
            {
                ISelectQuery query = GetStarfishQuery_3(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                bool lidIsNew = !entity.IsNew;
                colRefdEntity = this.QueryEntities<IImplArrayDimension>((ISimpleTableReference)query.TableReference, query, lidIsNew, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)rootId, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227))));
                colRefdEntity.CacheState = CollectionCacheState.Completed;
            }

            base.SubscribeToObjectDeleted<IImplArrayDimension>(colRefdEntity, this, ValueArrays_ObjectDeleted);
            return colRefdEntity;
        }

        /// <summary>
        /// The query cache for the select query to fetch the IndexArray.
        /// </summary>
        private static ISelectQuery indexArrayQuery;

        /// <summary>
        /// The model for which the query cache is valid.
        /// </summary>
        private static IModel queryModel;

        /// <summary>
        /// Method stub for a InitStarfishQuery.
        /// </summary>
        /// <param name="model">The Starfish GOM.</param>
        /// <param name="queryFactory">The StarfishFactory.</param>
        /// <returns>The SelectQuery.</returns>
        private static ISelectQuery GetStarfishQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (indexArrayQuery == null || !ReferenceEquals(model, queryModel))
            {
                IEntityDefinition entityDefinition = model.GetEntity(dh17u8.mf5ztghr("", 46000));
                ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("", 34803));
                IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 6752)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableReference));
                indexArrayQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)));
                queryModel = model;
            }

            return indexArrayQuery;
        }

        /// <summary>
        /// The query cache for the select query to fetch the collection.
        /// </summary>
        private static ISelectQuery valueArraysQuery;

        /// <summary>
        /// Method stub for a InitStarfishQuery.
        /// </summary>
        /// <param name="model">The Starfish GOM.</param>
        /// <param name="queryFactory">The StarfishFactory.</param>
        /// <returns>The SelectQuery.</returns>
        private static ISelectQuery GetStarfishQuery_3(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (valueArraysQuery == null || !ReferenceEquals(model, queryModel))
            {
                IEntityDefinition entityDefinition = model.GetEntity(dh17u8.mf5ztghr("", 46000));
                ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, dh17u8.mf5ztghr("", 34803));
                IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 6752)), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableReference));
                valueArraysQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(dh17u8.mf5ztghr("", 6752)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)));
                queryModel = model;
            }

            return valueArraysQuery;
        }

        /// <summary>
        /// Uncache the single reference to IndexArray.
        /// </summary>
        /// <param name="nothing">
        /// The Nothing.
        /// </param>
        internal void UncacheIndexArray(bool nothing)
        {
            this.indexAttributeCache.Uncache();
        }

        /// <summary>
        /// Uncache the collection of ValueArrays.
        /// </summary>
        /// <param name="nothing">
        /// The Nothing.
        /// </param>
        internal void UncacheValueArrays(bool nothing)
        {
            this.valueArraysCache.Uncache();
        }

        /// <summary>
        /// Uncache the collection of ValueArrays when a child is deleted.
        /// </summary>
        /// <param name="sender">
        /// The Sender.
        /// </param>
        /// <param name="eventArgs">
        /// The EventArgs.
        /// </param>
        private void OnValueArraysDeleted(object sender, EventArgs eventArgs)
        {
            var deletedChild = (IDictionaryObjectEx)sender;
            if ((deletedChild.State & PartState.IsDeleted) == PartState.IsDeleted)
            {
                this.UncacheValueArrays(true);
            }
        }

        /// <summary>
        /// Uncache the single reference to IndexArray.
        /// </summary>
        /// <param name="sender">
        /// The Sender.
        /// </param>
        /// <param name="eventArgs">
        /// The EventArgs.
        /// </param>
        private void OnIndexArrayDeleted(object sender, EventArgs eventArgs)
        {
            var deletedChild = (IDictionaryObjectEx)sender;
            if ((deletedChild.State & PartState.IsDeleted) == PartState.IsDeleted)
            {
                this.UncacheIndexArray(true);
            }
        }

        /// <summary>
        /// Method called when the Root Part is uncached.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            this.UncacheIndexArray(false);
            this.UncacheValueArrays(false);
        }
        #endregion

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }

        /// <summary>
        /// Creates an execution plan based on the specified visitor and returns new implementation of 
        /// the current object using the destination data source to put the new object parts into.
        /// </summary>
        /// <param name="visitor">The visitor that describes and executes the cloning rules.</param>
        /// <param name="implVersion">The version that describes and executes the cloning rules.</param>
        /// <param name="cloningContext">The context in which we are cloning.</param>
        /// <param name="destinationDataSource">The destination data source to put the new object parts into</param>
        /// <returns>The new implementation of the current object using the destination data source to put the new object parts into.</returns>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            TabularDataItemSeabedImpl thisVersionTabularDataItem = (TabularDataItemSeabedImpl)implVersion;
            if (thisVersionTabularDataItem == null)
            {
                return null;
            }

            ChasingTechnique chasingTech;
            if (this.IndexArray != null)
            {
                chasingTech = implVersion.GetCloningRule(dh17u8.mf5ztghr("", 46859), cloningContext);
                if (chasingTech == ChasingTechnique.PropagateNew)
                {
                    var src = (ArrayDimensionSeabedImpl)this.IndexArray;
                    thisVersionTabularDataItem.IndexArray = (IImplArrayDimension)visitor.Execute(src, destinationDataSource);
                }

                if (chasingTech == ChasingTechnique.ResolveExisting)
                {
                    var src = (ArrayDimensionSeabedImpl)this.IndexArray;
                    visitor.Resolve(src, destinationDataSource, (IVersionableImpl obj) => thisVersionTabularDataItem.IndexArray = (ArrayDimensionSeabedImpl)obj);
                }

                if (chasingTech == ChasingTechnique.DontChase)
                {
                    thisVersionTabularDataItem.IndexArray = (IImplArrayDimension)null;
                }
            }

            if (this.ValueArrays != null)
            {
                chasingTech = implVersion.GetCloningRule(dh17u8.mf5ztghr("", 23939), cloningContext);
                if (chasingTech == ChasingTechnique.PropagateNew)
                {
                    foreach (ArrayDimensionSeabedImpl relatedDataItem in this.ValueArrays.OrderBy(x => x.Id))
                    {
                        var startObject = visitor.Execute(relatedDataItem, destinationDataSource);
                    }
                }
            }

            if (this.Result != null)
            {
                chasingTech = implVersion.GetCloningRule(dh17u8.mf5ztghr("", 19297), cloningContext);
                if (chasingTech == ChasingTechnique.PropagateNew)
                {
                    var src = (ResultSeabedImpl)this.Result;
                    thisVersionTabularDataItem.Result = (IImplResult)visitor.Execute(src, destinationDataSource);
                }

                if (chasingTech == ChasingTechnique.ResolveExisting)
                {
                    var src = (ResultSeabedImpl)this.Result;
                    visitor.Resolve(src, destinationDataSource, (IVersionableImpl obj) => thisVersionTabularDataItem.Result = (ResultSeabedImpl)obj);
                }

                if (chasingTech == ChasingTechnique.DontChase)
                {
                    thisVersionTabularDataItem.Result = (IImplResult)null;
                }
            }

            return thisVersionTabularDataItem;
        }

        /// <summary>
        /// Creates a new version of this object using the version information provided.
        /// </summary>
        /// <param name="visitor">The new version visitor.</param>
        /// <param name="versionInfo">The new object version information.</param>
        /// <param name="destinationDataSource">The destination data source to put the new object parts into.</param>
        /// <returns>
        /// The new object implementation implementation.
        /// </returns>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            TabularDataItemSeabedImpl newVersion = null;
            var domainObj = ((TabularDataItemAccessor)this.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            newVersion = (TabularDataItemSeabedImpl)(this.Accessor.Host.Admin.ToImpl<IImplTabularDataItem>(domainObj));
            if (this.GetRootPart(EntityCreateOption.DoNotCreate) != null)
            {
                var newRootPart = newVersion.GetRootPart(EntityCreateOption.DoNotCreateAndUseDefaultView);
                newRootPart.Set(dh17u8.mf5ztghr("", 12496), versionInfo);
                newRootPart.Set(dh17u8.mf5ztghr("", 60636), this.GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 60636)));
                newRootPart.Set(dh17u8.mf5ztghr("", 3206), this.GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 3206)));
                newRootPart.Set(dh17u8.mf5ztghr("", 9683), this.GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 9683)));
                newRootPart.Set(dh17u8.mf5ztghr("", 52606), this.GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 52606)));
                newRootPart.Set(dh17u8.mf5ztghr("", 27119), this.GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 27119)));
                newRootPart.Set(dh17u8.mf5ztghr("", 45048), this.GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 45048)));
                newRootPart.Set(dh17u8.mf5ztghr("", 64642), this.GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 64642)));
                newRootPart.Set(dh17u8.mf5ztghr("", 50336), this.GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 50336)));
                newRootPart.Set(dh17u8.mf5ztghr("", 35631), this.GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 35631)));
            }

            return newVersion;
        }

        /// <summary>
        /// Updates the ValueArrays collection cache.
        /// </summary>
        /// <param name="collection">The new collection cache content.</param>
        public virtual void UpdateValueArraysCache(IEnumerable<IImplArrayDimension> collection)
        {
            this.UpdateCollectionCache(this.valueArraysCache, collection, ValueArrays_ObjectDeleted);
        }
    }
}
