/*
 * Exposes a data item record as typed properties over a root dictionary part. Getters read through
 * GetRootPart(EntityCreateOption.READ_ONLY), and setters write through GetRootPart() with a column
 * name and, for strings, a length bound. Id and the related Result are cached on each instance.
 * Result is loaded lazily through a static select query that all instances share and that is
 * rebuilt only when the model changes; its cache is cleared when the referenced part is deleted or
 * when this object is uncached. Setting Result rewrites RESULT_ID and makes the old and new result
 * objects reload their item lists. Cloning copies the Result link according to a per-relation
 * rule, and MakeNewVersion creates an instance in another data source and copies selected columns
 * into it.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    /// Represents implementation of DataItem interface.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public abstract class DataItemSeabedImpl : SeabedDOGObject, IImplDataItem
    {
        /// <summary>Cached value for property Id</summary>
        private Nullable<int> cachedId;

        /// <summary>Model for which the Result query was built.</summary>
        private static IModel cachedQueryModel;

        /// <summary>Map of root part columns to attribute property pairs.</summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;

        /// <summary>Cached query that fetches the Result by its id.</summary>
        private static ISelectQuery cachedResultQuery;

        /// <summary>Cache reference for property Result</summary>
        private CacheReference<IImplResult> cachedResult = new CacheReference<IImplResult>();

        /// <summary>
        /// Initializes a new instance of the DataItemSeabedImpl class.
        /// </summary>
        internal DataItemSeabedImpl(
           OdtCacheApi cacheApiInstance,
           AbstractImplAccessor accessor,
           INuDataSource dataSource,
           IDictionaryObject rootPart)
           : base(cacheApiInstance, accessor, dataSource, rootPart) 
        { 
        }

        /// <summary>
        /// Initializes a new instance of the DataItemSeabedImpl class.
        /// </summary>
        internal DataItemSeabedImpl(
           OdtCacheApi cacheApiInstance,
           AbstractImplAccessor accessor,
           INuDataSource dataSource,
           object[] initValuePairs)
           : base(cacheApiInstance, accessor, dataSource, initValuePairs) 
        { 
        }

        /// <summary>
        /// Description
        /// </summary>
        /// <value>
        /// The description stored in the "DESCRIPTION" column.
        /// </value>
        public string Description
        {
            get
            {
                // Getters pass EntityCreateOption.READ_ONLY, while the matching setters call
                // GetRootPart() without it; every property in this class follows this pattern.
                return this.GetString(this.GetRootPart(EntityCreateOption.READ_ONLY), "DESCRIPTION");
            }

            set
            {
                // The 255 passed here, and the 64 used for the two user columns, is the length
                // bound given to PutString. Id is the only property whose setter passes true as
                // the flag after the value.
                this.PutString(this.GetRootPart(), "DESCRIPTION", value, false, 255);

            }
        }

        /// <summary>
        /// Id
        /// </summary>
        /// <value>
        /// The identifier stored in the "ID" column.
        /// </value>
        [UnitMeasurement("No_Unit")]
        [Cached]
        public int Id
        {
            get
            {
                // The column is read only on the first access. After that, cachedId changes only
                // through the setter below, because OnUncache and UncacheRelations clear the
                // Result cache but not this one.
                if (!this.cachedId.HasValue)
                {
                   this.cachedId = this.GetInt(this.GetRootPart(EntityCreateOption.READ_ONLY), "ID");
                }
                return this.cachedId.Value;
            }

            set
            {
                // The column is written before the cache is updated, so if PutInt throws, cachedId
                // keeps its previous value.
                this.PutInt(this.GetRootPart(), "ID", value, true);
                this.cachedId = value;
            }
        }

        /// <summary>
        /// Index
        /// </summary>
        /// <value>
        /// The index stored in the "PREFIX_ID" column.
        /// </value>
        public int Index
        {
            get
            {
                // Index is backed by the PREFIX_ID column, and the attribute map below pairs that
                // column with the property name "PREFIX_ID".
                return this.GetInt(this.GetRootPart(EntityCreateOption.READ_ONLY), "PREFIX_ID");
            }

            set
            {
                this.PutInt(this.GetRootPart(), "PREFIX_ID", value, false);

            }
        }
        
        /// <summary>
        /// InsertDate
        /// </summary>
        /// <value>
        /// The insert date stored in the "INSERT_DATE" column.
        /// </value>
        [UnitMeasurement("NA")]
        public System.DateTime InsertDate
        {
            get
            {
                // Returns whatever GetDate yields for INSERT_DATE. This class keeps no default or
                // cache for the date columns.
                return this.GetDate(this.GetRootPart(EntityCreateOption.READ_ONLY), "INSERT_DATE");
            }

            set
            {
                this.PutDate(this.GetRootPart(), "INSERT_DATE", value, false);

            }
        }

        /// <summary>
        /// InsertUser
        /// </summary>
        /// <value>
        /// The inserting user stored in the "INSERT_USER" column.
        /// </value>
        [UnitMeasurement("NA")]
        public string InsertUser
        {
            get
            {
                return this.GetString(this.GetRootPart(EntityCreateOption.READ_ONLY), "INSERT_USER");
            }

            set
            {
                this.PutString(this.GetRootPart(), "INSERT_USER", value, false, 64);

            }
        }
        
        /// <summary>
        /// Gets type of DomainObject interface
        /// </summary>
        /// <value>Property designator for the type of this DomainObject interface.</value>
        public override Type InterfaceType
        {
            // Reports the interface this implementation serves, which is the same IImplDataItem
            // that the explicit IEquatable member below is written against.
            get { return typeof(IImplDataItem); }
        }
        
        /// <summary>
        /// ItemType
        /// </summary>
        /// <value>
        /// The item type stored in the "ITEM_TYPE" column.
        /// </value>
        public string ItemType
        {
            get
            {
                return this.GetString(this.GetRootPart(EntityCreateOption.READ_ONLY), "ITEM_TYPE");
            }

            set
            {
                this.PutString(this.GetRootPart(), "ITEM_TYPE", value, false, 255);

            }
        }

        /// <summary>
        /// Name
        /// </summary>
        /// <value>
        /// The name stored in the "NAME" column.
        /// </value>
        public string Name
        {
            get
            {
                return this.GetString(this.GetRootPart(EntityCreateOption.READ_ONLY), "NAME");
            }

            set
            {
                this.PutString(this.GetRootPart(), "NAME", value, false, 255);

            }
        }

        /// <summary>
        /// Result
        /// </summary>
        /// <value>
        /// The result referenced by the "RESULT_ID" column.
        /// </value>
        [Cached]
        public IImplResult Result
        {
            get
            {
                // The lambda computes the Result when cachedResult has no value. The setter and
                // UncacheRelations call Uncache or Update to control when it runs again.
                return this.cachedResult.Get(
                    () =>
                    {
                        IImplResult result = null;
                        // id starts as DBNull.Value, so a missing root part is handled like an
                        // empty RESULT_ID column, and the lambda returns null without running a
                        // query.
                        object id = DBNull.Value;
                        IDictionaryObject rootPart = this.GetRootPart(EntityCreateOption.READ_ONLY);                       
                        if (rootPart != null)
                        {
                            id = rootPart.Get("RESULT_ID");
                        }
                                    
                        // DBNull.Value is a singleton, so this reference comparison detects a
                        // database-null RESULT_ID.
                        if (id != DBNull.Value)
                        {
                            ISelectQuery q = null;
                            // The query comes from the static cache in FetchByResultAndId, so
                            // instances that share a model also share one query object.
                            q = FetchByResultAndId(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                            
                            if (result == null)
                            {
                            // The single value operand carries the RESULT_ID value as an INTEGER
                            // named "Result.Id", to match parameter 0 of the cached query. For
                            // example, RESULT_ID 42 selects the row whose ID equals 42.
                            result = this.QueryEntity<IImplResult>(
                                (ISimpleTableReference)q.TableReference,
                                q,
                                new[] 
                                { 
                                   AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(id, QueryDataTypes.INTEGER, "Result.Id"))
                                });
                            }
                        }
                        
                        
                        // Registers OnResultDeleted so that deleting the loaded result reaches
                        // OnResultPartDeleted and clears this cache.
                        this.SubscribeToObjectDeleted(result, this, OnResultDeleted);
                        return result;
                    });
            }
        
            set
            {
                // Proceeds whenever value is null, or when it differs from the current Result.
                // Reading this.Result can trigger the lazy query above. Assigning the same
                // non-null object twice does nothing the second time.
                if ((value == null) || (value != this.Result))
                {
                    // The old value is captured before the cache is cleared, so that the old
                    // result can still be notified after the column changes.
                    IImplResult oldValue = this.Result;

                    this.SubscribeToObjectDeleted(value, this, OnResultDeleted);
                    // The cache is cleared before the column is written, then refilled at the end
                    // with value, so the getter never re-queries for the object just assigned.
                    this.cachedResult.Uncache();

                    // RESULT_ID receives the ID column of the value's read-only root part only
                    // when value is non-null, IsGood, and has a root part. In every other case the
                    // column is set to null.
                    if ((value != null) && value.IsGood && (((ResultSeabedImpl)value).GetRootPart(EntityCreateOption.READ_ONLY) != null))
                    {
                        this.PutColumn((IDictionaryObjectEx)this.GetRootPart(), "RESULT_ID", ((ResultSeabedImpl)value).GetRootPart(EntityCreateOption.READ_ONLY).GetInt("ID"));
                    }
                    else
                    {
                        this.PutColumn((IDictionaryObjectEx)this.GetRootPart(), "RESULT_ID", null);
                    }

                    // The old and new results both reload their item lists without using the cache
                    // and raise "Results", because moving this item changes the item collection on
                    // each side.
                    if (oldValue != null)
                    {
                        ((ResultSeabedImpl)oldValue).ResultItems_NoCacheLoad(false);
                        ((ResultSeabedImpl)oldValue).RaiseCollectionChanged("Results");
                    }


                    if (value != null)
                    {
                        ((ResultSeabedImpl)value).ResultItems_NoCacheLoad(false);
                        ((ResultSeabedImpl)value).RaiseCollectionChanged("Results");
                    }

                    // Stores value exactly as given, including a value whose RESULT_ID was written
                    // as null at the else branch above.
                    this.cachedResult.Update(value);
                }
            }
        }
    
        /// <summary>
        /// RootModelType
        /// </summary>
        /// <value>
        /// Property designator for RootModelType.
        /// </value>
        public override IDataModelType RootModelType
        {
            get
            {
                // Builds a new StringDataModelType from the type name of DurableId on every call;
                // nothing is cached.
                return new StringDataModelType(ObjectId.TypeNameOf(DurableId));
            }
        }

        /// <summary>
        /// UpdateDate
        /// </summary>
        /// <value>
        /// The update date stored in the "UPDATE_DATE" column.
        /// </value>
        [UnitMeasurement("NA")]
        public System.DateTime UpdateDate
        {
            get
            {
                // Like the other getters, this reads the column on every call; only Id and Result
                // are held in fields.
                return this.GetDate(this.GetRootPart(EntityCreateOption.READ_ONLY), "UPDATE_DATE");
            }

            set
            {
                this.PutDate(this.GetRootPart(), "UPDATE_DATE", value, false);

            }
        }

        /// <summary>
        /// UpdateUser
        /// </summary>
        /// <value>
        /// The updating user stored in the "UPDATED_BY" column.
        /// </value>
        [UnitMeasurement("NA")]
        public string UpdateUser
        {
            get
            {
                return this.GetString(this.GetRootPart(EntityCreateOption.READ_ONLY), "UPDATED_BY");
            }

            set
            {
                this.PutString(this.GetRootPart(), "UPDATED_BY", value, false, 64);

            }
        }

        /// <summary>
        /// The handler is static and is shared by all subscriptions. It recovers the owning
        /// instance from args.TargetObject and forwards the deleted object.
        /// </summary>
        private static void OnResultDeleted(object sender, ObjectDeletedDispatchedEventArgs args)
        {
            ((DataItemSeabedImpl)args.TargetObject).OnResultPartDeleted(args.DeletedObject, null);
        }

        /// <summary>
        /// Returns the cached query when the same model object, compared by reference, built it.
        /// Otherwise it builds a new query and replaces the static pair of model and query.
        /// </summary>
        private static ISelectQuery FetchByResultAndId(IModel model, IStructuredQueryFactory queryFactory)
             {
            #region Query Declaration

            if (
               cachedResultQuery != null)
            {
                if (model == cachedQueryModel)
                {
                    return cachedResultQuery;
                }
            }

            // The query selects NAME and ID from the "Eds" entity through the table reference
            // "eds_chrod_analyses", filtered by ID.
            IEntityDefinition entity = model.GetEntity("Eds");
            ISimpleTableReference entityt = queryFactory.CreateSimpleTableReference(entity, "eds_chrod_analyses");

            IAttributeExpression expression = queryFactory.CreateAttributeExpression(
                                      false,
                                      false,
                                      new IOperand[] 
                                      {
                                      queryFactory.CreateAttributeOperand(entity.GetAttribute("NAME"), entityt),
                                      queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), entityt),
                                         });

            // The predicate compares ID with parameter operand 0 named "Result.Id". The Result
            // getter supplies exactly one value operand to fill it.
            cachedResultQuery = queryFactory.CreateSelectQuery(
                                expression,
                                entityt,
                                queryFactory.CreateBinaryPredicate(
                                   queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), entityt),
                                   PredicateOperator.EQUAL_TO,
                                   queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "Result.Id", 0)
                                ),
                                null);
            #endregion
            // The model is recorded only after the query is assigned, and the check at the top
            // needs both fields before it reuses the query.
            cachedQueryModel = model;
            return cachedResultQuery;
        }
        
        /// <summary>
        /// The accessor's BaseOnImplRemoving check runs first and can refuse removal. Only then
        /// does CanDeleteSource run and add entries to the collection.
        /// </summary>
        internal virtual bool CanDelete(DomainObjectCollection<AbstractDOGObject> collection)
        {
            if (!((DataItemSeabedImplAccessor)GetImplAccessor<IImplDataItem>(DataSource)).BaseOnImplRemoving(this))
            {
                return false;
            }
            
            return this.CanDeleteSource(collection);
        }
        
        /// <summary>
        /// A fresh collection is filled by CanDelete and then handed to base.Delete, so both steps
        /// work on the same set of objects.
        /// </summary>
        internal virtual bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> c = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!this.CanDelete(c))
            {
                return false;
            }
            return base.Delete(c);
        }
        
        /// <summary>
        /// The explicit IEquatable member forwards to this instance's Equals, so both equality
        /// paths give the same answer.
        /// </summary>
        bool System.IEquatable<IImplDataItem>.Equals(IImplDataItem other)
        {
            return this.Equals(other);
        }
        
        /// <summary>Gets the map of root part columns to attribute property pairs.</summary>
        /// <returns>The map, keyed by part name.</returns>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // Built once and kept for the whole process. It maps each root column to the property
            // names it backs, with a capacity of 10 for the ten pairs.
            if (partToAttributePropertyPairsMap == null) {
            partToAttributePropertyPairsMap =
               new Dictionary<string, IDictionary<string, IList<string>>>();
            Dictionary<string, IList<string>> attributePairs = new Dictionary<string, IList<string>>(10);
                attributePairs.Add("ID", new[] { @"ID" });
                // The column INSERT_USER is paired with "CREATED_BY" rather than with the
                // InsertUser property name.
                attributePairs.Add("INSERT_USER", new[] { @"CREATED_BY" });
                attributePairs.Add("INSERT_DATE", new[] { @"INSERT_DATE" });
                attributePairs.Add("UPDATED_BY", new[] { @"UPDATED_BY" });
                attributePairs.Add("UPDATE_DATE", new[] { @"UPDATE_DATE" });
                attributePairs.Add("NAME", new[] { @"NAME" });
                attributePairs.Add("PREFIX_ID", new[] { @"PREFIX_ID" });
                attributePairs.Add("DESCRIPTION", new[] { @"DESCRIPTION" });
                attributePairs.Add("ITEM_TYPE", new[] { @"ITEM_TYPE" });
                // The foreign key column RESULT_ID is paired with the Result relation property,
                // not with a scalar property.
                attributePairs.Add("RESULT_ID", new[] { @"Result" });
                
                // All ten pairs are stored under one key, string.Empty.
                partToAttributePropertyPairsMap.Add(string.Empty, attributePairs);
            }
            return partToAttributePropertyPairsMap;
        }

        /// <summary>
        /// Clears cached relations when the object is uncached.
        /// </summary>
        protected override void OnUncache()
        {
            // After the base work, only the Result relation cache is cleared; cachedId is kept.
            base.OnUncache();
            this.UncacheRelations(false);
        }

        private void OnResultPartDeleted(object deletedObject, EventArgs e)
        {
            // The deleted object is cast to IDictionaryObjectEx. The cache is cleared only when
            // the DELETED bit is set in its State, because other notifications leave the cached
            // Result in place.
            IDictionaryObjectEx part = (IDictionaryObjectEx)deletedObject;
            if ((part.State & DictionaryObjectState.DELETED) == DictionaryObjectState.DELETED)
            {
                this.UncacheRelations(true);
            }
        }

        /// <summary>
        /// Sets a part by its name. This object has no named parts.
        /// </summary>
        /// <param name="partName">The part name.</param>
        /// <param name="part">The part.</param>
        /// <returns>Always false.</returns>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Returns false for every name, because this object has only its root part.
            return false;
        }

        /// <summary>
        /// Clears the cached Result so that the next read runs the query again; this is the only
        /// relation cache the class holds.
        /// </summary>
        internal void UncacheRelations(bool deleted)
        {
            this.cachedResult.Uncache();
        }

        /// <summary>
        /// Executes the visitor on the domain object fields, applying the cloning rule of each relation.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <param name="implVersion">The implementation version being filled.</param>
        /// <param name="cloningContext">The cloning context.</param>
        /// <param name="destinationDataSource">The destination data source.</param>
        ///<returns>
        ///A <see cref="IVersionableImpl"/> object
        ///</returns>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion,
            Object cloningContext, INuDataSource destinationDataSource)
        {
            // implVersion must be a DataItemSeabedImpl or null. A null value returns null before
            // anything is copied.
            DataItemSeabedImpl implVersionDataItem = (DataItemSeabedImpl)implVersion;
            if (implVersionDataItem == null)
                return null;

            // When this object has no Result, the target's Result is left as it was.
            if (this.Result != null)
            {
                // The rule is looked up on the target version for "Result". CHASE assigns a clone
                // from visitor.Execute. RESOLVE assigns through the callback that visitor.Resolve
                // invokes. DONT_CLONE clears the link. Any other value leaves it unchanged.
                ChasingTechnique strategy = implVersion.GetCloningRule("Result", cloningContext);
                if (strategy == ChasingTechnique.CHASE)
                {
                    var beingCloned = (ResultSeabedImpl)this.Result;
                    implVersionDataItem.Result = (IImplResult)visitor.Execute(beingCloned, destinationDataSource);
                }

                if (strategy == ChasingTechnique.RESOLVE)
                {
                    var beingCloned = (ResultSeabedImpl)this.Result;
                    visitor.Resolve(beingCloned, destinationDataSource, obj => { implVersionDataItem.Result = (ResultSeabedImpl)obj; });
                }

                if (strategy == ChasingTechnique.DONT_CLONE)
                {
                    implVersionDataItem.Result = null;
                }
            }

            return implVersionDataItem;
        }

        /// <summary>
        /// Create a new copy of a DataItem in the destination data source and initialize its attributes.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <param name="versionInfo">The version info.</param>
        /// <param name="destinationDataSource">The destinationDataSource.</param>
        ///<returns>
        ///The new version.
        ///</returns>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            DataItemSeabedImpl newVersion = null;

            // [1] Create class instance
            IDomainObject res = ((DataItemAccessor)base.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            // The facade object returned by Create is converted to its implementation, so the new
            // version's root part can be written directly.
            newVersion = (DataItemSeabedImpl)base.Accessor.Host.Admin.ToImpl<IImplDataItem>(res);

            // [2] initialize instance - Attributes
            if (this.GetRootPart(EntityCreateOption.READ_ONLY) != null)
            {
                // The new version's writable root part receives VERSION_INFO from the argument and
                // ten columns read from this object's root part. ID, UPDATE_DATE, UPDATED_BY and
                // RESULT_ID are not copied.
                IDictionaryObjectEx externalPartNewVersion = newVersion.GetRootPart();

                externalPartNewVersion.Set("VERSION_INFO", versionInfo);
                externalPartNewVersion.Set("DESCRIPTION", this.GetRootPart(EntityCreateOption.READ_ONLY).Get("DESCRIPTION"));
                externalPartNewVersion.Set("PREFIX_ID", this.GetRootPart(EntityCreateOption.READ_ONLY).Get("PREFIX_ID"));
                externalPartNewVersion.Set("ITEM_TYPE", this.GetRootPart(EntityCreateOption.READ_ONLY).Get("ITEM_TYPE"));
                externalPartNewVersion.Set("NAME", this.GetRootPart(EntityCreateOption.READ_ONLY).Get("NAME"));
                externalPartNewVersion.Set("VERSION_LAST_MODIFIED", this.GetRootPart(EntityCreateOption.READ_ONLY).Get("VERSION_LAST_MODIFIED"));
                externalPartNewVersion.Set("VERSION_COMMENTS", this.GetRootPart(EntityCreateOption.READ_ONLY).Get("VERSION_COMMENTS"));
                externalPartNewVersion.Set("INSERT_DATE", this.GetRootPart(EntityCreateOption.READ_ONLY).Get("INSERT_DATE"));
                externalPartNewVersion.Set("INSERT_USER", this.GetRootPart(EntityCreateOption.READ_ONLY).Get("INSERT_USER"));
                externalPartNewVersion.Set("VST", this.GetRootPart(EntityCreateOption.READ_ONLY).Get("VST"));
            }

            // When this object has no root part, the new version carries only what Create set up.
            return newVersion;
        }
    }
}
