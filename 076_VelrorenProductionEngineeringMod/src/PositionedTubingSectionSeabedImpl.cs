/*
 * Backs one positioned tubing section record with a dictionary root part: scalar properties read
 * and write its columns, while Operation and TubingSection store integer foreign keys that are
 * resolved on demand through statically cached select queries and held in per-instance cache
 * references. Setting either relation rewrites its key column, drops the local cache, makes both
 * the old and the new related object drop their own positioned-section lists and raise a change
 * event, then caches the new value. Delete events from a resolved related object clear the
 * matching cache when that object's part is invalidated. Cloning copies relations by cloning rule,
 * while versioning copies raw columns part to part.
 */
#pragma warning disable 0109

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using System.Diagnostics.CodeAnalysis;
    using System;
    using System.Collections.Generic;

    // Generation info:
    //   Domain        : StandardDomain
    //   Entity        : PositionedTubingSection
    //   Database Table: PositionedTubingSection
    //   Version       : 2026.2.443.4

    [ExcludeFromCodeCoverage]
    public class PositionedTubingSectionSeabedImpl : 
        ModelItemSeabedImpl, 
        IImplPositionedTubingSection,
        IEquatable<IImplModelItem>, 
        IEquatable<IImplPositionedTubingSection>
    {
        /// <summary>
        /// Converts valid values of TubingSectionPositionType enum to its string equivalent.
        /// </summary>
        /// <param name="originalValue">Value in TubingSectionPositionType enum.</param>
        /// <returns>A string representation.</returns>
        public static System.String ConvertToString(Velroren.Production.Engineering.Model.StandardDomain.TubingSectionPositionType originalValue)
        {
            // Enum.ToString gives the member name for a defined value and the number as text for
            // an undefined one; whichever it returns is what the PositionType setter stores.
            return originalValue.ToString();
        }

        /// <summary>
        /// Converts a string value to its associated member of the TubingSectionPositionType enum.
        /// </summary>
        /// <param name="originalValue">String representation of TubingSectionPositionType enum value.</param>
        /// <returns>An enum value.</returns>
        public static Velroren.Production.Engineering.Model.StandardDomain.TubingSectionPositionType ConvertToTubingSectionPositionType(System.String originalValue)
        {
            // Used by the PositionType getter on the raw POSITION_TYPE text, so a value written
            // through ConvertToString comes back by member name.
            return EnumHelper.FromString<Velroren.Production.Engineering.Model.StandardDomain.TubingSectionPositionType>(originalValue);
        }

        /// <summary>
        /// The Operation getter hands ResolveOperation to this reference as its loader; the setter,
        /// OnUncache and UncacheOperation call Uncache on it, and the setter then calls Update with
        /// the value just assigned.
        /// </summary>
        private CacheReference<IImplPerforationAnalysisOperation> operationCache = new CacheReference<IImplPerforationAnalysisOperation>();
        /// <summary>
        /// Plays the same role for TubingSection, with ResolveTubingSection as loader and
        /// UncacheTubingSection, OnUncache and the setter clearing it.
        /// </summary>
        private CacheReference<IImplTubingSection> tubingSectionCache = new CacheReference<IImplTubingSection>();

        /// <summary>
        /// Wraps an existing root part, passing it straight to the base class.
        /// </summary>
        internal PositionedTubingSectionSeabedImpl(
            OdtCacheApi cacheApiInstance, 
            AbstractImplAccessor accessor, 
            Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource,
            IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Takes a flat initValuePairs array instead of an existing part, also forwarded unchanged
        /// to the base class.
        /// </summary>
        internal PositionedTubingSectionSeabedImpl(
            OdtCacheApi cacheApiInstance,
            AbstractImplAccessor accessor,
            Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource,
            Object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }
        #region "Local Data Accessors"

        /// <summary>
        /// Gets/sets Double value mapped to COLLAR_OD column.
        /// </summary>
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Inside_Diameter")]
        public Double CollarOD
        {
            get
            {
                // Reads pass EntityCreateOption.No, the option whose result this class elsewhere
                // checks for null, while writes pass RootPart; every scalar property here follows
                // that split.
                return this.GetDouble(this.GetRootPart(EntityCreateOption.No), "COLLAR_OD");
            }
            set
            {
                // The write asks for the root part with RootPart so there is a part to hold
                // COLLAR_OD even on an object that had none yet.
                this.PutDouble(this.GetRootPart(EntityCreateOption.RootPart), "COLLAR_OD", value, false);
            }
        }

        /// <summary>
        /// Reports the same interface that GetImplAccessor and ToImpl are called with further down.
        /// </summary>
        public override Type InterfaceType { get { return typeof(IImplPositionedTubingSection); } }

        /// <summary>
        /// Gets/sets Operation foreign key.
        /// </summary>
        [Cached]
        public IImplPerforationAnalysisOperation Operation
        {
            get
            {
                // Delegates to the cache reference, giving it ResolveOperation as the way to load
                // the value from the OPERATION key.
                return this.operationCache.Get(this.ResolveOperation);
            }

            set
            {
              // Null always passes, so assigning null to a section that has no operation still
              // clears the column and reruns the notifications; a non-null value passes only when
              // it differs from the current one, and reading the current one may itself run a
              // resolve.
              if (value == null || value != this.Operation)
              {
                // Captured before the OPERATION column is overwritten, so the old operation can
                // still be notified below.
                IImplPerforationAnalysisOperation previousOperation = (IImplPerforationAnalysisOperation)this.Operation;
                // Registers OnOperationDeleted on the incoming value, so a later delete of that
                // operation reaches this instance through e.TargetObject.
                this.SubscribeToObjectDeleted(value, this, OnOperationDeleted);
                // Dropped before the key changes, so the object cached for the old key is not
                // returned for the new one.
                this.operationCache.Uncache();

                // The key is written only when the new operation reports IsGood and already has a
                // root part; otherwise, including null, the column is set to null, so assigning a
                // bad or part-less operation leaves the stored relation empty.
                if (value != null && ((IDomainObjectImpl)value).IsGood
                            && ((PerforationAnalysisOperationSeabedImpl)value).GetRootPart(EntityCreateOption.No) != null)
                {
                    // Stores the operation part's integer OPERATION_ID, the same value
                    // ResolveOperation later binds to the OperationId parameter of the resolution
                    // query.
                    this.PutColumn(this.GetRootPart(EntityCreateOption.RootPart),
                       "OPERATION", ((PerforationAnalysisOperationSeabedImpl)value).GetRootPart(EntityCreateOption.No).GetInt("OPERATION_ID"));
                }
                else
                {
                    this.PutColumn(this.GetRootPart(EntityCreateOption.RootPart), "OPERATION", null);
                }

                // Notify associated objects, if required.
                
                if (previousOperation != null)
                {
                  ((PerforationAnalysisOperationSeabedImpl)previousOperation).UncachePositionedTubingSections(false);
                  ((AbstractDOGObject)previousOperation).RaiseCollectionChanged("PositionedTubingSections");
                }
                // Mirrors the block above for the new side: both the old and the new operation
                // drop their cached PositionedTubingSections and raise a change for that
                // collection, so neither keeps a stale membership list.
                if (value != null)
                {
                  ((PerforationAnalysisOperationSeabedImpl)value).UncachePositionedTubingSections(false);
                  ((AbstractDOGObject)value).RaiseCollectionChanged("PositionedTubingSections");
                }

                // Update Cache
                this.operationCache.Update(value);
              }
            }
        }

        /// <summary>
        /// Gets/sets instance of TubingSectionPositionType (String) mapped to POSITION_TYPE column.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.TubingSectionPositionType PositionType
        {
            get
            {
                // Converts on every read with no caching; nothing here checks that the stored text
                // names a member.
                return ConvertToTubingSectionPositionType(this.GetString(this.GetRootPart(EntityCreateOption.No), "POSITION_TYPE"));
            }
            set
            {
                // Stores the member name produced by ConvertToString; the trailing false and 64
                // are passed to PutString unchanged.
                this.PutString(this.GetRootPart(EntityCreateOption.RootPart), "POSITION_TYPE", ConvertToString(value), false, 64);
            }
        }

        /// <summary>
        /// Gets data model type of root part of its concrete type.
        /// </summary>
        public override IDataModelType RootModelType
        {
            get
            {
                // Builds a new StringDataModelType on each read, naming PositionedTubingSection as
                // the root part's model type.
                return new StringDataModelType("PositionedTubingSection");
            }
        }

        /// <summary>
        /// Gets/sets Double value mapped to STANDOFF column.
        /// </summary>
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Inside_Diameter")]
        public Double StandOff
        {
            get
            {
                // Same No/RootPart split as CollarOD, and the same Inside_Diameter unit attribute.
                return this.GetDouble(this.GetRootPart(EntityCreateOption.No), "STANDOFF");
            }
            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.RootPart), "STANDOFF", value, false);
            }
        }

        /// <summary>
        /// Gets/sets TubingSection foreign key.
        /// </summary>
        [Cached]
        public IImplTubingSection TubingSection
        {
            get
            {
                // Delegates to the cache reference with ResolveTubingSection as loader for the
                // TUBING_SECTION key.
                return this.tubingSectionCache.Get(this.ResolveTubingSection);
            }

            set
            {
              // Same gate as Operation: null always runs the body, a non-null value only when it
              // differs from the current one.
              if (value == null || value != this.TubingSection)
              {
                // Captured before TUBING_SECTION is overwritten so the previous tubing section can
                // be notified below.
                IImplTubingSection previousTubingSection = (IImplTubingSection)this.TubingSection;
                // Registers OnTubingSectionDeleted on the incoming value so its later delete
                // reaches this instance.
                this.SubscribeToObjectDeleted(value, this, OnTubingSectionDeleted);
                this.tubingSectionCache.Uncache();

                // Written only for a tubing section that is good and already has a root part;
                // anything else, null included, stores null.
                if (value != null && ((IDomainObjectImpl)value).IsGood
                            && ((TubingSectionSeabedImpl)value).GetRootPart(EntityCreateOption.No) != null)
                {
                    // The key stored in TUBING_SECTION is the tubing section part's OPERATION_ID
                    // value, the same column BuildTubingSectionResolutionQuery filters
                    // TubingSection on, so writing and lookup use one column.
                    this.PutColumn(this.GetRootPart(EntityCreateOption.RootPart),
                       "TUBING_SECTION", ((TubingSectionSeabedImpl)value).GetRootPart(EntityCreateOption.No).GetInt("OPERATION_ID"));
                }
                else
                {
                    this.PutColumn(this.GetRootPart(EntityCreateOption.RootPart), "TUBING_SECTION", null);
                }

                // Notify associated objects, if required.
                
                if (previousTubingSection != null)
                {
                  ((TubingSectionSeabedImpl)previousTubingSection).UncachePositionedTubingSections(false);
                  ((AbstractDOGObject)previousTubingSection).RaiseCollectionChanged("PositionedTubingSections");
                }
                // Mirrors the block above: old and new tubing section each drop their
                // PositionedTubingSections cache and raise a change for that collection.
                if (value != null)
                {
                  ((TubingSectionSeabedImpl)value).UncachePositionedTubingSections(false);
                  ((AbstractDOGObject)value).RaiseCollectionChanged("PositionedTubingSections");
                }

                // Update Cache
                this.tubingSectionCache.Update(value);
              }
            }
        }
        #endregion // ends Local Data

        #region "Resolver Cache Management"

        // Entity Resolution Query Resource
#pragma warning disable 219
        private static IModel mostRecentlyUsedModel = null;
        /// <summary>
        /// Each builder reuses its own cached query only when that field is set and the model
        /// passed in equals mostRecentlyUsedModel, which both builders read and both overwrite.
        /// </summary>
        private static ISelectQuery mostRecentlyUsedOperationQuery = null;
        private static ISelectQuery mostRecentlyUsedTubingSectionQuery = null;
        /// <summary>
        /// Static, so the map built by GetPartToAttributePropertyPairsMap is shared by every
        /// instance of this class.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsCache = null;

#pragma warning restore 219
#pragma warning disable 219

        /// <summary>
        /// Query for Operation foreign key relation.
        /// </summary>
        private static ISelectQuery BuildOperationResolutionQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Check for the same model.
            if (mostRecentlyUsedOperationQuery != null && model == mostRecentlyUsedModel)
            {
                // The query carries a parameter rather than a key value, so one built query can
                // serve every lookup against the same model.
                return mostRecentlyUsedOperationQuery;
            }

            // Build a query for the following tables and relations (will execute over tables holding the most derived entities).
            IEntityDefinition mostDerivedEntity = model.GetEntity("PerforationAnalysisOperation");
            // T1 is the table alias inside the generated query; the tubing section query uses T2.
            ISimpleTableReference mainTable = queryFactory.CreateSimpleTableReference(mostDerivedEntity, "T1");
            // Selects seven custom operation attributes plus OPERATION_ID, the column the where
            // clause compares with parameter 0, bound as INTEGER under the name OperationId.
            IAttributeExpression selectList = queryFactory.CreateAttributeExpression(false, false,
                   // Custom Attributes
                   queryFactory.CreateAttributeOperand(mostDerivedEntity.GetAttribute("PerforationAnalysisOperationType"), mainTable),
                   queryFactory.CreateAttributeOperand(mostDerivedEntity.GetAttribute("Name"), mainTable),
                   queryFactory.CreateAttributeOperand(mostDerivedEntity.GetAttribute("PerforationAnalysisOperationId"), mainTable),
                   queryFactory.CreateAttributeOperand(mostDerivedEntity.GetAttribute("PerforationStatus"), mainTable),
                   queryFactory.CreateAttributeOperand(mostDerivedEntity.GetAttribute("Description"), mainTable),
                   queryFactory.CreateAttributeOperand(mostDerivedEntity.GetAttribute("PerforationAnalysisOperationDTimerEvent"), mainTable),
                   queryFactory.CreateAttributeOperand(mostDerivedEntity.GetAttribute("TimeOfLastRun"), mainTable),

                   // Always Included Attributes
                   queryFactory.CreateAttributeOperand(mostDerivedEntity.GetAttribute("OPERATION_ID"), mainTable));

            // Build the query clauses
            IConditional whereConditional = queryFactory.CreateBinaryPredicate(
                 queryFactory.CreateAttributeOperand(mostDerivedEntity.GetAttribute("OPERATION_ID"), mainTable),
                 PredicateOperator.EQUAL_TO,
                 queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "OperationId", 0)
                 ) as IConditional;

            // Build the query
            ISelectQuery resolutionQuery =
                 queryFactory.CreateSelectQuery(
                        selectList,
                        mainTable,
                        whereConditional,
                        (IOrderSpecification[])null);

            // Memorize the model of the built query.
            mostRecentlyUsedOperationQuery = resolutionQuery;
            // Overwrites the model field shared with BuildTubingSectionResolutionQuery, whose
            // reuse test compares against this same field.
            mostRecentlyUsedModel = model;

            // Returns the field just assigned, which is the query built in this call.
            return mostRecentlyUsedOperationQuery;
        }

#pragma warning restore 219

        // Entity Resolution Query Resource
#pragma warning disable 219

        /// <summary>
        /// Query for TubingSection foreign key relation.
        /// </summary>
        private static ISelectQuery BuildTubingSectionResolutionQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Check for the same model.
            if (mostRecentlyUsedTubingSectionQuery != null && model == mostRecentlyUsedModel)
            {
                // Reused only when this query was built and the shared model field equals the
                // model passed in.
                return mostRecentlyUsedTubingSectionQuery;
            }

            // Build a query for the following tables and relations (will execute over tables holding the most derived entities).
            IEntityDefinition mostDerivedEntity = model.GetEntity("TubingSection");
            // Alias T2 names the TubingSection table within this query.
            ISimpleTableReference mainTable = queryFactory.CreateSimpleTableReference(mostDerivedEntity, "T2");
            // Selects two custom attributes plus OPERATION_ID; the where clause binds OPERATION_ID
            // to INTEGER parameter 0 named OperationId, the name ResolveTubingSection supplies.
            IAttributeExpression selectList = queryFactory.CreateAttributeExpression(false, false,
                   // Custom Attributes
                   queryFactory.CreateAttributeOperand(mostDerivedEntity.GetAttribute("ConveyoredOperation"), mainTable),
                   queryFactory.CreateAttributeOperand(mostDerivedEntity.GetAttribute("DescentSpeed"), mainTable),

                   // Always Included Attributes
                   queryFactory.CreateAttributeOperand(mostDerivedEntity.GetAttribute("OPERATION_ID"), mainTable));

            // Build the query clauses
            IConditional whereConditional = queryFactory.CreateBinaryPredicate(
                 queryFactory.CreateAttributeOperand(mostDerivedEntity.GetAttribute("OPERATION_ID"), mainTable),
                 PredicateOperator.EQUAL_TO,
                 queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "OperationId", 0)
                 ) as IConditional;

            // Build the query
            ISelectQuery resolutionQuery =
                 queryFactory.CreateSelectQuery(
                        selectList,
                        mainTable,
                        whereConditional,
                        (IOrderSpecification[])null);

            // Memorize the model of the built query.
            mostRecentlyUsedTubingSectionQuery = resolutionQuery;
            // Overwrites the same shared model field that BuildOperationResolutionQuery tests
            // before reusing its own query.
            mostRecentlyUsedModel = model;

            // Returns the query just built and stored.
            return mostRecentlyUsedTubingSectionQuery;
        }

#pragma warning restore 219

#pragma warning disable 168

        /// <summary>
        /// Observer of the DomainObjectDeleted event for a domain object pointed by Operation relationship.
        /// </summary>
        private static void OnOperationDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            // The handler is static, so the instance comes from e.TargetObject, which is the this
            // passed to SubscribeToObjectDeleted; the deleted object is then handed on as sender.
            PositionedTubingSectionSeabedImpl _this = (PositionedTubingSectionSeabedImpl)e.TargetObject;
            // The null EventArgs is never read by the instance handler.
            _this.OnOperationPartDeleted(e.DeletedObject, null);
        }

        private void OnOperationPartDeleted(object sender, EventArgs e)
        {
            // The cast requires the deleted object to implement IDictionaryObjectEx; any other
            // type throws here.
            IDictionaryObjectEx partResolved = (IDictionaryObjectEx)sender;
            // Bit test: if State holds Invalidated together with other flags, the AND leaves
            // exactly Invalidated and the cache is dropped; a notification without that flag
            // leaves the cached operation in place.
            if ((partResolved.State & DictionaryObjectState.Invalidated) == DictionaryObjectState.Invalidated)
            {
                // Clears only the Operation cache reference; the OPERATION column is left as it
                // is.
                this.UncacheOperation(true);
            }
        }

        /// <summary>
        /// Observer of the DomainObjectDeleted event for a domain object pointed by TubingSection relationship.
        /// </summary>
        private static void OnTubingSectionDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            // Same pattern as OnOperationDeleted: the instance comes from e.TargetObject and the
            // deleted object is passed on as sender.
            PositionedTubingSectionSeabedImpl _this = (PositionedTubingSectionSeabedImpl)e.TargetObject;
            _this.OnTubingSectionPartDeleted(e.DeletedObject, null);
        }

        private void OnTubingSectionPartDeleted(object sender, EventArgs e)
        {
            // Throws if the deleted object does not implement IDictionaryObjectEx.
            IDictionaryObjectEx partResolved = (IDictionaryObjectEx)sender;
            // Only an invalidated part clears the cache; with State holding Invalidated plus other
            // flags the masked value still equals Invalidated.
            if ((partResolved.State & DictionaryObjectState.Invalidated) == DictionaryObjectState.Invalidated)
            {
                // Clears only the TubingSection cache reference, leaving the TUBING_SECTION column
                // unchanged.
                this.UncacheTubingSection(true);
            }
        }

        #endregion // ends Resolvers


/// <summary>
/// Determines whether the current 'PositionedTubingSection' data object can be deleted.
/// </summary>
/// <param name="deletedObjectCollector">Collection of objects that will be deleted with this one.</param>
/// <returns>Boolean value indicating whether it can be deleted.</returns>
internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> deletedObjectCollector)
{
    // Other domain objects referring to this object.
    if (!(this.GetImplAccessor<IImplPositionedTubingSection>(this.DataSource) as PositionedTubingSectionSeabedImplAccessor).CanDelete(this))
    {
        // The accessor checks whether other domain objects still refer to this one; a refusal
        // stops the delete before the base checks run.
        return false;
    }

    // Reached only after the referrer check passes; the base class then decides and may add to the
    // collector.
    return base.CanDelete(deletedObjectCollector);
}


    // A helper method for deleting an object.
    //
    // Calling this method incurs execution of the CanDelete method.
    internal override bool Delete()
    {
        // A fresh collector per call; CanDelete and base.Delete receive this same instance, so
        // whatever CanDelete gathers is passed on to base.Delete.
        DomainObjectCollection<AbstractDOGObject> deletedObjectCollector = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

        // A false from CanDelete returns false without calling base.Delete.
        if (!CanDelete(deletedObjectCollector))
            return false;

        return base.Delete(deletedObjectCollector);
    }

    #region IEquatable<IImplPositionedTubingSection> Members

    bool System.IEquatable<IImplPositionedTubingSection>.Equals(IImplPositionedTubingSection other)
    {
        // Routes typed equality to object Equals so both IEquatable interfaces give the same
        // answer as it.
        return this.Equals((object)other);
    }

    #endregion

    private IImplPerforationAnalysisOperation ResolveOperation()
                {
                    // Stays null when there is no root part or the key is DBNull, and that null is
                    // what gets passed to SubscribeToObjectDeleted and returned.
                    IImplPerforationAnalysisOperation getterReturn = null;

                    // DBNull.Value, not null, marks "no key", so a missing root part and a stored
                    // database null are treated alike.
                    Object getterForeignKey = DBNull.Value;
                    IDictionaryObject getterRootPart = this.GetRootPart(EntityCreateOption.No);
                    if (getterRootPart != null)
                    {
                        // Raw column value; it is compared with DBNull.Value by reference just
                        // below.
                        getterForeignKey = getterRootPart.Get("OPERATION");
                    }

                    if (getterForeignKey != DBNull.Value)
                    {
                        ISelectQuery resolutionQuery = null;

                        // Built or reused per call from the data source's meta model and the
                        // shared query factory.
                        resolutionQuery =
                                    BuildOperationResolutionQuery(
                                        this.OdtDataSource.StarfishMetaModel,
                                        AbstractDOGObject.StarfishQueryFactory);
                        if (getterReturn == null)
                        {
                            // The key is bound as an INTEGER value named OperationId, matching
                            // parameter 0; a stored key of 42 selects the
                            // PerforationAnalysisOperation whose OPERATION_ID is 42.
                            getterReturn = this.QueryEntity<IImplPerforationAnalysisOperation>(
                               (ISimpleTableReference)resolutionQuery.TableReference, resolutionQuery,
                               AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
                                     AbstractDOGObject.StarfishQueryFactory.CreateDataValue(
                                             getterForeignKey, QueryDataTypes.INTEGER, "OperationId")));
                        }
                    }

                    // Subscribing on each resolve means a loaded operation is watched for deletion
                    // just as one assigned through the setter is.
                    this.SubscribeToObjectDeleted(getterReturn, this, OnOperationDeleted);

                    return (IImplPerforationAnalysisOperation)getterReturn;
                }

        // Get all current column and relation values in a property tree (Dictionary).
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // Filled on the first call only; every later call returns the same dictionary.
            if (partToAttributePropertyPairsCache == null)
            {
                partToAttributePropertyPairsCache = new Dictionary<string, IDictionary<string, IList<string>>>();
                // Capacity 10 equals the number of column entries added below.
                Dictionary<string, IList<string>> propertyNodeMap = new Dictionary<string, IList<string>>(10);
                // Keys are column names and each value lists property names for that column; the
                // first four map to identically named entries.
                propertyNodeMap.Add("POSITION_TYPE", new string[] { "POSITION_TYPE" }); 
                propertyNodeMap.Add("STANDOFF", new string[] { "STANDOFF" }); 
                propertyNodeMap.Add("COLLAR_OD", new string[] { "COLLAR_OD" }); 
                propertyNodeMap.Add("OPERATION_ID", new string[] { "OPERATION_ID" }); 
                // From here on each column maps to a differently named property, including the
                // relation columns OPERATION and TUBING_SECTION mapped to Operation and
                // TubingSection.
                propertyNodeMap.Add("LAST_MODIFIED", new string[] { "DateTimeLastModified" }); 
                propertyNodeMap.Add("VOLUME", new string[] { "Volume" }); 
                propertyNodeMap.Add("LAST_MODIFIED_BY", new string[] { "LastModifiedBy" }); 
                propertyNodeMap.Add("VERSION_INFO", new string[] { "VersionInfo" }); 
                propertyNodeMap.Add("OPERATION", new string[] { "Operation" }); 
                propertyNodeMap.Add("TUBING_SECTION", new string[] { "TubingSection" }); 
                // All ten entries are registered under string.Empty, the only part name this map
                // holds.
                partToAttributePropertyPairsCache.Add(string.Empty, propertyNodeMap);
            }
            return partToAttributePropertyPairsCache;
        }

        private IImplTubingSection ResolveTubingSection()
                {
                    // Null when there is no root part or the TUBING_SECTION value is DBNull; that
                    // null is also what is subscribed and returned.
                    IImplTubingSection getterReturn = null;

                    // DBNull.Value is the no-key marker, covering both a missing part and a
                    // database null.
                    Object getterForeignKey = DBNull.Value;
                    IDictionaryObject getterRootPart = this.GetRootPart(EntityCreateOption.No);
                    if (getterRootPart != null)
                    {
                        // Raw TUBING_SECTION value, compared by reference with DBNull.Value below.
                        getterForeignKey = getterRootPart.Get("TUBING_SECTION");
                    }

                    if (getterForeignKey != DBNull.Value)
                    {
                        ISelectQuery resolutionQuery = null;

                        // Built or reused from the data source's meta model under the shared-model
                        // rule of the builder.
                        resolutionQuery =
                                    BuildTubingSectionResolutionQuery(
                                        this.OdtDataSource.StarfishMetaModel,
                                        AbstractDOGObject.StarfishQueryFactory);
                        if (getterReturn == null)
                        {
                            // The TUBING_SECTION value is bound as INTEGER under the name
                            // OperationId; a stored 7 selects the TubingSection whose OPERATION_ID
                            // is 7.
                            getterReturn = this.QueryEntity<IImplTubingSection>(
                               (ISimpleTableReference)resolutionQuery.TableReference, resolutionQuery,
                               AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
                                     AbstractDOGObject.StarfishQueryFactory.CreateDataValue(
                                             getterForeignKey, QueryDataTypes.INTEGER, "OperationId")));
                        }
                    }

                    // Each resolve subscribes OnTubingSectionDeleted on the loaded object.
                    this.SubscribeToObjectDeleted(getterReturn, this, OnTubingSectionDeleted);

                    return (IImplTubingSection)getterReturn;
                }

        #region Local Cache Management

        /// <summary>
        /// Base cleanup runs first, then both relation caches are cleared, so a full uncache also
        /// forgets the resolved Operation and TubingSection.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();

            // Removes object from the Local cache.
            this.UncacheOperation(false);

            // Removes object from the Local cache.
            this.UncacheTubingSection(false);
        }
        // Sets part objects together with available IDs.
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Returns false for every name, taking no part.
            return false;
        }

/// <summary>
/// Remove Operation foreign key from cache.
/// </summary>
internal void UncacheOperation(bool notify)
{
    // Called with false from OnUncache and with true from the part-deleted handler; either way
    // only the cache reference is cleared.
    this.operationCache.Uncache();
}

/// <summary>
/// Remove TubingSection foreign key from cache.
/// </summary>
internal void UncacheTubingSection(bool notify)
{
    // Called from OnUncache and from OnTubingSectionPartDeleted; only the cache reference is
    // cleared.
    this.tubingSectionCache.Uncache();
}

        #endregion


#pragma warning disable 219
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            // A plain cast, so a null implVersion gives null and the method returns null, while an
            // object of another type throws.
            PositionedTubingSectionSeabedImpl implVersionPositionedTubingSection = (PositionedTubingSectionSeabedImpl)implVersion;

            // Resolution of the 'implVersion' didn't occur.
            if (implVersionPositionedTubingSection == null)
            { return null; }

            #region Clone Chased Entities
            ChasingTechnique chasingTechnique;
            // Relations are visited only when set on this object; a null Operation leaves the
            // target's Operation untouched whatever the rule.
            if (this.Operation != null)
            {
                // The rule is asked of the target by relation name and cloning context.
                chasingTechnique = implVersion.GetCloningRule("Operation", cloningContext);
                if (chasingTechnique == ChasingTechnique.CHASE)
                {
                    PerforationAnalysisOperationSeabedImpl operation = (PerforationAnalysisOperationSeabedImpl)this.Operation;
                    // CHASE clones the related operation through the visitor into the destination
                    // and assigns the clone, which runs the Operation setter with its key write
                    // and notifications.
                    implVersionPositionedTubingSection.Operation = (IImplPerforationAnalysisOperation)visitor.Execute(operation, destinationDataSource);
                }
                else 
                if (chasingTechnique == ChasingTechnique.RESOLVE_AGAINST_TARGET_DATASOURCE)
                {
                    PerforationAnalysisOperationSeabedImpl operation = (PerforationAnalysisOperationSeabedImpl)this.Operation;
                    // RESOLVE_AGAINST_TARGET_DATASOURCE has the visitor look the operation up in
                    // the destination; the assignment runs inside the callback, whenever the
                    // visitor invokes it.
                    visitor.Resolve(operation, destinationDataSource, delegate(IVersionableImpl obj) 
                    {
                        implVersionPositionedTubingSection.Operation = (PerforationAnalysisOperationSeabedImpl)obj;
                        });
                }
                else
                if (chasingTechnique == ChasingTechnique.RESET)
                {
                    // RESET clears the relation on the target; any other rule leaves it as it was.
                    implVersionPositionedTubingSection.Operation = null;
                }
            }
            // Same sequence for TubingSection: skipped when this object has none.
            if (this.TubingSection != null)
            {
                chasingTechnique = implVersion.GetCloningRule("TubingSection", cloningContext);
                if (chasingTechnique == ChasingTechnique.CHASE)
                {
                    TubingSectionSeabedImpl tubingSection = (TubingSectionSeabedImpl)this.TubingSection;
                    // CHASE assigns the visitor's clone, going through the TubingSection setter.
                    implVersionPositionedTubingSection.TubingSection = (IImplTubingSection)visitor.Execute(tubingSection, destinationDataSource);
                }
                else 
                if (chasingTechnique == ChasingTechnique.RESOLVE_AGAINST_TARGET_DATASOURCE)
                {
                    TubingSectionSeabedImpl tubingSection = (TubingSectionSeabedImpl)this.TubingSection;
                    // The resolved tubing section is assigned only from inside the visitor's
                    // callback.
                    visitor.Resolve(tubingSection, destinationDataSource, delegate(IVersionableImpl obj) 
                    {
                        implVersionPositionedTubingSection.TubingSection = (TubingSectionSeabedImpl)obj;
                        });
                }
                else
                if (chasingTechnique == ChasingTechnique.RESET)
                {
                    // RESET clears the target's TubingSection; other rules leave it unchanged.
                    implVersionPositionedTubingSection.TubingSection = null;
                }
            }
            #endregion
            // Returns the same target object it was given, now carrying the relation updates.
            return implVersionPositionedTubingSection;
        }
#pragma warning disable 219
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            PositionedTubingSectionSeabedImpl newVersion = null;

            // This domain object can be created in the target data source.
            IDomainObject newObject = ((PositionedTubingSectionAccessor)this.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            // The new object is created in the destination through the facade accessor with empty
            // init values, then converted back to this impl type.
            newVersion = (PositionedTubingSectionSeabedImpl)this.Accessor.Host.Admin.ToImpl<IImplPositionedTubingSection>(newObject);

            // Columns are copied only when this object has a root part; otherwise the new version
            // stays as created.
            if (this.GetRootPart(EntityCreateOption.No) != null)
            {
                // RootPart ensures the new object has a part to write into.
                IDictionaryObjectEx newObjectPart = newVersion.GetRootPart(EntityCreateOption.RootPart);

                // versionInfo is set from the argument rather than copied from this object.
                newObjectPart.Set("VERSION_INFO", versionInfo);

                // Properties
                newObjectPart.Set("COLLAR_OD", this.GetRootPart(EntityCreateOption.No).Get("COLLAR_OD"));

                // Properties
                newObjectPart.Set("POSITION_TYPE", this.GetRootPart(EntityCreateOption.No).Get("POSITION_TYPE"));

                // Properties
                newObjectPart.Set("STANDOFF", this.GetRootPart(EntityCreateOption.No).Get("STANDOFF"));

                // Properties
                newObjectPart.Set("DATE_CREATED", this.GetRootPart(EntityCreateOption.No).Get("DATE_CREATED"));

                // Properties
                newObjectPart.Set("CREATED_BY", this.GetRootPart(EntityCreateOption.No).Get("CREATED_BY"));

                // Properties
                newObjectPart.Set("VOLUME", this.GetRootPart(EntityCreateOption.No).Get("VOLUME"));

                // Properties
                newObjectPart.Set("LAST_MODIFIED", this.GetRootPart(EntityCreateOption.No).Get("LAST_MODIFIED"));

                // Properties
                newObjectPart.Set("TUBING_SECTION_OPERATIONS", this.GetRootPart(EntityCreateOption.No).Get("TUBING_SECTION_OPERATIONS"));
            }

            // This method copies only the listed columns as raw part values, with no property
            // setters, conversions or cache updates; relations are handled in
            // ExecuteOnDomainObjectFields by cloning rule.
            return newVersion;
        }
    }
}
