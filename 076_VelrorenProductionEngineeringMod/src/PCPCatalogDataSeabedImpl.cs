/*
 * Implements a catalog record whose root part is keyed by "DataSetId" and which exposes a lazily
 * loaded PerformanceCurve collection of curve objects. The collection is filled by
 * QueryPerformanceCurve, which reads CURVE_CATALOG_SEABED_ID from the root part and runs a select
 * query that is stored statically and reused while the model stays the same. The collection is
 * subscribed to deletion events so that a deleted curve part clears the cache. Delete calls
 * CanDelete, which locks every curve and adds it to the deletion set before the base check runs.
 * MakeNewVersion copies catalog IDs into a new record, and ExecuteOnDomainObjectFields hands each
 * curve to the visitor in Id order when the cloning rule is Clone.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.StandardDomain;
    
    
    [ExcludeFromCodeCoverage()]
    public class PCPCatalogDataSeabedImpl : BaseCatalogPumpDataSeabedImpl, IImplPCPCatalogData
    {
        
        /// <summary>
        /// Per-instance cache of the curve collection; the first Get runs QueryPerformanceCurve,
        /// and UncachePerformanceCurve empties the cache so the next read queries again.
        /// </summary>
        private CollectionCache<IImplCurveData> m_PerformanceCurve = new CollectionCache<IImplCurveData>();
        
        /// <summary>
        /// Model that m_PerformanceCurveQuery was built against; it is static, so it is shared by
        /// every instance and compared by reference.
        /// </summary>
        private static IModel m_cachedStandardDomainModel;
        
        /// <summary>
        /// Static map shared by all instances; GetPartToAttributePropertyPairsMap builds it on its
        /// first call.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> m_PartToAttributePropertyNamesMap;
        
        /// <summary>
        /// Static select query built by GetPerformanceCurveQuery and reused while the model
        /// reference is unchanged.
        /// </summary>
        private static ISelectQuery m_PerformanceCurveQuery;
        
        internal PCPCatalogDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : 
                base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }
        
        internal PCPCatalogDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : 
                base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }
        
        protected override object[] InitNameValuePairs
        {
            get
            {
                // Adds "DescriptorId" and "DataSetId" to the name list that the base class already
                // supplies.
                return this.CombineInitNameValuePairs(((object[])(base.InitNameValuePairs)), new object[] {
                            "DescriptorId",
                            "DataSetId"});
            }
        }
        
        public override System.Type InterfaceType
        {
            get
            {
                return typeof(IImplPCPCatalogData);
            }
        }
        
        [CachedAttribute()]
        public IDomainObjectCollection<IImplCurveData> PerformanceCurve
        {
            [global::System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // Passes the query method as a delegate, so the query runs only when the cache is
                // empty; the result is null when the root part has no curve ID.
                return this.m_PerformanceCurve.Get(this.QueryPerformanceCurve);
            }
        }
        
        public override IDataModelType RootModelType
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get
            {
                // Builds a new instance on every read rather than holding one.
                return new StringDataModelType("DataSetId");
            }
        }
        
        /// <summary>
        /// Static so a single delegate can serve every instance; the target is recovered from the
        /// event args, and the deleted object is passed on as the sender that UncachePartCatchAll
        /// inspects.
        /// </summary>
        private static void PerformanceCurve_ObjectDeletedHandler(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((PCPCatalogDataSeabedImpl)(e.TargetObject)).UncachePartCatchAll(e.DeletedObject, null);
        }
        
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            // The accessor's veto is checked before any curve is locked or added.
            if (((PCPCatalogDataSeabedImplAccessor)(this.GetImplAccessor<IImplPCPCatalogData>(this.DataSource))).CanDelete(this) == false)
            {
                return false;
            }
            INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            // Every curve must agree to deletion, and a single refusal stops the whole delete;
            // each curve's own CanDelete receives the same set, so it can add its own dependents.
            if ((this.m_PerformanceCurve.TrueForAll(this.QueryPerformanceCurve, impl => ((CurveDataSeabedImpl)(impl)).CanDelete(objectsToDelete))) == true)
            {
                this.m_PerformanceCurve.ForEach(this.QueryPerformanceCurve, obj =>
                {
                        // Locks the facade of each curve in the current transaction before adding
                        // the curve to the set that will be deleted.
                        txn.Lock(new object[] { this.Accessor.Host.Admin.ToFacade(obj) });
                        objectsToDelete.Add(((AbstractDOGObject)(obj)));
                });
            }
            else
            {
                return false;
            }
            // The base check runs last, after the curves have been added to objectsToDelete.
            return base.CanDelete(objectsToDelete);
        }
        
        internal override bool Delete()
        {
            // Starts with an empty set; CanDelete fills it, and the same set is passed to
            // base.Delete.
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (this.CanDelete(objectsToDelete) == false)
            {
                return false;
            }
            return base.Delete(objectsToDelete);
        }
        
        bool IEquatable<IImplPCPCatalogData>.Equals(IImplPCPCatalogData other)
        {
            // Uses the object-level Equals, so typed and untyped comparison give the same answer.
            return this.Equals(((object)(other)));
        }
        
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if ((m_PartToAttributePropertyNamesMap == null))
            {
                // Built only on the first call and shared by every instance afterwards.
                m_PartToAttributePropertyNamesMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                Dictionary<string, IList<string>> baseParts = new Dictionary<string, IList<string>>(10);
                baseParts.Add("CATALOG_RESERVOIRFLUID_ID", new string[] {
                            "CATALOG_RESERVOIRFLUID_ID"});
                baseParts.Add("CATALOG_COMPLETION_ID", new string[] {
                            "CATALOG_COMPLETION_ID"});
                baseParts.Add("CATALOG_INTAKE_ID", new string[] {
                            "CATALOG_INTAKE_ID"});
                baseParts.Add("CATALOG_MOTOR_ID", new string[] {
                            "CATALOG_MOTOR_ID"});
                baseParts.Add("CATALOG_PUMP_ID", new string[] {
                            "CATALOG_PUMP_ID"});
                baseParts.Add("CURVE_CATALOG_SEABED_ID", new string[] {
                            "CURVE_CATALOG_SEABED_ID"});
                // The four WS part keys all map to the same property, CATALOG_WS_BEM_ID.
                baseParts.Add("CATALOG_WS_PUMP_ID", new string[] {
                            "CATALOG_WS_BEM_ID"});
                baseParts.Add("CATALOG_WS_GEARBOX_ID", new string[] {
                            "CATALOG_WS_BEM_ID"});
                baseParts.Add("CATALOG_WS_TUBUCECOMP_ID", new string[] {
                            "CATALOG_WS_BEM_ID"});
                baseParts.Add("CATALOG_WS_POWERSOURCE_ID", new string[] {
                            "CATALOG_WS_BEM_ID"});
                // All entries sit under the empty-string key.
                m_PartToAttributePropertyNamesMap.Add(string.Empty, baseParts);
            }
            return m_PartToAttributePropertyNamesMap;
        }
        
        private DomainObjectCollection<IImplCurveData> QueryPerformanceCurve()
        {
            DomainObjectCollection<IImplCurveData> domainCollection;
            IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.CreateIfNew);
            // Stays DBNull when there is no root part, which sends control into the null branch
            // below.
            object partId = DBNull.Value;
            if ((rootPart != null))
            {
                partId = rootPart.GetInt("CURVE_CATALOG_SEABED_ID");
            }
            // Also catches a DBNull read from the root part.
            if ((DBNull.Value.Equals(partId) == true))
            {
                // A null collection is still passed to SubscribeToObjectDeleted below and returned
                // to the cache.
                domainCollection = null;
            }
            else
            {
                ISelectQuery performanceCurveQuery = GetPerformanceCurveQuery(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                // A database query is forced only when the root part has already been persisted.
                bool forceDatabaseQuery = (rootPart.IsNew == false);
                // Binds the curve ID to parameter 0 of the shared query; for example, an ID of 42
                // selects the CURVE_CATALOG_SEABED rows whose OBJ_ID equals 42.
                domainCollection = this.QueryEntities<IImplCurveData>(((ISimpleTableReference)(((IQuery)(performanceCurveQuery)).TableReference)), performanceCurveQuery, forceDatabaseQuery, new IValueOperand[] {
                                AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(((int)(partId)), QueryDataTypes.INTEGER, "PCPCatalogDataSeabedImpl_cs_1"))});
                // Marks the loaded collection as initialized.
                domainCollection.CacheState = CollectionCacheState.CacheInitialized;
            }
            this.SubscribeToObjectDeleted(domainCollection, this, new ObjectDeletedDispatchedHandler(PerformanceCurve_ObjectDeletedHandler));
            return domainCollection;
        }
        
        protected override void OnUncache()
        {
            // Base state is cleared first, then the curve cache.
            base.OnUncache();
            this.UncachePerformanceCurve(false);
        }
        
        private static ISelectQuery GetPerformanceCurveQuery(IModel standardDomainModel, IStructuredQueryFactory sqf)
        {
            // Reuse depends on reference equality with the stored model; any other model rebuilds
            // the query and replaces both static fields.
            if (((m_PerformanceCurveQuery != null) 
                        && (standardDomainModel == m_cachedStandardDomainModel)))
            {
                return m_PerformanceCurveQuery;
            }
            IEntityDefinition curveDataCatalogSeabed = standardDomainModel.GetEntity("CurveDataCatalogSeabed");
            ISimpleTableReference tableReference1 = sqf.CreateSimpleTableReference(curveDataCatalogSeabed, "CURVE_CATALOG_SEABED");
            // Selects LaidId, ID, OBJ_ID and CURVE_CATALOG_SEABED_ID from the curve table.
            IAttributeExpression attribute1 = sqf.CreateAttributeExpression(false, false, sqf.CreateAttributeOperand(curveDataCatalogSeabed.GetAttribute("LaidId"), tableReference1), sqf.CreateAttributeOperand(curveDataCatalogSeabed.GetAttribute("ID"), tableReference1), sqf.CreateAttributeOperand(curveDataCatalogSeabed.GetAttribute("OBJ_ID"), tableReference1), sqf.CreateAttributeOperand(curveDataCatalogSeabed.GetAttribute("CURVE_CATALOG_SEABED_ID"), tableReference1));
            // The filter is OBJ_ID equal to integer parameter 0, which QueryPerformanceCurve fills
            // with the root part's curve ID.
            m_PerformanceCurveQuery = sqf.CreateSelectQuery(attribute1, tableReference1, sqf.CreateBinaryPredicate(sqf.CreateAttributeOperand(curveDataCatalogSeabed.GetAttribute("OBJ_ID"), tableReference1), PredicateOperator.EQUAL_TO, sqf.CreateParameterOperand(0, QueryDataTypes.INTEGER, "PCPCatalogDataSeabedImpl_cs_1", 0)), null);
            m_cachedStandardDomainModel = standardDomainModel;
            return m_PerformanceCurveQuery;
        }
        
        private void UncachePartCatchAll(object sender, EventArgs e)
        {
            IDictionaryObjectEx partSender = ((IDictionaryObjectEx)(sender));
            // Only a sender that carries the Deleted flag clears the cache; parts in other states
            // leave it intact.
            if ((partSender.State.HasFlag(PartState.Deleted) == true))
            {
                this.UncachePerformanceCurve(true);
            }
        }
        
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Always refuses, so no part can be replaced by name on this type.
            return false;
        }
        
        internal void UncachePerformanceCurve(bool ignorePendingState)
        {
            // Clears the cache so that the next PerformanceCurve read runs the query again.
            this.m_PerformanceCurve.Uncache();
        }
        
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            PCPCatalogDataSeabedImpl thisVersionableImpl = ((PCPCatalogDataSeabedImpl)(implVersion));
            if ((thisVersionableImpl == null))
            {
                // Returns null when there is no target version.
                return null;
            }
            // Reading PerformanceCurve can itself run the query if the cache is empty.
            if ((this.PerformanceCurve != null))
            {
                ChasingTechnique chasingTechnique = implVersion.GetCloningRule("PerformanceCurve", cloningContext);
                if ((chasingTechnique == ChasingTechnique.Clone))
                {
                    // Ordering by Id gives the visitor the curves in the same order on every run.
                    IEnumerator<IImplCurveData> enumerator = Enumerable.OrderBy(((IEnumerable<IImplCurveData>)(this.PerformanceCurve)), x => ((IImplModelItem)(x)).Id).GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        CurveDataSeabedImpl sub = ((CurveDataSeabedImpl)(enumerator.Current));
                        IVersionableImpl newSub = visitor.Execute(sub, destinationDataSource);
                    }
                }
            }
            return thisVersionableImpl;
        }
        
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            PCPCatalogDataSeabedImpl thisImpl = null;
            // Creates a fresh record through the facade accessor in the destination data source,
            // then takes its implementation object.
            Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObject thisFacade = ((PCPCatalogDataAccessor)(this.Accessor.Host.Admin.GetFacadeAccessor(this))).Create(destinationDataSource, new object[0], true);
            thisImpl = ((PCPCatalogDataSeabedImpl)(this.Accessor.Host.Admin.ToImpl<IImplPCPCatalogData>(thisFacade)));
            // Fields are copied only when the source has a root part; calling with CreateIfNew can
            // create one on the source.
            if ((this.GetRootPart(EntityCreateOption.CreateIfNew) != null))
            {
                IDictionaryObjectEx rootPart1 = thisImpl.GetRootPart(EntityCreateOption.RootOnly);
                // The new version receives versionInfo as its revision note;
                // CURVE_CATALOG_SEABED_ID is not among the fields copied below.
                rootPart1.Set("REVISION_NOTE", versionInfo);
                rootPart1.Set("CATALOG_INTAKE_ID", this.GetRootPart(EntityCreateOption.CreateIfNew).Get("CATALOG_INTAKE_ID"));
                rootPart1.Set("CATALOG_COMPLETION_ID", this.GetRootPart(EntityCreateOption.CreateIfNew).Get("CATALOG_COMPLETION_ID"));
                rootPart1.Set("CATALOG_RESERVOIRFLUID_ID", this.GetRootPart(EntityCreateOption.CreateIfNew).Get("CATALOG_RESERVOIRFLUID_ID"));
                rootPart1.Set("CATALOG_MOTOR_ID", this.GetRootPart(EntityCreateOption.CreateIfNew).Get("CATALOG_MOTOR_ID"));
                rootPart1.Set("CATALOG_PUMP_ID", this.GetRootPart(EntityCreateOption.CreateIfNew).Get("CATALOG_PUMP_ID"));
                rootPart1.Set("CATALOG_SHAFT_ID", this.GetRootPart(EntityCreateOption.CreateIfNew).Get("CATALOG_SHAFT_ID"));
                rootPart1.Set("CATALOG_SEAL_ID", this.GetRootPart(EntityCreateOption.CreateIfNew).Get("CATALOG_SEAL_ID"));
                rootPart1.Set("CATALOG_WS_GEARBOX_ID", this.GetRootPart(EntityCreateOption.CreateIfNew).Get("CATALOG_WS_GEARBOX_ID"));
                rootPart1.Set("CATALOG_WS_PUMP_ID", this.GetRootPart(EntityCreateOption.CreateIfNew).Get("CATALOG_WS_PUMP_ID"));
                rootPart1.Set("CATALOG_WS_BEM_ID", this.GetRootPart(EntityCreateOption.CreateIfNew).Get("CATALOG_WS_BEM_ID"));
            }
            return thisImpl;
        }
        
        public virtual void UpdatePerformanceCurveCache(IEnumerable<IImplCurveData> collection)
        {
            // Replaces the cached curves with the given collection and subscribes them with the
            // same deletion handler that the query path uses.
            base.UpdateCollectionCache(this.m_PerformanceCurve, collection, new ObjectDeletedDispatchedHandler(PerformanceCurve_ObjectDeletedHandler));
        }
    }
}
