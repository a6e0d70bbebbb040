/*
 * Implements a pump catalog record whose values live in one root part of model type
 * PumpCatalogsSeabed. It exposes those values as typed properties and its performance curves as a
 * cached child collection. Getters open the root part without creating it, setters force-create
 * it, and boolean flags are held as integers. Curves are loaded lazily through a select query
 * built once per metamodel and bound to the root part's UID. The curve cache is dropped when this
 * object is uncached or a saved curve is deleted. Deletion checks and queues every cached curve
 * before the base class runs its own check, and versioning copies the root part's attributes into
 * a newly created object.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using JetBrains.Annotations;
    
    
    /// <summary>Generic Pump Catalogs Data</summary>
    [ExcludeFromCodeCoverage()]
    public class GenericPumpCatalogDataSeabedImpl : BaseCatalogPumpDataSeabedImpl, IImplGenericPumpCatalogData
    {
        /// <summary>
        /// Metamodel that the shared curve query was built against; it is compared by reference, so
        /// a different model instance causes a rebuild.
        /// </summary>
        private static IModel _cachedModel_;
        
        /// <summary>
        /// Root-part attribute map shared by all instances; it is built on the first call to
        /// GetPartToAttributePropertyPairsMap and reused afterwards.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> _GetPartToAttributePropertyPairsMap__All3;
        
        /// <summary>
        /// Shared curve select query, reused only while _cachedModel_ still refers to the model
        /// being queried.
        /// </summary>
        private static ISelectQuery _CreatePerformanceCurveHolderQuery_Star2;
        
        /// <summary>
        /// Per-instance cache of the performance curve collection;
        /// CreatePerformanceCurveHolderQuery fills it and ClearChildrenCaches empties it.
        /// </summary>
        private CollectionCache<IImplCurveData> _PerformanceCurveCache = new CollectionCache<IImplCurveData>();
        
        /// <summary>
        /// Wraps an already loaded root part; all setup happens in the base class.
        /// </summary>
        internal GenericPumpCatalogDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : 
                base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }
        
        /// <summary>
        /// Builds the object from name/value pairs rather than an existing root part;
        /// InitNameValuePairs below contributes this class's own pair.
        /// </summary>
        internal GenericPumpCatalogDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : 
                base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }
        
        protected override object[] InitNameValuePairs
        {
            get
            {
                // Appends the pair naming PumpCatalogsSeabed as the RootPart model, the same name
                // RootModelType returns, to whatever pairs the base class supplies.
                return this.CombineInitNameValuePairs(((object[])(base.InitNameValuePairs)), new object[] {
                            @"RootPart",
                            @"PumpCatalogsSeabed"});
            }
        }
        
        /// <summary>Number of Base Stages</summary>
        public int BaseStages
        {
            // Reading uses OpenObject, so a read does not create a missing root part; every setter
            // in this class uses ForceCreate instead, so the first write creates it.
            get
            {
                return this.GetInt(base.GetRootPart(EntityCreateOption.OpenObject), @"BASE_STAGES");
            }
            set
            {
                this.PutInt(base.GetRootPart(EntityCreateOption.ForceCreate), @"BASE_STAGES", value);
            }
        }
        
        /// <summary>Design Production Rate</summary>
        [UnitMeasurementAttribute(@"Liquid_Flowrate")]
        public double DesignProductionRate
        {
            get
            {
                return this.GetDouble(base.GetRootPart(EntityCreateOption.OpenObject), @"FLOW_CAP");
            }
            set
            {
                this.PutDouble(base.GetRootPart(EntityCreateOption.ForceCreate), @"FLOW_CAP", value);
            }
        }
        
        /// <summary>Gas Separator Efficiency</summary>
        [UnitMeasurementAttribute(@"Efficiency")]
        public double GasSeparatorEfficiency
        {
            get
            {
                return this.GetDouble(base.GetRootPart(EntityCreateOption.OpenObject), @"GSEP_EFFICIENCY");
            }
            set
            {
                this.PutDouble(base.GetRootPart(EntityCreateOption.ForceCreate), @"GSEP_EFFICIENCY", value);
            }
        }
        
        /// <summary>Has a Gas Separator</summary>
        public bool HasGasSeparator
        {
            get
            {
                // The flag is stored as an integer: any nonzero value reads as true, so 1, 2 or -1
                // all give true and only 0 gives false.
                int value = this.GetInt(base.GetRootPart(EntityCreateOption.OpenObject), @"GSEP");
                bool convertedValue = default(bool);
                if ((value != 0))
                {
                    convertedValue = true;
                }
                return convertedValue;
            }
            set
            {
                // Only 0 or 1 is written back, so a stored 2 that reads as true becomes 1 after a
                // read-and-write round trip.
                int convertedValue = 0;
                if (value)
                {
                    convertedValue = 1;
                }
                this.PutInt(base.GetRootPart(EntityCreateOption.ForceCreate), @"GSEP", convertedValue);
            }
        }
        
        /// <summary>Head Factor</summary>
        public double HeadFactor
        {
            get
            {
                return this.GetDouble(base.GetRootPart(EntityCreateOption.OpenObject), @"HEAD_FACTOR");
            }
            set
            {
                this.PutDouble(base.GetRootPart(EntityCreateOption.ForceCreate), @"HEAD_FACTOR", value);
            }
        }
        
        public override Type InterfaceType
        {
            get
            {
                // Lets the base class and the accessors identify this implementation by the
                // interface it serves.
                return typeof(IImplGenericPumpCatalogData);
            }
        }
        
        /// <summary>Maximum Flow Rate</summary>
        [UnitMeasurementAttribute(@"Liquid_Flowrate")]
        public double MaxFlowRate
        {
            get
            {
                return this.GetDouble(base.GetRootPart(EntityCreateOption.OpenObject), @"MAX_FLOW_CAP");
            }
            set
            {
                this.PutDouble(base.GetRootPart(EntityCreateOption.ForceCreate), @"MAX_FLOW_CAP", value);
            }
        }
        
        /// <summary>Minimum Flow Rate</summary>
        [UnitMeasurementAttribute(@"Liquid_Flowrate")]
        public double MinFlowRate
        {
            get
            {
                return this.GetDouble(base.GetRootPart(EntityCreateOption.OpenObject), @"MIN_FLOW_CAP");
            }
            set
            {
                this.PutDouble(base.GetRootPart(EntityCreateOption.ForceCreate), @"MIN_FLOW_CAP", value);
            }
        }
        
        /// <summary>Number of Stages</summary>
        public int NumberStages
        {
            get
            {
                return this.GetInt(base.GetRootPart(EntityCreateOption.OpenObject), @"NUMBER_STAGES");
            }
            set
            {
                this.PutInt(base.GetRootPart(EntityCreateOption.ForceCreate), @"NUMBER_STAGES", value);
            }
        }
        
        /// <summary>Performance Curve</summary>
        [CachedAttribute()]
        public IDomainObjectCollection<IImplCurveData> PerformanceCurve
        {
            get
            {
                // The query method is passed as a delegate rather than as a loaded collection; the
                // cache decides when to invoke it.
                return _PerformanceCurveCache.Get(this.CreatePerformanceCurveHolderQuery);
            }
        }
        
        public override IDataModelType RootModelType
        {
            get
            {
                // A new model type object is built on each read, using the same model name as the
                // RootPart pair in InitNameValuePairs.
                return new StringDataModelType(@"PumpCatalogsSeabed");
            }
        }
        
        /// <summary>Use Viscosity Correction</summary>
        public bool UseViscosityCorrection
        {
            get
            {
                // Uses the same 0-or-nonzero integer encoding as HasGasSeparator.
                int value = this.GetInt(base.GetRootPart(EntityCreateOption.OpenObject), @"VISCOSITY_CORRECTION");
                bool convertedValue = default(bool);
                if ((value != 0))
                {
                    convertedValue = true;
                }
                return convertedValue;
            }
            set
            {
                int convertedValue = 0;
                if (value)
                {
                    convertedValue = 1;
                }
                this.PutInt(base.GetRootPart(EntityCreateOption.ForceCreate), @"VISCOSITY_CORRECTION", convertedValue);
            }
        }
        
        /// <summary>
        /// Static, so one delegate serves every subscription. The catalog instance is taken from
        /// e.TargetObject, and the deleted object is passed on as the sender, which
        /// ClearChildrenCachesEventHandler casts to a dictionary object.
        /// </summary>
        private static void DeletedEventHandler([UsedImplicitlyAttribute()] object sender, [UsedImplicitlyAttribute()] ObjectDeletedDispatchedEventArgs e)
        {
            ((GenericPumpCatalogDataSeabedImpl)(e.TargetObject)).ClearChildrenCachesEventHandler(e.DeletedObject, null);
        }

        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            // The accessor gets the first chance to veto removal; if it refuses, no curve is
            // inspected or locked.
            if ((!((GenericPumpCatalogDataSeabedImplAccessor)(base.GetImplAccessor<IImplGenericPumpCatalogData>(base.DataSource))).Internal_OnImplRemoving(this)))
            {
                return false;
            }
            // The transaction is fetched once, before the loop, so every curve lock below is taken
            // in the same current transaction.
            INuTransaction currentTransaction = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            // Checking and queueing are separate passes, so all curves must pass before any is
            // queued. A single refusing curve therefore returns false with nothing added to
            // objectsToDelete by this method.
            if (_PerformanceCurveCache.TrueForAll(this.CreatePerformanceCurveHolderQuery, ((System.Predicate<IImplCurveData>)((IImplCurveData impl) => ((CurveDataSeabedImpl)(impl)).CanDelete(objectsToDelete)))))
            {
                _PerformanceCurveCache.ForEach(this.CreatePerformanceCurveHolderQuery, ((System.Action<IImplCurveData>)((IImplCurveData obj) => {
                    // Locks the facade that wraps the curve, not the implementation object, then
                    // queues the implementation for deletion.
                    currentTransaction.Lock(new object[] {
                                this.Accessor.Host.Admin.ToFacade(((IDomainObjectImpl)(obj)))});
                    objectsToDelete.Add(((AbstractDOGObject)(obj)));
                })));
            }
            else
            {
                return false;
            }
            // Runs only after the curves are queued, so the base check sees them already in
            // objectsToDelete.
            return base.CanDelete(objectsToDelete);
        }
        
        internal override bool Delete()
        {
            // CanDelete fills this collection with the dependent curves; base.Delete receives the
            // whole set, and if any check returns false nothing is passed to it.
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if ((!this.CanDelete(objectsToDelete)))
            {
                return false;
            }
            return base.Delete(objectsToDelete);
        }
        
        bool IEquatable<IImplGenericPumpCatalogData>.Equals(IImplGenericPumpCatalogData other)
        {
            // Delegates to object equality, so typed and untyped comparisons give the same answer.
            return this.Equals(((object)(other)));
        }
        
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // One-time lazy build; because the field is static, the first instance to ask fills
            // the map for all instances.
            if (((_GetPartToAttributePropertyPairsMap__All3 == null)))
            {
                _GetPartToAttributePropertyPairsMap__All3 = new Dictionary<string, IDictionary<string, IList<string>>>();
                // A capacity of 19 matches the number of entries added below.
                Dictionary<string, IList<string>> attributeToRootPartPropertyNamesMap1 = new Dictionary<string, IList<string>>(19);
                attributeToRootPartPropertyNamesMap1.Add(@"FLOW_CAP", new string[] {
                                @"FLOW_CAP"});
                attributeToRootPartPropertyNamesMap1.Add(@"MAX_FLOW_CAP", new string[] {
                                @"MAX_FLOW_CAP"});
                attributeToRootPartPropertyNamesMap1.Add(@"MIN_FLOW_CAP", new string[] {
                                @"MIN_FLOW_CAP"});
                attributeToRootPartPropertyNamesMap1.Add(@"NUMBER_STAGES", new string[] {
                                @"NUMBER_STAGES"});
                attributeToRootPartPropertyNamesMap1.Add(@"VISCOSITY_CORRECTION", new string[] {
                                @"VISCOSITY_CORRECTION"});
                attributeToRootPartPropertyNamesMap1.Add(@"GSEP_EFFICIENCY", new string[] {
                                @"GSEP_EFFICIENCY"});
                attributeToRootPartPropertyNamesMap1.Add(@"GSEP", new string[] {
                                @"GSEP"});
                attributeToRootPartPropertyNamesMap1.Add(@"BASE_STAGES", new string[] {
                                @"BASE_STAGES"});
                attributeToRootPartPropertyNamesMap1.Add(@"HEAD_FACTOR", new string[] {
                                @"HEAD_FACTOR"});
                attributeToRootPartPropertyNamesMap1.Add(@"METADATA_ID", new string[] {
                                @"METADATA_ID"});
                attributeToRootPartPropertyNamesMap1.Add(@"IS_BASELINED", new string[] {
                                @"IS_BASELINED"});
                attributeToRootPartPropertyNamesMap1.Add(@"DESCRIPTION", new string[] {
                                @"DESCRIPTION"});
                attributeToRootPartPropertyNamesMap1.Add(@"DISPLAY_NAME", new string[] {
                                @"DISPLAY_NAME"});
                attributeToRootPartPropertyNamesMap1.Add(@"MODIFIED_DATE", new string[] {
                                @"MODIFIED_DATE"});
                attributeToRootPartPropertyNamesMap1.Add(@"UID", new string[] {
                                @"UID"});
                // Most attributes map to a property of the same name; EAttributes, MMFactor_ID and
                // PARENT_ID are the exceptions, mapping to Attributes, MMFactorID and ParentID.
                attributeToRootPartPropertyNamesMap1.Add(@"EAttributes", new string[] {
                                @"Attributes"});
                attributeToRootPartPropertyNamesMap1.Add(@"PROJECT_ID", new string[] {
                                @"PROJECT_ID"});
                attributeToRootPartPropertyNamesMap1.Add(@"MMFactor_ID", new string[] {
                                @"MMFactorID"});
                attributeToRootPartPropertyNamesMap1.Add(@"PARENT_ID", new string[] {
                                @"ParentID"});
                // The empty-string key holds the root-part map, the only part entry this class
                // adds.
                _GetPartToAttributePropertyPairsMap__All3.Add(string.Empty, attributeToRootPartPropertyNamesMap1);
            }
            return _GetPartToAttributePropertyPairsMap__All3;
        }
        
        private DomainObjectCollection<IImplCurveData> CreatePerformanceCurveHolderQuery()
        {
            DomainObjectCollection<IImplCurveData> cacheableCollection;
            // OpenObject avoids creating a root part just to query for its children.
            IDictionaryObjectEx rootPart = base.GetRootPart(EntityCreateOption.OpenObject);
            // DBNull marks the absence of a key: it stays in place when there is no root part, and
            // then no query runs and a null collection is returned.
            object rightOperand = DBNull.Value;
            if ((rootPart != null))
            {
                rightOperand = rootPart.GetInt(@"UID");
            }
            if ((DBNull.Value == rightOperand))
            {
                cacheableCollection = default(DomainObjectCollection<IImplCurveData>);
            }
            else
            {
                // The query shape is shared across instances, and only the integer bound to
                // foreignKey2 changes per call. For example, a root part UID of 42 is bound as the
                // value 42.
                ISelectQuery selectQuery = _CreateRelEntityQuery_CacheModel_(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                // A root part that reports IsNew is queried with child types excluded; any other
                // root part includes them.
                bool shouldIncludeChildTypes = !rootPart.IsNew;
                cacheableCollection = this.QueryEntities<IImplCurveData>(((ISimpleTableReference)(selectQuery.TableReference)), selectQuery, shouldIncludeChildTypes, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(((int)(rightOperand)), QueryDataTypes.INTEGER, @"foreignKey2")));
                // Marks the loaded collection as cacheable so the curve cache may keep it.
                cacheableCollection.CacheState = CollectionCacheState.Cacheable;
            }
            // DeletedEventHandler is subscribed on both branches, including when the collection is
            // null because there is no root part.
            base.SubscribeToObjectDeleted(cacheableCollection, this, DeletedEventHandler);
            return cacheableCollection;
        }
        
        protected override void OnUncache()
        {
            // The base state is uncached first, then the child curve cache is dropped as well.
            base.OnUncache();
            this.ClearChildrenCaches(false);
        }
        
        private static ISelectQuery _CreateRelEntityQuery_CacheModel_(IModel model, IStructuredQueryFactory starfishQueryFactory)
        {
            // The stored query is reused only if it exists and was built for this very model
            // instance; any other model rebuilds it and replaces both static fields.
            if (((_CreatePerformanceCurveHolderQuery_Star2 != null) 
                        && ((object)(model) == (object)(_cachedModel_))))
            {
                return _CreatePerformanceCurveHolderQuery_Star2;
            }
            // The query targets the Curve entity under the table alias root.
            IEntityDefinition entity = model.GetEntity(@"Curve");
            ISimpleTableReference tableRef = starfishQueryFactory.CreateSimpleTableReference(entity, @"root");
            // The select list is built from Curve attributes bound to the root alias.
            IAttributeExpression selectClause = starfishQueryFactory.CreateAttributeExpression(false, false, starfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"METADATA_ID"), tableRef), starfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"MODIFIED_DATE"), tableRef), starfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"UID"), tableRef), starfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"UID"), tableRef));
            // The filter compares a Curve attribute with parameter index 0, typed INTEGER and
            // named foreignKey2, which CreatePerformanceCurveHolderQuery fills with the root part
            // UID; no ordering is specified.
            _CreatePerformanceCurveHolderQuery_Star2 = starfishQueryFactory.CreateSelectQuery(selectClause, tableRef, starfishQueryFactory.CreateBinaryPredicate(starfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"MODIFIED_DATE"), tableRef), PredicateOperator.EQUAL_TO, starfishQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"foreignKey2", 0)), ((IOrderSpecification[])(null)));
            // The model is recorded right after the query is stored, so the reference check above
            // sees the pair updated together.
            _cachedModel_ = model;
            return _CreatePerformanceCurveHolderQuery_Star2;
        }
        
        private void ClearChildrenCachesEventHandler(object sender, System.EventArgs e)
        {
            IDictionaryObjectEx part = ((IDictionaryObjectEx)(sender));
            // This is a bit test, so the cache is cleared whenever the Saved flag is set, even if
            // other state flags are set alongside it.
            if (((part.State & DictionaryObjectState.Saved) 
                        == DictionaryObjectState.Saved))
            {
                this.ClearChildrenCaches(true);
            }
        }
        
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // No named subparts are accepted; every value this class maps lives in the root part.
            return false;
        }
        
        internal void ClearChildrenCaches(bool shouldClearChildrenCaches)
        {
            // The flag argument is not consulted: OnUncache passes false and the delete handler
            // passes true, and both drop the whole curve cache.
            _PerformanceCurveCache.Uncache();
        }
        
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            // A null implVersion returns null with nothing visited; because the cast is explicit,
            // a non-null implVersion of another type throws InvalidCastException instead.
            GenericPumpCatalogDataSeabedImpl implCopy = ((GenericPumpCatalogDataSeabedImpl)(implVersion));
            if ((implCopy == null))
            {
                return null;
            }
            if ((this.PerformanceCurve != null))
            {
                // The rule is looked up on implVersion for the PerformanceCurve field, and only
                // ChasingTechnique.None leads to the curves being visited here.
                ChasingTechnique cloningRule = implVersion.GetCloningRule.Invoke(@"PerformanceCurve", cloningContext);
                if ((cloningRule == ChasingTechnique.None))
                {
                    // Sorting by Id makes the visit order independent of cache order; curves with
                    // Ids 7, 3 and 5 are visited as 3, 5, 7.
                    System.Collections.Generic.IEnumerator<IImplCurveData> e = System.Linq.Enumerable.OrderBy(this.PerformanceCurve, ((System.Func<IImplCurveData, int>)(x => x.Id))).GetEnumerator();
                    while (e.MoveNext())
                    {
                        CurveDataSeabedImpl curve = ((CurveDataSeabedImpl)(e.Current));
                        // Each curve goes to the visitor together with the destination data
                        // source.
                        IVersionableImpl version = visitor.Execute(curve, destinationDataSource);
                    }
                }
            }
            // The copy is returned as it was received; this method does not write to its fields.
            return implCopy;
        }
        
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            GenericPumpCatalogDataSeabedImpl genericPumpCatalogDataSeabedImplCopy = null;
            // Creates a new facade in the destination data source through the facade accessor,
            // with no init pairs, then unwraps it to this implementation type.
            IDomainObject domainObjectCopy = ((GenericPumpCatalogDataAccessor)(base.Accessor.Host.Admin.GetFacadeAccessor(this))).Create(destinationDataSource, new object[0], true);
            genericPumpCatalogDataSeabedImplCopy = ((GenericPumpCatalogDataSeabedImpl)(base.Accessor.Host.Admin.ToImpl<IImplGenericPumpCatalogData>(domainObjectCopy)));
            // Without an existing root part, the new object is returned with nothing copied and no
            // root part forced into existence.
            if ((base.GetRootPart(EntityCreateOption.OpenObject) != null))
            {
                // ForceCreate ensures the copy has a root part to write into.
                IDictionaryObjectEx rootPartCopy = genericPumpCatalogDataSeabedImplCopy.GetRootPart(EntityCreateOption.ForceCreate);
                // versionInfo is written under Description before the attribute copies below.
                rootPartCopy.Set(@"Description", versionInfo);
                // Values are copied raw through Get and Set rather than the typed properties, so
                // integer flags are copied as stored, not normalised to 0 or 1.
                rootPartCopy.Set(@"BASE_STAGES", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"BASE_STAGES"));
                rootPartCopy.Set(@"FLOW_CAP", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"FLOW_CAP"));
                rootPartCopy.Set(@"GSEP_EFFICIENCY", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"GSEP_EFFICIENCY"));
                rootPartCopy.Set(@"GSEP", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"GSEP"));
                rootPartCopy.Set(@"HEAD_FACTOR", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"HEAD_FACTOR"));
                rootPartCopy.Set(@"MAX_FLOW_CAP", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"MAX_FLOW_CAP"));
                rootPartCopy.Set(@"MIN_FLOW_CAP", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"MIN_FLOW_CAP"));
                rootPartCopy.Set(@"NUMBER_STAGES", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"NUMBER_STAGES"));
                rootPartCopy.Set(@"VISCOSITY_CORRECTION", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"VISCOSITY_CORRECTION"));
                rootPartCopy.Set(@"DESCRIPTION", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"DESCRIPTION"));
                // UID, MMFactor_ID and PARENT_ID from the attribute map are not in this list, and
                // this method copies no performance curves.
                rootPartCopy.Set(@"METADATA_ID", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"METADATA_ID"));
                rootPartCopy.Set(@"IS_BASELINED", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"IS_BASELINED"));
                rootPartCopy.Set(@"DISPLAY_NAME", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"DISPLAY_NAME"));
                rootPartCopy.Set(@"MODIFIED_DATE", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"MODIFIED_DATE"));
                rootPartCopy.Set(@"CREATED_DATE", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"CREATED_DATE"));
                rootPartCopy.Set(@"CREATED_BY", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"CREATED_BY"));
                rootPartCopy.Set(@"PROJECT_ID", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"PROJECT_ID"));
                rootPartCopy.Set(@"EAttributes", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"EAttributes"));
                rootPartCopy.Set(@"MODIFIED_BY", base.GetRootPart(EntityCreateOption.OpenObject).Get(@"MODIFIED_BY"));
            }
            return genericPumpCatalogDataSeabedImplCopy;
        }
        
        public virtual void UpdatePerformanceCurveCache(IEnumerable<IImplCurveData> collection)
        {
            // Feeds a caller-supplied collection into the curve cache through the base helper,
            // with the same DeletedEventHandler the query path subscribes.
            base.UpdateCollectionCache<IImplCurveData>(_PerformanceCurveCache, collection, DeletedEventHandler);
        }
    }
}
