/*
 * Implements the seabed data layer for one reciprocating compressor curve record: it reads and
 * writes the Pressure column on the record's root part, resolves the linked catalog data through
 * the REC_COMP_CATALOG_DATA_ID foreign key, and loads the child performance-curve items with a
 * parameterised query keyed by this record's ID. Both related values are held in lazy caches that
 * fill on first read and clear on explicit uncache, on a set, or when a cached object reports that
 * it was deleted. Deletion first gathers and locks the child items, then defers to the base class.
 * Cloning and versioning copy or re-link those same relations and columns into a destination data
 * source.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
   using System;
   using System.Collections.Generic;
   using System.Data;
   using System.Linq;
   using System.Diagnostics.CodeAnalysis;
   using Velroren.Production.Engineering.Model;
   using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;   
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
   using Newtonsoft.Json;
   using Velroren.Production.Engineering.Model.Infrastructure;
   using System.IO;
   using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

    /// <summary>
	/// Represents the seabed data access layer implementation of logical entity <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.ReciprocatingCompressorCurveData"/>.
	/// </summary>
    [ExcludeFromCodeCoverage]
	public class ReciprocatingCompressorCurveDataSeabedImpl : ModelItemSeabedImpl, IImplReciprocatingCompressorCurveData
	{  
		#region Fields
		
        /// <summary>
        /// Model that the cached static queries were last built against; both query builders read
        /// and write this one field.
        /// </summary>
        private static IModel dtoDefinitionModel;
        /// <summary>
        /// Lazily built and shared by all instances; it holds a single entry keyed by String.Empty.
        /// </summary>
        private static IDictionary<String, IDictionary<String, IList<String>>> _partToAttributePropertyPairsMapSeabed;
        /// <summary>
        /// Holds the loaded performance-curve items; LoadPerformanceCurve fills it on first access,
        /// and OnUncache, a deleted item or UpdatePerformanceCurveCache refresh it.
        /// </summary>
        private CollectionCache<IImplReciprocatingCompressorCurveDataItem> performanceCurveCache = new CollectionCache<IImplReciprocatingCompressorCurveDataItem>();
        /// <summary>
        /// Holds the resolved catalog data; the setter updates it directly, while a read after
        /// Uncache runs the getter's query again.
        /// </summary>
        private CacheReference<IImplReciprocatingCompressorCatalogData> reciprocatingCompressorCatalogDataCacheReference = new CacheReference<IImplReciprocatingCompressorCatalogData>();
		
		#endregion
		#region Constructors And/Or Initializers

        /// <summary>
		/// Initializes a new instance of the <see cref="T:Velroren.Production.Engineering.Model.StandardDomain.ReciprocatingCompressorCurveData"/> class.
		/// </summary>
        internal ReciprocatingCompressorCurveDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}

		/// <summary>
		/// Builds an instance from initial value pairs instead of an existing root part; the base
		/// class interprets the array.
		/// </summary>
		internal ReciprocatingCompressorCurveDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{ 
		}	
	
        #endregion
        #region Methods
        /// <summary>
        /// Gets performance curve of this <see cref="IReciprocatingCompressorCurveData"/>.
        /// </summary>
        [Cached()]
        public Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplReciprocatingCompressorCurveDataItem> PerformanceCurve
        {
            // Returns the cached collection, calling LoadPerformanceCurve only when the cache is
            // empty.
            get
            {
                return performanceCurveCache.Get(LoadPerformanceCurve);
            }
        }

        /// <summary>
        /// Queries the child items whose REC_COMP_CATALOG_DATA_ID column equals this record's ID;
        /// returns null when there is no root part.
        /// </summary>
        private DomainObjectCollection<IImplReciprocatingCompressorCurveDataItem> LoadPerformanceCurve()
        {
            DomainObjectCollection<IImplReciprocatingCompressorCurveDataItem> result = null;
            var root = this.GetRootPart(EntityCreateOption.AcceptReadOnlyEntity) as Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx;
            // DBNull stands for a missing owner, so a missing root part skips the query and leaves
            // the result null.
            object ownerId = DBNull.Value;
            // GetInt returns a boxed int, so the DBNull check below passes whenever a root part
            // exists.
            if (root != null) { ownerId = root.GetInt(DataColumns.ID); }
            if (DBNull.Value != ownerId)
            {
                ISelectQuery query = PerformanceCurveQueryBuilder(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                // A root that is already stored yields a constant query; a new, unsaved root does
                // not.
                bool isConstant = !root.IsNew;
                // The owner ID is bound as the INTEGER OWNER_ID parameter that
                // PerformanceCurveQueryBuilder declares in its predicate.
                result = this.QueryEntities<IImplReciprocatingCompressorCurveDataItem>((ISimpleTableReference)query.TableReference, query, isConstant, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)ownerId, QueryDataTypes.INTEGER, DataParameters.OWNER_ID)));
                // Marks the collection so the collection cache keeps it until it is explicitly
                // uncached.
                result.CacheState = CollectionCacheState.NotCachedForEver;
            }

            // Registers for deletions so that a deleted item clears the cache through
            // PerformanceCurveItemDeletedDispatched; this runs even when the result is null.
            SubscribeToObjectDeleted(result, this, PerformanceCurveItemDeletedDispatched);
            return result;
        }

		/// <summary>
		/// Gets the <see cref="System.Type"/> of the public interface of this implementation class. Usually this is a system interface implemented by the implementation class.
		/// </summary>
		public override System.Type InterfaceType { get { return typeof(IImplReciprocatingCompressorCurveData); } }

        /// <summary>
		/// Gets or sets the value of <see cref="IReciprocatingCompressorCurveData.Pressure"/>.
		/// </summary>
        [UnitMeasurement("Pressure")]
        public Double Pressure
        {
            // Reads from the root part in read-only mode so the getter can work on read-only
            // entities.
            get
            {
                var root = this.GetRootPart(EntityCreateOption.AcceptReadOnlyEntity) as Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject;
                return this.GetDouble(root, DataColumns.PRESSURE);;
            }
            set
            {
                // Unlike the getter, this fetches the root part with the default option before
                // writing.
                var root = this.GetRootPart();
                this.PutDouble(root, DataColumns.PRESSURE, value);
                
            }
        }

        /// <summary>
        /// Gets the value of <see cref="IReciprocatingCompressorCurveData.ReciprocatingCompressorCatalogData"/>.
        /// </summary>
        [Cached()]
        public IImplReciprocatingCompressorCatalogData ReciprocatingCompressorCatalogData
        {
            // Resolves the catalog data once and keeps it in the cache reference until it is
            // uncached.
            get
            {
                return reciprocatingCompressorCatalogDataCacheReference.Get(() =>
                {
                    IImplReciprocatingCompressorCatalogData result = null;
                    var root = this.GetRootPart(EntityCreateOption.AcceptReadOnlyEntity) as Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx;
                    // A missing root part or an empty foreign key both give DBNull and skip the
                    // query, so the result is null.
                    object refId = root == null ? DBNull.Value : root.Get(DataColumns.REC_COMP_CATALOG_DATA_ID);
                    if (refId != DBNull.Value)
                    {
                        ISelectQuery query = null;
                        query = ReciprocatingCompressorCatalogDataQueryBuilder(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                        // The foreign key value is bound to the OWNER_ID parameter, which the
                        // catalog query compares with the catalog table's ID.
                        result = this.QueryEntity<IImplReciprocatingCompressorCatalogData>((ISimpleTableReference)query.TableReference, query
                        , StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(refId, QueryDataTypes.INTEGER, DataParameters.OWNER_ID))
                        );
                    }

                    // Registers for deletion of the resolved catalog so that
                    // ReciprocatingCompressorCatalogData_ObjectDeleted can clear the cached
                    // reference.
                    SubscribeToObjectDeleted(result, this, ReciprocatingCompressorCatalogDataDeletedDispatched);
                    return result;
                });
            }
            // Assigning null always runs the update, even if nothing is linked; a non-null value
            // runs it only when it differs from the current link.
            set
            {
                if (value == null || value != this.ReciprocatingCompressorCatalogData)
                {
                    // Reads the current link through the getter, which may run the query, so the
                    // old catalog can be refreshed after the change.
                    var old = this.ReciprocatingCompressorCatalogData;
                    // The value is cast to the seabed implementation here and below, so any other
                    // implementation type throws InvalidCastException.
                    SubscribeToObjectDeleted((IImplReciprocatingCompressorCatalogData)value, this, ReciprocatingCompressorCatalogDataDeletedDispatched);
                    reciprocatingCompressorCatalogDataCacheReference.Uncache();
                    // Writes the new catalog's ID as the foreign key only if it is good and has a
                    // root part; otherwise the column is set to null.
                    if (value != null && value.IsGood && ((ReciprocatingCompressorCatalogDataSeabedImpl)value).GetRootPart(EntityCreateOption.AcceptReadOnlyEntity) != null)
                    {
                        this.PutColumn(this.GetRootPart(), DataColumns.REC_COMP_CATALOG_DATA_ID, ((ReciprocatingCompressorCatalogDataSeabedImpl)value).GetRootPart(EntityCreateOption.AcceptReadOnlyEntity).GetInt(DataColumns.ID));
                    }
                    else
                    {
                        this.PutColumn(this.GetRootPart(), DataColumns.REC_COMP_CATALOG_DATA_ID, null);
                    }

                    // Uncaching both the old and the new catalog and raising the named
                    // collection-changed notice lets each side refresh its cached view of curve
                    // data.
                    if (old != null)
                    {
                        ((ReciprocatingCompressorCatalogDataSeabedImpl)old).Uncache(false);
                        ((AbstractDOGObject)old).RaiseCollectionChanged("Reciprocatingcompressorcurvedata_Cache");
                    }

                    if (value != null) 
                    {
                        ((ReciprocatingCompressorCatalogDataSeabedImpl)value).Uncache(false);
                        ((AbstractDOGObject)value).RaiseCollectionChanged("Reciprocatingcompressorcurvedata_Cache");
                    }
                    // Stores the new value directly so the next read does not query again.
                    reciprocatingCompressorCatalogDataCacheReference.Update(value);
                }
            }
        }

        public override Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDataModelType RootModelType
        {
            // Builds a new StringDataModelType on every call; the name identifies the root table
            // model for this entity.
            get { return new StringDataModelType("Reciprocatingcompressorcurvedata_D"); }
        }

		#endregion        
        
        #region IEquatable<IReciprocatingCompressorCurveData> Members

        /// <summary>
        /// Indicated whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other"> An object to compare with this object.</param>
        /// <returns> True if other instance of the same type as this; otherwise, false.</returns>
        bool IEquatable<IImplReciprocatingCompressorCurveData>.Equals(IImplReciprocatingCompressorCurveData other)
        {
            // Delegates to the object overload of Equals, so both equality paths give the same
            // answer.
            return Equals((object)other);
        }

        #endregion
        #region IImplReciprocatingCompressorCurveData Members

        /// <summary>
        /// Returns the past that contains a set of attributes in the IImplReciprocatingCompressorCurveData class dictionary based on the associated part name set of the attributes
        /// </summary>
        /// <returns></returns>
        protected override IDictionary<String, IDictionary<String, IList<String>>> GetPartToAttributePropertyPairsMap()
        {
            // Built only on the first call and then reused for every instance through the static
            // field.
            if (_partToAttributePropertyPairsMapSeabed == null)
            {
                _partToAttributePropertyPairsMapSeabed = new Dictionary<String, IDictionary<String, IList<String>>>();
                // Capacity 7 matches the seven columns added below; each column maps to a list
                // holding only itself.
                IDictionary<String, IList<String>> _partToAttributePropertyPairsMapSeabed1 = new Dictionary<String, IList<String>>(7);
                _partToAttributePropertyPairsMapSeabed1.Add(DataColumns.PRESSURE, new String[] { DataColumns.PRESSURE });
                _partToAttributePropertyPairsMapSeabed1.Add(DataColumns.ID, new String[] { DataColumns.ID });
                _partToAttributePropertyPairsMapSeabed1.Add(DataColumns.OBJECT_TYPE, new String[] { DataColumns.OBJECT_TYPE });
                _partToAttributePropertyPairsMapSeabed1.Add(DataColumns.NAME, new String[] { DataColumns.NAME });
                _partToAttributePropertyPairsMapSeabed1.Add(DataColumns.CREATED_ON, new String[] { DataColumns.CREATED_ON });
                _partToAttributePropertyPairsMapSeabed1.Add(DataColumns.MODIFIED_ON, new String[] { DataColumns.MODIFIED_ON });
                _partToAttributePropertyPairsMapSeabed1.Add(DataColumns.REC_COMP_CATALOG_DATA_ID, new String[] { DataColumns.REC_COMP_CATALOG_DATA_ID});
                // The empty key stands for the root part, which carries every one of these
                // columns.
                _partToAttributePropertyPairsMapSeabed.Add(String.Empty, _partToAttributePropertyPairsMapSeabed1);
            }

            return _partToAttributePropertyPairsMapSeabed;
        }


        /// <summary>
        /// Clears both related caches after the base state so the next access reloads the catalog
        /// data and the performance curve.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            this.Reciprocatingcompressorcurvedata_Cache_Uncache_Impl(false);
            this.Reciprocatingcompressorcurvedata_Cached_Uncache_Impl(false);
        }

        /// <summary>
        /// Always returns false, so no part name is accepted for this entity.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }

        #endregion        
        #region Static Queries
        /// <summary>
        /// Cached catalog query, reused while the model passed in matches dtoDefinitionModel.
        /// </summary>
        private static ISelectQuery ReciprocatingCompressorCurveData_ReciprocatingCompressorCatalogDataQuery;

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static ISelectQuery ReciprocatingCompressorCatalogDataQueryBuilder(IModel model, IStructuredQueryFactory qf)
		{
            // Returns the stored query only when it exists and was built for the same model
            // object; otherwise it builds a new one.
            if (ReciprocatingCompressorCurveData_ReciprocatingCompressorCatalogDataQuery != null && model == dtoDefinitionModel)
                return ReciprocatingCompressorCurveData_ReciprocatingCompressorCatalogDataQuery;
                
			var def = (IEntityDefinition)model.GetEntity(EntityId.RECIPROCATING_COMPRESSOR_CATALOG_DATA);
			var tableReference = qf.CreateSimpleTableReference(def, TableNames.RECIPROCATING_COMPRESSOR_CATALOG_DATA);
            var selectOperand = qf.CreateAttributeExpression(false, false,
				qf.CreateAttributeOperand(def.GetAttribute(DataColumns.ID), tableReference)
				);
			// Selects the catalog ID where ID equals the INTEGER parameter at position 0 named
			// OWNER_ID.
			ReciprocatingCompressorCurveData_ReciprocatingCompressorCatalogDataQuery = qf.CreateSelectQuery(selectOperand, tableReference, 
				qf.CreateBinaryPredicate(qf.CreateAttributeOperand(def.GetAttribute(DataColumns.ID), tableReference), PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(0, QueryDataTypes.INTEGER, DataParameters.OWNER_ID, 0))
				, null);
			dtoDefinitionModel = model; // new query, new model

			return ReciprocatingCompressorCurveData_ReciprocatingCompressorCatalogDataQuery;
		}
        
        /// <summary>
        /// Cached performance-curve query, reused under the same model check as the catalog query.
        /// </summary>
        private static ISelectQuery ReciprocatingCompressorCurveData_PerformanceCurveQuery;

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static ISelectQuery PerformanceCurveQueryBuilder(IModel model, IStructuredQueryFactory qf)
		{
            if (ReciprocatingCompressorCurveData_PerformanceCurveQuery != null && model == dtoDefinitionModel)
                return ReciprocatingCompressorCurveData_PerformanceCurveQuery;
                
			var def = (IEntityDefinition)model.GetEntity(EntityId.RECIPROCATING_COMPRESSOR_CURVE_DATA_ITEM);
			var tableReference = qf.CreateSimpleTableReference(def, TableNames.RECIPROCATING_COMPRESSOR_CURVE_DATA_ITEM);
            // Selects both the REC_COMP_CATALOG_DATA_ID and ID columns of the item table.
            var selectOperand = qf.CreateAttributeExpression(false, false,
                                        qf.CreateAttributeOperand(def.GetAttribute(DataColumns.REC_COMP_CATALOG_DATA_ID), tableReference)
                                        , qf.CreateAttributeOperand(def.GetAttribute(DataColumns.ID), tableReference)
				);
			// Filters items on REC_COMP_CATALOG_DATA_ID equal to the OWNER_ID parameter, which
			// LoadPerformanceCurve fills with this record's ID.
			ReciprocatingCompressorCurveData_PerformanceCurveQuery = qf.CreateSelectQuery(selectOperand, tableReference, 
				qf.CreateBinaryPredicate(qf.CreateAttributeOperand(def.GetAttribute(DataColumns.REC_COMP_CATALOG_DATA_ID), tableReference), PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(0, QueryDataTypes.INTEGER, DataParameters.OWNER_ID, 0))
				, null);
			dtoDefinitionModel = model; // new query, new model

			return ReciprocatingCompressorCurveData_PerformanceCurveQuery;
		}
		
        #endregion

        #region Delete Methods

        /// <summary>
        /// Static handler that sends the event to the instance stored as TargetObject when it
        /// registered.
        /// </summary>
        private static void PerformanceCurveItemDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((ReciprocatingCompressorCurveDataSeabedImpl)e.TargetObject).o_ObjectDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// Same dispatch pattern as the item handler, but sent to the catalog deletion handler.
        /// </summary>
        private static void ReciprocatingCompressorCatalogDataDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((ReciprocatingCompressorCurveDataSeabedImpl)e.TargetObject).ReciprocatingCompressorCatalogData_ObjectDeleted(e.DeletedObject, null);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void o_ObjectDeleted(object sender, EventArgs e)
        {
            var dicobj = (IDictionaryObjectEx)sender;
            // Tests the Deleted flag with a bitmask, so other state flags set at the same time do
            // not matter; a notice without the flag leaves the cache in place.
            if ((dicobj.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
            {
                Reciprocatingcompressorcurvedata_Cached_Uncache_Impl(true);
            }
        }

        /// <summary>
        /// Empties only the performance-curve cache; the next read of PerformanceCurve reloads it.
        /// </summary>
        internal void Reciprocatingcompressorcurvedata_Cached_Uncache_Impl(bool cascade)
        {
            performanceCurveCache.Uncache();
        }
        private void ReciprocatingCompressorCatalogData_ObjectDeleted(object sender, EventArgs e)
        {
            var dicobj = (IDictionaryObjectEx)sender;
            // Clears the cached catalog reference only when the sender's state includes Deleted.
            if ((dicobj.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
            {
                this.Reciprocatingcompressorcurvedata_Cache_Uncache_Impl(true);
            }
        }
        /// <summary>
        /// Empties only the catalog cache reference; the stored foreign key column stays unchanged.
        /// </summary>
        internal void Reciprocatingcompressorcurvedata_Cache_Uncache_Impl(bool cascade)
        {
            reciprocatingCompressorCatalogDataCacheReference.Uncache();
        }

        /// <summary>
        /// Determines whether this instance can be deleted, without taking primary key constraints into account.
        /// </summary>
        /// <param name="objectsToDelete">The objects to delete.</param>
        /// <returns>
        /// 	<c>true</c> if this instance can be deleted; otherwise, <c>false</c>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            var objectsToBeDeleted = objectsToDelete;
            // The type-specific accessor can veto first, before any child item is loaded.
            if (!((ReciprocatingCompressorCurveDataSeabedImplAccessor)GetImplAccessor<IImplReciprocatingCompressorCurveData>(DataSource)).CanDelete(this))
            {
                return false;
            }

            var txn = (INuTransaction)Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            // Loads the items if needed and requires every one to be deletable; each item check
            // receives the same list so it can add its own dependents.
            var canDelete = performanceCurveCache.TrueForAll(LoadPerformanceCurve, (impl) => ((ReciprocatingCompressorCurveDataItemSeabedImpl)impl).CanDelete(objectsToBeDeleted));
            if (canDelete)
            {
                // Only after every item passes, each one is locked in the current transaction and
                // added to the shared deletion list.
                performanceCurveCache.ForEach(LoadPerformanceCurve, impl =>
                {
                    txn.Lock(Accessor.Host.Admin.ToFacade(impl));
                    objectsToBeDeleted.Add((AbstractDOGObject)impl);
                });
            }
            else
            {
                return false;
            }

            // Lets the base class apply its own rules to the list that now holds the child items.
            return base.CanDelete(objectsToBeDeleted);
        }

        /// <summary>
        /// Deletes this instance. 
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if the deletion succeeds; otherwise, <c>false</c>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
        internal override bool Delete()
        {
            // Starts an empty list that CanDelete fills with this record's dependents; if any
            // check fails, nothing is deleted.
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(objectsToDelete))
            {
                return false;
            }

            return base.Delete(objectsToDelete);
        }

        #endregion

        #region Update Methods
        /// <summary>
        /// Replaces the cached item collection with the given items and registers the item deletion
        /// handler for them.
        /// </summary>
        public virtual void UpdatePerformanceCurveCache(IEnumerable<IImplReciprocatingCompressorCurveDataItem> collection)
		{
                UpdateCollectionCache<IImplReciprocatingCompressorCurveDataItem>(performanceCurveCache, collection, PerformanceCurveItemDeletedDispatched);
		}
		#endregion
        
        
        #region Cloning and Version validation Method

        
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
        {
            // A null target returns null at once; a target of another type throws
            // InvalidCastException at this cast.
            ReciprocatingCompressorCurveDataSeabedImpl implVersionReciprocatingCompressorCurveData = (ReciprocatingCompressorCurveDataSeabedImpl)implVersion;
            if (implVersionReciprocatingCompressorCurveData == null)
            {
                return null;
            }
            ChasingTechnique technique;
            
            // Additional processing for Parent-Child associations
            
            if (this.ReciprocatingCompressorCatalogData != null)
            {
                 // The cloning rule for the catalog link is looked up by its foreign key column;
                 // techniques other than the three below leave the target's link as it is.
                 technique = implVersion.GetCloningRule(DataColumns.REC_COMP_CATALOG_DATA_ID, cloningContext);
                 if (technique == ChasingTechnique.Clone)
                 {
                     var child = (ReciprocatingCompressorCatalogDataSeabedImpl)this.ReciprocatingCompressorCatalogData;
                     // Clone copies the catalog into the destination data source through the
                     // visitor and links the copy to the target.
                     implVersionReciprocatingCompressorCurveData.ReciprocatingCompressorCatalogData = (IImplReciprocatingCompressorCatalogData)visitor.Execute(child, destinationDataSource);
                 }
                 if (technique == ChasingTechnique.CloneOrResolve)
                 {
                     var child = (ReciprocatingCompressorCatalogDataSeabedImpl)this.ReciprocatingCompressorCatalogData;
                     // CloneOrResolve lets the visitor supply the matching object, and the
                     // callback sets the link once it is known.
                     visitor.Resolve(child, destinationDataSource, (obj) => {implVersionReciprocatingCompressorCurveData.ReciprocatingCompressorCatalogData = (ReciprocatingCompressorCatalogDataSeabedImpl)obj; });
                 }
                 if (technique == ChasingTechnique.Reset)
                 {
                     // Reset leaves the target with no catalog, which writes a null foreign key.
                     implVersionReciprocatingCompressorCurveData.ReciprocatingCompressorCatalogData = null;
                 }
            }
            
            // Additional processing for Child-Parent associations
            
            if (PerformanceCurve != null)
            {
                // Child items follow the rule stored under PERF_CURVE_ITEMS; only Clone acts on
                // them here.
                technique = implVersion.GetCloningRule(DataColumns.PERF_CURVE_ITEMS, cloningContext);
                if (technique == ChasingTechnique.Clone)
                {
                    // Ordering by Id makes the visitor process the items in the same order on
                    // every run.
                    foreach (ReciprocatingCompressorCurveDataItemSeabedImpl child in PerformanceCurve.OrderBy(x => x.Id))
                    {
                        // The returned copy is not linked to the target here.
                        var newChild = visitor.Execute(child, destinationDataSource);
                    }
                }
            }
                     
            return implVersionReciprocatingCompressorCurveData;
        }
        #endregion
        #region History related
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
        {
            ReciprocatingCompressorCurveDataSeabedImpl newVersion = null;
            // Creates a fresh record in the destination data source through the facade accessor,
            // passing no initial values, then takes its implementation object.
            var facade = ((ReciprocatingCompressorCurveDataAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            newVersion = (ReciprocatingCompressorCurveDataSeabedImpl)Accessor.Host.Admin.ToImpl<IImplReciprocatingCompressorCurveData>(facade);
            
            // set Version enhancing columns
            if (GetRootPart(EntityCreateOption.AcceptReadOnlyEntity) != null)
            {
                // Column values are copied only when this record has a root part; otherwise the
                // new version is returned with its defaults.
                var rootPart = newVersion.GetRootPart();

                // Stores the caller's version text, then copies the current attribute values as a
                // snapshot; the ID and the catalog foreign key are not copied.
                rootPart.Set(DataColumns.VERSION_INFO, versionInfo);
                // initialize attribute columns with current snapshot
                rootPart.Set(DataColumns.PRESSURE, this.GetRootPart(EntityCreateOption.AcceptReadOnlyEntity).Get(DataColumns.PRESSURE));
                rootPart.Set(DataColumns.CREATED_ON, this.GetRootPart(EntityCreateOption.AcceptReadOnlyEntity).Get(DataColumns.CREATED_ON));
                rootPart.Set(DataColumns.MODIFIED_ON, this.GetRootPart(EntityCreateOption.AcceptReadOnlyEntity).Get(DataColumns.MODIFIED_ON));
                rootPart.Set(DataColumns.NAME, this.GetRootPart(EntityCreateOption.AcceptReadOnlyEntity).Get(DataColumns.NAME));
                rootPart.Set(DataColumns.OBJECT_TYPE, this.GetRootPart(EntityCreateOption.AcceptReadOnlyEntity).Get(DataColumns.OBJECT_TYPE));
                rootPart.Set(DataColumns.DESCRIPTION, this.GetRootPart(EntityCreateOption.AcceptReadOnlyEntity).Get(DataColumns.DESCRIPTION));
            }
            return newVersion;
            
        }

        #endregion
	}
}
