/*
 * Presents one flowline record as typed properties layered over a row-based store. Each getter
 * reads a named column from the root row fetched with EntityCreateOption.TransientToReadWrite.
 * Each setter writes to the row fetched with ReadWriteExisting. Booleans are kept as 0/1 integers
 * and enums as their member names. Related collections and the override correlation are served
 * from per-instance caches, which are filled by getter delegates. Static fields hold a foreign-key
 * chain (IFlowline to IEquipment to INamedItem to IModelItem, each through EQ_ID) and query slots
 * that are shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using DictionaryCache = Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class FlowlineSeabedImpl : EquipmentSeabedImpl, IImplFlowline
    {

        /// <summary>
        /// Constructor for a new or existing instance.
        /// </summary>
        /// <param name="cacheApiInstance">The instance of the cache where new objects and relationships will be registered.</param>
        /// <param name="dataSource">The datasource implementation.</param>
        internal FlowlineSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) :
            base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Constructor in cloning mode.
        /// </summary>
        /// <param name="cacheApiInstance">The instance of the cache where new objects and relationships will be registered.</param>
        /// <param name="dataSource">The datasource implementation.</param>
        /// <param name="rootPart">The instance of value object which represent the main table for this domain object.</param>
        internal FlowlineSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, DictionaryCache.IDictionaryObject rootPart) :
            base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// The UnitMeasurement tag names the quantity category, Temperature. The getter and setter
        /// use different EntityCreateOption values, so reading and writing can resolve the root row
        /// in different modes.
        /// </summary>
        [UnitMeasurement("Temperature")]
        public double AmbientAirTemperature
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.TransientToReadWrite), "AMBIENT_AIR_TEMPERATURE"); }
            set { PutDouble(GetRootPart(EntityCreateOption.ReadWriteExisting), "AMBIENT_AIR_TEMPERATURE", value, false); }
        }

        /// <summary>
        /// The value is stored as text. The setter writes the enum's name through ConvertToString,
        /// with a 64 argument that every enum-valued column here also passes. The getter parses the
        /// text back through EnumHelper.FromString, so a reset row yields whatever that helper
        /// returns for the stored string.
        /// </summary>
        public AmbientFluidType AmbientFluidType
        {
            get { return ConvertToAmbientFluidType(GetString(GetRootPart(EntityCreateOption.TransientToReadWrite), "AMBIENT_FLUID_TYPE")); }
            set { PutString(GetRootPart(EntityCreateOption.ReadWriteExisting), "AMBIENT_FLUID_TYPE", ConvertToString(value), false, 64); }
        }

        /// <summary>
        /// This holds a separate temperature column from AmbientAirTemperature and
        /// AmbientWaterTemperature. Nothing in this class links the three values.
        /// </summary>
        [UnitMeasurement("Temperature")]
        public double AmbientTemperature
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.TransientToReadWrite), "AMBIENT_TEMPERATURE"); }
            set { PutDouble(GetRootPart(EntityCreateOption.ReadWriteExisting), "AMBIENT_TEMPERATURE", value, false); }
        }

        /// <summary>
        /// AmbientTemperatureOptions is stored by name in its own column, using the same text round
        /// trip as AmbientFluidType.
        /// </summary>
        public AmbientTemperatureOptions AmbientTemperatureOptions
        {
            get { return ConvertToAmbientTemperatureOptions(GetString(GetRootPart(EntityCreateOption.TransientToReadWrite), "AMBIENT_TEMPERATURE_OPTIONS")); }
            set { PutString(GetRootPart(EntityCreateOption.ReadWriteExisting), "AMBIENT_TEMPERATURE_OPTIONS", ConvertToString(value), false, 64); }
        }

        [UnitMeasurement("Temperature")]
        public double AmbientWaterTemperature
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.TransientToReadWrite), "AMBIENT_WATER_TEMPERATURE"); }
            set { PutDouble(GetRootPart(EntityCreateOption.ReadWriteExisting), "AMBIENT_WATER_TEMPERATURE", value, false); }
        }

        /// <summary>
        /// DepthAtStart is tagged with the Elevation category rather than a depth category,
        /// matching ElevationDifference below.
        /// </summary>
        [UnitMeasurement("Elevation")]
        public double DepthAtStart
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.TransientToReadWrite), "DEPTH_AT_START"); }
            set { PutDouble(GetRootPart(EntityCreateOption.ReadWriteExisting), "DEPTH_AT_START", value, false); }
        }

        /// <summary>
        /// A prop set up to cache DetailedGeographicSurveys.
        /// </summary>
        private CollectionCache<IImplDetailedGeographicSurvey> cachedDetailedGeographicSurveys = new CollectionCache<IImplDetailedGeographicSurvey>();

        [Cached]
        public IDomainObjectCollection<IImplDetailedGeographicSurvey> DetailedGeographicSurveys
        {
            // The Get_DetailedGeographicSurveys delegate is handed to the collection cache, which
            // decides when to invoke it. Repeated reads can therefore return the cached collection
            // instead of querying again.
            get { return cachedDetailedGeographicSurveys.Get(Get_DetailedGeographicSurveys); }
        }

        public bool DetailedModel
        {
            // Any nonzero stored integer reads as true. For example, a stored 2 reads as true, and
            // writing it back stores 1, so a round trip normalizes nonzero values to 1. Writing
            // false stores 0.
            get { var integerValue = GetInt(GetRootPart(EntityCreateOption.TransientToReadWrite), "DETAILED_MODEL"); bool boolValue = false; if (integerValue != 0) { boolValue = true; } return boolValue; }
            set { var integerValue = 0; if (value) { integerValue = 1; } PutInt(GetRootPart(EntityCreateOption.ReadWriteExisting), "DETAILED_MODEL", integerValue, false); }
        }

        /// <summary>
        /// DeviationSurveyCalc and GeothermalSurveyIndex both map to DistanceType and share the
        /// same converter pair.
        /// </summary>
        public DistanceType DeviationSurveyCalc
        {
            get { return ConvertToDistanceType(GetString(GetRootPart(EntityCreateOption.TransientToReadWrite), "DEVIATION_SURVEY_CALC")); }
            set { PutString(GetRootPart(EntityCreateOption.ReadWriteExisting), "DEVIATION_SURVEY_CALC", ConvertToString(value), false, 64); }
        }

        /// <summary>
        /// A prop set up to cache DeviationSurveys.
        /// </summary>
        private CollectionCache<IImplBasicDeviationSurvey> cachedDeviationSurveys = new CollectionCache<IImplBasicDeviationSurvey>();

        [Cached]
        public IDomainObjectCollection<IImplBasicDeviationSurvey> DeviationSurveys
        {
            // The cache field and the property are named DeviationSurveys, but the loader delegate
            // is Get_BasicDeviationSurveys.
            get { return cachedDeviationSurveys.Get(Get_BasicDeviationSurveys); }
        }

        [UnitMeasurement("Elevation")]
        public double ElevationDifference
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.TransientToReadWrite), "ELEVATION_DIFFERENCE"); }
            set { PutDouble(GetRootPart(EntityCreateOption.ReadWriteExisting), "ELEVATION_DIFFERENCE", value, false); }
        }

        public bool EnterSurveyLength
        {
            get { var integerValue = GetInt(GetRootPart(EntityCreateOption.TransientToReadWrite), "ENTER_SURVEY_LENGTH"); bool boolValue = false; if (integerValue != 0) { boolValue = true; } return boolValue; }
            set { var integerValue = 0; if (value) { integerValue = 1; } PutInt(GetRootPart(EntityCreateOption.ReadWriteExisting), "ENTER_SURVEY_LENGTH", integerValue, false); }
        }

        /// <summary>
        /// A prop set up to cache GeoSurveys.
        /// </summary>
        private CollectionCache<IImplFlowlineGeothermalSurvey> cachedGeoSurveys = new CollectionCache<IImplFlowlineGeothermalSurvey>();

        /// <summary>
        /// GeoSurveys is filled by Get_GeothermalSurveys through its own CollectionCache, separate
        /// from the other survey caches.
        /// </summary>
        [Cached]
        public IDomainObjectCollection<IImplFlowlineGeothermalSurvey> GeoSurveys
        {
            get { return cachedGeoSurveys.Get(Get_GeothermalSurveys); }
        }

        public DistanceType GeothermalSurveyIndex
        {
            get { return ConvertToDistanceType(GetString(GetRootPart(EntityCreateOption.TransientToReadWrite), "GEOTHERMAL_SURVEY_INDEX")); }
            set { PutString(GetRootPart(EntityCreateOption.ReadWriteExisting), "GEOTHERMAL_SURVEY_INDEX", ConvertToString(value), false, 64); }
        }

        /// <summary>
        /// HorizontalDistance and MeasuredDistance are independent Distance columns. No code here
        /// derives one from the other.
        /// </summary>
        [UnitMeasurement("Distance")]
        public double HorizontalDistance
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.TransientToReadWrite), "HORIZONTAL_DISTANCE"); }
            set { PutDouble(GetRootPart(EntityCreateOption.ReadWriteExisting), "HORIZONTAL_DISTANCE", value, false); }
        }

        /// <summary>
        /// The type reported here is the IImplFlowline interface that this class implements.
        /// </summary>
        public override System.Type InterfaceType
        {
            get { return typeof(IImplFlowline); }
        }

        public bool IsDowncomer
        {
            get { var integerValue = GetInt(GetRootPart(EntityCreateOption.TransientToReadWrite), "IS_DOWNCOMER"); bool boolValue = false; if (integerValue != 0) { boolValue = true; } return boolValue; }
            set { var integerValue = 0; if (value) { integerValue = 1; } PutInt(GetRootPart(EntityCreateOption.ReadWriteExisting), "IS_DOWNCOMER", integerValue, false); }
        }

        public bool IsFlipped
        {
            // The column name is ISFLIPPED with no underscore, unlike IS_DOWNCOMER. Column strings
            // must match the stored names exactly.
            get { var integerValue = GetInt(GetRootPart(EntityCreateOption.TransientToReadWrite), "ISFLIPPED"); bool boolValue = false; if (integerValue != 0) { boolValue = true; } return boolValue; }
            set { var integerValue = 0; if (value) { integerValue = 1; } PutInt(GetRootPart(EntityCreateOption.ReadWriteExisting), "ISFLIPPED", integerValue, false); }
        }

        /// <summary>
        /// MeasuredDistance is a plain Distance column that is read and written through the same
        /// root-row access as the other doubles.
        /// </summary>
        [UnitMeasurement("Distance")]
        public double MeasuredDistance
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.TransientToReadWrite), "MEASURED_DISTANCE"); }
            set { PutDouble(GetRootPart(EntityCreateOption.ReadWriteExisting), "MEASURED_DISTANCE", value, false); }
        }

        /// <summary>
        /// A prop set up to cache OverrideCorrelation.
        /// </summary>
        private CacheReference<IImplFlowCorrelation> cachedOverrideCorrelation = new CacheReference<IImplFlowCorrelation>();

        [Cached]
        public IImplFlowCorrelation OverrideCorrelation
        {
            // The getter defers to the reference cache, passing Get_Correlation as the loader for
            // when nothing is cached.
            get { return cachedOverrideCorrelation.Get(Get_Correlation); }
            set
            {
                // Assigning the correlation that is already set is skipped. Null always passes the
                // test, so assigning null rewrites the key column to null even if it is already
                // empty.
                if (value == null || (value != OverrideCorrelation))
                {
                    var oldValue = OverrideCorrelation;
                    // The deletion handler is attached to the incoming object before the cache is
                    // dropped and the key is written.
                    SubscribeToObjectDeleted(value, this, OnOverrideCorrelationDeleted);
                    // This drops the cached reference before the key column changes. The Update
                    // call at the end then stores the new value.
                    cachedOverrideCorrelation.Uncache();
                    // The key is written only when the new correlation is non-null, IsGood, and
                    // has a root row. In every other case the column is cleared.
                    if (value != null && (value as IDomainObjectImpl).IsGood && (value as FlowCorrelationSeabedImpl).GetRootPart(EntityCreateOption.TransientToReadWrite) != null)
                    {
                        // The stored key is the integer ID column of the correlation's root row.
                        // For example, a correlation row with ID 42 sets OverrideCorrelationKey to
                        // 42.
                        PutColumn(GetRootPart(EntityCreateOption.ReadWriteExisting), "OverrideCorrelationKey", (value as FlowCorrelationSeabedImpl).GetRootPart(EntityCreateOption.TransientToReadWrite).GetInt("ID"));
                    }
                    else
                    {
                        PutColumn(GetRootPart(EntityCreateOption.ReadWriteExisting), "OverrideCorrelationKey", null);
                    }
                    // The cache receives the assigned object even on the branch that wrote a null
                    // key.
                    cachedOverrideCorrelation.Update(value);
                }
            }
        }

        /// <summary>
        /// OverrideCorrosion uses the same 0/1 integer encoding as the other boolean columns.
        /// </summary>
        public bool OverrideCorrosion
        {
            get { var integerValue = GetInt(GetRootPart(EntityCreateOption.TransientToReadWrite), "OVERRIDE_CORROSION"); bool boolValue = false; if (integerValue != 0) { boolValue = true; } return boolValue; }
            set { var integerValue = 0; if (value) { integerValue = 1; } PutInt(GetRootPart(EntityCreateOption.ReadWriteExisting), "OVERRIDE_CORROSION", integerValue, false); }
        }

        /// <summary>
        /// A prop set up to cache OverrideDeWaardCorrosionModel.
        /// </summary>
        private CacheReference<IImplDeWaardCorrosionModel> cachedOverrideDeWaardCorrosionModel = new CacheReference<IImplDeWaardCorrosionModel>();

        /// <summary>
        /// A prop set up to cache OverrideMAOPModel.
        /// </summary>
        private CacheReference<IImplMAOPModel> cachedOverrideMAOPModel = new CacheReference<IImplMAOPModel>();

        /// <summary>
        /// A prop set up to cache OverrideTpaCorrosionModel.
        /// </summary>
        private CacheReference<IImplTpaCorrosionModel> cachedOverrideTpaCorrosionModel = new CacheReference<IImplTpaCorrosionModel>();

        /// <summary>
        /// A prop set up to cache OverrideHeatTransferOptions.
        /// </summary>
        private CacheReference<IImplHeatTransferOptions> cachedOverrideHeatTransferOptions = new CacheReference<IImplHeatTransferOptions>();

        /// <summary>
        /// A prop set up to cache OverridePipe.
        /// </summary>
        private CacheReference<IImplPipe> cachedOverridePipe = new CacheReference<IImplPipe>();

        /// <summary>
        /// A prop set up to cache SurveyPoints.
        /// </summary>
        private CollectionCache<IImplSimpleGeographicSurvey> cachedSurveyPoints = new CollectionCache<IImplSimpleGeographicSurvey>();

        /// <summary>
        /// Parsing is delegated entirely to EnumHelper.FromString. How null, empty, or unknown text
        /// is treated is decided there, not in this class.
        /// </summary>
        public static AmbientFluidType ConvertToAmbientFluidType(string originalValue)
        {
            return EnumHelper.FromString<AmbientFluidType>(originalValue);
        }

        public static AmbientTemperatureOptions ConvertToAmbientTemperatureOptions(string originalValue)
        {
            return EnumHelper.FromString<AmbientTemperatureOptions>(originalValue);
        }

        public static DistanceType ConvertToDistanceType(string originalValue)
        {
            return EnumHelper.FromString<DistanceType>(originalValue);
        }

        /// <summary>
        /// The enum's ToString produces the member name. A value with no named member produces its
        /// number, for example "7", which is then what lands in the column.
        /// </summary>
        public static string ConvertToString(AmbientTemperatureOptions originalValue)
        {
            return originalValue.ToString();
        }

        public static string ConvertToString(AmbientFluidType originalValue)
        {
            return originalValue.ToString();
        }

        /// <summary>
        /// This is the inverse of ConvertToWaterInterpolationMethod below. Together they form the
        /// same name-based round trip as the other enum pairs.
        /// </summary>
        public static string ConvertToString(WaterInterpolationMethod originalValue)
        {
            return originalValue.ToString();
        }

        public static string ConvertToString(DistanceType originalValue)
        {
            return originalValue.ToString();
        }

        /// <summary>
        /// The text is turned back into a WaterInterpolationMethod member through
        /// EnumHelper.FromString, mirroring the ConvertToString overload above.
        /// </summary>
        public static WaterInterpolationMethod ConvertToWaterInterpolationMethod(string originalValue)
        {
            return EnumHelper.FromString<WaterInterpolationMethod>(originalValue);
        }


        // Static query cache references to improve query performance

        /// <summary>
        /// The static query cache to store EMF model.
        /// </summary>
        static IModel queryModel;

        /// <summary>
        /// The foreign key inheritance structures for model.
        /// </summary>
        static IDictionary<String, IDictionary<String, IList<String>>> foreignKeyInheritances =
new Dictionary<String, IDictionary<String, IList<String>>>()
        {
            {
                "IProfileItemSchema",
                new Dictionary<String, IList<String>>()
                {
                }
            },
            {
                "INamedItem",
                new Dictionary<String, IList<String>>()
                {
                    {
                        "IModelItem", new List<String>() {"EQ_ID"}
                    },
                }
            },
            {
                "IEquipment",
                new Dictionary<String, IList<String>>()
                {
                    {
                        "INamedItem", new List<String>() {"EQ_ID"}
                    },
                }
            },
            {
                "IFlowline",
                new Dictionary<String, IList<String>>()
                {
                    {
                        "IEquipment", new List<String>() {"EQ_ID"}
                    },
                }
            },
        };

        /// <summary>
        /// These static select-query slots start as null. Because they are static, any value
        /// assigned to them is shared by every FlowlineSeabedImpl instance, not held per object.
        /// </summary>
        static ISelectQuery selectQuery1;

        static ISelectQuery selectQuery2;

        static ISelectQuery selectQuery3;

        static ISelectQuery selectQuery4;

        static ISelectQuery selectQuery5;

        static ISelectQuery selectQuery6;

        static ISelectQuery selectQuery7;

        static ISelectQuery selectQuery8;

        static ISelectQuery selectQuery9;

        static ISelectQuery selectQuery10;

    }
}
