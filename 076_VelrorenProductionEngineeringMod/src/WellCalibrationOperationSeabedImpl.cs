/*
 * Maps one row of the WELL_CALIB_OPERATION model type onto typed properties, reading and writing
 * root-part columns directly. Related flow correlation, heat transfer options, calibration
 * parameters and test data load through lazily built select queries, keyed by a foreign-key column
 * on this row or by this row's ID. Loaded references and collections sit in per-instance caches.
 * Loaders and setters subscribe this object to deletion of what they hold, and static dispatchers
 * route those deletion events back to handlers that clear the matching cache. CanDelete checks,
 * locks and lists dependent objects before deferring to the base class, and Delete hands that list
 * on; MakeNewVersion copies scalar columns into a new object, while ExecuteOnDomainObjectFields
 * applies per-reference cloning rules to a version.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

    /// <summary>Seabed implementation class for WellCalibrationOperation</summary>
    [ExcludeFromCodeCoverage]
    public class WellCalibrationOperationSeabedImpl : SingleBranchOperationSeabedImpl, IImplWellCalibrationOperation
    {
        /// <summary>
        /// Meta-model the stored queries below were last built against; all four query builders
        /// compare against this one field and overwrite it, so it is shared by every query rather
        /// than kept per query.
        /// </summary>
        private static IModel cachedModel;
        /// <summary>
        /// Built once by GetPartToAttributePropertyPairsMap and from then on shared by every
        /// instance of this class.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributesMap;
        /// <summary>
        /// Each of these static fields holds one prepared select query, reused while the model
        /// passed to its builder is the same reference as cachedModel and rebuilt otherwise.
        /// </summary>
        private static ISelectQuery flowCorrelationQuery;
        private static ISelectQuery heatTransferOptionsQuery;
        private static ISelectQuery calibrationParametersQuery;
        private static ISelectQuery testDataQuery;

        /// <summary>
        /// Turns column text into CalibrationFluidType for the FluidType getter; how unknown or
        /// missing text is handled is decided entirely by EnumHelper.FromString.
        /// </summary>
        public static CalibrationFluidType ConvertToCalibrationFluidType(string originalValue) {
            return EnumHelper.FromString<CalibrationFluidType>(originalValue);
        }

        /// <summary>
        /// Parses the raw CALIBRATION_PROCESS_TYPE text for the CalibrationProcessType getter,
        /// again through EnumHelper.FromString.
        /// </summary>
        public static CalibrationProcessType ConvertToCalibrationProcessType(string originalValue) {
            return EnumHelper.FromString<CalibrationProcessType>(originalValue);
        }

        /// <summary>
        /// Writes the enum back with Enum.ToString, which gives the member name for a named value,
        /// the form the parsers above read; a value with no named member would come out as its
        /// number.
        /// </summary>
        public static string ConvertToString(CalibrationProcessType originalValue) {
            return originalValue.ToString();
        }

        /// <summary>
        /// Same name-based text form for fluid types, used by the FluidType setter before PutString
        /// stores it.
        /// </summary>
        public static string ConvertToString(CalibrationFluidType originalValue) {
            return originalValue.ToString();
        }

        /// <summary>
        /// Per-instance cache of child parameter rows; CalibrationParameters passes
        /// GetCalibrationParameters as its loader, UpdateCalibrationParametersCache fills it from
        /// outside, and KUncacheCalibrationParameters clears it.
        /// </summary>
        private CollectionCache<IImplWellCalibrationParameter> calibrationParameters = new CollectionCache<IImplWellCalibrationParameter>();
        /// <summary>
        /// Cache for the single flow correlation reference, loaded by KvGetFlowCorrelation from the
        /// FLOW_CORRELATION_ID column and updated directly by the FlowCorrelation setter.
        /// </summary>
        private CacheReference<IImplFlowCorrelation> flowCorrelationField = new CacheReference<IImplFlowCorrelation>();
        /// <summary>
        /// Cache for the heat transfer options reference, loaded by KvGetHeatTransferOptions from
        /// HEAT_TRANSFER_OPT_ID and updated by its setter.
        /// </summary>
        private CacheReference<IImplHeatTransferOptions> heatTransferOptionsField = new CacheReference<IImplHeatTransferOptions>();
        /// <summary>
        /// Per-instance cache of test data rows, loaded by GetTestData and cleared by
        /// KUncacheTestData.
        /// </summary>
        private CollectionCache<IImplWellCalibrationTestData> testData = new CollectionCache<IImplWellCalibrationTestData>();

        /// <summary>
        /// Wraps an existing root part; all setup is done by the base constructor.
        /// </summary>
        internal WellCalibrationOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart) {
        }

        /// <summary>
        /// Builds from the initValuePairs array instead of an existing root part; the array goes
        /// straight to the base constructor.
        /// </summary>
        internal WellCalibrationOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs) {
        }

        public CalibrationProcessType CalibrationProcessType {
            // The getter reads from GetRootPart() with no create option, while every setter here
            // asks for EntityCreateOption.NonNull, so only writes request a root part that is not
            // null before touching a column.
            get => ConvertToCalibrationProcessType(this.GetString(this.GetRootPart(), "CALIBRATION_PROCESS_TYPE"));
            set => this.PutString(this.GetRootPart(EntityCreateOption.NonNull), "CALIBRATION_PROCESS_TYPE", ConvertToString(value), false, 64);
        }

        [Cached]
        public IDomainObjectCollection<IImplWellCalibrationParameter> CalibrationParameters {
            // GetCalibrationParameters returns null when the row has no ID, so a null collection
            // can come back from the loader; ExecuteOnDomainObjectFields guards against that case.
            get => calibrationParameters.Get(GetCalibrationParameters);
        }

        [Cached]
        public IImplFlowCorrelation FlowCorrelation {
            // Loads through KvGetFlowCorrelation, which queries FLOW_CORRELATION by the key stored
            // in FLOW_CORRELATION_ID.
            get => flowCorrelationField.Get(KvGetFlowCorrelation);
            set {
                // Assigning the instance already held returns early; null is never
                // short-circuited, so setting null always rewrites the column to null and clears
                // the cache.
                if (value != null && ReferenceEquals(value, this.FlowCorrelation))
                    return;
                var oldFlowCorrelation = FlowCorrelation;
                // Subscribes this object to deletion of the new value before the column is
                // written, so a later deletion of that flow correlation reaches
                // KOnDeleteFlowCorrelationSetNull through the static dispatcher.
                SubscribeToObjectDeleted(value, this, FlowCorrelationObjectDeletedDispatcher);
                flowCorrelationField.Uncache();
                // The foreign key is the ID from the value's own root part; a value that is null,
                // not IsGood, or without a root part leaves FLOW_CORRELATION_ID null. Once IsGood
                // holds, the cast requires the value to be a FlowCorrelationSeabedImpl.
                if (value != null && value.IsGood && ((FlowCorrelationSeabedImpl)value).GetRootPart() != null)
                    this.PutColumn(this.GetRootPart(EntityCreateOption.NonNull), "FLOW_CORRELATION_ID", ((FlowCorrelationSeabedImpl)value).GetRootPart().GetInt("ID"));
                else
                    this.PutColumn(this.GetRootPart(EntityCreateOption.NonNull), "FLOW_CORRELATION_ID", null);
                // The cache receives value in both branches, so after assigning an object that is
                // not IsGood the property returns that object while the column holds null.
                flowCorrelationField.Update(value);
            }
        }

        public CalibrationFluidType FluidType {
            get => ConvertToCalibrationFluidType(this.GetString(this.GetRootPart(), "FLUID_TYPE"));
            set => this.PutString(this.GetRootPart(EntityCreateOption.NonNull), "FLUID_TYPE", ConvertToString(value), false, 64);
        }

        [Cached]
        public IImplHeatTransferOptions HeatTransferOptions {
            // Loads through KvGetHeatTransferOptions using the key in HEAT_TRANSFER_OPT_ID.
            get => heatTransferOptionsField.Get(KvGetHeatTransferOptions);
            set {
                // Same rules as the FlowCorrelation setter: the instance already held returns
                // early, and null always writes a null key.
                if (value != null && ReferenceEquals(value, this.HeatTransferOptions))
                    return;
                var oldHeatTransferOptions = HeatTransferOptions;
                // Subscribing before writing lets a later deletion of the new value reach
                // KOnDeleteHeatTransferOptionsSetNull.
                SubscribeToObjectDeleted(value, this, HeatTransferOptionsObjectDeletedDispatcher);
                heatTransferOptionsField.Uncache();
                // Writes the value's root-part ID into HEAT_TRANSFER_OPT_ID, or null when the
                // value is null, not IsGood or has no root part; the cache is then updated with
                // value either way.
                if (value != null && value.IsGood && ((HeatTransferOptionsSeabedImpl)value).GetRootPart() != null)
                    this.PutColumn(this.GetRootPart(EntityCreateOption.NonNull), "HEAT_TRANSFER_OPT_ID", ((HeatTransferOptionsSeabedImpl)value).GetRootPart().GetInt("ID"));
                else
                    this.PutColumn(this.GetRootPart(EntityCreateOption.NonNull), "HEAT_TRANSFER_OPT_ID", null);
                heatTransferOptionsField.Update(value);
            }
        }

        /// <summary>
        /// Reports IImplWellCalibrationOperation as the implementation interface; the explicit
        /// IEquatable member below is typed on the same interface.
        /// </summary>
        public override Type InterfaceType => typeof(IImplWellCalibrationOperation);

        public bool OverrideHeatTransferOptions {
            get {
                // The column holds an integer flag: any nonzero value reads as true, e.g. 2 gives
                // true and 0 gives false, while the setter only ever writes 1 or 0.
                var b = this.GetInt(this.GetRootPart(), "OVERRIDE_HEAT_TRANSFER_OPT");
                var flag = false;
                if (b != 0)
                    flag = true;
                return flag;
            }
            set {
                int i = 0;
                if (value)
                    i = 1;
                this.PutInt(this.GetRootPart(EntityCreateOption.NonNull), "OVERRIDE_HEAT_TRANSFER_OPT", i, false);
            }
        }

        public double PressureWeightFactor {
            // Stored as a plain double column; no range check is applied on read or write.
            get => this.GetDouble(this.GetRootPart(), "PRESSURE_WEIGHT_FACTOR");
            set => this.PutDouble(this.GetRootPart(EntityCreateOption.NonNull), "PRESSURE_WEIGHT_FACTOR", value, false);
        }

        /// <summary>
        /// A new StringDataModelType naming WELL_CALIB_OPERATION is created on each access rather
        /// than stored.
        /// </summary>
        public override IDataModelType RootModelType => new StringDataModelType(@"WELL_CALIB_OPERATION");

        public double TemperatureWeightFactor {
            // Same plain double handling as PressureWeightFactor, in its own column.
            get => this.GetDouble(this.GetRootPart(), "TEMPERATURE_WEIGHT_FACTOR");
            set => this.PutDouble(this.GetRootPart(EntityCreateOption.NonNull), "TEMPERATURE_WEIGHT_FACTOR", value, false);
        }

        [Cached]
        public IDomainObjectCollection<IImplWellCalibrationTestData> TestData {
            // Same lazy pattern as CalibrationParameters, with GetTestData as the loader and the
            // test data dispatcher for deletions.
            get => testData.Get(GetTestData);
        }

        /// <summary>
        /// The subscription passes this as the target, so TargetObject is cast back to this class;
        /// the deleted object is forwarded as the sender so the handler can inspect its state.
        /// </summary>
        private static void FlowCorrelationObjectDeletedDispatcher(object sender, ObjectDeletedDispatchedEventArgs e) {
            ((WellCalibrationOperationSeabedImpl)e.TargetObject).KOnDeleteFlowCorrelationSetNull(e.DeletedObject, null);
        }

        /// <summary>
        /// Same forwarding for heat transfer options deletions, into
        /// KOnDeleteHeatTransferOptionsSetNull.
        /// </summary>
        private static void HeatTransferOptionsObjectDeletedDispatcher(object sender, ObjectDeletedDispatchedEventArgs e) {
            ((WellCalibrationOperationSeabedImpl)e.TargetObject).KOnDeleteHeatTransferOptionsSetNull(e.DeletedObject, null);
        }

        /// <summary>
        /// Builds SELECT HTO.ID FROM HEAT_TRANSFER_OPTIONS HTO WHERE HTO.ID = parameter 0, an
        /// INTEGER named ID; KvGetHeatTransferOptions binds the stored HEAT_TRANSFER_OPT_ID value
        /// to that parameter.
        /// </summary>
        private static ISelectQuery GetQueryForKvHeatTransferOptionsBinary(IModel model, IStructuredQueryFactory queryFactory) {
            // Reuses the stored query only when one exists and the same model object is passed;
            // reference equality on IModel decides this.
            if (heatTransferOptionsQuery != null && model == cachedModel)
                return heatTransferOptionsQuery;
            var entity = model.GetEntity(@"HEAT_TRANSFER_OPTIONS");
            var table = queryFactory.CreateSimpleTableReference(entity, @"HTO");
            var selection = queryFactory.CreateAttributeExpression(false, false, new IOperand[]{queryFactory.CreateAttributeOperand(entity.GetAttribute(@"ID"), table)});
            heatTransferOptionsQuery = queryFactory.CreateSelectQuery(selection, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(@"ID"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"ID", 0)), null);
            // Recorded after building so the next call with this same model returns the stored
            // query without rebuilding.
            cachedModel = model;
            return heatTransferOptionsQuery;
        }

        /// <summary>
        /// Selects OPERATION_ID and ID from WELL_CALIB_PARAMETER WCP where OPERATION_ID equals
        /// parameter 0, so the child rows are found by this operation's ID rather than by a key
        /// stored on this row.
        /// </summary>
        private static ISelectQuery GetQueryForCalibrationParameters(IModel model, IStructuredQueryFactory queryFactory) {
            if (calibrationParametersQuery != null && model == cachedModel)
                return calibrationParametersQuery;
            var entity = model.GetEntity(@"WELL_CALIB_PARAMETER");
            var table = queryFactory.CreateSimpleTableReference(entity, @"WCP");
            var selection = queryFactory.CreateAttributeExpression(false, false, new IOperand[]{queryFactory.CreateAttributeOperand(entity.GetAttribute(@"OPERATION_ID"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"ID"), table)});
            calibrationParametersQuery = queryFactory.CreateSelectQuery(selection, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(@"OPERATION_ID"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"ID", 0)), null);
            cachedModel = model;
            return calibrationParametersQuery;
        }

        /// <summary>
        /// Same shape for WELL_CALIB_TEST_DATA WCTD: child rows whose OPERATION_ID equals the bound
        /// ID.
        /// </summary>
        private static ISelectQuery GetQueryForTestData(IModel model, IStructuredQueryFactory queryFactory) {
            if (testDataQuery != null && model == cachedModel)
                return testDataQuery;
            var entity = model.GetEntity(@"WELL_CALIB_TEST_DATA");
            var table = queryFactory.CreateSimpleTableReference(entity, @"WCTD");
            var selection = queryFactory.CreateAttributeExpression(false, false, new IOperand[]{queryFactory.CreateAttributeOperand(entity.GetAttribute(@"OPERATION_ID"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"ID"), table)});
            testDataQuery = queryFactory.CreateSelectQuery(selection, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(@"OPERATION_ID"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"ID", 0)), null);
            cachedModel = model;
            return testDataQuery;
        }

        /// <summary>
        /// Routes any test data deletion to KOnDeleteTestDataSetNull on the subscribing instance.
        /// </summary>
        private static void TestDataObjectDeletedDispatcher(object sender, ObjectDeletedDispatchedEventArgs e) {
            ((WellCalibrationOperationSeabedImpl)e.TargetObject).KOnDeleteTestDataSetNull(e.DeletedObject, null);
        }

        /// <summary>
        /// Routes deletion of any single calibration parameter to KOnDeleteSetNull, which clears
        /// the whole parameter collection cache rather than removing one entry.
        /// </summary>
        private static void CalibrationParametersObjectDeletedDispatcher(object sender, ObjectDeletedDispatchedEventArgs e) {
            ((WellCalibrationOperationSeabedImpl)e.TargetObject).KOnDeleteSetNull(e.DeletedObject, null);
        }

        /// <summary>
        /// Selects the VERT_FLOW_CORRELATION, VERT_SOURCE, HORZ_FLOW_CORRELATION and HORZ_SOURCE
        /// columns plus ID from FLOW_CORRELATION FC where ID equals parameter 0.
        /// </summary>
        private static ISelectQuery GetQueryForKvFlowCorrelationBinary(IModel model, IStructuredQueryFactory queryFactory) {
            if (flowCorrelationQuery != null && model == cachedModel)
                return flowCorrelationQuery;
            var entity = model.GetEntity(@"FLOW_CORRELATION");
            var table = queryFactory.CreateSimpleTableReference(entity, @"FC");
            var selection = queryFactory.CreateAttributeExpression(false, false, new IOperand[]{queryFactory.CreateAttributeOperand(entity.GetAttribute(@"VERT_FLOW_CORRELATION"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"VERT_SOURCE"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"HORZ_FLOW_CORRELATION"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"HORZ_SOURCE"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"ID"), table)});
            flowCorrelationQuery = queryFactory.CreateSelectQuery(selection, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(@"ID"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"ID", 0)), null);
            cachedModel = model;
            return flowCorrelationQuery;
        }

        /// <summary>
        /// Acts only when the sender's state contains the full MARKED_AS_DELETED flag; other flags
        /// may be set alongside it, and an object not so marked leaves the cache untouched. The
        /// cast requires the sender to be an IDictionaryObjectEx.
        /// </summary>
        private void KOnDeleteSetNull(object sender, EventArgs e) {
            var deleted = (IDictionaryObjectEx)sender;
            if ((deleted.State & DictionaryObjectExState.MARKED_AS_DELETED) == DictionaryObjectExState.MARKED_AS_DELETED)
                KUncacheCalibrationParameters(true);
        }

        /// <summary>
        /// Checks dependents before this object and fills objectsToDelete as it goes: the
        /// accessor's OnImplRemoving hook first, then flow correlation, heat transfer options, all
        /// calibration parameters, all test data, and finally the base class.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete) {
            if (!((WellCalibrationOperationSeabedImplAccessor)this.GetImplAccessor<IImplWellCalibrationOperation>(this.DataSource)).OnImplRemoving(this))
                return false;
            // The current transaction is fetched once, and each approved dependent's facade is
            // locked in it before the dependent is added to the list.
            var txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            if (this.FlowCorrelation != null) {
                // A refusal from either reference returns false at once; nothing in this method
                // removes entries added or locks taken before that point.
                if (((FlowCorrelationSeabedImpl)this.FlowCorrelation).CanDelete(objectsToDelete)) {
                    txn.Lock(this.Accessor.Host.Admin.ToFacade(this.FlowCorrelation));
                    objectsToDelete.Add((AbstractDOGObject)this.FlowCorrelation);
                }
                else
                    return false;
            }
            if (this.HeatTransferOptions != null) {
                if (((HeatTransferOptionsSeabedImpl)this.HeatTransferOptions).CanDelete(objectsToDelete)) {
                    txn.Lock(this.Accessor.Host.Admin.ToFacade(this.HeatTransferOptions));
                    objectsToDelete.Add((AbstractDOGObject)this.HeatTransferOptions);
                }
                else
                    return false;
            }
            // TrueForAll checks every parameter before ForEach adds any, so a collection is either
            // added whole or not at all; both calls are given GetCalibrationParameters as the
            // loader.
            if (calibrationParameters.TrueForAll(GetCalibrationParameters, impl=>((WellCalibrationParameterSeabedImpl)impl).CanDelete(objectsToDelete)))
                calibrationParameters.ForEach(GetCalibrationParameters, obj => {txn.Lock(this.Accessor.Host.Admin.ToFacade(obj)); objectsToDelete.Add((AbstractDOGObject)obj);});
            else
                return false;
            // Test data follows the same all-or-nothing check and add.
            if (testData.TrueForAll(GetTestData, impl=>((WellCalibrationTestDataSeabedImpl)impl).CanDelete(objectsToDelete)))
                testData.ForEach(GetTestData, obj => {txn.Lock(this.Accessor.Host.Admin.ToFacade(obj)); objectsToDelete.Add((AbstractDOGObject)obj);});
            else
                return false;
            // The base class receives the list already holding the dependents, so its own checks
            // run after them.
            return base.CanDelete(objectsToDelete);
        }

        /// <summary>
        /// Collects the delete set through CanDelete into a fresh collection and hands it to the
        /// base Delete; when any check refuses, false is returned and the base Delete is never
        /// called.
        /// </summary>
        internal override bool Delete() {
            var objectsDeleted = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(objectsDeleted))
                return false;
            return base.Delete(objectsDeleted);
        }

        /// <summary>
        /// Typed equality defers to the object-level Equals, so both forms of comparison give the
        /// same answer.
        /// </summary>
        bool IEquatable<IImplWellCalibrationOperation>.Equals(IImplWellCalibrationOperation other) => Equals((object)other);

        /// <summary>
        /// Clears only the flow correlation cache when the deleted object is marked as deleted; the
        /// FLOW_CORRELATION_ID column itself is not changed here.
        /// </summary>
        private void KOnDeleteFlowCorrelationSetNull(object sender, EventArgs e) {
            var deleted = (IDictionaryObjectEx)sender;
            if ((deleted.State & DictionaryObjectExState.MARKED_AS_DELETED) == DictionaryObjectExState.MARKED_AS_DELETED)
                KUncacheFlowCorrelation(true);
        }

        /// <summary>
        /// Returns null when there is no root part or its ID reads as DBNull, compared by reference
        /// against the DBNull.Value singleton; otherwise queries WELL_CALIB_PARAMETER rows whose
        /// OPERATION_ID equals this ID and marks the result FULLY_CACHED.
        /// </summary>
        private DomainObjectCollection<IImplWellCalibrationParameter> GetCalibrationParameters() {
            DomainObjectCollection<IImplWellCalibrationParameter> collection;
            var rootPart = GetRootPart();
            object theId = DBNull.Value;
            if (rootPart != null)
                theId = rootPart.GetInt(@"ID");
            if (DBNull.Value == theId)
                collection = null;
            else {
                var structuredQuery = GetQueryForCalibrationParameters(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                // True only for a root part that is not new, e.g. a row just created in memory
                // passes false to QueryEntities.
                var bUsePlaceholder = !rootPart.IsNew;
                collection = this.QueryEntities<IImplWellCalibrationParameter>((ISimpleTableReference)structuredQuery.TableReference, structuredQuery, bUsePlaceholder, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(theId, QueryDataTypes.INTEGER, @"ID")));
                collection.CacheState = CollectionCacheState.FULLY_CACHED;
            }
            // Runs in both branches, including when collection is null because no ID was
            // available.
            this.SubscribeToObjectDeleted(collection, this, CalibrationParametersObjectDeletedDispatcher);
            return (DomainObjectCollection<IImplWellCalibrationParameter>)collection;
        }

        /// <summary>
        /// Reads FLOW_CORRELATION_ID raw with Get rather than GetInt and queries only when it is
        /// not DBNull; with no root part or a null key the method returns null.
        /// </summary>
        private IImplFlowCorrelation KvGetFlowCorrelation() {
            IImplFlowCorrelation field = null;
            object temp = DBNull.Value;
            var binaryPart = GetRootPart();
            if (binaryPart != null)
                temp = binaryPart.Get(@"FLOW_CORRELATION_ID");
            if (temp != DBNull.Value) {
                ISelectQuery query = null;
                query = GetQueryForKvFlowCorrelationBinary(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (field == null)
                    field = this.QueryEntity<IImplFlowCorrelation>((ISimpleTableReference)query.TableReference, query, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(temp, QueryDataTypes.INTEGER, @"ID")));
            }
            // The subscription runs whether or not an object was found.
            this.SubscribeToObjectDeleted(field, this, FlowCorrelationObjectDeletedDispatcher);
            return field;
        }

        /// <summary>
        /// Mirror of KvGetFlowCorrelation, reading HEAT_TRANSFER_OPT_ID and using the
        /// HEAT_TRANSFER_OPTIONS query.
        /// </summary>
        private IImplHeatTransferOptions KvGetHeatTransferOptions() {
            IImplHeatTransferOptions field = null;
            object temp = DBNull.Value;
            var binaryPart = GetRootPart();
            if (binaryPart != null)
                temp = binaryPart.Get(@"HEAT_TRANSFER_OPT_ID");
            if (temp != DBNull.Value) {
                ISelectQuery query = null;
                query = GetQueryForKvHeatTransferOptionsBinary(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (field == null)
                    field = this.QueryEntity<IImplHeatTransferOptions>((ISimpleTableReference)query.TableReference, query, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(temp, QueryDataTypes.INTEGER, @"ID")));
            }
            this.SubscribeToObjectDeleted(field, this, HeatTransferOptionsObjectDeletedDispatcher);
            return field;
        }

        /// <summary>
        /// Builds the map on first call and returns that same dictionary afterwards. Scalar columns
        /// map to themselves, while foreign-key columns map to reference property names, e.g.
        /// FLOW_CORRELATION_ID to KvFlowCorrelation, the same name ExecuteOnDomainObjectFields asks
        /// a cloning rule for.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap() {
            if (partToAttributesMap == null) {
                partToAttributesMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                // The 27 entries added below exactly fill this initial capacity.
                var partDictionaryTemplate = new Dictionary<string, IList<string>>(27);
                partDictionaryTemplate.Add(@"CALIBRATION_PROCESS_TYPE", new string[]{@"CALIBRATION_PROCESS_TYPE"});
                partDictionaryTemplate.Add(@"FLUID_TYPE", new string[]{@"FLUID_TYPE"});
                partDictionaryTemplate.Add(@"PRESSURE_WEIGHT_FACTOR", new string[]{@"PRESSURE_WEIGHT_FACTOR"});
                partDictionaryTemplate.Add(@"TEMPERATURE_WEIGHT_FACTOR", new string[]{@"TEMPERATURE_WEIGHT_FACTOR"});
                partDictionaryTemplate.Add(@"OVERRIDE_HEAT_TRANSFER_OPT", new string[]{@"OVERRIDE_HEAT_TRANSFER_OPT"});
                partDictionaryTemplate.Add(@"OBJ1", new string[]{@"OBJ1"});
                partDictionaryTemplate.Add(@"OBJ7", new string[]{@"OBJ7"});
                partDictionaryTemplate.Add(@"OBJ6", new string[]{@"OBJ6"});
                partDictionaryTemplate.Add(@"OBJ2", new string[]{@"OBJ2"});
                partDictionaryTemplate.Add(@"OBJ8", new string[]{@"OBJ8"});
                partDictionaryTemplate.Add(@"OBJ3", new string[]{@"OBJ3"});
                partDictionaryTemplate.Add(@"OBJ5", new string[]{@"OBJ5"});
                partDictionaryTemplate.Add(@"OBJ4", new string[]{@"OBJ4"});
                partDictionaryTemplate.Add(@"ID", new string[]{@"ID"});
                partDictionaryTemplate.Add(@"EXTRACT_HEAT_TRANSFER_FROM_CAL", new string[]{@"EXTRACT_HEAT_TRANSFER_FROM_CAL"});
                partDictionaryTemplate.Add(@"RUN_MODEL_IN_STEADY_STATE", new string[]{@"RUN_MODEL_IN_STEADY_STATE"});
                // Collection-valued properties appear by property name and map to themselves.
                partDictionaryTemplate.Add(@"CalibrationParameters", new string[]{@"CalibrationParameters"});
                partDictionaryTemplate.Add(@"TestData", new string[]{@"TestData"});
                // From here on each key column maps to a Kv or Kb property name instead of itself.
                partDictionaryTemplate.Add(@"FLOW_CORRELATION_ID", new string[]{@"KvFlowCorrelation"});
                partDictionaryTemplate.Add(@"HEAT_TRANSFER_OPT_ID", new string[]{@"KvHeatTransferOptions"});
                partDictionaryTemplate.Add(@"CALC_VARIABLE_ID", new string[]{@"KbCalcVariable"});
                partDictionaryTemplate.Add(@"INFLOW_FLUID_SENS_ID", new string[]{@"KbInflowFluidSensitivity"});
                partDictionaryTemplate.Add(@"INFLOW_SYSTEM_SENS_ID", new string[]{@"KbInflowSystemSensitivity"});
                partDictionaryTemplate.Add(@"GASLIFT_SENS_ID", new string[]{@"KbGasliftSensitivity"});
                partDictionaryTemplate.Add(@"MODEL_ID", new string[]{@"KbModel"});
                partDictionaryTemplate.Add(@"STUDY_ID", new string[]{@"KbStudy"});
                partDictionaryTemplate.Add(@"OPTIONS_ID", new string[]{@"KbOptions"});
                // All 27 entries sit under the single string.Empty key of the outer dictionary.
                partToAttributesMap.Add(string.Empty, partDictionaryTemplate);
            }
            return partToAttributesMap;
        }

        /// <summary>
        /// Same steps as GetCalibrationParameters, against WELL_CALIB_TEST_DATA, marking the result
        /// FULLY_CACHED and subscribing with the test data dispatcher.
        /// </summary>
        private DomainObjectCollection<IImplWellCalibrationTestData> GetTestData() {
            DomainObjectCollection<IImplWellCalibrationTestData> collection;
            var rootPart = GetRootPart();
            object theId = DBNull.Value;
            if (rootPart != null)
                theId = rootPart.GetInt(@"ID");
            if (DBNull.Value == theId)
                collection = null;
            else {
                var structuredQuery = GetQueryForTestData(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                var bUsePlaceholder = !rootPart.IsNew;
                collection = this.QueryEntities<IImplWellCalibrationTestData>((ISimpleTableReference)structuredQuery.TableReference, structuredQuery, bUsePlaceholder, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(theId, QueryDataTypes.INTEGER, @"ID")));
                collection.CacheState = CollectionCacheState.FULLY_CACHED;
            }
            this.SubscribeToObjectDeleted(collection, this, TestDataObjectDeletedDispatcher);
            return (DomainObjectCollection<IImplWellCalibrationTestData>)collection;
        }

        /// <summary>
        /// Base uncache runs first, then the two reference caches and the two collection caches are
        /// cleared, each called with false.
        /// </summary>
        protected override void OnUncache() {
            base.OnUncache();
            KUncacheFlowCorrelation(false);
            KUncacheHeatTransferOptions(false);
            KUncacheCalibrationParameters(false);
            KUncacheTestData(false);
        }

        /// <summary>
        /// Returns false for every part name, so no part is accepted by name here.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) {
            return false;
        }

        internal void KUncacheCalibrationParameters(bool fromDelete) {
            calibrationParameters.Uncache();
        }

        internal void KUncacheFlowCorrelation(bool object_deleted) {
            flowCorrelationField.Uncache();
        }

        /// <summary>
        /// Heat transfer counterpart of KOnDeleteFlowCorrelationSetNull: clears the cache only for
        /// an object marked as deleted.
        /// </summary>
        private void KOnDeleteHeatTransferOptionsSetNull(object sender, EventArgs e) {
            var deleted = (IDictionaryObjectEx)sender;
            if ((deleted.State & DictionaryObjectExState.MARKED_AS_DELETED) == DictionaryObjectExState.MARKED_AS_DELETED)
                KUncacheHeatTransferOptions(true);
        }

        internal void KUncacheHeatTransferOptions(bool object_deleted) {
            heatTransferOptionsField.Uncache();
        }

        /// <summary>
        /// Test data counterpart; a marked deletion clears the whole test data cache.
        /// </summary>
        private void KOnDeleteTestDataSetNull(object sender, EventArgs e) {
            var deleted = (IDictionaryObjectEx)sender;
            if ((deleted.State & DictionaryObjectExState.MARKED_AS_DELETED) == DictionaryObjectExState.MARKED_AS_DELETED)
                KUncacheTestData(true);
        }

        internal void KUncacheTestData(bool fromDelete) {
            testData.Uncache();
        }

        /// <summary>
        /// Applies this object's cloning rule for each reference and child collection to
        /// implVersion. For a single reference, RootMaintained assigns the visitor's Execute
        /// result, Resolve defers assignment to a callback, Null clears the target, and any other
        /// rule leaves the target as it is. References that are null on this object are skipped
        /// entirely.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource) {
            // A direct cast: a null implVersion makes the method return null, while an object of
            // another type throws InvalidCastException.
            var implVersionWellCalibrationOperation = (WellCalibrationOperationSeabedImpl)implVersion;
            if (implVersionWellCalibrationOperation == null)
                return null;
            ChasingTechnique cloningSpecForFlowCorrelation;
            if (this.FlowCorrelation != null) {
                // The rule is looked up on implVersion by property name, matching the names in the
                // part-to-attribute map; one local variable holds each reference's rule in turn.
                cloningSpecForFlowCorrelation = implVersion.GetCloningRule(@"KvFlowCorrelation", cloningContext);
                if (cloningSpecForFlowCorrelation == ChasingTechnique.RootMaintained) {
                    var domainObject2 = (FlowCorrelationSeabedImpl)this.FlowCorrelation;
                    implVersionWellCalibrationOperation.FlowCorrelation = (IImplFlowCorrelation)visitor.Execute(domainObject2, destinationDataSource);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Resolve) {
                    var domainObject1 = (FlowCorrelationSeabedImpl)this.FlowCorrelation;
                    // The callback assigns through the FlowCorrelation setter, so whenever it
                    // runs, the target's FLOW_CORRELATION_ID column is rewritten too.
                    visitor.Resolve(domainObject1, destinationDataSource, obj => implVersionWellCalibrationOperation.FlowCorrelation = (FlowCorrelationSeabedImpl)obj);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Null) {
                    implVersionWellCalibrationOperation.FlowCorrelation = null;
                }
            }
            if (this.HeatTransferOptions != null) {
                // Heat transfer options use the KvHeatTransferOptions rule name with the same
                // three outcomes.
                cloningSpecForFlowCorrelation = implVersion.GetCloningRule(@"KvHeatTransferOptions", cloningContext);
                if (cloningSpecForFlowCorrelation == ChasingTechnique.RootMaintained) {
                    var domainObject2 = (HeatTransferOptionsSeabedImpl)this.HeatTransferOptions;
                    implVersionWellCalibrationOperation.HeatTransferOptions = (IImplHeatTransferOptions)visitor.Execute(domainObject2, destinationDataSource);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Resolve) {
                    var domainObject1 = (HeatTransferOptionsSeabedImpl)this.HeatTransferOptions;
                    visitor.Resolve(domainObject1, destinationDataSource, obj => implVersionWellCalibrationOperation.HeatTransferOptions = (HeatTransferOptionsSeabedImpl)obj);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Null) {
                    implVersionWellCalibrationOperation.HeatTransferOptions = null;
                }
            }
            if (this.CalibrationParameters != null) {
                cloningSpecForFlowCorrelation = implVersion.GetCloningRule(@"KmWellCalibrationParameters", cloningContext);
                if (cloningSpecForFlowCorrelation == ChasingTechnique.RootMaintained) {
                    // Only RootMaintained is acted on for collections; members are visited in
                    // ascending Id order, e.g. ids 7, 3, 5 are visited as 3, 5, 7, and the Execute
                    // results are not assigned to implVersion here.
                    foreach (var domainObject2 in this.CalibrationParameters.OrderBy(x => x.Id)) {
                        var temp = visitor.Execute((WellCalibrationParameterSeabedImpl)domainObject2, destinationDataSource);
                    }
                }
            }
            if (this.TestData != null) {
                cloningSpecForFlowCorrelation = implVersion.GetCloningRule(@"KmWellCalibrationTestData", cloningContext);
                if (cloningSpecForFlowCorrelation == ChasingTechnique.RootMaintained) {
                    foreach (var domainObject2 in this.TestData.OrderBy(x => x.Id)) {
                        var temp = visitor.Execute((WellCalibrationTestDataSeabedImpl)domainObject2, destinationDataSource);
                    }
                }
            }
            // Producer and the references after it are not declared in this class; each follows
            // the same three-rule pattern under its own Kb name.
            if (this.Producer != null) {
                cloningSpecForFlowCorrelation = implVersion.GetCloningRule(@"KbProducer", cloningContext);
                if (cloningSpecForFlowCorrelation == ChasingTechnique.RootMaintained) {
                    var domainObject2 = (EquipmentSeabedImpl)this.Producer;
                    implVersionWellCalibrationOperation.Producer = (IImplEquipment)visitor.Execute(domainObject2, destinationDataSource);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Resolve) {
                    var domainObject1 = (EquipmentSeabedImpl)this.Producer;
                    visitor.Resolve(domainObject1, destinationDataSource, obj => implVersionWellCalibrationOperation.Producer = (EquipmentSeabedImpl)obj);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Null) {
                    implVersionWellCalibrationOperation.Producer = null;
                }
            }
            if (this.BranchTerminator != null) {
                cloningSpecForFlowCorrelation = implVersion.GetCloningRule(@"KbBranchTerminator", cloningContext);
                if (cloningSpecForFlowCorrelation == ChasingTechnique.RootMaintained) {
                    var domainObject2 = (EquipmentSeabedImpl)this.BranchTerminator;
                    implVersionWellCalibrationOperation.BranchTerminator = (IImplEquipment)visitor.Execute(domainObject2, destinationDataSource);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Resolve) {
                    var domainObject1 = (EquipmentSeabedImpl)this.BranchTerminator;
                    visitor.Resolve(domainObject1, destinationDataSource, obj => implVersionWellCalibrationOperation.BranchTerminator = (EquipmentSeabedImpl)obj);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Null) {
                    implVersionWellCalibrationOperation.BranchTerminator = null;
                }
            }
            if (this.CalcVariable != null) {
                cloningSpecForFlowCorrelation = implVersion.GetCloningRule(@"KbCalcVariable", cloningContext);
                if (cloningSpecForFlowCorrelation == ChasingTechnique.RootMaintained) {
                    var domainObject2 = (CalculationVariableSeabedImpl)this.CalcVariable;
                    implVersionWellCalibrationOperation.CalcVariable = (IImplCalculationVariable)visitor.Execute(domainObject2, destinationDataSource);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Resolve) {
                    var domainObject1 = (CalculationVariableSeabedImpl)this.CalcVariable;
                    visitor.Resolve(domainObject1, destinationDataSource, obj => implVersionWellCalibrationOperation.CalcVariable = (CalculationVariableSeabedImpl)obj);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Null) {
                    implVersionWellCalibrationOperation.CalcVariable = null;
                }
            }
            if (this.InflowFluidSensitivity != null) {
                cloningSpecForFlowCorrelation = implVersion.GetCloningRule(@"KbInflowFluidSensitivity", cloningContext);
                if (cloningSpecForFlowCorrelation == ChasingTechnique.RootMaintained) {
                    var domainObject2 = (SpecialSensObjectSeabedImpl)this.InflowFluidSensitivity;
                    implVersionWellCalibrationOperation.InflowFluidSensitivity = (IImplSpecialSensObject)visitor.Execute(domainObject2, destinationDataSource);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Resolve) {
                    var domainObject1 = (SpecialSensObjectSeabedImpl)this.InflowFluidSensitivity;
                    visitor.Resolve(domainObject1, destinationDataSource, obj => implVersionWellCalibrationOperation.InflowFluidSensitivity = (SpecialSensObjectSeabedImpl)obj);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Null) {
                    implVersionWellCalibrationOperation.InflowFluidSensitivity = null;
                }
            }
            if (this.InflowSystemSensitivity != null) {
                cloningSpecForFlowCorrelation = implVersion.GetCloningRule(@"KbInflowSystemSensitivity", cloningContext);
                if (cloningSpecForFlowCorrelation == ChasingTechnique.RootMaintained) {
                    var domainObject2 = (SpecialSensObjectSeabedImpl)this.InflowSystemSensitivity;
                    implVersionWellCalibrationOperation.InflowSystemSensitivity = (IImplSpecialSensObject)visitor.Execute(domainObject2, destinationDataSource);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Resolve) {
                    var domainObject1 = (SpecialSensObjectSeabedImpl)this.InflowSystemSensitivity;
                    visitor.Resolve(domainObject1, destinationDataSource, obj => implVersionWellCalibrationOperation.InflowSystemSensitivity = (SpecialSensObjectSeabedImpl)obj);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Null) {
                    implVersionWellCalibrationOperation.InflowSystemSensitivity = null;
                }
            }
            if (this.GasliftSensitivity != null) {
                cloningSpecForFlowCorrelation = implVersion.GetCloningRule(@"KbGasliftSensitivity", cloningContext);
                if (cloningSpecForFlowCorrelation == ChasingTechnique.RootMaintained) {
                    var domainObject2 = (SpecialSensObjectSeabedImpl)this.GasliftSensitivity;
                    implVersionWellCalibrationOperation.GasliftSensitivity = (IImplSpecialSensObject)visitor.Execute(domainObject2, destinationDataSource);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Resolve) {
                    var domainObject1 = (SpecialSensObjectSeabedImpl)this.GasliftSensitivity;
                    visitor.Resolve(domainObject1, destinationDataSource, obj => implVersionWellCalibrationOperation.GasliftSensitivity = (SpecialSensObjectSeabedImpl)obj);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Null) {
                    implVersionWellCalibrationOperation.GasliftSensitivity = null;
                }
            }
            if (this.Model != null) {
                cloningSpecForFlowCorrelation = implVersion.GetCloningRule(@"KbModel", cloningContext);
                if (cloningSpecForFlowCorrelation == ChasingTechnique.RootMaintained) {
                    var domainObject2 = (ModelSeabedImpl)this.Model;
                    implVersionWellCalibrationOperation.Model = (IImplModel)visitor.Execute(domainObject2, destinationDataSource);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Resolve) {
                    var domainObject1 = (ModelSeabedImpl)this.Model;
                    visitor.Resolve(domainObject1, destinationDataSource, obj => implVersionWellCalibrationOperation.Model = (ModelSeabedImpl)obj);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Null) {
                    implVersionWellCalibrationOperation.Model = null;
                }
            }
            if (this.Context != null) {
                cloningSpecForFlowCorrelation = implVersion.GetCloningRule(@"KbContext", cloningContext);
                if (cloningSpecForFlowCorrelation == ChasingTechnique.RootMaintained) {
                    var domainObject2 = (ModelItemSeabedImpl)this.Context;
                    implVersionWellCalibrationOperation.Context = (IImplModelItem)visitor.Execute(domainObject2, destinationDataSource);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Resolve) {
                    var domainObject1 = (ModelItemSeabedImpl)this.Context;
                    visitor.Resolve(domainObject1, destinationDataSource, obj => implVersionWellCalibrationOperation.Context = (ModelItemSeabedImpl)obj);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Null) {
                    implVersionWellCalibrationOperation.Context = null;
                }
            }
            if (this.Study != null) {
                cloningSpecForFlowCorrelation = implVersion.GetCloningRule(@"KbStudy", cloningContext);
                if (cloningSpecForFlowCorrelation == ChasingTechnique.RootMaintained) {
                    var domainObject2 = (StudySeabedImpl)this.Study;
                    implVersionWellCalibrationOperation.Study = (IImplStudy)visitor.Execute(domainObject2, destinationDataSource);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Resolve) {
                    var domainObject1 = (StudySeabedImpl)this.Study;
                    visitor.Resolve(domainObject1, destinationDataSource, obj => implVersionWellCalibrationOperation.Study = (StudySeabedImpl)obj);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Null) {
                    implVersionWellCalibrationOperation.Study = null;
                }
            }
            if (this.Options != null) {
                cloningSpecForFlowCorrelation = implVersion.GetCloningRule(@"KbOptions", cloningContext);
                if (cloningSpecForFlowCorrelation == ChasingTechnique.RootMaintained) {
                    var domainObject2 = (OptionCollectionSeabedImpl)this.Options;
                    implVersionWellCalibrationOperation.Options = (IImplOptionCollection)visitor.Execute(domainObject2, destinationDataSource);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Resolve) {
                    var domainObject1 = (OptionCollectionSeabedImpl)this.Options;
                    visitor.Resolve(domainObject1, destinationDataSource, obj => implVersionWellCalibrationOperation.Options = (OptionCollectionSeabedImpl)obj);
                }
                if (cloningSpecForFlowCorrelation == ChasingTechnique.Null) {
                    implVersionWellCalibrationOperation.Options = null;
                }
            }
            // Boundary conditions, rate constraints and the sensitivity list follow the collection
            // rule: visited in Id order under RootMaintained only.
            if (this.BoundaryConditions != null) {
                cloningSpecForFlowCorrelation = implVersion.GetCloningRule(@"KmBoundaryConditions", cloningContext);
                if (cloningSpecForFlowCorrelation == ChasingTechnique.RootMaintained) {
                    foreach (var domainObject2 in this.BoundaryConditions.OrderBy(x => x.Id)) {
                        var temp = visitor.Execute((BoundaryPairSeabedImpl)domainObject2, destinationDataSource);
                    }
                }
            }
            if (this.RateConstraints != null) {
                cloningSpecForFlowCorrelation = implVersion.GetCloningRule(@"KmRateConstraints", cloningContext);
                if (cloningSpecForFlowCorrelation == ChasingTechnique.RootMaintained) {
                    foreach (var domainObject2 in this.RateConstraints.OrderBy(x => x.Id)) {
                        var temp = visitor.Execute((RateConstraintItemSeabedImpl)domainObject2, destinationDataSource);
                    }
                }
            }
            if (this.SensitivityList != null) {
                cloningSpecForFlowCorrelation = implVersion.GetCloningRule(@"KmSensitivityList", cloningContext);
                if (cloningSpecForFlowCorrelation == ChasingTechnique.RootMaintained) {
                    foreach (var domainObject2 in this.SensitivityList.OrderBy(x => x.Id)) {
                        var temp = visitor.Execute((SensitivityVariableSeabedImpl)domainObject2, destinationDataSource);
                    }
                }
            }
            // Returns the same implVersion object it was given, now updated.
            return implVersionWellCalibrationOperation;
        }

        /// <summary>
        /// Creates a new object through the facade accessor in destinationDataSource. If this
        /// object has a root part, scalar columns are copied raw and VERSION_ID is stamped with
        /// versionInfo. Reference keys such as FLOW_CORRELATION_ID and the child collections are
        /// not copied by this method.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource) {
            WellCalibrationOperationSeabedImpl returnedVersion = null;
            var target = ((WellCalibrationOperationAccessor)this.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[]{}, true);
            returnedVersion = (WellCalibrationOperationSeabedImpl)this.Accessor.Host.Admin.ToImpl<IImplWellCalibrationOperation>(target);
            // A source with no root part gets back a new object holding only what Create set up.
            if (this.GetRootPart() != null) {
                // NonNull makes sure the target has a root part to write into.
                var newBinaryPart = returnedVersion.GetRootPart(EntityCreateOption.NonNull);
                // Set writes raw values, bypassing the typed setters, so enum text and the integer
                // flag are copied as stored, e.g. an OVERRIDE_HEAT_TRANSFER_OPT of 2 stays 2
                // rather than becoming 1.
                newBinaryPart.Set("VERSION_ID", versionInfo);
                newBinaryPart.Set("CALIBRATION_PROCESS_TYPE", this.GetRootPart().Get("CALIBRATION_PROCESS_TYPE"));
                newBinaryPart.Set("FLUID_TYPE", this.GetRootPart().Get("FLUID_TYPE"));
                newBinaryPart.Set("OVERRIDE_HEAT_TRANSFER_OPT", this.GetRootPart().Get("OVERRIDE_HEAT_TRANSFER_OPT"));
                newBinaryPart.Set("PRESSURE_WEIGHT_FACTOR", this.GetRootPart().Get("PRESSURE_WEIGHT_FACTOR"));
                newBinaryPart.Set("TEMPERATURE_WEIGHT_FACTOR", this.GetRootPart().Get("TEMPERATURE_WEIGHT_FACTOR"));
                newBinaryPart.Set("OBJ1", this.GetRootPart().Get("OBJ1"));
                newBinaryPart.Set("OBJ2", this.GetRootPart().Get("OBJ2"));
                newBinaryPart.Set("OBJ3", this.GetRootPart().Get("OBJ3"));
                newBinaryPart.Set("OBJ4", this.GetRootPart().Get("OBJ4"));
                newBinaryPart.Set("OBJ5", this.GetRootPart().Get("OBJ5"));
                newBinaryPart.Set("OBJ6", this.GetRootPart().Get("OBJ6"));
                newBinaryPart.Set("OBJ7", this.GetRootPart().Get("OBJ7"));
                newBinaryPart.Set("OBJ8", this.GetRootPart().Get("OBJ8"));
                newBinaryPart.Set("OBJ9", this.GetRootPart().Get("OBJ9"));
                newBinaryPart.Set("OBJ_VERSION", this.GetRootPart().Get("OBJ_VERSION"));
                newBinaryPart.Set("RUN_MODEL_IN_STEADY_STATE", this.GetRootPart().Get("RUN_MODEL_IN_STEADY_STATE"));
                newBinaryPart.Set("EXTRACT_HEAT_TRANSFER_FROM_CAL", this.GetRootPart().Get("EXTRACT_HEAT_TRANSFER_FROM_CAL"));
                newBinaryPart.Set("KEEP_FLOW_MODEL_OPTIONS", this.GetRootPart().Get("KEEP_FLOW_MODEL_OPTIONS"));
            }
            return returnedVersion;
        }

        /// <summary>
        /// Feeds the given sequence into the parameter cache through UpdateCollectionCache, passing
        /// the same deletion dispatcher that GetCalibrationParameters subscribes with.
        /// </summary>
        public virtual void UpdateCalibrationParametersCache(IEnumerable<IImplWellCalibrationParameter> collection) {
            this.UpdateCollectionCache<IImplWellCalibrationParameter>(calibrationParameters, collection, CalibrationParametersObjectDeletedDispatcher);
        }

        /// <summary>
        /// Test data counterpart, using testData and the test data deletion dispatcher.
        /// </summary>
        public virtual void UpdateTestDataCache(IEnumerable<IImplWellCalibrationTestData> collection) {
            this.UpdateCollectionCache<IImplWellCalibrationTestData>(testData, collection, TestDataObjectDeletedDispatcher);
        }
    }
}
