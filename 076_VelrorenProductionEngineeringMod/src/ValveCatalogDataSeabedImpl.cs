/*
 * Backs a valve catalog domain object with one root dictionary part, whose scalar attributes the
 * properties read through a read-only root part and write through a created-and-locked one. The
 * child coefficient collection is loaded lazily by a static, model-bound select query filtered on
 * the catalog id, then held in a per-instance CollectionCache. That cache is dropped when a
 * subscribed coefficient reports deletion or when the object is uncached. Deletion first collects
 * and locks every coefficient through CanDelete before the base deletes the whole set, and
 * versioning copies root attributes into a new object and may clone the coefficients too.
 */
#pragma warning disable 108

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

    /// <summary>
    /// AUTO-GENERATED. CATALOG OF A PARTICULAR VALVE IN STARFISH.
    ///
    /// [Include table 'VALVECATALOGDATA']
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class ValveCatalogDataSeabedImpl : ModelItemSeabedImpl, IImplValveCatalogData
    {
        /// <summary>
        /// Shared by all instances and built once, on the first call to
        /// GetPartToAttributePropertyPairsMap; later calls return the same dictionary.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;

        /// <summary>
        /// Per-instance holder for the coefficient collection: filled by LoadCoefficients on first
        /// read and emptied by UncacheCoefficients so the next read queries again.
        /// </summary>
        private CollectionCache<IImplValveCoefficient> coefficientsCache = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplValveCoefficient>();

        /// <summary>
        /// Builds the object from initial value pairs, all handed unchanged to the base.
        /// </summary>
        internal ValveCatalogDataSeabedImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, object[] initValuePairs) : 
                base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Builds the object around an already existing root dictionary part instead of initial
        /// values.
        /// </summary>
        internal ValveCatalogDataSeabedImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject rootPart) : 
                base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(IImplValveCatalogData);
            }
        }

        [Cached]
        public IDomainObjectCollection<IImplValveCoefficient> Coefficients
        {
            get
            {
                // Returns the cached collection, or runs LoadCoefficients when nothing is cached.
                // The result is null when the root part has no catalog id, so callers must check
                // it, as ExecuteOnDomainObjectFields does.
                return coefficientsCache.Get((global::System.Func<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<IImplValveCoefficient>>)LoadCoefficients);
            }
        }

        /// <summary>
        /// COMPOUND: 
        /// Manufacturer.
        /// </summary>
        public string Manufacturer
        {
            get
            {
                // Getters take the root part with ReadOnly, while setters use CreateAndLock so
                // that writing to an object without a root part first creates it and locks it.
                return GetString(base.GetRootPart(EntityCreateOption.ReadOnly), nameof(UnitTypeEnumerator.VALVECATALOG_MER));
            }
            set
            {
                PutString(base.GetRootPart(EntityCreateOption.CreateAndLock), nameof(UnitTypeEnumerator.VALVECATALOG_MER), value, false, 255);
            }
        }

        /// <summary>
        /// COMPOUND: 
        /// Manufacturer model.
        /// </summary>
        public string Model
        {
            get
            {
                return GetString(base.GetRootPart(EntityCreateOption.ReadOnly), nameof(UnitTypeEnumerator.VALVECATALOG_MOD));
            }
            set
            {
                PutString(base.GetRootPart(EntityCreateOption.CreateAndLock), nameof(UnitTypeEnumerator.VALVECATALOG_MOD), value, false, 255);
            }
        }

        /// <summary>
        /// COMPOUND: 
        /// Size of the valve in English units.
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        public double NominalDiameter
        {
            get
            {
                // Stored under an attribute name ending in _IN; the UnitMeasurement attribute
                // above tags the property with the Inside_Diameter measurement.
                return GetDouble(base.GetRootPart(EntityCreateOption.ReadOnly), nameof(UnitTypeEnumerator.VALVECATALOG_MNI_IN));
            }
            set
            {
                PutDouble(base.GetRootPart(EntityCreateOption.CreateAndLock), nameof(UnitTypeEnumerator.VALVECATALOG_MNI_IN), value, false);
            }
        }

        /// <summary>
        /// COMPOUND: 
        /// Chain order.
        /// </summary>
        public int Position
        {
            get
            {
                return GetInt(base.GetRootPart(EntityCreateOption.ReadOnly), nameof(UnitTypeEnumerator.VALVECATALOG_POS));
            }
            set
            {
                PutInt(base.GetRootPart(EntityCreateOption.CreateAndLock), nameof(UnitTypeEnumerator.VALVECATALOG_POS), value, false);
            }
        }

        public override IDataModelType RootModelType
        {
            get
            {
                // A new StringDataModelType is built on every call, so compare instances by value
                // rather than by reference.
                return new StringDataModelType(nameof(UnitTypeEnumerator.VALVECATALOG));
            }
        }

        /// <summary>
        /// COMPOUND: 
        /// Valve type.
        /// </summary>
        public string Type
        {
            get
            {
                return GetString(base.GetRootPart(EntityCreateOption.ReadOnly), nameof(UnitTypeEnumerator.VALVECATALOG_TYP));
            }
            set
            {
                PutString(base.GetRootPart(EntityCreateOption.CreateAndLock), nameof(UnitTypeEnumerator.VALVECATALOG_TYP), value, false, 255);
            }
        }

        /// <summary>
        /// Static handler passed to SubscribeToObjectDeleted and UpdateCollectionCache; it casts
        /// the event target back to the owning catalog and forwards the deleted coefficient.
        /// </summary>
        private static void OnCoefficientDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((ValveCatalogDataSeabedImpl)(e.TargetObject)).HandleCoefficientDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// Builds the coefficient query once and reuses it while the same model instance is passed
        /// in; a different model causes a rebuild that replaces both static fields.
        /// </summary>
        private static ISelectQuery GetCoefficientsQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (coefficientsQuery != null && model == coefficientsQueryModel)
            {
                return coefficientsQuery;
            }

            IEntityDefinition entity = model.GetEntity(nameof(UnitTypeEnumerator.VALVECATALOGDATA_COE));
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, nameof(UnitTypeEnumerator.VALVECOEFFICIENT));
            // Sort key: rows are ordered by the RDS attribute first and then by POS.
            IAttributeExpression orderBy = queryFactory.CreateAttributeExpression(false, false, new IOperand[]{queryFactory.CreateAttributeOperand(entity.GetAttribute(nameof(UnitTypeEnumerator.VALVECOEFFICIENT_RDS)), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(nameof(UnitTypeEnumerator.VALVECOEFFICIENT_POS)), table)});
            // Filter: RDS equal to integer parameter 0, named after VALVECATALOGDATA_ID;
            // LoadCoefficients supplies the catalog id as the value operand for it.
            coefficientsQuery = queryFactory.CreateSelectQuery(orderBy, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(nameof(UnitTypeEnumerator.VALVECOEFFICIENT_RDS)), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, nameof(UnitTypeEnumerator.VALVECATALOGDATA_ID), 0)), null);
            // Recorded after the query is built, so the reuse check at the top matches only the
            // model this query was built for.
            coefficientsQueryModel = model;
            return coefficientsQuery;
        }

        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel coefficientsQueryModel;

        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery coefficientsQuery;

        /// <summary>
        /// The argument is filled in place: this object's coefficients are added to it and it is
        /// then passed on to base.CanDelete, so the caller gets the full list of objects to delete.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> deleteCandidates)
        {
            var objectsToDelete = deleteCandidates;
            // The accessor can veto removal; on a veto the method returns before anything is
            // loaded, locked or added.
            if (!((ValveCatalogDataSeabedImplAccessor)GetImplAccessor<IImplValveCatalogData>(DataSource)).OnImplRemoving(this))
            {
                return false;
            }                

            INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            // Each coefficient is checked against the same candidate list before any of them is
            // locked, so one refusal returns false with no coefficient locked or added here.
            if (coefficientsCache.TrueForAll((global::System.Func<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<IImplValveCoefficient>>)LoadCoefficients, (impl) => ((ValveCoefficientSeabedImpl)impl).CanDelete(objectsToDelete)))
            {
                coefficientsCache.ForEach((global::System.Func<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<IImplValveCoefficient>>)LoadCoefficients, (IImplValveCoefficient obj)=>{
                    // Each coefficient's facade is locked in the current transaction, then the
                    // coefficient joins the candidates for base.Delete.
                    txn.Lock(Accessor.Host.Admin.ToFacade(obj));
                    objectsToDelete.Add((AbstractDOGObject)obj);
                });
            }
            else
            {
                return false;
            }

            return base.CanDelete(objectsToDelete);
        }

        private void HandleCoefficientDeleted(object deletedObject, EventArgs args)
        {
            IDictionaryObjectEx o = (IDictionaryObjectEx)deletedObject;
            // The cache is dropped only when the object's state has the Deleted flag, so the next
            // Coefficients read runs the query again.
            if (o.State.HasFlag(DataObjectState.Deleted))
            {
                UncacheCoefficients(true);
            }
        }

        internal override bool Delete()
        {
            // A fresh, empty candidate list that CanDelete fills with this object's dependants
            // before base.Delete removes them all.
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(objectsToDelete))
            {
                return false;
            }

            return base.Delete(objectsToDelete);
        }

        bool System.IEquatable<IImplValveCatalogData>.Equals(IImplValveCatalogData other)
        {
            // Casting to object routes the call to the object-level Equals override rather than
            // back into this interface method.
            return Equals((object)other);
        }

        private DomainObjectCollection<IImplValveCoefficient> LoadCoefficients()
        {
            DomainObjectCollection<IImplValveCoefficient> coefficients;
            var rootPart = GetRootPart(EntityCreateOption.ReadOnly);
            // Stays DBNull when there is no root part, which leads to a null collection below.
            object catalogId = DBNull.Value;
            if (rootPart != null)
            {
                // The id read from the root part is kept as object, so the DBNull check below also
                // covers a root part that has no id value.
                catalogId = rootPart.GetInt(nameof(UnitTypeEnumerator.VALVECATALOGDATA_ID));
            }

            if (DBNull.Value == catalogId)
            {
                coefficients = null;
            }
            else
            {
                var query = GetCoefficientsQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                // Coefficients of a root part that is not new are loaded read-only; those of a new
                // part are loaded writable.
                var IsPartReadOnly = !rootPart.IsNew;
                // The boxed id is unboxed to int and bound to parameter 0 of the shared query,
                // giving every coefficient whose RDS equals this catalog's id, in RDS then POS
                // order.
                coefficients = QueryEntities<IImplValveCoefficient>((ISimpleTableReference)query.TableReference, query, IsPartReadOnly, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)catalogId, QueryDataTypes.INTEGER, nameof(UnitTypeEnumerator.VALVECATALOGDATA_ID))));
                coefficients.CacheState = (CollectionCacheState.Cached);
            }

            // The delete handler is subscribed on both branches, including when the collection is
            // null.
            SubscribeToObjectDeleted(coefficients, this, OnCoefficientDeleted);
            return coefficients;
        }

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // Lazy build: the first caller creates and fills the static map and every later caller
            // gets the same map.
            if (partToAttributePropertyPairsMap == null)
            {
                partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                // Holds ten attribute names, each mapped to a one-element list containing the same
                // name.
                Dictionary<string, IList<string>> attributeMap = new Dictionary<string, IList<string>>(10);
                attributeMap.Add(nameof(UnitTypeEnumerator.VALVECATALOG_MER), new[] {nameof(UnitTypeEnumerator.VALVECATALOG_MER)});
                attributeMap.Add(nameof(UnitTypeEnumerator.VALVECATALOG_TYP), new[] {nameof(UnitTypeEnumerator.VALVECATALOG_TYP)});
                attributeMap.Add(nameof(UnitTypeEnumerator.VALVECATALOG_MOD), new[] {nameof(UnitTypeEnumerator.VALVECATALOG_MOD)});
                attributeMap.Add(nameof(UnitTypeEnumerator.VALVECATALOG_MNI_IN), new[] {nameof(UnitTypeEnumerator.VALVECATALOG_MNI_IN)});
                attributeMap.Add(nameof(UnitTypeEnumerator.VALVECATALOG_POS), new[] {nameof(UnitTypeEnumerator.VALVECATALOG_POS)});
                attributeMap.Add(nameof(UnitTypeEnumerator.VALVECATALOGDATA_ID), new[] {nameof(UnitTypeEnumerator.VALVECATALOGDATA_ID)});
                attributeMap.Add(nameof(UnitTypeEnumerator.VALVECATALOGDATA_PFK), new[] {nameof(UnitTypeEnumerator.VALVECATALOGDATA_PFK)});
                attributeMap.Add(nameof(UnitTypeEnumerator.VALVECATALOGDATA_CCF), new[] {nameof(UnitTypeEnumerator.VALVECATALOGDATA_CCF)});
                attributeMap.Add(nameof(UnitTypeEnumerator.VALVECATALOGDATA_ERP), new[] {nameof(UnitTypeEnumerator.VALVECATALOGDATA_ERP)});
                attributeMap.Add(nameof(UnitTypeEnumerator.VALVECATALOGDATA_TMF), new[] {nameof(UnitTypeEnumerator.VALVECATALOGDATA_TMF)});
                // The only entry is stored under the string.Empty key.
                partToAttributePropertyPairsMap.Add(string.Empty, attributeMap);
            }

            return partToAttributePropertyPairsMap;
        }

        protected override void OnUncache()
        {
            base.OnUncache();
            // After the base uncaches, the coefficient cache is emptied too, so the collection is
            // reloaded on the next read.
            UncacheCoefficients(false);
        }

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Always returns false: this class accepts no named part.
            return false;
        }

        internal void UncacheCoefficients(bool deleted)
        {
            // Empties the cache whatever the flag says; the next Coefficients read calls
            // LoadCoefficients again.
            coefficientsCache.Uncache();
        }

        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            // The new version made earlier by MakeNewVersion; a null one returns null before the
            // coefficients are loaded.
            ValveCatalogDataSeabedImpl valveCatalogDataNewVersion = (ValveCatalogDataSeabedImpl)implVersion;
            
            // Cloning cached properties
            if (valveCatalogDataNewVersion == null)
            {
                return null;
            }

            // Reading Coefficients here may run the coefficient query; a catalog without an id
            // yields null and nothing is cloned.
            if (this.Coefficients != null)
            {
                var valveCatalogClone =  implVersion.GetCloningRule(nameof(UnitTypeEnumerator.VALVECATALOG), cloningContext);
                // Coefficients are cloned only under the ChaseNewCopyAndDependants rule for
                // VALVECATALOG; under any other rule the new version is returned with no cloned
                // coefficients.
                if (valveCatalogClone == ChasingTechnique.ChaseNewCopyAndDependants)
                {
                    // SORT ADDED TO PRODUCE OBJECTS IN ORDER FROM THEIR IDS IN THE SOURCE DATA SOURCE
                    // THIS PRODUCES THE SAME POSITION IN NEW OBJECTS REGARDLESS OF SUBTLE PROGRAM CHANGES IN CODE
                    // THE PURPOSE IS PURELY TO ALLOW TESTS TO RUN.
                    foreach (ValveCoefficientSeabedImpl valveCoefficientImpl in Coefficients.OrderBy(x => x.Id))
                    {
                        // The visitor clones each coefficient into the destination data source in
                        // ascending Id order.
                        IVersionableImpl valveCoefficientImplCloned = visitor.Execute(valveCoefficientImpl, destinationDataSource);
                    }
                }
            }

            // Returned unchanged: this method copies no scalar attributes, which MakeNewVersion
            // has already done.
            return valveCatalogDataNewVersion;
        }

        /// <param name="visitor">
        /// The visitor that has control of the version strategies.
        /// </param>
        /// <returns>
        /// IImplValveCatalogData
        /// </returns>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            ValveCatalogDataSeabedImpl valveCatalogDataNewVersion = null;

            // The new object is created in the destination data source through the facade accessor
            // with no initial values; the facade is then converted to its implementation.
            IDomainObject o = ((ValveCatalogDataAccessor)((Accessor.Host.Admin.GetFacadeAccessor(this)))).Create(destinationDataSource, new object[0], true);
            valveCatalogDataNewVersion = ((ValveCatalogDataSeabedImpl)(Accessor.Host.Admin.ToImpl<IImplValveCatalogData>(o)));

            // When this object has no root part, the new version is returned as created, with
            // neither the version info nor any attribute set.
            if (base.GetRootPart(EntityCreateOption.ReadOnly) != null)
            {
                IDictionaryObjectEx newRootPart = valveCatalogDataNewVersion.GetRootPart(EntityCreateOption.CreateAndLock);
                // The new root part is created and locked, then stamped with the given version
                // info before the attributes are copied.
                newRootPart.Set(nameof(UnitTypeEnumerator.BASE_VER), versionInfo);
                // Values are copied raw with Get and Set rather than the typed GetString and
                // PutString calls the properties use; the read-only root part is fetched again for
                // each attribute.
                newRootPart.Set(nameof(UnitTypeEnumerator.VALVECATALOG_MER), base.GetRootPart(EntityCreateOption.ReadOnly).Get(nameof(UnitTypeEnumerator.VALVECATALOG_MER)));
                newRootPart.Set(nameof(UnitTypeEnumerator.VALVECATALOG_MOD), base.GetRootPart(EntityCreateOption.ReadOnly).Get(nameof(UnitTypeEnumerator.VALVECATALOG_MOD)));
                newRootPart.Set(nameof(UnitTypeEnumerator.VALVECATALOG_MNI_IN), base.GetRootPart(EntityCreateOption.ReadOnly).Get(nameof(UnitTypeEnumerator.VALVECATALOG_MNI_IN)));
                newRootPart.Set(nameof(UnitTypeEnumerator.VALVECATALOG_POS), base.GetRootPart(EntityCreateOption.ReadOnly).Get(nameof(UnitTypeEnumerator.VALVECATALOG_POS)));
                newRootPart.Set(nameof(UnitTypeEnumerator.VALVECATALOG_TYP), base.GetRootPart(EntityCreateOption.ReadOnly).Get(nameof(UnitTypeEnumerator.VALVECATALOG_TYP)));
                newRootPart.Set(nameof(UnitTypeEnumerator.VALVECATALOGDATA_PFK), base.GetRootPart(EntityCreateOption.ReadOnly).Get(nameof(UnitTypeEnumerator.VALVECATALOGDATA_PFK)));
                newRootPart.Set(nameof(UnitTypeEnumerator.VALVECATALOGDATA_CCF), base.GetRootPart(EntityCreateOption.ReadOnly).Get(nameof(UnitTypeEnumerator.VALVECATALOGDATA_CCF)));
                newRootPart.Set(nameof(UnitTypeEnumerator.VALVECATALOGDATA_ERP), base.GetRootPart(EntityCreateOption.ReadOnly).Get(nameof(UnitTypeEnumerator.VALVECATALOGDATA_ERP)));
                newRootPart.Set(nameof(UnitTypeEnumerator.VALVECATALOGDATA_TMF), base.GetRootPart(EntityCreateOption.ReadOnly).Get(nameof(UnitTypeEnumerator.VALVECATALOGDATA_TMF)));
                // ATT is copied here although it is absent from the attribute map built in
                // GetPartToAttributePropertyPairsMap.
                newRootPart.Set(nameof(UnitTypeEnumerator.VALVECATALOGDATA_ATT), base.GetRootPart(EntityCreateOption.ReadOnly).Get(nameof(UnitTypeEnumerator.VALVECATALOGDATA_ATT)));
            }

            return valveCatalogDataNewVersion;
        }

        public virtual void UpdateCoefficientsCache(IEnumerable<IImplValveCoefficient> collection)
        {
            // Puts the given collection into the cache through the base helper, which is passed
            // OnCoefficientDeleted so that deleting a coefficient in it still clears the cache.
            base.UpdateCollectionCache(coefficientsCache, collection, OnCoefficientDeleted);
        }
    }
}
