/*
 * Persists one compressor performance point (flowrate, head, efficiency, power) as columns of a
 * root dictionary part of model type COMPRESSORCURVEDATACORE, plus a reference to a compressor
 * catalog that is stored as the integer column COMPRESSORCATALOGDATAID. The catalog reference is
 * resolved lazily: the getter reads the stored id, runs a shared static select query that matches
 * it against the catalog's ODTID, caches the result and subscribes to the catalog's deletion. The
 * cache is dropped again when that catalog is deleted, when the entity is uncached, or when the
 * reference is set. The setter also makes both the previous and the new catalog reset their curve
 * caches and raise a collection change. Versioning either walks the catalog reference according to
 * a cloning rule or copies the raw columns into a newly created object.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// The class that implements domain class 'CompressorCurveData'.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CompressorCurveDataSeabedImpl : ModelItemSeabedImpl, IImplCompressorCurveData
    {
        /// <summary>
        /// Holds the resolved catalog for this instance; the getter's lambda fills it, the setter
        /// replaces it with Update, and ClearCompressorCatalogDataCached empties it so the next
        /// read queries again.
        /// </summary>
        private readonly CacheReference<IImplCompressorCatalogData> _compressorCatalogDataCache = new CacheReference<IImplCompressorCatalogData>();
        /// <summary>
        /// Built on the first call to GetPartToAttributePropertyPairsMap and then shared by every
        /// instance of this class.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairs;
        /// <summary>
        /// The cached query is only valid for the model held in s_compressorCatalogDataQueryModel;
        /// passing a different model rebuilds both fields.
        /// </summary>
        private static ISelectQuery s_compressorCatalogDataQuery;
        private static IModel s_compressorCatalogDataQueryModel;

        /// <summary>
        /// Initializes a new instance of the CompressorCurveDataSeabedImpl class for a new entity object.
        /// </summary>
        /// <param name="cacheApiInstance">cache API instance.</param>
        /// <param name="accessor">The domain object accessor.</param>
        /// <param name="dataSource">Data source to create the versionable object in.</param>
        /// <param name="initValuePairs">Pairs of (key, value) to initialize the attributes.</param>
        internal CompressorCurveDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CompressorCurveDataSeabedImpl class for an existing object.
        /// </summary>
        /// <param name="cacheApiInstance">cache API instance.</param>
        /// <param name="accessor">The domain object accessor.</param>
        /// <param name="dataSource">Data source to create the versionable object in.</param>
        /// <param name="rootPart">The root part dictionary object.</param>
        internal CompressorCurveDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Gets or sets attribute 'CompressorCatalogData' as IImplCompressorCatalogData.
        /// </summary>
        [CachedAttribute]
        public IImplCompressorCatalogData CompressorCatalogData
        {
            get
            {
                // The lambda turns the stored integer id into a catalog object; whatever it
                // returns, including null, is what the cache holds.
                return _compressorCatalogDataCache.Get(
                  () =>
                  {
                      IImplCompressorCatalogData item = null;
                      // DBNull stands for "no id stored"; if the root part does not exist yet,
                      // relId stays DBNull, no query runs and the getter yields null.
                      object relId = System.DBNull.Value;
                      // GetInstanceIfExist is used so that reading the reference never creates the
                      // root part.
                      IDictionaryObjectEx curveDataPart = GetRootPart(EntityCreateOption.GetInstanceIfExist);
                      if (curveDataPart != null)
                      {
                          relId = curveDataPart.Get("COMPRESSORCATALOGDATAID");
                      }

                      if (relId != System.DBNull.Value)
                      {
                          ISelectQuery q = null;

                          q = QueryCompressorCatalogData(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);

                          if (item == null)
                          {
                              // The id is bound as an INTEGER value in RDBMS_COLUMN_INT_DATA1,
                              // which matches parameter operand 0 that QueryCompressorCatalogData
                              // compares against the catalog's ODTID.
                              item = QueryEntity<IImplCompressorCatalogData>((ISimpleTableReference)q.TableReference, q, StarfishQueryFactory.CreateValueOperand(
                           StarfishQueryFactory.CreateDataValue(
                               relId,
                               QueryDataTypes.INTEGER,
                                  DataLocations.RDBMS_COLUMN_INT_DATA1)));
                          }
                      }

                      // The subscription routes deletion of the resolved catalog to
                      // OnCompressorCatalogObjectDeletedDispatched, which clears this cache so a
                      // deleted catalog is not returned later.
                      SubscribeToObjectDeleted(item, this, OnCompressorCatalogObjectDeletedDispatched);
                      return item;
                  });
            }
            set
            {
                // A null assignment always passes this test, so setting null rewrites the column
                // even when it is already empty; a non-null value equal to the current one is
                // skipped entirely.
                if (value == null || value != CompressorCatalogData)
                {
                    // The old catalog is read before Uncache so it can still be notified after the
                    // column changes.
                    IImplCompressorCatalogData oldItem = CompressorCatalogData;
                    SubscribeToObjectDeleted(value, this, OnCompressorCatalogObjectDeletedDispatched);

                    _compressorCatalogDataCache.Uncache();
                    // GetInstance is used, unlike the getter, so assigning a reference creates the
                    // root part if it is missing.
                    IDictionaryObjectEx curveDataPart = GetRootPart(EntityCreateOption.GetInstance);
                    // The id is written only when the new catalog is good and already has its own
                    // root part; otherwise the column is set to null. The cast assumes the value
                    // is a CompressorCatalogDataSeabedImpl.
                    if (value != null && value.IsGood && ((CompressorCatalogDataSeabedImpl)value).GetRootPart(EntityCreateOption.GetInstanceIfExist) != null)
                    {
                        // The stored value is the catalog root part's ODTID, the same column the
                        // lookup query matches on.
                        PutColumn(curveDataPart, "COMPRESSORCATALOGDATAID", ((CompressorCatalogDataSeabedImpl)value).GetRootPart(EntityCreateOption.GetInstanceIfExist).GetInt("ODTID"));
                    }
                    else
                    {
                        PutColumn(curveDataPart, "COMPRESSORCATALOGDATAID", null);
                    }

                    // Both the old and the new catalog reset their performance-curve cache and
                    // raise the CompressorCatalog_CompressorCurve_CompressorCurve change, because
                    // this curve leaves one catalog's collection and joins the other's.
                    if (oldItem is CompressorCatalogDataSeabedImpl)
                    {
                        ((CompressorCatalogDataSeabedImpl)oldItem).ResetPerformanceCurveCache(false);
                        ((CompressorCatalogDataSeabedImpl)oldItem).RaiseCollectionChanged(CollectionName.CompressorCatalog_CompressorCurve_CompressorCurve);
                    }

                    if (value is CompressorCatalogDataSeabedImpl)
                    {
                        ((CompressorCatalogDataSeabedImpl)value).ResetPerformanceCurveCache(false);
                        ((CompressorCatalogDataSeabedImpl)value).RaiseCollectionChanged(CollectionName.CompressorCatalog_CompressorCurve_CompressorCurve);
                    }

                    // Updating the cache after the column is written lets the next read return the
                    // assigned object without running the query.
                    _compressorCatalogDataCache.Update(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets attribute 'Efficiency'.
        /// </summary>
        [UnitMeasurement("Efficiency")]
        public double Efficiency
        {
            get
            {
                // Reads use GetInstanceIfExist, so they do not create the root part; writes in the
                // setter use GetInstance, which does.
                return GetDouble(GetRootPart(EntityCreateOption.GetInstanceIfExist), "COMPRESSOREFFICIENCY");
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.GetInstance), "COMPRESSOREFFICIENCY", value, false);
            }
        }

        /// <summary>
        /// Gets or sets attribute 'Flowrate'.
        /// </summary>
        [UnitMeasurement("Surface_Gas_Flowrate")]
        public double Flowrate
        {
            get
            {
                // Same pattern as Efficiency, using the COMPRESSORFLOWRATE column.
                return GetDouble(GetRootPart(EntityCreateOption.GetInstanceIfExist), "COMPRESSORFLOWRATE");
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.GetInstance), "COMPRESSORFLOWRATE", value, false);
            }
        }

        /// <summary>
        /// Gets or sets attribute 'Head'.
        /// </summary>
        [UnitMeasurement("Compressor_Head")]
        public double Head
        {
            get
            {
                // Same pattern as Efficiency, using the COMPRESSORHEAD column.
                return GetDouble(GetRootPart(EntityCreateOption.GetInstanceIfExist), "COMPRESSORHEAD");
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.GetInstance), "COMPRESSORHEAD", value, false);
            }
        }

        /// <summary>
        /// Gets data model type of this object.
        /// </summary>
        public override System.Type InterfaceType
        {
            get
            {
                return typeof(IImplCompressorCurveData);
            }
        }

        /// <summary>
        /// Gets or sets attribute 'Power'.
        /// </summary>
        [UnitMeasurement("Power")]
        public double Power
        {
            get
            {
                // Same pattern as Efficiency, using the COMPRESSORPOWER column.
                return GetDouble(GetRootPart(EntityCreateOption.GetInstanceIfExist), "COMPRESSORPOWER");
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.GetInstance), "COMPRESSORPOWER", value, false);
            }
        }

        /// <summary>
        /// Gets data model type of this object.
        /// </summary>
        public override IDataModelType RootModelType
        {
            get
            {
                // Names the root dictionary part type; the attribute map below describes the
                // columns of this part.
                return new StringDataModelType("COMPRESSORCURVEDATACORE");
            }
        }

        /// <summary>
        /// Static handler shared by every subscription: it casts the event's target back to this
        /// class and passes the deleted object on as the sender.
        /// </summary>
        private static void OnCompressorCatalogObjectDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((CompressorCurveDataSeabedImpl)e.TargetObject).OnCompressorCatalogValueDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// Builds the equivalent of selecting ODTID from CompressorCatalogData where ODTID equals
        /// integer parameter 0; the caller supplies the parameter value.
        /// </summary>
        private static ISelectQuery QueryCompressorCatalogData(IModel model, IStructuredQueryFactory queryFactory)
        {
            // The model is compared by reference, so only the exact model instance used to build
            // the query reuses it.
            if (s_compressorCatalogDataQuery != null && model == s_compressorCatalogDataQueryModel)
            {
                return s_compressorCatalogDataQuery;
            }

            IEntityDefinition eDef = model.GetEntity("CompressorCatalogData");
            ISimpleTableReference tbl = queryFactory.CreateSimpleTableReference(eDef, "CompressorCatalogData");
            IAttributeExpression sel = queryFactory.CreateAttributeExpression(
              false,
              false,
              new IOperand[]
              {
                  queryFactory.CreateAttributeOperand(
                      eDef.GetAttribute("ODTID"),
                      tbl)
              });

            IConditional cond = queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(
                            eDef.GetAttribute("ODTID"),
                            tbl),
                        PredicateOperator.EQUAL_TO,
                        queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, DataLocations.RDBMS_COLUMN_INT_DATA1, 0));
            // No ordering is requested, since the ODTID match is expected to select a single
            // catalog.
            s_compressorCatalogDataQuery = queryFactory.CreateSelectQuery(sel, tbl, cond, (IOrderSpecification[])null);
            s_compressorCatalogDataQueryModel = model;
            return s_compressorCatalogDataQuery;
        }

        /// <inheritdoc/>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> unDeletableObjects)
        {
            // The accessor gets the first veto; the base checks, which may fill
            // unDeletableObjects, run only if the accessor allows removal.
            if (!((CompressorCurveDataSeabedImplAccessor)GetImplAccessor<IImplCompressorCurveData>(DataSource)).OnImplRemoving(this))
            {
                return false;
            }

            return base.CanDelete(unDeletableObjects);
        }

        private void OnCompressorCatalogValueDeleted(object sender, EventArgs e)
        {
            // The sender is the deleted object passed through by
            // OnCompressorCatalogObjectDeletedDispatched.
            IDictionaryObjectEx theDeletedOdtObject = (IDictionaryObjectEx)sender;

            // The cache is cleared only when the DELETED flag is set; any other state change
            // leaves the resolved catalog cached.
            if ((theDeletedOdtObject.State & DictionaryObjectState.DELETED) == DictionaryObjectState.DELETED)
            {
                ClearCompressorCatalogDataCached(true);
            }
        }

        /// <inheritdoc/>
        internal override bool Delete()
        {
            // A fresh collection is created for each call and handed to both CanDelete and the
            // base Delete.
            DomainObjectCollection<AbstractDOGObject> unDeletableObjects = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(unDeletableObjects))
            {
                return false;
            }

            return base.Delete(unDeletableObjects);
        }

        /// <inheritdoc/>
        bool System.IEquatable<IImplCompressorCurveData>.Equals(IImplCompressorCurveData other)
        {
            // Typed equality defers to the object-level Equals, so both paths compare the same
            // way.
            return this.Equals((object)other);
        }

        /// <inheritdoc/>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // The map links each column of the root part to the property attributes that depend on
            // it. Every column maps to itself except COMPRESSORCATALOGDATAID, which maps to the
            // CompressorCatalogData property.
            if (s_partToAttributePropertyPairs == null)
            {
                s_partToAttributePropertyPairs = new Dictionary<string, IDictionary<string, IList<string>>>();
                // The initial capacity of 10 matches the ten entries added below.
                Dictionary<string, IList<string>> dictionaryAttProPair = new Dictionary<string, IList<string>>(10);
                dictionaryAttProPair.Add(
                  "COMPRESSORFLOWRATE",    // Simple Attribute
                  new string[]
                  {
                      "COMPRESSORFLOWRATE"      // Property Attribute
                  });
                dictionaryAttProPair.Add(
                  "COMPRESSORHEAD",    // Simple Attribute
                  new string[]
                  {
                      "COMPRESSORHEAD"      // Property Attribute
                  });
                dictionaryAttProPair.Add(
                  "COMPRESSOREFFICIENCY",    // Simple Attribute
                  new string[]
                  {
                      "COMPRESSOREFFICIENCY"      // Property Attribute
                  });
                dictionaryAttProPair.Add(
                  "COMPRESSORPOWER",    // Simple Attribute
                  new string[]
                  {
                      "COMPRESSORPOWER"      // Property Attribute
                  });
                dictionaryAttProPair.Add(
                  "ODTID",    // Simple Attribute
                  new string[]
                  {
                      "ODTID"      // Property Attribute
                  });
                dictionaryAttProPair.Add(
                  "COMPRESSORRPM",    // Simple Attribute
                  new string[]
                  {
                      "COMPRESSORRPM"      // Property Attribute
                  });
                dictionaryAttProPair.Add(
                  "ODTDESIGN",    // Simple Attribute
                  new string[]
                  {
                      "ODTDESIGN"      // Property Attribute
                  });
                dictionaryAttProPair.Add(
                  "ROW_VERSION",    // Simple Attribute
                  new string[]
                  {
                      "ROW_VERSION"      // Property Attribute
                  });
                dictionaryAttProPair.Add(
                  "COMPRESSORMODELID",    // Simple Attribute
                  new string[]
                  {
                      "COMPRESSORMODELID"      // Property Attribute
                  });
                dictionaryAttProPair.Add(
                  "COMPRESSORCATALOGDATAID",    // Simple Attribute
                  new string[]
                  {
                      "CompressorCatalogData"      // Property Attribute
                  });
                // All entries go under a single part key, string.Empty.
                s_partToAttributePropertyPairs.Add(
              string.Empty,
              dictionaryAttProPair);
            }

            return s_partToAttributePropertyPairs;
        }

        /// <inheritdoc/>
        protected override void OnUncache()
        {
            base.OnUncache();
            // Uncaching the entity also drops the resolved catalog, so the next read queries it
            // again.
            ClearCompressorCatalogDataCached(false);
        }

        /// <inheritdoc/>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Returns false for every part name; this class assigns no parts by name.
            return false;
        }

        internal void ClearCompressorCatalogDataCached(bool puttingCachedValueNull)
        {
            _compressorCatalogDataCache.Uncache();
        }

        /// <inheritdoc/>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, Object cloningContext, INuDataSource destinationDataSource)
        {
            // The direct cast throws if implVersion is not this class; the null check below
            // handles only a null implVersion.
            CompressorCurveDataSeabedImpl implVersionCompressorCurveData = (CompressorCurveDataSeabedImpl)implVersion;

            if (null == implVersionCompressorCurveData)
            {
                return null;
            }

            // CompressorCatalogData
            if (this.CompressorCatalogData != null)
            {
                // The cloning rule is taken from the target version, not from this object.
                ChasingTechnique cloningRule = implVersion.GetCloningRule("CompressorCatalogData", cloningContext);

                // Clone
                if (ChasingTechnique.Clone == cloningRule)
                {
                    CompressorCatalogDataSeabedImpl tmp = (CompressorCatalogDataSeabedImpl)this.CompressorCatalogData;
                    // Clone: the visitor produces the catalog's counterpart in the destination
                    // data source, and the setter stores it, which also notifies both catalogs.
                    implVersionCompressorCurveData.CompressorCatalogData = (IImplCompressorCatalogData)visitor.Execute(tmp, destinationDataSource);
                }

                // Resolve
                if (ChasingTechnique.Resolve == cloningRule)
                {
                    CompressorCatalogDataSeabedImpl tmp = (CompressorCatalogDataSeabedImpl)this.CompressorCatalogData;
                    // Resolve: the assignment is deferred to the callback, which runs when the
                    // visitor supplies the matching catalog version.
                    visitor.Resolve(tmp, destinationDataSource, (newVersionCompressorCatalogData) => { implVersionCompressorCurveData.CompressorCatalogData = (CompressorCatalogDataSeabedImpl)newVersionCompressorCatalogData; });
                }

                // None
                if (ChasingTechnique.None == cloningRule)
                {
                    // None: the target's reference is cleared. With any other rule value, or when
                    // this object has no catalog, the target's reference is left unchanged.
                    implVersionCompressorCurveData.CompressorCatalogData = null;
                }
            }

            return implVersionCompressorCurveData;
        }

        /// <inheritdoc/>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            CompressorCurveDataSeabedImpl newObject = null;
            // The new object is created through the facade accessor with no initial attribute
            // pairs, then converted to its implementation on the next line.
            IDomainObject newObjectFacade = ((CompressorCurveDataAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[] { }, true);

            newObject = (CompressorCurveDataSeabedImpl)Accessor.Host.Admin.ToImpl<IImplCompressorCurveData>(newObjectFacade);

            // Columns are copied only if this object has a root part; otherwise the new object is
            // returned with its defaults.
            if (this.GetRootPart(EntityCreateOption.GetInstanceIfExist) != null)
            {
                IDictionaryObjectEx newVersionCurveData = newObject.GetRootPart(EntityCreateOption.GetInstance);
                // ODTDESIGN takes the supplied versionInfo instead of a copied value. ODTID and
                // ROW_VERSION are not copied, so the new object keeps its own values for them.
                newVersionCurveData.Set("ODTDESIGN", versionInfo);
                newVersionCurveData.Set("COMPRESSORFLOWRATE", this.GetRootPart(EntityCreateOption.GetInstanceIfExist).Get("COMPRESSORFLOWRATE"));
                newVersionCurveData.Set("COMPRESSORHEAD", this.GetRootPart(EntityCreateOption.GetInstanceIfExist).Get("COMPRESSORHEAD"));
                newVersionCurveData.Set("COMPRESSOREFFICIENCY", this.GetRootPart(EntityCreateOption.GetInstanceIfExist).Get("COMPRESSOREFFICIENCY"));
                newVersionCurveData.Set("COMPRESSORPOWER", this.GetRootPart(EntityCreateOption.GetInstanceIfExist).Get("COMPRESSORPOWER"));
                // The catalog id is copied as a raw column, bypassing the CompressorCatalogData
                // setter, so no catalog is notified and the new object's cache is not filled.
                newVersionCurveData.Set("COMPRESSORCATALOGDATAID", this.GetRootPart(EntityCreateOption.GetInstanceIfExist).Get("COMPRESSORCATALOGDATAID"));
                newVersionCurveData.Set("COMPRESSORRPM", this.GetRootPart(EntityCreateOption.GetInstanceIfExist).Get("COMPRESSORRPM"));
                newVersionCurveData.Set("COMPRESSORMODELID", this.GetRootPart(EntityCreateOption.GetInstanceIfExist).Get("COMPRESSORMODELID"));
            }

            // The returned object refers to the same catalog id as this one, and its catalog
            // reference is resolved on first read.
            return newObject;
        }
    }
}
