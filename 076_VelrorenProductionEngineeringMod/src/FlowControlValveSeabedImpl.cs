/*
 * Maps a flow control valve onto one root data part: each typed property reads its column from the
 * root part and writes it back, turning booleans into 0/1 integers and enums into their names.
 * Getters ask for the root part with the temporary-entity option, and setters ask for a permanent
 * entity. The valve catalog link is stored as an integer foreign key column. It is loaded lazily
 * through a select query held in static fields and shared by all instances, and a deletion
 * subscription drops the cached link when the catalog object is deleted. MakeNewVersion copies the
 * root part column by column into a newly created valve, and ExecuteOnDomainObjectFields passes
 * the valve's four references to a visitor according to per-field cloning rules.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Reactive.Linq;
    using JetBrains.Annotations;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.CommonInterfaces;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.AppMetricsCommon;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

    #endregion

    /// <summary>
    /// DataObject Seabed implementation for Flow Control Valves.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    public class FlowControlValveSeabedImpl : EquipmentSeabedImpl, IImplFlowControlValve, IEquatable<IImplFlowControlValve>
    {
        #region Static queries

        /// <summary>
        /// The model that _mostRecentVersionQuery was built from. MostRecentVersionSelectQuery
        /// compares it by reference with the model passed in, and rebuilds the query for every
        /// instance when they differ.
        /// </summary>
        private static IModel _lastModel;
        /// <summary>
        /// Built on the first call to GetPartToAttributePropertyPairsMap and shared by all
        /// instances afterwards. The outer key is a part name; the inner map goes from a stored
        /// column to the property names that column feeds.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> mapPartToAttributePropertyPairs;
        /// <summary>
        /// The catalog lookup query, cached together with _lastModel. Any valve instance that
        /// passes the same model gets this one query object back.
        /// </summary>
        private static ISelectQuery _mostRecentVersionQuery;

        #endregion

        #region Converters

        /// <summary>
        /// Parses the stored column text with EnumHelper.FromString. What a null, empty or unknown
        /// string gives is decided by EnumHelper, not here.
        /// </summary>
        public static FCValveSubCriticalCorrelation ConvertToFCValveSubCriticalCorrelation(string originalValue)
        {
            return EnumHelper.FromString<FCValveSubCriticalCorrelation>(originalValue);
        }

        public static GasChokeEquation ConvertToGasChokeEquation(string originalValue)
        {
            return EnumHelper.FromString<GasChokeEquation>(originalValue);
        }

        public static GenericValveOptions ConvertToGenericValveOptions(string originalValue)
        {
            return EnumHelper.FromString<GenericValveOptions>(originalValue);
        }

        public static MaximumFcvFlowRateType ConvertToMaximumFcvFlowRateType(string originalValue)
        {
            return EnumHelper.FromString<MaximumFcvFlowRateType>(originalValue);
        }

        /// <summary>
        /// Writes the enum name through ToString, which is the text the matching ConvertTo method
        /// parses back. A numeric value that the enum does not define is written as its number.
        /// </summary>
        public static string ConvertToString(FCValveSubCriticalCorrelation originalValue)
        {
            return originalValue.ToString();
        }

        public static string ConvertToString(MaximumFcvFlowRateType originalValue)
        {
            return originalValue.ToString();
        }

        public static string ConvertToString(GenericValveOptions originalValue)
        {
            return originalValue.ToString();
        }

        public static string ConvertToString(GasChokeEquation originalValue)
        {
            return originalValue.ToString();
        }

        #endregion

        #region Fields

        // Cache fields

        private CacheReference<IImplValveCatalogData> @__ValveCatalogDataCache = new CacheReference<IImplValveCatalogData>();

        #endregion

        #region Constructors

        /// <summary>
        /// Wraps an existing root part. All state is held by the base class.
        /// </summary>
        internal FlowControlValveSeabedImpl(OdtCacheApi cacheApiInstance,
            AbstractImplAccessor accessor,
            INuDataSource dataSource,
            IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Builds the object from initial value pairs, which are passed unchanged to the base
        /// class.
        /// </summary>
        internal FlowControlValveSeabedImpl(OdtCacheApi cacheApiInstance,
            AbstractImplAccessor accessor,
            INuDataSource dataSource,
            object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The property name differs from its column, CalculateCritPressRatioFlg. The attribute map
        /// and MakeNewVersion both use the column name.
        /// </summary>
        public bool CalculateCriticalPressureRatio
        {
            get
            {
                // Any nonzero integer reads as true. For example, a stored 2 or -1 both give true,
                // and only 0 gives false.
                var intValue = GetInt(GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity), "CalculateCritPressRatioFlg");
                var convertedValue = false;
                if (intValue != 0)
                {
                    convertedValue = true;
                }

                return convertedValue;
            }

            set
            {
                // Writes 1 for true and 0 for false, so a stored 2 that read as true becomes 1
                // after the next set.
                int intValue = 0;
                if (value)
                {
                    intValue = 1;
                }

                PutInt(GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity), "CalculateCritPressRatioFlg", intValue, false);
            }
        }

        /// <summary>
        /// Stored and returned as a raw double, with no range check, so any value, including a
        /// negative one, is kept as given.
        /// </summary>
        public double CriticalPressureRatio
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity), "CriticalPressureRatio");
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity), "CriticalPressureRatio", value, false);
            }
        }

        /// <summary>
        /// The attribute only tags the value with the Small_Area unit category. The getter and
        /// setter do no unit conversion.
        /// </summary>
        [UnitMeasurement("Small_Area")]
        public double EquivalentChokeArea
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity), "EquivalentChokeArea");
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity), "EquivalentChokeArea", value, false);
            }
        }

        /// <summary>
        /// Plain double pass-through on the GasFlowCoefficient column.
        /// </summary>
        public double GasFlowCoefficient
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity), "GasFlowCoefficient");
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity), "GasFlowCoefficient", value, false);
            }
        }

        public GenericValveOptions GenericValveOption
        {
            get
            {
                // Reads the GenericValveOption string column and parses it. An unset column is
                // handed to EnumHelper as it comes back from GetString.
                return ConvertToGenericValveOptions(GetString(GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity), "GenericValveOption"));
            }

            set
            {
                // Stores the enum name, so the column round-trips through ConvertToString and
                // ConvertToGenericValveOptions.
                PutString(GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity), "GenericValveOption", ConvertToString(value), false, 64);
            }
        }
        /// <summary>
        /// Tells callers which domain interface this implementation serves.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(IImplFlowControlValve);
            }
        }
        /// <summary>
        /// Uses the same 0/1 integer encoding as CalculateCriticalPressureRatio: any nonzero value
        /// reads as true.
        /// </summary>
        public bool IsGeneric
        {
            get
            {
                var intValue = GetInt(GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity), "IsGeneric");
                var convertedValue = false;
                if (intValue != 0)
                {
                    convertedValue = true;
                }

                return convertedValue;
            }

            set
            {
                // Writes 1 for true and 0 for false.
                int intValue = 0;
                if (value)
                {
                    intValue = 1;
                }

                PutInt(GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity), "IsGeneric", intValue, false);
            }
        }

        /// <summary>
        /// Plain double pass-through on the LiquidFlowCoefficient column.
        /// </summary>
        public double LiquidFlowCoefficient
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity), "LiquidFlowCoefficient");
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity), "LiquidFlowCoefficient", value, false);
            }
        }

        /// <summary>
        /// Round-trips the enum through the MaxFlowRateType string column by its name.
        /// </summary>
        public MaximumFcvFlowRateType MaxFlowRateType
        {
            get
            {
                return ConvertToMaximumFcvFlowRateType(GetString(GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity), "MaxFlowRateType"));
            }

            set
            {
                PutString(GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity), "MaxFlowRateType", ConvertToString(value), false, 64);
            }
        }

        /// <summary>
        /// Each of the four maximum-flow properties keeps its own column and unit tag. This class
        /// does not choose which one applies.
        /// </summary>
        [UnitMeasurement("Gas_Flowrate")]
        public double MaxGasFlowThroughValve
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity), "MaxGasFlowThroughValve");
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity), "MaxGasFlowThroughValve", value, false);
            }
        }

        [UnitMeasurement("Liquid_Flowrate")]
        public double MaxLiquidFlowThroughValve
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity), "MaxLiquidFlowThroughValve");
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity), "MaxLiquidFlowThroughValve", value, false);
            }
        }

        [UnitMeasurement("Mass_Flowrate")]
        public double MaxMassFlowThroughValve
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity), "MaxMassFlowThroughValve");
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity), "MaxMassFlowThroughValve", value, false);
            }
        }

        [UnitMeasurement("Liquid_Flowrate")]
        public double MaxWaterFlowThroughValve
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity), "MaxWaterFlowThroughValve");
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity), "MaxWaterFlowThroughValve", value, false);
            }
        }

        /// <summary>
        /// Stored and returned as an int without validation, so zero or negative port counts are
        /// written as given.
        /// </summary>
        public int NumberOfPorts
        {
            get
            {
                return GetInt(GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity), "NumberOfPorts");
            }

            set
            {
                PutInt(GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity), "NumberOfPorts", value, false);
            }
        }

        /// <summary>
        /// Diameter in the Inside_Diameter unit category. No conversion happens here.
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        public double PortDiameter
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity), "PortDiameter");
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity), "PortDiameter", value, false);
            }
        }

        /// <summary>
        /// Plain double pass-through on the PressureDropRatio column.
        /// </summary>
        public double PressureDropRatio
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity), "PressureDropRatio");
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity), "PressureDropRatio", value, false);
            }
        }

        /// <summary>
        /// Returns a new StringDataModelType for FlowControlValve on every read, not a cached
        /// instance.
        /// </summary>
        public override IDataModelType RootModelType
        {
            get
            {
                return new StringDataModelType("FlowControlValve");
            }
        }

        /// <summary>
        /// Round-trips the enum through the SubCriticalEquation string column by its name.
        /// </summary>
        public FCValveSubCriticalCorrelation SubCriticalEquation
        {
            get
            {
                return ConvertToFCValveSubCriticalCorrelation(GetString(GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity), "SubCriticalEquation"));
            }

            set
            {
                PutString(GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity), "SubCriticalEquation", ConvertToString(value), false, 64);
            }
        }

        /// <summary>
        /// The getter passes ValveCatalogData_PropertyCache_Get to the cache reference as the
        /// loader that fills it from the stored foreign key.
        /// </summary>
        [CachedAttribute()]
        public IImplValveCatalogData ValveCatalogData
        {
            get
            {
                // Reads through the cache reference. After Uncache, the loader runs again and
                // re-queries the catalog.
                return @__ValveCatalogDataCache.Get(ValveCatalogData_PropertyCache_Get);
            }

            set
            {
                // The body runs when value is null or is a different instance from the current
                // one. Assigning the same non-null instance again does nothing, while assigning
                // null always rewrites the foreign key.
                if (value == null || !ReferenceEquals(value, ValveCatalogData))
                {
                    IImplValveCatalogData oldObject = ValveCatalogData;
                    // Registers the deletion handler on the new value before the cache is cleared,
                    // so deleting the catalog entry later drops this valve's cached link.
                    base.SubscribeToObjectDeleted(value, this, HandleValveCatalogDataObjectDeleted);
                    @__ValveCatalogDataCache.Uncache();
                    // The foreign key is copied only from a catalog object that is good and has a
                    // root part. The casts mean value must be a ValveCatalogDataSeabedImpl, or an
                    // InvalidCastException is thrown.
                    if (value != null && value.IsGood && ((ValveCatalogDataSeabedImpl)value).GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity) != null)
                    {
                        // Stores the catalog's GIT_ID in VALVE_CATALOG_FK, which is the column the
                        // loader's query later matches against GIT_ID.
                        PutColumn(GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity), "VALVE_CATALOG_FK", ((ValveCatalogDataSeabedImpl)value).GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).GetInt("GIT_ID"));
                    }
                    else
                    {
                        // Clears the link column when value is null, not good, or has no root
                        // part.
                        PutColumn(GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity), "VALVE_CATALOG_FK", null);
                    }
                    // Hands the assigned object to the cache reference right after the column
                    // write. The cache was cleared a few lines earlier so the old link is not
                    // kept.
                    @__ValveCatalogDataCache.Update(value);
                }
            }
        }

        /// <summary>
        /// Static, so the delegate stored by the subscription has no instance target. The valve is
        /// recovered from e.TargetObject, and the deleted object is passed on as the sender.
        /// </summary>
        private static void HandleValveCatalogDataObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((FlowControlValveSeabedImpl)e.TargetObject).Internal_ValveCatalogDataObjectDeleted(e.DeletedObject, null);
        }

        #endregion

        #region Methods

        /// <summary>
        /// OnImplRemoving on this type's accessor is checked first, and a false result vetoes
        /// deletion before the base class checks dependencies. The cast requires the accessor to be
        /// a FlowControlValveSeabedImplAccessor.
        /// </summary>
        internal /* default */ override bool CanDelete(DomainObjectCollection<AbstractDOGObject> dependencies)
        {
            if (!((FlowControlValveSeabedImplAccessor)GetImplAccessor<IImplFlowControlValve>(DataSource)).OnImplRemoving(this))
            {
                return false;
            }

            return base.CanDelete(dependencies);
        }

        internal /* default */ override bool Delete()
        {
            // One fresh collection is filled by CanDelete and then given to base.Delete, so the
            // check and the deletion share the same dependency list.
            var dependencies = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(dependencies))
            {
                return false;
            }

            return base.Delete(dependencies);
        }

        #region Operators

        /// <summary>
        /// Explicit interface form that forwards to object Equals, so typed equality follows
        /// whatever Equals the class hierarchy provides.
        /// </summary>
        bool IEquatable<IImplFlowControlValve>.Equals(IImplFlowControlValve other)
        {
            return Equals((object)other);
        }

        #endregion

        /// <summary>
        /// Builds the map on the first call and returns the same instance afterwards. Most columns
        /// map to a property of the same name. The rest are renamed; for example, VALVE_CATALOG_FK
        /// maps to ValveId, the name that ExecuteOnDomainObjectFields passes to the cloning rule.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (mapPartToAttributePropertyPairs == null)
            {
                mapPartToAttributePropertyPairs = new Dictionary<string, IDictionary<string, IList<string>>>();

                // The capacity of 33 matches the 33 entries added below. Add throws on a repeated
                // column name, so each column may appear only once.
                var rootPartToPropertyPairsMap = new Dictionary<string, IList<string>>(33);
                rootPartToPropertyPairsMap.Add("SubCriticalEquation", new string[] { "SubCriticalEquation" });
                rootPartToPropertyPairsMap.Add("EquivalentChokeArea", new string[] { "EquivalentChokeArea" });
                rootPartToPropertyPairsMap.Add("GasFlowCoefficient", new string[] { "GasFlowCoefficient" });
                rootPartToPropertyPairsMap.Add("IsGeneric", new string[] { "IsGeneric" });
                rootPartToPropertyPairsMap.Add("LiquidFlowCoefficient", new string[] { "LiquidFlowCoefficient" });
                rootPartToPropertyPairsMap.Add("MaxFlowRateType", new string[] { "MaxFlowRateType" });
                rootPartToPropertyPairsMap.Add("MaxGasFlowThroughValve", new string[] { "MaxGasFlowThroughValve" });
                rootPartToPropertyPairsMap.Add("MaxLiquidFlowThroughValve", new string[] { "MaxLiquidFlowThroughValve" });
                rootPartToPropertyPairsMap.Add("MaxWaterFlowThroughValve", new string[] { "MaxWaterFlowThroughValve" });
                rootPartToPropertyPairsMap.Add("MaxMassFlowThroughValve", new string[] { "MaxMassFlowThroughValve" });
                rootPartToPropertyPairsMap.Add("NumberOfPorts", new string[] { "NumberOfPorts" });
                rootPartToPropertyPairsMap.Add("PortDiameter", new string[] { "PortDiameter" });
                rootPartToPropertyPairsMap.Add("PressureDropRatio", new string[] { "PressureDropRatio" });
                rootPartToPropertyPairsMap.Add("GenericValveOption", new string[] { "GenericValveOption" });
                rootPartToPropertyPairsMap.Add("CalculateCritPressRatioFlg", new string[] { "CalculateCritPressRatioFlg" });
                rootPartToPropertyPairsMap.Add("CriticalPressureRatio", new string[] { "CriticalPressureRatio" });
                rootPartToPropertyPairsMap.Add("CreatedDate", new string[] { "CreatedDate" });
                rootPartToPropertyPairsMap.Add("LastChangeDate", new string[] { "LastChangeDate" });
                rootPartToPropertyPairsMap.Add("COMPONENT_TYPE", new string[] { "COMPONENT_TYPE" });
                rootPartToPropertyPairsMap.Add("ROW_VERSION", new string[] { "ROW_VERSION" });
                rootPartToPropertyPairsMap.Add("TABLEINDEX", new string[] { "TABLEINDEX" });
                rootPartToPropertyPairsMap.Add("TEN_ID", new string[] { "TEN_ID" });
                rootPartToPropertyPairsMap.Add("LABEL", new string[] { "LABEL" });
                rootPartToPropertyPairsMap.Add("FLOW_DIRECTION", new string[] { "FLOW_DIRECTION" });
                rootPartToPropertyPairsMap.Add("GIT_ID", new string[] { "GIT_ID" });
                // From here on, upper-case schema columns map to differently named properties:
                // GitSchemaVersion, VersionCreationTimeStamp, VersionUserName, TransCalcOrder and
                // the four foreign-key properties.
                rootPartToPropertyPairsMap.Add("GIT_SCHEMA_VERSION", new string[] { "GitSchemaVersion" });
                rootPartToPropertyPairsMap.Add("VE_DATE_TIME", new string[] { "VersionCreationTimeStamp" });
                rootPartToPropertyPairsMap.Add("VE_USER_NAME", new string[] { "VersionUserName" });
                rootPartToPropertyPairsMap.Add("DTX_CALC_ORDER", new string[] { "TransCalcOrder" });
                rootPartToPropertyPairsMap.Add("VALVE_CATALOG_FK", new string[] { "ValveId" });
                rootPartToPropertyPairsMap.Add("WELL_STRING_FK", new string[] { "WellStringFK" });
                rootPartToPropertyPairsMap.Add("EQUIPMENT_LOCATION_FK", new string[] { "LocationFK" });
                rootPartToPropertyPairsMap.Add("NETWORK_FK", new string[] { "NetworkFK" });

                // The only entry uses the empty string as its key, which is the key for the root
                // part. This matches SetPartByName, which accepts no named parts.
                mapPartToAttributePropertyPairs.Add(String.Empty, rootPartToPropertyPairsMap);
            }

            return mapPartToAttributePropertyPairs;
        }
        /// <summary>
        /// The cache loader. It reads VALVE_CATALOG_FK from the root part and, if that is present,
        /// runs the shared query with the key bound as an integer parameter. When there is no root
        /// part or the column holds DBNull, it returns null without querying.
        /// </summary>
        private IImplValveCatalogData ValveCatalogData_PropertyCache_Get()
        {
            IImplValveCatalogData result = null;
            // Starts as DBNull.Value, so a missing root part falls into the no-link path exactly
            // like an empty column.
            object id_OFP_ID__000 = DBNull.Value;
            var temporaryPart = GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity);
            if (temporaryPart != null)
            {
                id_OFP_ID__000 = temporaryPart.Get("VALVE_CATALOG_FK");
            }
            // Only DBNull.Value counts as "no link" in this test.
            if (id_OFP_ID__000 != DBNull.Value)
            {
                ISelectQuery selectQuery = null;
                // Gets the shared query for the current metadata model. It is built once per model
                // and reused.
                selectQuery = MostRecentVersionSelectQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (result == null)
                {
                    // Binds the key under the name PropertyId_OFP_ID_, the same name given to the
                    // query's parameter operand, and reads the entity from the query's table
                    // reference.
                    result = QueryEntity<IImplValveCatalogData>((ISimpleTableReference)((IQuery)selectQuery).TableReference, selectQuery, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(id_OFP_ID__000, QueryDataTypes.INTEGER, "PropertyId_OFP_ID_")));
                }
            }
            // Runs on every cache fill, including when result is null, so deletion tracking
            // follows whichever object was just cached.
            SubscribeToObjectDeleted(result, this, HandleValveCatalogDataObjectDeleted);
            return result;
        }
        /// <summary>
        /// Builds a query that selects GIT_ID from VALVE_CATALOG (alias MAIN) where GIT_ID equals
        /// integer parameter 0, with no ordering. For example, two calls with the same model build
        /// the query once; a call with a different model replaces it for all instances.
        /// </summary>
        private static ISelectQuery MostRecentVersionSelectQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            // The null check covers the first call. The model check forces a rebuild when a
            // different model reference is passed.
            if (_mostRecentVersionQuery != null && model == _lastModel)
            {
                return _mostRecentVersionQuery;
            }

            var entityDefinition = model.GetEntity("VALVE_CATALOG");
            var simpleTableReference = queryFactory.CreateSimpleTableReference(entityDefinition, "MAIN");
            var selectAttributeExpressionOfEntity = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("GIT_ID"), simpleTableReference));
            _mostRecentVersionQuery = queryFactory.CreateSelectQuery(selectAttributeExpressionOfEntity, simpleTableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("GIT_ID"), simpleTableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "PropertyId_OFP_ID_", 0)), (IOrderSpecification[])null);
            // Recorded after building, so the next call with this model returns the cached query.
            _lastModel = model;
            return _mostRecentVersionQuery;
        }

        /// <summary>
        /// Returns false for every part name, because this type keeps all of its data in the root
        /// part.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }

        /// <summary>
        /// Runs the base uncache and then drops the cached catalog link, so the next read reloads
        /// it from the stored key.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();

            // Explicitly uncache the related data objects.
            Internal_UnCacheValveCatalogData(false);
        }

        /// <summary>
        /// The cache is dropped only when the Deleted bit is set in State. The mask keeps only that
        /// bit, so a state that combines Deleted with other flags still matches, and other state
        /// changes leave the cache intact.
        /// </summary>
        private void Internal_ValveCatalogDataObjectDeleted(object sender, EventArgs e)
        {
            var deletedObject = (IDictionaryObjectEx)sender;
            if (((int)deletedObject.State & (int)DictionaryObjectStates.Deleted) == (int)DictionaryObjectStates.Deleted)
            {
                Internal_UnCacheValveCatalogData(true);
            }
        }
        /// <summary>
        /// Clears the cached catalog link, so the next ValveCatalogData read runs the loader again.
        /// </summary>
        internal void Internal_UnCacheValveCatalogData(bool updating)
        {
            @__ValveCatalogDataCache.Uncache();
        }

        /// <summary>
        /// For each of the four references set on this object, asks the target's cloning rule what
        /// to do. Default assigns the visitor's result, Link resolves a counterpart in the
        /// destination and assigns it in a callback, and LeaveBlank sets null. Null references and
        /// other techniques leave the target's link untouched.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor,
            IVersionableImpl implVersion,
            object cloningContext,
            INuDataSource destinationDataSource)
        {
            // Hard cast: this returns null only when implVersion is null, and an object of another
            // type throws InvalidCastException.
            var implVersionFlowControlValve = (FlowControlValveSeabedImpl)implVersion;
            if (implVersionFlowControlValve == null)
            {
                return null;
            }

            // Reused for each of the four references in turn.
            ChasingTechnique chasingTechnique;

            if (ValveCatalogData != null)
            {
                // The rule is fetched from implVersion, the target, and is keyed by the mapped
                // property name ValveId, not by the column name.
                chasingTechnique = implVersion.GetCloningRule.Invoke("ValveId", cloningContext);
                if (chasingTechnique == ChasingTechnique.Default)
                {
                    // Clone or copy the value.
                    var clonedValue = (ValveCatalogDataSeabedImpl)ValveCatalogData;
                    // Assigns through the target's property setter, which also writes its
                    // foreign-key column and refreshes its cache.
                    implVersionFlowControlValve.ValveCatalogData = (IImplValveCatalogData)visitor.Execute(clonedValue, destinationDataSource);
                }
                if (chasingTechnique == ChasingTechnique.Link)
                {
                    // Resolve the object.
                    var linkedValue = (ValveCatalogDataSeabedImpl)ValveCatalogData;
                    // The assignment happens inside the callback, so the target's link is set
                    // whenever visitor.Resolve calls it.
                    visitor.Resolve(linkedValue, destinationDataSource, delegate (IVersionableImpl obj)
                    {
                        implVersionFlowControlValve.ValveCatalogData = (ValveCatalogDataSeabedImpl)obj;
                    });
                }
                // Setting null through the setter also writes a null VALVE_CATALOG_FK on the
                // target.
                if (chasingTechnique == ChasingTechnique.LeaveBlank)
                {
                    // Ignore object.
                    implVersionFlowControlValve.ValveCatalogData = null;
                }
            }

            // WellString, Location and Network come from the base class and follow the same
            // three-way rule, keyed by WellStringFK, LocationFK and NetworkFK.
            if (WellString != null)
            {
                chasingTechnique = implVersion.GetCloningRule.Invoke("WellStringFK", cloningContext);
                if (chasingTechnique == ChasingTechnique.Default)
                {
                    // Clone or copy the value.
                    var clonedValue = (WellStringSeabedImpl)WellString;
                    implVersionFlowControlValve.WellString = (IImplWellString)visitor.Execute(clonedValue, destinationDataSource);
                }
                if (chasingTechnique == ChasingTechnique.Link)
                {
                    // Resolve the object.
                    var linkedValue = (WellStringSeabedImpl)WellString;
                    visitor.Resolve(linkedValue, destinationDataSource, delegate (IVersionableImpl obj)
                    {
                        implVersionFlowControlValve.WellString = (WellStringSeabedImpl)obj;
                    });
                }
                if (chasingTechnique == ChasingTechnique.LeaveBlank)
                {
                    // Ignore object.
                    implVersionFlowControlValve.WellString = null;
                }
            }

            // The Location reference is cloned, resolved or cleared by the same steps, under the
            // LocationFK rule.
            if (Location != null)
            {
                chasingTechnique = implVersion.GetCloningRule.Invoke("LocationFK", cloningContext);
                if (chasingTechnique == ChasingTechnique.Default)
                {
                    // Clone or copy the value.
                    var clonedValue = (EquipmentLocationSeabedImpl)Location;
                    implVersionFlowControlValve.Location = (IImplEquipmentLocation)visitor.Execute(clonedValue, destinationDataSource);
                }
                if (chasingTechnique == ChasingTechnique.Link)
                {
                    // Resolve the object.
                    var linkedValue = (EquipmentLocationSeabedImpl)Location;
                    visitor.Resolve(linkedValue, destinationDataSource, delegate (IVersionableImpl obj)
                    {
                        implVersionFlowControlValve.Location = (EquipmentLocationSeabedImpl)obj;
                    });
                }
                if (chasingTechnique == ChasingTechnique.LeaveBlank)
                {
                    // Ignore object.
                    implVersionFlowControlValve.Location = null;
                }
            }

            // The Network reference follows the same pattern, under the NetworkFK rule.
            if (Network != null)
            {
                chasingTechnique = implVersion.GetCloningRule.Invoke("NetworkFK", cloningContext);
                if (chasingTechnique == ChasingTechnique.Default)
                {
                    // Clone or copy the value.
                    var clonedValue = (NetworkSeabedImpl)Network;
                    implVersionFlowControlValve.Network = (IImplNetwork)visitor.Execute(clonedValue, destinationDataSource);
                }
                if (chasingTechnique == ChasingTechnique.Link)
                {
                    // Resolve the object.
                    var linkedValue = (NetworkSeabedImpl)Network;
                    visitor.Resolve(linkedValue, destinationDataSource, delegate (IVersionableImpl obj)
                    {
                        implVersionFlowControlValve.Network = (NetworkSeabedImpl)obj;
                    });
                }
                if (chasingTechnique == ChasingTechnique.LeaveBlank)
                {
                    // Ignore object.
                    implVersionFlowControlValve.Network = null;
                }
            }

            // Returns the same target object that was passed in, now with its references updated.
            return implVersionFlowControlValve;
        }

        /// <summary>
        /// Creates an empty valve in the destination data source through the facade accessor and
        /// converts it to its implementation. Named columns are copied into it only if this object
        /// has a root part; otherwise the new empty valve is returned.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, String versionInfo, INuDataSource destinationDataSource)
        {
            FlowControlValveSeabedImpl newVersion = null;
            IDomainObject createdDislValueNu = ((FlowControlValveAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            newVersion = (FlowControlValveSeabedImpl)Accessor.Host.Admin.ToImpl<IImplFlowControlValve>(createdDislValueNu);
            if (GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity) != null)
            {
                // The target asks for a permanent entity because it is written to, while the
                // source is read with the temporary-entity option.
                var rootPartNu = newVersion.GetRootPart(EntityCreateOption.IfNeededThenCreatePermanentEntity);
                // versionInfo goes into VE_NOTES. That column is not in the attribute map, so no
                // property reads it.
                rootPartNu.Set("VE_NOTES", versionInfo);
                // Raw Get/Set copies stored values without the property conversions. For example,
                // a flag stored as 2 stays 2 instead of being rewritten as 1.
                rootPartNu.Set("CalculateCritPressRatioFlg", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("CalculateCritPressRatioFlg"));
                rootPartNu.Set("CreatedDate", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("CreatedDate"));
                rootPartNu.Set("CriticalPressureRatio", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("CriticalPressureRatio"));
                rootPartNu.Set("EquivalentChokeArea", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("EquivalentChokeArea"));
                rootPartNu.Set("GasFlowCoefficient", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("GasFlowCoefficient"));
                rootPartNu.Set("GenericValveOption", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("GenericValveOption"));
                rootPartNu.Set("IsGeneric", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("IsGeneric"));
                rootPartNu.Set("LiquidFlowCoefficient", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("LiquidFlowCoefficient"));
                rootPartNu.Set("LastChangeDate", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("LastChangeDate"));
                rootPartNu.Set("MaxFlowRateType", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("MaxFlowRateType"));
                rootPartNu.Set("MaxGasFlowThroughValve", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("MaxGasFlowThroughValve"));
                rootPartNu.Set("MaxLiquidFlowThroughValve", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("MaxLiquidFlowThroughValve"));
                rootPartNu.Set("MaxMassFlowThroughValve", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("MaxMassFlowThroughValve"));
                rootPartNu.Set("MaxWaterFlowThroughValve", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("MaxWaterFlowThroughValve"));
                rootPartNu.Set("NumberOfPorts", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("NumberOfPorts"));
                rootPartNu.Set("COMPONENT_TYPE", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("COMPONENT_TYPE"));
                rootPartNu.Set("PortDiameter", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("PortDiameter"));
                rootPartNu.Set("PressureDropRatio", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("PressureDropRatio"));
                rootPartNu.Set("ROW_VERSION", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("ROW_VERSION"));
                rootPartNu.Set("SubCriticalEquation", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("SubCriticalEquation"));
                rootPartNu.Set("TABLEINDEX", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("TABLEINDEX"));
                rootPartNu.Set("TEN_ID", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("TEN_ID"));
                rootPartNu.Set("FLOW_DIRECTION", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("FLOW_DIRECTION"));
                rootPartNu.Set("LABEL", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("LABEL"));
                // DTX_CALC_RESULTS, CREATED_DATE and LAST_CHANGE_DATE are copied here although the
                // attribute map does not list them.
                rootPartNu.Set("DTX_CALC_RESULTS", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("DTX_CALC_RESULTS"));
                rootPartNu.Set("CREATED_DATE", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("CREATED_DATE"));
                rootPartNu.Set("VE_DATE_TIME", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("VE_DATE_TIME"));
                rootPartNu.Set("GIT_SCHEMA_VERSION", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("GIT_SCHEMA_VERSION"));
                rootPartNu.Set("LAST_CHANGE_DATE", GetRootPart(EntityCreateOption.IfNeededThenUseTemporaryEntity).Get("LAST_CHANGE_DATE"));
            }

            // GIT_ID, VE_USER_NAME, DTX_CALC_ORDER and the four foreign-key columns are not
            // copied. The new valve's links are set by ExecuteOnDomainObjectFields, not here.
            return newVersion;
        }


        #endregion
    }
}
