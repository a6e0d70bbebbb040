/*
 * Represents one point of a reciprocating compressor curve, stored as a single row of the table
 * RECIPRO_IC_CF_DATA_ITEM that serves as the object's root part. The scalar properties read and
 * write columns of that row directly. The link to the owning curve data is kept in the MASTER_ID
 * column; it is resolved lazily through one select query that all instances share, and it is
 * cached in a per-instance reference. Assigning that link rewrites MASTER_ID, clears this item's
 * cache and the caches of both the old and the new parent, and tells each parent that its item
 * collection changed. Deletion asks the accessor before the base class does, and versioning and
 * cloning copy the row's columns and handle the parent link according to the visitor's cloning
 * rule.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Class containing the implementation of the data item of reciprocating compressor curve data.
    /// <para/>
    /// 
    /// </summary> 
    [ExcludeFromCodeCoverage]
    public class ReciprocatingCompressorCurveDataItemSeabedImpl : ModelItemSeabedImpl, IImplReciprocatingCompressorCurveDataItem
    {
        // FIELDS
        // ============= 

        private static IDictionary<string, IDictionary<string, IList<string>>> _oracleFieldNameMap;
        /// <summary>
        /// Static query cache shared by every instance: StarfishIndexQuery reuses
        /// _starfishIndexQuery only while it is called with the same model object recorded in
        /// _loadedModel, and rebuilds both when a different model is passed.
        /// </summary>
        private static ISelectQuery _starfishIndexQuery;
        private static IModel _loadedModel;

        /// <summary>
        /// Holds the resolved parent curve data; the ReciprocatingCompressorCurveData getter fills
        /// it, and Uncache_ReciprocatingCompressorCurveDataItemProperties and the setter clear it.
        /// </summary>
        private CacheReference<IImplReciprocatingCompressorCurveData> _reciprocatingCompressorCurveData = new CacheReference<IImplReciprocatingCompressorCurveData>();

        // CONSTRUCTORS
        // ============= 

        internal ReciprocatingCompressorCurveDataItemSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : 
                base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Builds the object over an existing row part, whereas the other constructor receives
        /// initial name/value pairs.
        /// </summary>
        internal ReciprocatingCompressorCurveDataItemSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : 
                base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        // PROPERTIES 
        // ============= 

        /// <summary> 
        /// Gets and sets the property Efficiency.
        /// <para/>
        /// 
        /// </summary> 
        [UnitMeasurement("Efficiency")]
        public double Efficiency
        {
            // Reads request the root part with TryToCreate, while writes request it with
            // VersioningIfNeeded; Flowrate, Power and SuctionPressure follow the same pattern for
            // their own columns.
            get { return GetDouble(GetRootPart(EntityCreateOption.TryToCreate), "EFFICIENCY"); }
            set { PutDouble(GetRootPart(EntityCreateOption.VersioningIfNeeded), "EFFICIENCY", value); } 
        }

        /// <summary> 
        /// Gets and sets the property Flowrate.
        /// <para/>
        /// 
        /// </summary> 
        [UnitMeasurement("Gas_Flowrate")]
        public double Flowrate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.TryToCreate), "FLOWRATE"); }
            set { PutDouble(GetRootPart(EntityCreateOption.VersioningIfNeeded), "FLOWRATE", value); } 
        }

        /// <summary>
        /// Gets the InterfaceType of the object.
        /// <para/>
        /// 
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                // Reports the implementation interface rather than the concrete class, so callers
                // that look up accessors by type see IImplReciprocatingCompressorCurveDataItem.
                return typeof(IImplReciprocatingCompressorCurveDataItem);
            }
        }

        /// <summary> 
        /// Gets and sets the property Power.
        /// <para/>
        /// 
        /// </summary> 
        [UnitMeasurement("Power")]
        public double Power
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.TryToCreate), "POWER"); }
            set { PutDouble(GetRootPart(EntityCreateOption.VersioningIfNeeded), "POWER", value); } 
        }

        /// <summary> 
        /// Gets and sets the association ReciprocatingCompressorCurveData.
        /// <para/>
        /// 
        /// </summary> 
        [Cached]
        public IImplReciprocatingCompressorCurveData ReciprocatingCompressorCurveData
        {
            get
            {
                // The lambda produces the parent object for the cache reference, and the
                // assignment in the setter's Update replaces it without running the lambda.
                return _reciprocatingCompressorCurveData.Get(() =>
                {
                    IImplReciprocatingCompressorCurveData ret = null;

                    // DBNull.Value serves as the "no parent" marker: if there is no root part, or
                    // MASTER_ID holds DBNull, no query runs and the getter yields null.
                    object parentIdObj = DBNull.Value;
                    var part = GetRootPart(EntityCreateOption.TryToCreate);

                    if (part != null)
                    {
                        parentIdObj = part.Get("MASTER_ID"); // Column: MASTER_ID
                    }

                    if (parentIdObj != DBNull.Value)
                    {
                        ISelectQuery query = null;
                        // Uses the shared static query, which selects MASTER_ID and PARENT_ID and
                        // filters on PARENT_ID equal to an integer parameter.
                        query = StarfishIndexQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);

                        if (ret == null)
                        {
                            // The MASTER_ID value read above is bound as an INTEGER data value
                            // named PARENT_ID and passed with the query's table reference to
                            // QueryEntity.
                            ret = QueryEntity<IImplReciprocatingCompressorCurveData>(query.TableReference as ISimpleTableReference, query,
                                AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
                                         AbstractDOGObject.StarfishQueryFactory.CreateDataValue(parentIdObj, QueryDataTypes.INTEGER, "PARENT_ID"))
                                         );
                        }

                    }

                    // ret is passed whether or not a match was found; when the referenced object
                    // is deleted, Handle_ReferencedObjectDeleted routes to ProxyChanging, which
                    // can clear this cache.
                    SubscribeToObjectDeleted(ret, this, Handle_ReferencedObjectDeleted);

                    return ret;
                });
            }
            set
            {
                // Assigning the same instance that is already cached does nothing, but assigning
                // null always runs the full update, which writes a null MASTER_ID and notifies the
                // previous parent.
                if (value == null || !ReferenceEquals(value, ReciprocatingCompressorCurveData))
                {
                    // The old parent is captured before the cache is cleared, because after
                    // Uncache this getter would re-query and the previous parent could no longer
                    // be notified.
                    var oldValue = ReciprocatingCompressorCurveData;
                    SubscribeToObjectDeleted(value, this, Handle_ReferencedObjectDeleted);
                    // Clearing the cache before MASTER_ID is rewritten keeps a read during the
                    // update from returning the old parent.
                    _reciprocatingCompressorCurveData.Uncache();

                    // The parent's ID is stored only when value is non-null, IsGood and has a root
                    // part; otherwise MASTER_ID is set to null. value must be a
                    // ReciprocatingCompressorCurveDataSeabedImpl here, because any other
                    // implementation makes the cast throw.
                    if (value != null && value.IsGood && ((ReciprocatingCompressorCurveDataSeabedImpl)value).GetRootPart(EntityCreateOption.TryToCreate) != null)
                    {
                        PutColumn(GetRootPart(EntityCreateOption.VersioningIfNeeded), "MASTER_ID", ((ReciprocatingCompressorCurveDataSeabedImpl)value).GetRootPart(EntityCreateOption.TryToCreate).GetInt("ID"));
                    }
                    else
                    {
                        PutColumn(GetRootPart(EntityCreateOption.VersioningIfNeeded), "MASTER_ID", null);
                    }

                    // Both the old and the new parent drop their cached data and raise a change
                    // for "ReciprocatingCompressorCurveDataItem", so that each one's item list
                    // reflects the move.
                    if (oldValue is ReciprocatingCompressorCurveDataSeabedImpl)
                    {
                        ((ReciprocatingCompressorCurveDataSeabedImpl)oldValue).Reciprocatingcompressorcurvedata_Cached_Uncache_Impl(false);
                        ((ReciprocatingCompressorCurveDataSeabedImpl)oldValue).RaiseCollectionChanged("ReciprocatingCompressorCurveDataItem");
                    }

                    if (value is ReciprocatingCompressorCurveDataSeabedImpl)
                    {
                        ((ReciprocatingCompressorCurveDataSeabedImpl)value).Reciprocatingcompressorcurvedata_Cached_Uncache_Impl(false);
                        ((ReciprocatingCompressorCurveDataSeabedImpl)value).RaiseCollectionChanged("ReciprocatingCompressorCurveDataItem");
                    }

                    // Stores the new value so that the next read returns it directly instead of
                    // running the query.
                    _reciprocatingCompressorCurveData.Update(value);
                }
            }
        }

        /// <summary>
        /// Gets the root model type (actually the table name) for rootpart.
        /// <para/>
        /// </summary>
        public override IDataModelType RootModelType
        {
            get
            {
                // Names the table that backs the root part; a new StringDataModelType is created
                // on each call.
                return new StringDataModelType("RECIPRO_IC_CF_DATA_ITEM");
            }
        }

        /// <summary> 
        /// Gets and sets the property SuctionPressure.
        /// <para/>
        /// 
        /// </summary> 
        [UnitMeasurement("Pressure")]
        public double SuctionPressure
        {
            // Setting SuctionPressure writes the SUCTION_PRESSURE column of the root part.
            get { return GetDouble(GetRootPart(EntityCreateOption.TryToCreate), "SUCTION_PRESSURE"); }
            set { PutDouble(GetRootPart(EntityCreateOption.VersioningIfNeeded), "SUCTION_PRESSURE", value); } 
        }

        // METHODS 
        // ============= 

        private static void Handle_ReferencedObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((ReciprocatingCompressorCurveDataItemSeabedImpl)e.TargetObject).
                ProxyChanging(e.DeletedObject, null);
        }

        /// <summary>
        /// Builds the select query against whichever model is passed in, then caches it in static
        /// fields, so every instance shares the same query until a different model object arrives.
        /// </summary>
        private static ISelectQuery StarfishIndexQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            // The model is compared by reference, so a distinct but equivalent model object still
            // causes a rebuild.
            if (_starfishIndexQuery != null && ReferenceEquals(model, _loadedModel))
            {
                return _starfishIndexQuery;
            }

            //Build entity query definition
            IEntityDefinition rdef_ReciprocatingCompressorCurveDataItem = model.GetEntity("RECIPRO_IC_CF_DATA_ITEM");
            // Aliases the RECIPRO_IC_CF_DATA_ITEM entity under the same name as the table
            // reference used for every attribute operand below.
            ISimpleTableReference rdefSTR_ReciprocatingCompressorCurveDataItem = queryFactory.CreateSimpleTableReference(rdef_ReciprocatingCompressorCurveDataItem, "RECIPRO_IC_CF_DATA_ITEM");

            // The select list holds exactly two columns, MASTER_ID and PARENT_ID.
            IAttributeExpression rdefAttribExpr_ReciprocatingCompressorCurveDataItem = queryFactory.CreateAttributeExpression(false, false, new IOperand[]{
                                                                                                                    queryFactory.CreateAttributeOperand(rdef_ReciprocatingCompressorCurveDataItem.GetAttribute("MASTER_ID"), rdefSTR_ReciprocatingCompressorCurveDataItem),
                                                                                                                    queryFactory.CreateAttributeOperand(rdef_ReciprocatingCompressorCurveDataItem.GetAttribute("PARENT_ID"), rdefSTR_ReciprocatingCompressorCurveDataItem)
                                                                                                                    });

            // The filter compares PARENT_ID with parameter 0, which is typed INTEGER and defaults
            // to 0; the getter supplies the actual value as a data value operand.
            _starfishIndexQuery = queryFactory.CreateSelectQuery(rdefAttribExpr_ReciprocatingCompressorCurveDataItem,
                                    rdefSTR_ReciprocatingCompressorCurveDataItem,
                                    queryFactory.CreateBinaryPredicate(
                                                    queryFactory.CreateAttributeOperand(rdef_ReciprocatingCompressorCurveDataItem.GetAttribute("PARENT_ID"), rdefSTR_ReciprocatingCompressorCurveDataItem),
                                                    PredicateOperator.EQUAL_TO,
                                                    queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "PARENT_ID", 0)
                                        ),
                                    null);

            // The model is recorded only after the query has been built, so if the build throws,
            // the next call tries again.
            _loadedModel = model;

            return _starfishIndexQuery;
        }

        /// <summary>
        /// Determines if the object "can be deleted", in other words if 
        /// performing delete on the object would be a legal operation at the
        /// time of the call.
        /// <para/>
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> processedObjects)
        {
            // The accessor's veto is checked first, and only if it allows deletion does the base
            // class run its own checks on processedObjects.
            if (!((ReciprocatingCompressorCurveDataItemSeabedImplAccessor)GetImplAccessor<IImplReciprocatingCompressorCurveDataItem>(DataSource)).CanDelete(this))
            {
                return false;
            }

            return base.CanDelete(processedObjects);
        }

        /// <summary>
        /// Deletes the object. Returns true if the delete operations succeded otherwise false.
        /// <para/>
        /// </summary>
        internal override bool Delete()
        {
            // Each Delete call starts with a fresh collection, so the checks and the deletion
            // share one record of processed objects.
            DomainObjectCollection<AbstractDOGObject> processedObjects = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

            // Returns false and leaves the object untouched if any check refuses the deletion.
            if (!CanDelete(processedObjects))
            {
                return false;
            }

            return base.Delete(processedObjects);
        }

        bool IEquatable<IImplReciprocatingCompressorCurveDataItem>.Equals(IImplReciprocatingCompressorCurveDataItem other)
        {
            // Forwards to the object overload of Equals, so the typed comparison and the untyped
            // one give the same answer.
            return Equals((object)other);
        }

        /// <summary>
        /// Gets the map of column-attributes --- for each part (row) providing input to attributes of this entity.
        /// <para/>
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // The map is built once, on the first call, and then shared by all instances; its
            // outer key is the part name, and the empty string stands for the root part.
            if (_oracleFieldNameMap == null)
            {
                // Instantiate map
                _oracleFieldNameMap = new Dictionary<string, IDictionary<string, IList<string>>>();

                // Root part map
                var rootMap = new Dictionary<string, IList<string>>(10);

                // Each column name maps to the property names it feeds, so a change to FLOWRATE
                // can be reported as a change to Flowrate.
                rootMap.Add("FLOWRATE", new[] { "Flowrate" }); // Property: Flowrate (ACCEPTOR_OF_UNIT)
                rootMap.Add("SUCTION_PRESSURE", new[] { "SuctionPressure" }); // Property: SuctionPressure (ACCEPTOR_OF_UNIT)
                rootMap.Add("EFFICIENCY", new[] { "Efficiency" }); // Property: Efficiency (ACCEPTOR_OF_UNIT)
                rootMap.Add("POWER", new[] { "Power" }); // Property: Power (ACCEPTOR_OF_UNIT)
                // Infrastructure columns map to property names prefixed with "Nu.", except ID,
                // which maps to NuId.
                rootMap.Add("ID", new[] { "NuId" }); // Property: NuId (IDENTIFIABLE)
                rootMap.Add("SCENARIO_ID", new[] { "Nu.DataSourceInstanceId" }); // Property: DataSourceInstanceId (MANAGEABLE)
                rootMap.Add("CREATION_TIME", new[] { "Nu.CreationTime" }); // Property: CreationTime (TIMESTAMPED)
                rootMap.Add("CREATOR_ID", new[] { "Nu.CreatorId" }); // Property: CreatorId (TIMESTAMPED)
                rootMap.Add("ORIGIN_ID", new[] { "Nu.OriginId" }); // Property: OriginId (OWNED)
                // MASTER_ID feeds the association property rather than a scalar property, so
                // changes to that column concern the parent link.
                rootMap.Add("MASTER_ID", new[] { "ReciprocatingCompressorCurveData" }); // Property: ReciprocatingCompressorCurveData (ROOT_OWNER_OF_ITEM)
                // Only the root part is registered, in line with SetPartByName accepting no named
                // parts.
                _oracleFieldNameMap.Add(string.Empty, rootMap);
            }

            return _oracleFieldNameMap;
        }

        /// <summary>
        /// Uncache dependent IReciprocatingCompressorCurveData, in process.
        /// <para/>
        /// </summary>
        protected override void OnUncache()
        {
            // The base cache is cleared first, and then the cached parent reference, so that the
            // next read of ReciprocatingCompressorCurveData runs the query again.
            base.OnUncache();
            Uncache_ReciprocatingCompressorCurveDataItemProperties(false);
        }

        private void ProxyChanging(object sender, EventArgs e)
        {
            // The sender is cast to IDictionaryObjectEx, so the object passed from
            // Handle_ReferencedObjectDeleted must be of that type or the cast throws.
            var part = (IDictionaryObjectEx) sender;
            // This is a bitmask test: a state that includes the Proxy flag alongside other flags
            // still passes, and only then is the parent cache cleared.
            if ((part.State & AttributeValueState.Proxy) == AttributeValueState.Proxy)
            {
                Uncache_ReciprocatingCompressorCurveDataItemProperties(true);
            }
        }

        /// <summary>
        /// Sets the row-object in the parts map.
        /// <para/>
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Both branches return false, so no part, whether the root part or a named one, is
            // stored through this method.
            if (partName == string.Empty) // rootPart
            {
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Uncache cached properties. Optionally also infrastructural caching will be performed.
        /// <para/>
        /// </summary>
        internal void Uncache_ReciprocatingCompressorCurveDataItemProperties(bool uncacheInfrastructure)
        {
            // Clears only the cached parent reference; the next read of
            // ReciprocatingCompressorCurveData runs the query again.
            _reciprocatingCompressorCurveData.Uncache();
        }

        /// <summary>
        /// A versionable clone implementation.
        /// <para/>
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion,
            object cloningContext, INuDataSource destinationDataSource)
        {
            // A null implVersion casts to null and makes the method return null, while an instance
            // of another type makes the cast throw.
            var implVersionReciprocatingCompressorCurveDataItem = (ReciprocatingCompressorCurveDataItemSeabedImpl)implVersion; 

            if (implVersionReciprocatingCompressorCurveDataItem == null)
            {
                return null;
            }
            // The parent link is processed only when this object currently has a parent; otherwise
            // the version keeps whatever link it already has.
            if (ReciprocatingCompressorCurveData != null)
            {
                // Clone or resolve referenced ReciprocatingCompressorCurveData
                ChasingTechnique chasingRule = implVersion.GetCloningRule("ReciprocatingCompressorCurveData", cloningContext);

                // With Clone, the visitor copies the parent into the destination data source and
                // the copy becomes the version's parent.
                if (chasingRule == ChasingTechnique.Clone)
                {
                    var referencedReciprocatingCompressorCurveData = (ReciprocatingCompressorCurveDataSeabedImpl)ReciprocatingCompressorCurveData;
                    implVersionReciprocatingCompressorCurveDataItem.ReciprocatingCompressorCurveData = (IImplReciprocatingCompressorCurveData)visitor.Execute(referencedReciprocatingCompressorCurveData, destinationDataSource);
                }

                // With Resolve, the assignment is deferred to the visitor's callback, which sets
                // the parent once the visitor hands over the matching object.
                if (chasingRule == ChasingTechnique.Resolve)
                {
                    var referencedReciprocatingCompressorCurveData = (ReciprocatingCompressorCurveDataSeabedImpl)ReciprocatingCompressorCurveData;
                    visitor.Resolve(referencedReciprocatingCompressorCurveData, destinationDataSource, obj => implVersionReciprocatingCompressorCurveDataItem.ReciprocatingCompressorCurveData = (ReciprocatingCompressorCurveDataSeabedImpl)obj);
                }

                // With NoChase, the version is detached from any parent; any other rule value
                // leaves its link unchanged.
                if (chasingRule == ChasingTechnique.NoChase)
                {
                    implVersionReciprocatingCompressorCurveDataItem.ReciprocatingCompressorCurveData = null;
                }
            }

            return implVersionReciprocatingCompressorCurveDataItem;
        }

        /// <summary>
        /// Make a new version of this object (and referenced objects on higher version levels).
        /// If a new version is made of a version, all changes are moved up to the new version.
        /// <para/>
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            ReciprocatingCompressorCurveDataItemSeabedImpl newVersionObj = null;
            {
                // The new object is created through the facade accessor in the destination data
                // source, with no initial values.
                var theNewVersion = ((ReciprocatingCompressorCurveDataItemAccessor) Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
                newVersionObj = (ReciprocatingCompressorCurveDataItemSeabedImpl)Accessor.Host.Admin.ToImpl<IImplReciprocatingCompressorCurveDataItem>(theNewVersion);
            }

            // Column values are copied only when the source row exists; otherwise the new version
            // keeps the values it was created with.
            if (GetRootPart(EntityCreateOption.TryToCreate) != null)
            {
                var newPart = newVersionObj.GetRootPart(EntityCreateOption.VersioningIfNeeded);
                newPart.Set("VERSION_INFO", versionInfo); // Column: VERSION_INFO
                // Values are copied raw from column to column, including DISABLE_FITTING,
                // ITEM_ORDER, DIRECTION, BEST_EFFICIENCY_FRAC and COMPRESSOR_SPEED, which this
                // class does not expose as properties.
                newPart.Set("FLOWRATE", GetRootPart(EntityCreateOption.TryToCreate).Get("FLOWRATE")); // Attribute: Flowrate,   column: FLOWRATE
                newPart.Set("SUCTION_PRESSURE", GetRootPart(EntityCreateOption.TryToCreate).Get("SUCTION_PRESSURE")); // Attribute: SuctionPressure,   column: SUCTION_PRESSURE
                newPart.Set("EFFICIENCY", GetRootPart(EntityCreateOption.TryToCreate).Get("EFFICIENCY")); // Attribute: Efficiency,   column: EFFICIENCY
                newPart.Set("POWER", GetRootPart(EntityCreateOption.TryToCreate).Get("POWER")); // Attribute: Power,   column: POWER
                newPart.Set("DISABLE_FITTING", GetRootPart(EntityCreateOption.TryToCreate).Get("DISABLE_FITTING")); // Attribute: DisableFitting,   column: DISABLE_FITTING
                newPart.Set("ITEM_ORDER", GetRootPart(EntityCreateOption.TryToCreate).Get("ITEM_ORDER")); // Attribute: ItemOrder,   column: ITEM_ORDER
                newPart.Set("DIRECTION", GetRootPart(EntityCreateOption.TryToCreate).Get("DIRECTION")); // Attribute: Direction,   column: DIRECTION
                newPart.Set("BEST_EFFICIENCY_FRAC", GetRootPart(EntityCreateOption.TryToCreate).Get("BEST_EFFICIENCY_FRAC")); // Attribute: BestEfficiencyFrac,   column: BEST_EFFICIENCY_FRAC
                newPart.Set("COMPRESSOR_SPEED", GetRootPart(EntityCreateOption.TryToCreate).Get("COMPRESSOR_SPEED")); // Attribute: CompressorSpeed,   column: COMPRESSOR_SPEED
            }
            return newVersionObj;
        }
    }
}
