/*
 * Maps one ESP record, held in a dictionary root part, onto typed properties and links it to three
 * catalog records through integer foreign-key columns. Scalar getters read the root part without
 * creating it, and setters create it on first write. Booleans are stored as 0 or 1, and the
 * viscosity correction type is stored as its enum member's text. Each catalog reference is found
 * by a select-by-Id query that is built once and kept in static fields, cached per instance, and
 * dropped when the referenced record reports deletion or when OnUncache runs.
 * ExecuteOnDomainObjectFields and MakeNewVersion copy an instance into another data source: the
 * first carries references by cloning rule, and the second copies raw column values.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Implements IImplESP on top of EquipmentSeabedImpl. Typed IEquatable&lt;IImplESP&gt; equality
    /// is routed to object equality, and the class is left out of code coverage measurement.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ESPSeabedImpl : EquipmentSeabedImpl, IImplESP, System.IEquatable<IImplESP>
    {
        /// <summary>
        /// The model that the static select queries were built against. A stored query is reused
        /// only while the model passed in is this same instance, and each of the three query
        /// builders overwrites this field after building.
        /// </summary>
        private static IModel cachedStarfishMetaModel;

        /// <summary>
        /// The column-to-property-name map returned by GetPartToAttributePropertyPairsMap. It is
        /// static, so it is built on the first call and then shared by every instance.
        /// </summary>
        private static System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> mapPartNameToAttributePropertyPairs;

        /// <summary>
        /// Cached select by Id for ESP_CATALOG_DATA, used by CatalogData. Despite the numbering,
        /// the _0 query serves CABLE_CATALOG_DATA and the _1 query serves ESP_MOTOR_CATALOG_DATA.
        /// </summary>
        private static ISelectQuery literalQuery__Equals_EQUAL_TO;

        /// <summary>
        /// Cached select by Id for ESP_MOTOR_CATALOG_DATA, filled by
        /// LiteralQuery__Equals_EQUAL_TO_1 and used by the motor catalog loader.
        /// </summary>
        private static ISelectQuery literalQuery__Equals_EQUAL_TO_1;

        /// <summary>
        /// Cached select by Id for CABLE_CATALOG_DATA, filled by LiteralQuery__Equals_EQUAL_TO_0
        /// and used by the cable catalog loader.
        /// </summary>
        private static ISelectQuery literalQuery__Equals_EQUAL_TO_0;

        /// <summary>
        /// Produces the text stored in VISCOSITY_CORRECTION_TYPE. ToString on an enum gives the
        /// member name, or the underlying number for a value with no named member.
        /// </summary>
        public static string ConvertToString(ViscosityCorrectionFactors originalValue)
        {
            return originalValue.ToString();
        }

        /// <summary>
        /// The reverse of ConvertToString: it parses stored text back through
        /// EnumHelper.FromString, so a value written as its member name reads back as the same
        /// member.
        /// </summary>
        public static ViscosityCorrectionFactors ConvertToViscosityCorrectionFactors(string originalValue)
        {
            return EnumHelper.FromString<ViscosityCorrectionFactors>(originalValue);
        }

        /// <summary>
        /// Per-instance caches for the three catalog references. Each is emptied by Uncache, filled
        /// by Update in the matching setter, and read through Get with the matching loader method.
        /// </summary>
        private CacheReference<IImplCableCatalogData> cacheReferenceCableCatalogData = new CacheReference<IImplCableCatalogData>();

        private CacheReference<IImplESPCatalogData> cacheReferenceCatalogData = new CacheReference<IImplESPCatalogData>();

        private CacheReference<IImplESPMotorCatalogData> cacheReferenceESPMotorCatalogData = new CacheReference<IImplESPMotorCatalogData>();

        /// <summary>
        /// Builds an instance from the initValuePairs array, which is handed unchanged to the base
        /// constructor.
        /// </summary>
        internal ESPSeabedImpl(OdtCacheApi cacheApiInstance, 
                    AbstractImplAccessor accessor, 
                    Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, 
                    object[] initValuePairs) 
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Builds an instance over an existing dictionary root part, which is handed to the base
        /// constructor.
        /// </summary>
        internal ESPSeabedImpl(OdtCacheApi cacheApiInstance, 
                    AbstractImplAccessor accessor, 
                    Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, 
                    Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject rootPart) 
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// The referenced cable catalog record, kept as its Id in CABLE_CATALOG_DATA_ID. The getter
        /// gives the cache CacheReferenceCableCatalogData_ as its loader, so the lookup by key runs
        /// through that method.
        /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Cached]
        public IImplCableCatalogData CableCatalogData
        {
            get
            {
                return this.cacheReferenceCableCatalogData.Get(this.CacheReferenceCableCatalogData_);
            }

            set
            {
                // Null always passes this test, so assigning null rewrites the column even when no
                // catalog is set. Reassigning the object already held skips every step below.
                if (value == null || value != this.CableCatalogData)
                {
                    IImplCableCatalogData oldValue = this.CableCatalogData;

                    // Registers for deletion of the new object so that its removal empties this
                    // cache. The cast requires a non-null value to be an IDomainObjectImpl.
                    this.SubscribeToObjectDeleted(
                              (IDomainObjectImpl)value, 
                              this, 
                              OnCableCatalogDataDeleted_);

                    // Invalidate the cache
                    this.cacheReferenceCableCatalogData.Uncache();

                    // The Id is written only when the object is valid and already has a root part
                    // of its own; otherwise the column is set to null. For example, assigning a
                    // catalog whose root part holds Id 42 stores 42 in CABLE_CATALOG_DATA_ID.
                    if (value != null && value.IsGood && ((CableCatalogDataSeabedImpl)value).GetRootPart(EntityCreateOption.None) != null)
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateIfMissing), "CABLE_CATALOG_DATA_ID", ((CableCatalogDataSeabedImpl)(value)).GetRootPart(EntityCreateOption.None).GetInt("Id"));
                    }
                    else
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateIfMissing), "CABLE_CATALOG_DATA_ID", null);
                    }

                    // The cache is handed the assigned object itself, so after the set it holds
                    // value rather than a freshly queried copy.
                    this.cacheReferenceCableCatalogData.Update(value);
                }
            }
        }

        /// <summary>
        /// UnitMeasurement tags the kind of quantity; this class stores the double unchanged in
        /// BASE_FREQUENCY. Getters pass EntityCreateOption.None so a read never creates the root
        /// part, while setters pass CreateIfMissing so the first write creates it.
        /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Frequency")]
        public double BaseFrequency
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.None), "BASE_FREQUENCY");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfMissing), "BASE_FREQUENCY", value);
            }
        }

        /// <summary>
        /// Same read and write pattern as BaseFrequency, on CABLE_LENGTH_BELOW_PUMP, tagged as a
        /// length.
        /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Length")]
        public double CableLengthBelowPump
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.None), "CABLE_LENGTH_BELOW_PUMP");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfMissing), "CABLE_LENGTH_BELOW_PUMP", value);
            }
        }

        /// <summary>
        /// Shares the Inside_Diameter tag with Diameter but is kept in its own CASING_ID column.
        /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Inside_Diameter")]
        public double CasingID
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.None), "CASING_ID");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfMissing), "CASING_ID", value);
            }
        }

        /// <summary>
        /// The referenced ESP catalog record, kept as its Id in CATALOG_DATA_ID and loaded by
        /// CacheReferenceCatalogData_. The setter follows the same steps as CableCatalogData.
        /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Cached]
        public IImplESPCatalogData CatalogData
        {
            get
            {
                return this.cacheReferenceCatalogData.Get(this.CacheReferenceCatalogData_);
            }

            set
            {
                if (value == null || value != this.CatalogData)
                {
                    IImplESPCatalogData oldValue = this.CatalogData;

                    this.SubscribeToObjectDeleted(
                              (IDomainObjectImpl)value, 
                              this, 
                              OnCatalogDataDeleted_);

                    // Invalidate the cache
                    this.cacheReferenceCatalogData.Uncache();

                    // Writes the catalog's Id only when it is valid and has a root part; anything
                    // else writes null to CATALOG_DATA_ID.
                    if (value != null && value.IsGood && ((ESPCatalogDataSeabedImpl)value).GetRootPart(EntityCreateOption.None) != null)
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateIfMissing), "CATALOG_DATA_ID", ((ESPCatalogDataSeabedImpl)(value)).GetRootPart(EntityCreateOption.None).GetInt("Id"));
                    }
                    else
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateIfMissing), "CATALOG_DATA_ID", null);
                    }

                    this.cacheReferenceCatalogData.Update(value);
                }
            }
        }

        /// <summary>
        /// CoefficientA and CoefficientB carry no unit tag and are stored exactly as set, each in
        /// its own column.
        /// </summary>
        public double CoefficientA
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.None), "COEFFICIENT_A");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfMissing), "COEFFICIENT_A", value);
            }
        }

        public double CoefficientB
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.None), "COEFFICIENT_B");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfMissing), "COEFFICIENT_B", value);
            }
        }

        /// <summary>
        /// Stored in DIAMETER with the same Inside_Diameter tag as CasingID.
        /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Inside_Diameter")]
        public double Diameter
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.None), "DIAMETER");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfMissing), "DIAMETER", value);
            }
        }

        /// <summary>
        /// The motor catalog reference, kept in ESP_MOTOR_CATALOG_DATA_ID and loaded by
        /// CacheReferenceESPMotorCatalogData_. It is set with the same steps as CableCatalogData.
        /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Cached]
        public IImplESPMotorCatalogData ESPMotorCatalogData
        {
            get
            {
                return this.cacheReferenceESPMotorCatalogData.Get(this.CacheReferenceESPMotorCatalogData_);
            }

            set
            {
                if (value == null || value != this.ESPMotorCatalogData)
                {
                    IImplESPMotorCatalogData oldValue = this.ESPMotorCatalogData;

                    this.SubscribeToObjectDeleted(
                              (IDomainObjectImpl)value, 
                              this, 
                              OnESPMotorCatalogDataDeleted_);

                    // Invalidate the cache
                    this.cacheReferenceESPMotorCatalogData.Uncache();

                    // Same rule as the other references: a valid object with a root part stores
                    // its Id, and anything else stores null.
                    if (value != null && value.IsGood && ((ESPMotorCatalogDataSeabedImpl)value).GetRootPart(EntityCreateOption.None) != null)
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateIfMissing), "ESP_MOTOR_CATALOG_DATA_ID", ((ESPMotorCatalogDataSeabedImpl)(value)).GetRootPart(EntityCreateOption.None).GetInt("Id"));
                    }
                    else
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateIfMissing), "ESP_MOTOR_CATALOG_DATA_ID", null);
                    }

                    this.cacheReferenceESPMotorCatalogData.Update(value);
                }
            }
        }

        /// <summary>
        /// A plain double in FLOWRATE_FACTOR, stored without a unit tag.
        /// </summary>
        public double FlowrateFactor
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.None), "FLOWRATE_FACTOR");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfMissing), "FLOWRATE_FACTOR", value);
            }
        }

        /// <summary>
        /// Tagged as an efficiency and stored apart from the HAS_GAS_SEPARATOR flag; the two are
        /// written independently.
        /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Efficiency")]
        public double GasSeparatorEfficiency
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.None), "GAS_SEPARATOR_EFFICIENCY");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfMissing), "GAS_SEPARATOR_EFFICIENCY", value);
            }
        }

        /// <summary>
        /// Stored as an integer flag. The getter treats any non-zero value as true, so a stored 2
        /// reads as true. The setter writes only 1 or 0, so after setting true the column holds 1.
        /// </summary>
        public bool HasGasSeparator
        {
            get
            {
                int val = this.GetInt(this.GetRootPart(EntityCreateOption.None), "HAS_GAS_SEPARATOR");
                bool val2 = false;
                if (val != 0)
                {
                    val2 = true;
                }

                return val2;
            }

            set
            {
                int val = 0;
                if (value)
                {
                    val = 1;
                }

                this.PutInt(this.GetRootPart(EntityCreateOption.CreateIfMissing), "HAS_GAS_SEPARATOR", val);
            }
        }

        /// <summary>
        /// A plain double in HEAD_FACTOR, written independently of FLOWRATE_FACTOR.
        /// </summary>
        public double HeadFactor
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.None), "HEAD_FACTOR");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfMissing), "HEAD_FACTOR", value);
            }
        }

        /// <summary>
        /// Reports IImplESP as the interface served, the same type passed to GetImplAccessor in
        /// CanDelete and to ToImpl in MakeNewVersion.
        /// </summary>
        public override System.Type InterfaceType
        {
            get
            {
                return typeof(IImplESP);
            }
        }

        /// <summary>
        /// An integer flag read with the same non-zero-is-true rule as HasGasSeparator, kept
        /// separate from the POWER_CORRECTION flag.
        /// </summary>
        public bool IsPowerCorrectionCalculated
        {
            get
            {
                int val = this.GetInt(this.GetRootPart(EntityCreateOption.None), "IS_POWER_CORRECTION_CALCULATED");
                bool val2 = false;
                if (val != 0)
                {
                    val2 = true;
                }

                return val2;
            }

            set
            {
                int val = 0;
                if (value)
                {
                    val = 1;
                }

                this.PutInt(this.GetRootPart(EntityCreateOption.CreateIfMissing), "IS_POWER_CORRECTION_CALCULATED", val);
            }
        }

        /// <summary>
        /// A text column. The setter passes false and 255 to PutString, the same arguments used for
        /// MODEL and SERIES.
        /// </summary>
        public string Manufacturer
        {
            get
            {
                return this.GetString(this.GetRootPart(EntityCreateOption.None), "MANUFACTURER");
            }

            set
            {
                this.PutString(this.GetRootPart(EntityCreateOption.CreateIfMissing), "MANUFACTURER", value, false, 255);
            }
        }

        /// <summary>
        /// MaxFlowRate and MinFlowRate are separate columns; this class applies no ordering check
        /// between them.
        /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Liquid_Flowrate")]
        public double MaxFlowRate
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.None), "MAX_FLOW_RATE");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfMissing), "MAX_FLOW_RATE", value);
            }
        }

        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Liquid_Flowrate")]
        public double MinFlowRate
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.None), "MIN_FLOW_RATE");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfMissing), "MIN_FLOW_RATE", value);
            }
        }

        /// <summary>
        /// A text column written with the same PutString arguments as Manufacturer.
        /// </summary>
        public string Model
        {
            get
            {
                return this.GetString(this.GetRootPart(EntityCreateOption.None), "MODEL");
            }

            set
            {
                this.PutString(this.GetRootPart(EntityCreateOption.CreateIfMissing), "MODEL", value, false, 255);
            }
        }

        /// <summary>
        /// A plain integer column, read and written through GetInt and PutInt with no conversion.
        /// </summary>
        public int NumberOfPoles
        {
            get
            {
                return this.GetInt(this.GetRootPart(EntityCreateOption.None), "NUMBER_OF_POLES");
            }

            set
            {
                this.PutInt(this.GetRootPart(EntityCreateOption.CreateIfMissing), "NUMBER_OF_POLES", value);
            }
        }

        /// <summary>
        /// A plain integer column in NUMBER_STAGES, stored as given.
        /// </summary>
        public int NumberStages
        {
            get
            {
                return this.GetInt(this.GetRootPart(EntityCreateOption.None), "NUMBER_STAGES");
            }

            set
            {
                this.PutInt(this.GetRootPart(EntityCreateOption.CreateIfMissing), "NUMBER_STAGES", value);
            }
        }

        /// <summary>
        /// Kept apart from BaseFrequency in OPERATING_FREQUENCY; both carry the Frequency tag.
        /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Frequency")]
        public double OperatingFrequency
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.None), "OPERATING_FREQUENCY");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfMissing), "OPERATING_FREQUENCY", value);
            }
        }

        /// <summary>
        /// Shares the Liquid_Flowrate tag with the flow-rate limits but is its own column.
        /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Liquid_Flowrate")]
        public double OperatingProductionRate
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.None), "OPERATING_PRODUCTION_RATE");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfMissing), "OPERATING_PRODUCTION_RATE", value);
            }
        }

        /// <summary>
        /// A flag stored next to SLIPPAGE_FACTOR. This class does not consult the flag when
        /// SlippageFactor is read or written.
        /// </summary>
        public bool OverrideSlippageFactor
        {
            get
            {
                int val = this.GetInt(this.GetRootPart(EntityCreateOption.None), "OVERRIDE_SLIPPAGE_FACTOR");
                bool val2 = false;
                if (val != 0)
                {
                    val2 = true;
                }

                return val2;
            }

            set
            {
                int val = 0;
                if (value)
                {
                    val = 1;
                }

                this.PutInt(this.GetRootPart(EntityCreateOption.CreateIfMissing), "OVERRIDE_SLIPPAGE_FACTOR", val);
            }
        }

        /// <summary>
        /// An integer flag using the same 0 or 1 encoding as the other boolean properties.
        /// </summary>
        public bool PermanentMagnetMotor
        {
            get
            {
                int val = this.GetInt(this.GetRootPart(EntityCreateOption.None), "PERMANENT_MAGNET_MOTOR");
                bool val2 = false;
                if (val != 0)
                {
                    val2 = true;
                }

                return val2;
            }

            set
            {
                int val = 0;
                if (value)
                {
                    val = 1;
                }

                this.PutInt(this.GetRootPart(EntityCreateOption.CreateIfMissing), "PERMANENT_MAGNET_MOTOR", val);
            }
        }

        /// <summary>
        /// Tagged as power and stored unchanged in POWER.
        /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Power")]
        public double Power
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.None), "POWER");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfMissing), "POWER", value);
            }
        }

        /// <summary>
        /// An integer flag in POWER_CORRECTION, independent of IS_POWER_CORRECTION_CALCULATED.
        /// </summary>
        public bool PowerCorrection
        {
            get
            {
                int val = this.GetInt(this.GetRootPart(EntityCreateOption.None), "POWER_CORRECTION");
                bool val2 = false;
                if (val != 0)
                {
                    val2 = true;
                }

                return val2;
            }

            set
            {
                int val = 0;
                if (value)
                {
                    val = 1;
                }

                this.PutInt(this.GetRootPart(EntityCreateOption.CreateIfMissing), "POWER_CORRECTION", val);
            }
        }

        /// <summary>
        /// A plain double in POWER_FACTOR, without a unit tag.
        /// </summary>
        public double PowerFactor
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.None), "POWER_FACTOR");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfMissing), "POWER_FACTOR", value);
            }
        }

        /// <summary>
        /// An integer flag in RECOMBINE_GAS, read as true for any non-zero value.
        /// </summary>
        public bool RecombineGas
        {
            get
            {
                int val = this.GetInt(this.GetRootPart(EntityCreateOption.None), "RECOMBINE_GAS");
                bool val2 = false;
                if (val != 0)
                {
                    val2 = true;
                }

                return val2;
            }

            set
            {
                int val = 0;
                if (value)
                {
                    val = 1;
                }

                this.PutInt(this.GetRootPart(EntityCreateOption.CreateIfMissing), "RECOMBINE_GAS", val);
            }
        }

        /// <summary>
        /// Names the root entity type ESP. A new StringDataModelType is built on every read.
        /// </summary>
        public override Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDataModelType RootModelType
        {
            get
            {
                return new Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType("ESP");
            }
        }

        /// <summary>
        /// A text column written with the same PutString arguments as Manufacturer and Model.
        /// </summary>
        public string Series
        {
            get
            {
                return this.GetString(this.GetRootPart(EntityCreateOption.None), "SERIES");
            }

            set
            {
                this.PutString(this.GetRootPart(EntityCreateOption.CreateIfMissing), "SERIES", value, false, 255);
            }
        }

        /// <summary>
        /// A double in SLIPPAGE_FACTOR, written whether or not OverrideSlippageFactor is set.
        /// </summary>
        public double SlippageFactor
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.None), "SLIPPAGE_FACTOR");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfMissing), "SLIPPAGE_FACTOR", value);
            }
        }

        /// <summary>
        /// An integer flag in USE_POWER with the shared 0 or 1 encoding.
        /// </summary>
        public bool UsePower
        {
            get
            {
                int val = this.GetInt(this.GetRootPart(EntityCreateOption.None), "USE_POWER");
                bool val2 = false;
                if (val != 0)
                {
                    val2 = true;
                }

                return val2;
            }

            set
            {
                int val = 0;
                if (value)
                {
                    val = 1;
                }

                this.PutInt(this.GetRootPart(EntityCreateOption.CreateIfMissing), "USE_POWER", val);
            }
        }

        /// <summary>
        /// An integer flag in USE_STAGE_BY_STAGE_CALC with the shared 0 or 1 encoding.
        /// </summary>
        public bool UseStageByStageCalc
        {
            get
            {
                int val = this.GetInt(this.GetRootPart(EntityCreateOption.None), "USE_STAGE_BY_STAGE_CALC");
                bool val2 = false;
                if (val != 0)
                {
                    val2 = true;
                }

                return val2;
            }

            set
            {
                int val = 0;
                if (value)
                {
                    val = 1;
                }

                this.PutInt(this.GetRootPart(EntityCreateOption.CreateIfMissing), "USE_STAGE_BY_STAGE_CALC", val);
            }
        }

        /// <summary>
        /// A flag kept apart from VISCOSITY_CORRECTION_TYPE; each is stored on its own.
        /// </summary>
        public bool UseViscosityCorrection
        {
            get
            {
                int val = this.GetInt(this.GetRootPart(EntityCreateOption.None), "USE_VISCOSITY_CORRECTION");
                bool val2 = false;
                if (val != 0)
                {
                    val2 = true;
                }

                return val2;
            }

            set
            {
                int val = 0;
                if (value)
                {
                    val = 1;
                }

                this.PutInt(this.GetRootPart(EntityCreateOption.CreateIfMissing), "USE_VISCOSITY_CORRECTION", val);
            }
        }

        /// <summary>
        /// Stored as the enum member's text through ConvertToString and parsed back through
        /// ConvertToViscosityCorrectionFactors on read. PutString receives 64 here instead of the
        /// 255 used for the other text columns.
        /// </summary>
        public ViscosityCorrectionFactors ViscosityCorrectionType
        {
            get
            {
                return ConvertToViscosityCorrectionFactors(this.GetString(this.GetRootPart(EntityCreateOption.None), "VISCOSITY_CORRECTION_TYPE"));
            }

            set
            {
                this.PutString(this.GetRootPart(EntityCreateOption.CreateIfMissing), "VISCOSITY_CORRECTION_TYPE", ConvertToString(value), false, 64);
            }
        }

        /// <summary>
        /// Static deletion callback registered by the setter and the loader. It recovers the owning
        /// instance from TargetObject and passes the deleted object on as the sender, so the
        /// instance handler can inspect that object's state.
        /// </summary>
        private static void OnCableCatalogDataDeleted_(object sender_, ObjectDeletedDispatchedEventArgs invokeArgs_)
        {
            ((ESPSeabedImpl)(invokeArgs_.TargetObject)).HandleCableCatalogDataDeletedEvent_(invokeArgs_.DeletedObject, null);
        }

        /// <summary>
        /// Same dispatch as the cable callback, routed to the ESP catalog handler.
        /// </summary>
        private static void OnCatalogDataDeleted_(object sender_, ObjectDeletedDispatchedEventArgs invokeArgs_)
        {
            ((ESPSeabedImpl)(invokeArgs_.TargetObject)).HandleCatalogDataDeletedEvent_(invokeArgs_.DeletedObject, null);
        }

        /// <summary>
        /// Same dispatch as the cable callback, routed to the motor catalog handler.
        /// </summary>
        private static void OnESPMotorCatalogDataDeleted_(object sender_, ObjectDeletedDispatchedEventArgs invokeArgs_)
        {
            ((ESPSeabedImpl)(invokeArgs_.TargetObject)).HandleESPMotorCatalogDataDeletedEvent_(invokeArgs_.DeletedObject, null);
        }

        /// <summary>
        /// Builds, once per model, a query that selects Id from ESP_CATALOG_DATA (aliased
        /// espCatalogData) where Id equals integer parameter 0. CacheReferenceCatalogData_ supplies
        /// the stored key as a value operand when it runs the query.
        /// </summary>
        private static ISelectQuery LiteralQuery__Equals_EQUAL_TO(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Reuses the stored query only when one exists and the model is the same instance that
            // was recorded with it.
            if (literalQuery__Equals_EQUAL_TO != null && model == cachedStarfishMetaModel)
            {
                return literalQuery__Equals_EQUAL_TO;
            }

            // The entity and its Id attribute are looked up in the model passed in, so the query
            // is tied to that model.
            IEntityDefinition entity = model.GetEntity("ESP_CATALOG_DATA");
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, "espCatalogData");
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), tableReference) });
            literalQuery__Equals_EQUAL_TO = queryFactory.CreateSelectQuery(
                        attributes, 
                        tableReference, 
                        queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "Id", 0)), 
                        (IOrderSpecification[])null);
            // Recording the model after the build is what lets the check above reuse this query on
            // the next call.
            cachedStarfishMetaModel = model;
            return literalQuery__Equals_EQUAL_TO;
        }

        /// <summary>
        /// Same construction for ESP_MOTOR_CATALOG_DATA, aliased espMotorCatalogData.
        /// </summary>
        private static ISelectQuery LiteralQuery__Equals_EQUAL_TO_1(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (literalQuery__Equals_EQUAL_TO_1 != null && model == cachedStarfishMetaModel)
            {
                return literalQuery__Equals_EQUAL_TO_1;
            }

            IEntityDefinition entity = model.GetEntity("ESP_MOTOR_CATALOG_DATA");
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, "espMotorCatalogData");
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), tableReference) });
            literalQuery__Equals_EQUAL_TO_1 = queryFactory.CreateSelectQuery(
                        attributes, 
                        tableReference, 
                        queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "Id", 0)), 
                        (IOrderSpecification[])null);
            cachedStarfishMetaModel = model;
            return literalQuery__Equals_EQUAL_TO_1;
        }

        /// <summary>
        /// Same construction for CABLE_CATALOG_DATA, aliased cableCatalogData.
        /// </summary>
        private static ISelectQuery LiteralQuery__Equals_EQUAL_TO_0(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (literalQuery__Equals_EQUAL_TO_0 != null && model == cachedStarfishMetaModel)
            {
                return literalQuery__Equals_EQUAL_TO_0;
            }

            IEntityDefinition entity = model.GetEntity("CABLE_CATALOG_DATA");
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, "cableCatalogData");
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), tableReference) });
            literalQuery__Equals_EQUAL_TO_0 = queryFactory.CreateSelectQuery(
                        attributes, 
                        tableReference, 
                        queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "Id", 0)), 
                        (IOrderSpecification[])null);
            cachedStarfishMetaModel = model;
            return literalQuery__Equals_EQUAL_TO_0;
        }

        /// <summary>
        /// Empties the cable catalog cache only when the sender's State has the Deleted flag set.
        /// State is tested as a bit set, so Deleted combined with other flags still counts, and
        /// other state changes leave the cache in place.
        /// </summary>
        private void HandleCableCatalogDataDeletedEvent_(object sender_, System.EventArgs invokeArgs_)
        {
            var source = (IDictionaryObjectEx)sender_;
            if ((source.State & RootPartState.Deleted) == RootPartState.Deleted)
            {
                CacheReferenceCableCatalogData_(true);
            }
        }

        /// <summary>
        /// Asks this type's accessor first. If OnImplRemoving refuses, deletion stops here and the
        /// base checks never run; otherwise the base decides, with affectedObjs passed through to
        /// it.
        /// </summary>
        internal override bool CanDelete(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> affectedObjs)
        {
            // If deletion of this object is disallowed, return false
            if (!((ESPSeabedImplAccessor)this.GetImplAccessor<IImplESP>(this.DataSource)).OnImplRemoving(this))
            {
                return false;
            }

            return base.CanDelete(affectedObjs);
        }

        /// <summary>
        /// Same Deleted-flag test as the cable handler, emptying the ESP catalog cache.
        /// </summary>
        private void HandleCatalogDataDeletedEvent_(object sender_, System.EventArgs invokeArgs_)
        {
            var source = (IDictionaryObjectEx)sender_;
            if ((source.State & RootPartState.Deleted) == RootPartState.Deleted)
            {
                CacheReferenceCatalogData_(true);
            }
        }

        /// <summary>
        /// Starts a fresh affected-objects collection, runs CanDelete with it, and passes that same
        /// collection to base.Delete, so anything the checks add reaches the base deletion.
        /// </summary>
        internal override bool Delete()
        {
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> affectedObjs = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollectionFactory<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject>.NewCollection();

            // If deletion of this object is disallowed, return false
            if (!this.CanDelete(affectedObjs))
            {
                return false;
            }

            return base.Delete(affectedObjs);
        }

        /// <summary>
        /// Routes typed equality to Equals(object), so both forms give the same answer.
        /// </summary>
        bool System.IEquatable<IImplESP>.Equals(IImplESP other)
        {
            return this.Equals((object)other);
        }

        /// <summary>
        /// Loader for the cable catalog reference. With no root part or a DBNull key it skips the
        /// query and returns null; otherwise it runs the cached CABLE_CATALOG_DATA query with the
        /// key bound as an integer. For example, CABLE_CATALOG_DATA_ID holding 17 looks up the
        /// cable catalog row whose Id is 17.
        /// </summary>
        private IImplCableCatalogData CacheReferenceCableCatalogData_()
        {
            IImplCableCatalogData catalogData = null;
            // DBNull is the starting value, so a missing root part is handled the same way as an
            // empty column.
            object key__catalogDataId = System.DBNull.Value;
            IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.None);
            if (rootPart != null)
            {
                key__catalogDataId = rootPart.Get("CABLE_CATALOG_DATA_ID");
            }

            if (key__catalogDataId != System.DBNull.Value)
            {
                ISelectQuery selectQuery = null;
                // Uses the _0 query, which is the one built for CABLE_CATALOG_DATA.
                selectQuery = LiteralQuery__Equals_EQUAL_TO_0(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (catalogData == null)
                {
                    catalogData = this.QueryEntity<IImplCableCatalogData>(selectQuery.TableReference as ISimpleTableReference, selectQuery, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(key__catalogDataId, QueryDataTypes.INTEGER, "Id")));
                }
            }

            // Subscribes to deletion of whatever the query returned, so a later delete empties the
            // cache through OnCableCatalogDataDeleted_. This call is made even when the result is
            // null.
            SubscribeToObjectDeleted(
                        catalogData, 
                        this, 
                        OnCableCatalogDataDeleted_);
            return catalogData;
        }

        /// <summary>
        /// Loader for the ESP catalog reference, following the same steps as the cable loader but
        /// with CATALOG_DATA_ID and the ESP_CATALOG_DATA query.
        /// </summary>
        private IImplESPCatalogData CacheReferenceCatalogData_()
        {
            IImplESPCatalogData catalogData = null;
            object key__catalogDataId = System.DBNull.Value;
            IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.None);
            if (rootPart != null)
            {
                key__catalogDataId = rootPart.Get("CATALOG_DATA_ID");
            }

            if (key__catalogDataId != System.DBNull.Value)
            {
                ISelectQuery selectQuery = null;
                // Uses the unnumbered query, which is the one built for ESP_CATALOG_DATA.
                selectQuery = LiteralQuery__Equals_EQUAL_TO(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (catalogData == null)
                {
                    catalogData = this.QueryEntity<IImplESPCatalogData>(selectQuery.TableReference as ISimpleTableReference, selectQuery, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(key__catalogDataId, QueryDataTypes.INTEGER, "Id")));
                }
            }

            SubscribeToObjectDeleted(
                        catalogData, 
                        this, 
                        OnCatalogDataDeleted_);
            return catalogData;
        }

        /// <summary>
        /// Builds the column-to-property-names map on the first call and returns the same static
        /// dictionary afterward. Each key is a column of the ESP record, and its list holds the
        /// property names bound to that column. These match the column name except ESP_COLUMN_1 to
        /// ESP_COLUMN_4, which map to EspProperty1 to EspProperty4.
        /// </summary>
        protected override System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (mapPartNameToAttributePropertyPairs == null)
            {
                mapPartNameToAttributePropertyPairs = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>>();
                // Sized for the 44 entries added below plus one, so the adds never make it grow.
                System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>> dictESPSeabedImpl = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>>(44 + 1);
                dictESPSeabedImpl.Add("SERIES", new string[]{
                            "SERIES"});
                dictESPSeabedImpl.Add("OPERATING_FREQUENCY", new string[]{
                            "OPERATING_FREQUENCY"});
                dictESPSeabedImpl.Add("NUMBER_OF_POLES", new string[]{
                            "NUMBER_OF_POLES"});
                dictESPSeabedImpl.Add("CASING_ID", new string[]{
                            "CASING_ID"});
                dictESPSeabedImpl.Add("OPERATING_PRODUCTION_RATE", new string[]{
                            "OPERATING_PRODUCTION_RATE"});
                dictESPSeabedImpl.Add("OVERRIDE_SLIPPAGE_FACTOR", new string[]{
                            "OVERRIDE_SLIPPAGE_FACTOR"});
                dictESPSeabedImpl.Add("SLIPPAGE_FACTOR", new string[]{
                            "SLIPPAGE_FACTOR"});
                dictESPSeabedImpl.Add("USE_STAGE_BY_STAGE_CALC", new string[]{
                            "USE_STAGE_BY_STAGE_CALC"});
                dictESPSeabedImpl.Add("BASE_FREQUENCY", new string[]{
                            "BASE_FREQUENCY"});
                dictESPSeabedImpl.Add("DIAMETER", new string[]{
                            "DIAMETER"});
                dictESPSeabedImpl.Add("GAS_SEPARATOR_EFFICIENCY", new string[]{
                            "GAS_SEPARATOR_EFFICIENCY"});
                dictESPSeabedImpl.Add("HAS_GAS_SEPARATOR", new string[]{
                            "HAS_GAS_SEPARATOR"});
                dictESPSeabedImpl.Add("HEAD_FACTOR", new string[]{
                            "HEAD_FACTOR"});
                dictESPSeabedImpl.Add("MANUFACTURER", new string[]{
                            "MANUFACTURER"});
                dictESPSeabedImpl.Add("MAX_FLOW_RATE", new string[]{
                            "MAX_FLOW_RATE"});
                dictESPSeabedImpl.Add("MIN_FLOW_RATE", new string[]{
                            "MIN_FLOW_RATE"});
                dictESPSeabedImpl.Add("MODEL", new string[]{
                            "MODEL"});
                dictESPSeabedImpl.Add("NUMBER_STAGES", new string[]{
                            "NUMBER_STAGES"});
                dictESPSeabedImpl.Add("USE_VISCOSITY_CORRECTION", new string[]{
                            "USE_VISCOSITY_CORRECTION"});
                dictESPSeabedImpl.Add("POWER", new string[]{
                            "POWER"});
                dictESPSeabedImpl.Add("POWER_CORRECTION", new string[]{
                            "POWER_CORRECTION"});
                dictESPSeabedImpl.Add("POWER_FACTOR", new string[]{
                            "POWER_FACTOR"});
                dictESPSeabedImpl.Add("IS_POWER_CORRECTION_CALCULATED", new string[]{
                            "IS_POWER_CORRECTION_CALCULATED"});
                dictESPSeabedImpl.Add("PERMANENT_MAGNET_MOTOR", new string[]{
                            "PERMANENT_MAGNET_MOTOR"});
                dictESPSeabedImpl.Add("COEFFICIENT_A", new string[]{
                            "COEFFICIENT_A"});
                dictESPSeabedImpl.Add("COEFFICIENT_B", new string[]{
                            "COEFFICIENT_B"});
                dictESPSeabedImpl.Add("CABLE_LENGTH_BELOW_PUMP", new string[]{
                            "CABLE_LENGTH_BELOW_PUMP"});
                dictESPSeabedImpl.Add("VISCOSITY_CORRECTION_TYPE", new string[]{
                            "VISCOSITY_CORRECTION_TYPE"});
                dictESPSeabedImpl.Add("USE_POWER", new string[]{
                            "USE_POWER"});
                dictESPSeabedImpl.Add("RECOMBINE_GAS", new string[]{
                            "RECOMBINE_GAS"});
                dictESPSeabedImpl.Add("FLOWRATE_FACTOR", new string[]{
                            "FLOWRATE_FACTOR"});
                // UnderLoadTolerance and OverLoadTolerance have no typed property in this class
                // but are still mapped, and MakeNewVersion copies them.
                dictESPSeabedImpl.Add("UnderLoadTolerance", new string[]{
                            "UnderLoadTolerance"});
                dictESPSeabedImpl.Add("OverLoadTolerance", new string[]{
                            "OverLoadTolerance"});
                // Id and the foreign-key columns are mapped as well. WELL_STRING_ID, LOCATION_ID
                // and NETWORK_ID are the column names whose cloning rules
                // ExecuteOnDomainObjectFields looks up for WellString, Location and Network.
                dictESPSeabedImpl.Add("Id", new string[]{
                            "Id"});
                dictESPSeabedImpl.Add("ESP_COLUMN_2", new string[]{
                            "EspProperty2"});
                dictESPSeabedImpl.Add("ESP_COLUMN_1", new string[]{
                            "EspProperty1"});
                dictESPSeabedImpl.Add("ESP_COLUMN_3", new string[]{
                            "EspProperty3"});
                dictESPSeabedImpl.Add("ESP_COLUMN_4", new string[]{
                            "EspProperty4"});
                dictESPSeabedImpl.Add("CATALOG_DATA_ID", new string[]{
                            "CATALOG_DATA_ID"});
                dictESPSeabedImpl.Add("ESP_MOTOR_CATALOG_DATA_ID", new string[]{
                            "ESP_MOTOR_CATALOG_DATA_ID"});
                dictESPSeabedImpl.Add("CABLE_CATALOG_DATA_ID", new string[]{
                            "CABLE_CATALOG_DATA_ID"});
                dictESPSeabedImpl.Add("WELL_STRING_ID", new string[]{
                            "WELL_STRING_ID"});
                dictESPSeabedImpl.Add("LOCATION_ID", new string[]{
                            "LOCATION_ID"});
                dictESPSeabedImpl.Add("NETWORK_ID", new string[]{
                            "NETWORK_ID"});
                // The whole column map becomes the single entry of the outer dictionary, under an
                // empty part name.
                mapPartNameToAttributePropertyPairs.Add("", dictESPSeabedImpl);
            }

            return mapPartNameToAttributePropertyPairs;
        }

        /// <summary>
        /// Clears the base state first and then the three catalog caches, so no catalog object held
        /// before survives an uncache of this instance.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            CacheReferenceCatalogData_(false);
            CacheReferenceESPMotorCatalogData_(false);
            CacheReferenceCableCatalogData_(false);
        }

        protected override bool SetPartByName(string partName, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx part)
        {
            bool wasSet = false;
            switch (partName)
            {
                default:
                    wasSet = true;
                    break;
            }

            return !wasSet && base.SetPartByName(partName, part);
        }

        /// <summary>
        /// Called with true from the deletion handler and with false from OnUncache; in both cases
        /// the cable catalog cache is emptied.
        /// </summary>
        internal void CacheReferenceCableCatalogData_(bool invokeOnObjectDeleted)
        {
            this.cacheReferenceCableCatalogData.Uncache();
        }

        /// <summary>
        /// Empties the ESP catalog cache, for both the deletion handler and OnUncache.
        /// </summary>
        internal void CacheReferenceCatalogData_(bool invokeOnObjectDeleted)
        {
            this.cacheReferenceCatalogData.Uncache();
        }

        /// <summary>
        /// Same Deleted-flag test as the other handlers, emptying the motor catalog cache.
        /// </summary>
        private void HandleESPMotorCatalogDataDeletedEvent_(object sender_, System.EventArgs invokeArgs_)
        {
            var source = (IDictionaryObjectEx)sender_;
            if ((source.State & RootPartState.Deleted) == RootPartState.Deleted)
            {
                CacheReferenceESPMotorCatalogData_(true);
            }
        }

        /// <summary>
        /// Loader for the motor catalog reference. It reads ESP_MOTOR_CATALOG_DATA_ID, skips the
        /// query and returns null on DBNull, and otherwise looks up the matching
        /// ESP_MOTOR_CATALOG_DATA row.
        /// </summary>
        private IImplESPMotorCatalogData CacheReferenceESPMotorCatalogData_()
        {
            IImplESPMotorCatalogData catalogData = null;
            object key__catalogDataId = System.DBNull.Value;
            IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.None);
            if (rootPart != null)
            {
                key__catalogDataId = rootPart.Get("ESP_MOTOR_CATALOG_DATA_ID");
            }

            if (key__catalogDataId != System.DBNull.Value)
            {
                ISelectQuery selectQuery = null;
                // Uses the _1 query, which is the one built for ESP_MOTOR_CATALOG_DATA.
                selectQuery = LiteralQuery__Equals_EQUAL_TO_1(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (catalogData == null)
                {
                    catalogData = this.QueryEntity<IImplESPMotorCatalogData>(selectQuery.TableReference as ISimpleTableReference, selectQuery, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(key__catalogDataId, QueryDataTypes.INTEGER, "Id")));
                }
            }

            SubscribeToObjectDeleted(
                        catalogData, 
                        this, 
                        OnESPMotorCatalogDataDeleted_);
            return catalogData;
        }

        /// <summary>
        /// Empties the motor catalog cache, for both the deletion handler and OnUncache.
        /// </summary>
        internal void CacheReferenceESPMotorCatalogData_(bool invokeOnObjectDeleted)
        {
            this.cacheReferenceESPMotorCatalogData.Uncache();
        }

        /// <summary>
        /// Carries the six object references of this instance onto implVersion. For each reference
        /// set here, the cloning rule on implVersion, keyed by the foreign-key column name, picks
        /// the treatment. CloneAndReference deep-copies the target through visitor.Execute,
        /// ResolveAndReference lets visitor.Resolve assign a counterpart through a callback,
        /// DoNotChase clears the reference, and any other result leaves the copy's reference as it
        /// was.
        /// </summary>
        public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl ExecuteOnDomainObjectFields(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl implVersion, object cloningContext, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
        {
            // A null implVersion returns null. An object of another type fails this cast with an
            // InvalidCastException before the null check is reached.
            ESPSeabedImpl implVersionESP = (ESPSeabedImpl)implVersion;
            if (implVersionESP == null)
            {
                return null;
            }

            ChasingTechnique chasingTechnique;
            // References that are null on this instance are skipped entirely, so the copy keeps
            // whatever it already had for them.
            if (this.CatalogData != null)
            {
                // The rule is asked of the destination version, with cloningContext passed on. One
                // technique variable is reused for every reference.
                chasingTechnique = implVersion.GetCloningRule.Invoke("CATALOG_DATA_ID", cloningContext);
                if (chasingTechnique == ChasingTechnique.CloneAndReference)
                {
                    // Deep cloning of object which is being referenced through attributes
                    ESPCatalogDataSeabedImpl cloneObject = (ESPCatalogDataSeabedImpl)this.CatalogData;
                    // Assigning through the property runs its setter, which writes the clone's Id
                    // to CATALOG_DATA_ID on the copy and subscribes to the clone's deletion.
                    implVersionESP.CatalogData = (IImplESPCatalogData)visitor.Execute(cloneObject, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.ResolveAndReference)
                {
                    ESPCatalogDataSeabedImpl resolveObject = (ESPCatalogDataSeabedImpl)this.CatalogData;
                    // The assignment sits inside the callback, so the copy's reference is set only
                    // when Resolve invokes it.
                    visitor.Resolve(resolveObject, destinationDataSource, (IVersionableImpl obj) => implVersionESP.CatalogData = (ESPCatalogDataSeabedImpl)obj);
                }

                if (chasingTechnique == ChasingTechnique.DoNotChase)
                {
                    // Clearing through the setter also writes null to CATALOG_DATA_ID on the copy.
                    implVersionESP.CatalogData = null;
                }
            }

            if (this.ESPMotorCatalogData != null)
            {
                chasingTechnique = implVersion.GetCloningRule.Invoke("ESP_MOTOR_CATALOG_DATA_ID", cloningContext);
                if (chasingTechnique == ChasingTechnique.CloneAndReference)
                {
                    // Deep cloning of object which is being referenced through attributes
                    ESPMotorCatalogDataSeabedImpl cloneObject = (ESPMotorCatalogDataSeabedImpl)this.ESPMotorCatalogData;
                    implVersionESP.ESPMotorCatalogData = (IImplESPMotorCatalogData)visitor.Execute(cloneObject, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.ResolveAndReference)
                {
                    ESPMotorCatalogDataSeabedImpl resolveObject = (ESPMotorCatalogDataSeabedImpl)this.ESPMotorCatalogData;
                    visitor.Resolve(resolveObject, destinationDataSource, (IVersionableImpl obj) => implVersionESP.ESPMotorCatalogData = (ESPMotorCatalogDataSeabedImpl)obj);
                }

                if (chasingTechnique == ChasingTechnique.DoNotChase)
                {
                    implVersionESP.ESPMotorCatalogData = null;
                }
            }

            if (this.CableCatalogData != null)
            {
                chasingTechnique = implVersion.GetCloningRule.Invoke("CABLE_CATALOG_DATA_ID", cloningContext);
                if (chasingTechnique == ChasingTechnique.CloneAndReference)
                {
                    // Deep cloning of object which is being referenced through attributes
                    CableCatalogDataSeabedImpl cloneObject = (CableCatalogDataSeabedImpl)this.CableCatalogData;
                    implVersionESP.CableCatalogData = (IImplCableCatalogData)visitor.Execute(cloneObject, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.ResolveAndReference)
                {
                    CableCatalogDataSeabedImpl resolveObject = (CableCatalogDataSeabedImpl)this.CableCatalogData;
                    visitor.Resolve(resolveObject, destinationDataSource, (IVersionableImpl obj) => implVersionESP.CableCatalogData = (CableCatalogDataSeabedImpl)obj);
                }

                if (chasingTechnique == ChasingTechnique.DoNotChase)
                {
                    implVersionESP.CableCatalogData = null;
                }
            }

            // WellString, Location and Network come from the base class. They follow the same
            // three-way choice under WELL_STRING_ID, LOCATION_ID and NETWORK_ID.
            if (this.WellString != null)
            {
                chasingTechnique = implVersion.GetCloningRule.Invoke("WELL_STRING_ID", cloningContext);
                if (chasingTechnique == ChasingTechnique.CloneAndReference)
                {
                    // Deep cloning of object which is being referenced through attributes
                    WellStringSeabedImpl cloneObject = (WellStringSeabedImpl)this.WellString;
                    implVersionESP.WellString = (IImplWellString)visitor.Execute(cloneObject, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.ResolveAndReference)
                {
                    WellStringSeabedImpl resolveObject = (WellStringSeabedImpl)this.WellString;
                    visitor.Resolve(resolveObject, destinationDataSource, (IVersionableImpl obj) => implVersionESP.WellString = (WellStringSeabedImpl)obj);
                }

                if (chasingTechnique == ChasingTechnique.DoNotChase)
                {
                    implVersionESP.WellString = null;
                }
            }

            if (this.Location != null)
            {
                chasingTechnique = implVersion.GetCloningRule.Invoke("LOCATION_ID", cloningContext);
                if (chasingTechnique == ChasingTechnique.CloneAndReference)
                {
                    // Deep cloning of object which is being referenced through attributes
                    EquipmentLocationSeabedImpl cloneObject = (EquipmentLocationSeabedImpl)this.Location;
                    implVersionESP.Location = (IImplEquipmentLocation)visitor.Execute(cloneObject, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.ResolveAndReference)
                {
                    EquipmentLocationSeabedImpl resolveObject = (EquipmentLocationSeabedImpl)this.Location;
                    visitor.Resolve(resolveObject, destinationDataSource, (IVersionableImpl obj) => implVersionESP.Location = (EquipmentLocationSeabedImpl)obj);
                }

                if (chasingTechnique == ChasingTechnique.DoNotChase)
                {
                    implVersionESP.Location = null;
                }
            }

            if (this.Network != null)
            {
                chasingTechnique = implVersion.GetCloningRule.Invoke("NETWORK_ID", cloningContext);
                if (chasingTechnique == ChasingTechnique.CloneAndReference)
                {
                    // Deep cloning of object which is being referenced through attributes
                    NetworkSeabedImpl cloneObject = (NetworkSeabedImpl)this.Network;
                    implVersionESP.Network = (IImplNetwork)visitor.Execute(cloneObject, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.ResolveAndReference)
                {
                    NetworkSeabedImpl resolveObject = (NetworkSeabedImpl)this.Network;
                    visitor.Resolve(resolveObject, destinationDataSource, (IVersionableImpl obj) => implVersionESP.Network = (NetworkSeabedImpl)obj);
                }

                if (chasingTechnique == ChasingTechnique.DoNotChase)
                {
                    implVersionESP.Network = null;
                }
            }

            // Returns the same object that was passed in as implVersion, now carrying the updated
            // references.
            return implVersionESP;
        }

        /// <summary>
        /// Creates a new ESP in destinationDataSource through the facade accessor, copies this
        /// instance's stored column values into it, and names it with versionInfo. Values move raw
        /// from root part to root part through Get and Set, bypassing the property setters, so a
        /// flag column stored as 2 arrives as 2.
        /// </summary>
        public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl MakeNewVersion(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, System.String versionInfo, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
        {
            ESPSeabedImpl newVersionImpl = null;

            // Create and setup the destination object.
            IDomainObject newVersion = ((ESPAccessor)base.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[]{}, true);
            // Converts the created facade object to its implementation. The cast throws if that
            // implementation is not an ESPSeabedImpl.
            newVersionImpl = (ESPSeabedImpl)base.Accessor.Host.Admin.ToImpl<IImplESP>(newVersion);
            // When this instance has no root part nothing is copied, and the new version is
            // returned with only what Create set up.
            if (this.GetRootPart(EntityCreateOption.None) != null)
            {
                var destinationRootPart_ = newVersionImpl.GetRootPart(EntityCreateOption.CreateIfMissing);
                // NAME receives versionInfo instead of being copied from the source.
                destinationRootPart_.Set("NAME", versionInfo);
                // The catalog, well string, location and network key columns are not among the
                // columns copied here; ExecuteOnDomainObjectFields is where those references are
                // carried over.
                destinationRootPart_.Set("BASE_FREQUENCY", this.GetRootPart(EntityCreateOption.None).Get("BASE_FREQUENCY"));
                destinationRootPart_.Set("CABLE_LENGTH_BELOW_PUMP", this.GetRootPart(EntityCreateOption.None).Get("CABLE_LENGTH_BELOW_PUMP"));
                destinationRootPart_.Set("CASING_ID", this.GetRootPart(EntityCreateOption.None).Get("CASING_ID"));
                destinationRootPart_.Set("COEFFICIENT_A", this.GetRootPart(EntityCreateOption.None).Get("COEFFICIENT_A"));
                destinationRootPart_.Set("COEFFICIENT_B", this.GetRootPart(EntityCreateOption.None).Get("COEFFICIENT_B"));
                destinationRootPart_.Set("DIAMETER", this.GetRootPart(EntityCreateOption.None).Get("DIAMETER"));
                destinationRootPart_.Set("FLOWRATE_FACTOR", this.GetRootPart(EntityCreateOption.None).Get("FLOWRATE_FACTOR"));
                destinationRootPart_.Set("GAS_SEPARATOR_EFFICIENCY", this.GetRootPart(EntityCreateOption.None).Get("GAS_SEPARATOR_EFFICIENCY"));
                destinationRootPart_.Set("HAS_GAS_SEPARATOR", this.GetRootPart(EntityCreateOption.None).Get("HAS_GAS_SEPARATOR"));
                destinationRootPart_.Set("HEAD_FACTOR", this.GetRootPart(EntityCreateOption.None).Get("HEAD_FACTOR"));
                destinationRootPart_.Set("IS_POWER_CORRECTION_CALCULATED", this.GetRootPart(EntityCreateOption.None).Get("IS_POWER_CORRECTION_CALCULATED"));
                destinationRootPart_.Set("MANUFACTURER", this.GetRootPart(EntityCreateOption.None).Get("MANUFACTURER"));
                destinationRootPart_.Set("MAX_FLOW_RATE", this.GetRootPart(EntityCreateOption.None).Get("MAX_FLOW_RATE"));
                destinationRootPart_.Set("MIN_FLOW_RATE", this.GetRootPart(EntityCreateOption.None).Get("MIN_FLOW_RATE"));
                destinationRootPart_.Set("MODEL", this.GetRootPart(EntityCreateOption.None).Get("MODEL"));
                destinationRootPart_.Set("NUMBER_OF_POLES", this.GetRootPart(EntityCreateOption.None).Get("NUMBER_OF_POLES"));
                destinationRootPart_.Set("NUMBER_STAGES", this.GetRootPart(EntityCreateOption.None).Get("NUMBER_STAGES"));
                destinationRootPart_.Set("OPERATING_FREQUENCY", this.GetRootPart(EntityCreateOption.None).Get("OPERATING_FREQUENCY"));
                destinationRootPart_.Set("OPERATING_PRODUCTION_RATE", this.GetRootPart(EntityCreateOption.None).Get("OPERATING_PRODUCTION_RATE"));
                destinationRootPart_.Set("OVERRIDE_SLIPPAGE_FACTOR", this.GetRootPart(EntityCreateOption.None).Get("OVERRIDE_SLIPPAGE_FACTOR"));
                destinationRootPart_.Set("PERMANENT_MAGNET_MOTOR", this.GetRootPart(EntityCreateOption.None).Get("PERMANENT_MAGNET_MOTOR"));
                destinationRootPart_.Set("POWER", this.GetRootPart(EntityCreateOption.None).Get("POWER"));
                destinationRootPart_.Set("POWER_CORRECTION", this.GetRootPart(EntityCreateOption.None).Get("POWER_CORRECTION"));
                destinationRootPart_.Set("POWER_FACTOR", this.GetRootPart(EntityCreateOption.None).Get("POWER_FACTOR"));
                destinationRootPart_.Set("RECOMBINE_GAS", this.GetRootPart(EntityCreateOption.None).Get("RECOMBINE_GAS"));
                destinationRootPart_.Set("SERIES", this.GetRootPart(EntityCreateOption.None).Get("SERIES"));
                destinationRootPart_.Set("SLIPPAGE_FACTOR", this.GetRootPart(EntityCreateOption.None).Get("SLIPPAGE_FACTOR"));
                destinationRootPart_.Set("USE_POWER", this.GetRootPart(EntityCreateOption.None).Get("USE_POWER"));
                destinationRootPart_.Set("USE_STAGE_BY_STAGE_CALC", this.GetRootPart(EntityCreateOption.None).Get("USE_STAGE_BY_STAGE_CALC"));
                destinationRootPart_.Set("USE_VISCOSITY_CORRECTION", this.GetRootPart(EntityCreateOption.None).Get("USE_VISCOSITY_CORRECTION"));
                destinationRootPart_.Set("VISCOSITY_CORRECTION_TYPE", this.GetRootPart(EntityCreateOption.None).Get("VISCOSITY_CORRECTION_TYPE"));
                // The tolerance columns and the ESP_COLUMN columns have no typed property in this
                // class and are copied by column name only.
                destinationRootPart_.Set("OverLoadTolerance", this.GetRootPart(EntityCreateOption.None).Get("OverLoadTolerance"));
                destinationRootPart_.Set("UnderLoadTolerance", this.GetRootPart(EntityCreateOption.None).Get("UnderLoadTolerance"));
                destinationRootPart_.Set("ESP_COLUMN_5", this.GetRootPart(EntityCreateOption.None).Get("ESP_COLUMN_5"));
                destinationRootPart_.Set("ESP_COLUMN_6", this.GetRootPart(EntityCreateOption.None).Get("ESP_COLUMN_6"));
                destinationRootPart_.Set("ESP_COLUMN_1", this.GetRootPart(EntityCreateOption.None).Get("ESP_COLUMN_1"));
                destinationRootPart_.Set("ESP_COLUMN_2", this.GetRootPart(EntityCreateOption.None).Get("ESP_COLUMN_2"));
                destinationRootPart_.Set("ESP_COLUMN_7", this.GetRootPart(EntityCreateOption.None).Get("ESP_COLUMN_7"));
            }

            // Returned even when the source had no root part and nothing was copied.
            return newVersionImpl;
        }
    }
}
