/*
 * Exposes a model's settings as typed properties over a column-based root part, and holds caches
 * for the objects linked to the model. Getters read a column from the root part fetched with
 * DoNotCreate, so reading never creates a row. Setters fetch it with
 * CreateAndRegisterForInsertingOrUpdating before writing, so a write both creates the row if
 * needed and registers it for saving. Enum-typed settings are stored as text and pass through the
 * static string converters; booleans map to and from the integers 1 and 0. Linked objects are
 * served through CacheReference or CollectionCache fields that call a loader delegate, and a
 * reference setter keeps the cache and a key column in step.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using JetBrains.Annotations;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.AppMetricsCommon;
    using Velroren.Production.Engineering.CommonInterfaces;
    using Velroren.Production.Engineering.EngineService.Client.Managed;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization.Json;
    using System.Text;
    
    
    public partial class ModelSeabedImpl : ModelItemSeabedImpl, IImplModel
    {
        /// <summary>
        /// Static, so this query model is shared by every ModelSeabedImpl instance rather than held
        /// per model; assigning it affects all of them.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel queryModel;

        /// <summary>
        /// A two-level map from a string key to a string key to a list of strings; like the query
        /// model it is static and shared across instances.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> queryPropertyMap;

        /// <summary>
        /// This and the other numbered select-query fields up to selectQuery42 are static, so any
        /// query stored in one is shared by all instances of the class.
        /// </summary>
        private static ISelectQuery selectQuery1;

        private static ISelectQuery selectQuery2;

        private static ISelectQuery selectQuery3;

        private static ISelectQuery selectQuery4;

        private static ISelectQuery selectQuery5;

        private static ISelectQuery selectQuery6;

        private static ISelectQuery selectQuery7;

        private static ISelectQuery selectQuery8;

        private static ISelectQuery selectQuery9;

        private static ISelectQuery selectQuery10;

        private static ISelectQuery selectQuery11;

        private static ISelectQuery selectQuery12;

        private static ISelectQuery selectQuery13;

        private static ISelectQuery selectQuery14;

        private static ISelectQuery selectQuery15;

        private static ISelectQuery selectQuery16;

        private static ISelectQuery selectQuery17;

        private static ISelectQuery selectQuery18;

        private static ISelectQuery selectQuery19;

        private static ISelectQuery selectQuery20;

        private static ISelectQuery selectQuery21;

        private static ISelectQuery selectQuery22;

        private static ISelectQuery selectQuery23;

        private static ISelectQuery selectQuery24;

        private static ISelectQuery selectQuery25;

        private static ISelectQuery selectQuery26;

        private static ISelectQuery selectQuery27;

        private static ISelectQuery selectQuery28;

        private static ISelectQuery selectQuery29;

        private static ISelectQuery selectQuery30;

        private static ISelectQuery selectQuery31;

        private static ISelectQuery selectQuery32;

        private static ISelectQuery selectQuery33;

        private static ISelectQuery selectQuery34;

        private static ISelectQuery selectQuery35;

        private static ISelectQuery selectQuery36;

        private static ISelectQuery selectQuery37;

        private static ISelectQuery selectQuery38;

        private static ISelectQuery selectQuery39;

        private static ISelectQuery selectQuery40;

        private static ISelectQuery selectQuery41;

        private static ISelectQuery selectQuery42;

        /// <summary>
        /// A per-instance collection cache; the CompositionalBIPs getter hands it
        /// LoadFluidBinaryCoefficientsCore as the loader, and the cache decides when that loader
        /// runs.
        /// </summary>
        private CollectionCache<IImplFluidBinaryCoefficient> compositionalBIPsCache = new CollectionCache<IImplFluidBinaryCoefficient>();

        /// <summary>
        /// Backs CorrosionLimits: the getter loads through IImplModel_RiskIndexLimits, and the
        /// setter clears it with Uncache and refills it with Update.
        /// </summary>
        private CacheReference<IImplRiskIndexLimits> corrosionLimitsCache = new CacheReference<IImplRiskIndexLimits>();

        private CacheReference<IImplDeWaardCorrosionModel> deWaardCorrosionModelCache = new CacheReference<IImplDeWaardCorrosionModel>();

        private CacheReference<IImplFlowCorrelation> flowCorrelationCache = new CacheReference<IImplFlowCorrelation>();

        private CacheReference<IImplHeatTransferOptions> heatTransferOptionsCache = new CacheReference<IImplHeatTransferOptions>();

        private CacheReference<IImplMAOPModel> maopModelCache = new CacheReference<IImplMAOPModel>();

        private CacheReference<IImplTpaCorrosionModel> tpaCorrosionModelCache = new CacheReference<IImplTpaCorrosionModel>();

        /// <summary>
        /// A separate cache of the same element type as corrosionLimitsCache; each RiskIndexLimits
        /// cache field holds its own reference, so updating one leaves the others untouched.
        /// </summary>
        private CacheReference<IImplRiskIndexLimits> secondRiskIndexLimitsCache = new CacheReference<IImplRiskIndexLimits>();

        /// <summary>
        /// Like the other cache fields, this is created with the instance, so each model keeps its
        /// own cached fluid components and nothing is shared between models.
        /// </summary>
        private CollectionCache<IImplFluidComponent> fluidComponentsCache = new CollectionCache<IImplFluidComponent>();

        private CollectionCache<IImplFluid> fluidsCache = new CollectionCache<IImplFluid>();

        private CollectionCache<IImplGISBookmark> gisBookmarksCache = new CollectionCache<IImplGISBookmark>();

        private CollectionCache<IImplGISLayerProperty> gisLayerPropertiesCache = new CollectionCache<IImplGISLayerProperty>();

        private CacheReference<IImplGISSettings> gisSettingsCache = new CacheReference<IImplGISSettings>();

        private CacheReference<IImplRiskIndexLimits> thirdRiskIndexLimitsCache = new CacheReference<IImplRiskIndexLimits>();

        private CollectionCache<IImplModelProperty> modelPropertiesCache = new CollectionCache<IImplModelProperty>();

        private CollectionCache<IImplNetwork> networksCache = new CollectionCache<IImplNetwork>();

        private CollectionCache<IImplOperation> operationsCache = new CollectionCache<IImplOperation>();

        private CacheReference<IImplOptionCollection> optionCollectionCache = new CacheReference<IImplOptionCollection>();

        private CollectionCache<IImplSeawaterGeothermalSurvey> seawaterGeothermalSurveysCache = new CollectionCache<IImplSeawaterGeothermalSurvey>();

        private CollectionCache<IImplWellHead> wellHeadsCache = new CollectionCache<IImplWellHead>();

        private CacheReference<IImplRiskIndexLimits> fourthRiskIndexLimitsCache = new CacheReference<IImplRiskIndexLimits>();

        private CacheReference<IImplUnitSet> unitSetCache = new CacheReference<IImplUnitSet>();

        private CacheReference<IImplUserProfile> userProfileCache = new CacheReference<IImplUserProfile>();

        /// <summary>
        /// Builds the object around an existing root part and passes every argument through to the
        /// base constructor unchanged.
        /// </summary>
        internal ModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : 
                base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }
        
        /// <summary>
        /// Passes the initValuePairs array to the base constructor unchanged; this body adds
        /// nothing, so how the array is read is decided by the base class.
        /// </summary>
        internal ModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : 
                base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Each string-to-enum converter here delegates to EnumHelper.FromString for its own enum
        /// type, so the result for null, empty or unrecognised text is whatever that helper does.
        /// </summary>
        public static AcentricPropMethod ConvertToAcentricPropMethod(string originalValue)
        {
            return EnumHelper.FromString<AcentricPropMethod>(originalValue);
        }
        
        public static BICsCorrelationType ConvertToBICsCorrelationType(string originalValue)
        {
            return EnumHelper.FromString<BICsCorrelationType>(originalValue);
        }

        /// <summary>
        /// Only exactly 1 maps to true; every other value, such as 0, 2 or -1, gives false. So the
        /// round trip is lossy: 2 becomes false, and ConvertToInt32 then writes it back as 0.
        /// </summary>
        public static bool ConvertToBoolean(int originalValue)
        {
            if ((originalValue == 1))
            {
                return true;
            }
            return false;
        }

        public static CharacterizationSystem ConvertToCharacterizationSystem(string originalValue)
        {
            return EnumHelper.FromString<CharacterizationSystem>(originalValue);
        }

        public static CompositionPPMethod ConvertToCompositionPPMethod(string originalValue)
        {
            return EnumHelper.FromString<CompositionPPMethod>(originalValue);
        }
        
        public static CompositionSingleComponent ConvertToCompositionSingleComponent(string originalValue)
        {
            return EnumHelper.FromString<CompositionSingleComponent>(originalValue);
        }

        public static CompositionTHMethod ConvertToCompositionTHMethod(string originalValue)
        {
            return EnumHelper.FromString<CompositionTHMethod>(originalValue);
        }

        public static CorrosionModel ConvertToCorrosionModel(string originalValue)
        {
            return EnumHelper.FromString<CorrosionModel>(originalValue);
        }
        
        public static CritPropMethod ConvertToCritPropMethod(string originalValue)
        {
            return EnumHelper.FromString<CritPropMethod>(originalValue);
        }
        
        public static EoS ConvertToEoS(string originalValue)
        {
            return EnumHelper.FromString<EoS>(originalValue);
        }

        public static ErosionModel ConvertToErosionModel(string originalValue)
        {
            return EnumHelper.FromString<ErosionModel>(originalValue);
        }

        public static FluidMode ConvertToFluidMode(string originalValue)
        {
            return EnumHelper.FromString<FluidMode>(originalValue);
        }

        public static FluidPackageType ConvertToFluidPackageType(string originalValue)
        {
            return EnumHelper.FromString<FluidPackageType>(originalValue);
        }

        /// <summary>
        /// The inverse of ConvertToBoolean: true gives 1 and false gives 0, so true→1→true and
        /// false→0→false both round-trip.
        /// </summary>
        public static int ConvertToInt32(bool originalValue)
        {
            if (originalValue)
            {
                return 1;
            }
            return 0;
        }

        public static NetSolver ConvertToNetSolver(string originalValue)
        {
            return EnumHelper.FromString<NetSolver>(originalValue);
        }
        
        public static SalinityModelType ConvertToSalinityModelType(string originalValue)
        {
            return EnumHelper.FromString<SalinityModelType>(originalValue);
        }
        
        public static SeaWaterGradient ConvertToSeaWaterGradient(string originalValue)
        {
            return EnumHelper.FromString<SeaWaterGradient>(originalValue);
        }

        public static SoilType ConvertToSoilType(string originalValue)
        {
            return EnumHelper.FromString<SoilType>(originalValue);
        }
        
        /// <summary>
        /// The enum-to-string overloads use Enum.ToString. For a named member this yields the
        /// member name; for a value with no name, .NET yields its number as text. That text is what
        /// the property setters store in their string columns.
        /// </summary>
        public static string ConvertToString(CompositionTHMethod originalValue)
        {
            return originalValue.ToString();
        }

        public static string ConvertToString(FluidMode originalValue)
        {
            return originalValue.ToString();
        }

        public static string ConvertToString(CompositionPPMethod originalValue)
        {
            return originalValue.ToString();
        }

        public static string ConvertToString(SalinityModelType originalValue)
        {
            return originalValue.ToString();
        }
        
        public static string ConvertToString(CorrosionModel originalValue)
        {
            return originalValue.ToString();
        }

        public static string ConvertToString(NetSolver originalValue)
        {
            return originalValue.ToString();
        }

        public static string ConvertToString(ErosionModel originalValue)
        {
            return originalValue.ToString();
        }
        
        public static string ConvertToString(BICsCorrelationType originalValue)
        {
            return originalValue.ToString();
        }

        public static string ConvertToString(UseWellCurves originalValue)
        {
            return originalValue.ToString();
        }

        public static string ConvertToString(CompositionSingleComponent originalValue)
        {
            return originalValue.ToString();
        }

        public static string ConvertToString(FluidPackageType originalValue)
        {
            return originalValue.ToString();
        }

        public static string ConvertToString(VolShiftPropMethod originalValue)
        {
            return originalValue.ToString();
        }
        
        public static string ConvertToString(CritPropMethod originalValue)
        {
            return originalValue.ToString();
        }
        
        public static string ConvertToString(AcentricPropMethod originalValue)
        {
            return originalValue.ToString();
        }
        
        public static string ConvertToString(SeaWaterGradient originalValue)
        {
            return originalValue.ToString();
        }
        
        public static string ConvertToString(CharacterizationSystem originalValue)
        {
            return originalValue.ToString();
        }
        
        public static string ConvertToString(SoilType originalValue)
        {
            return originalValue.ToString();
        }
        
        public static string ConvertToString(ViscosityMethod originalValue)
        {
            return originalValue.ToString();
        }
        
        public static string ConvertToString(EoS originalValue)
        {
            return originalValue.ToString();
        }
        
        public static string ConvertToString(ThermalCoefficientsMethod originalValue)
        {
            return originalValue.ToString();
        }
        
        public static ThermalCoefficientsMethod ConvertToThermalCoefficientsMethod(string originalValue)
        {
            return EnumHelper.FromString<ThermalCoefficientsMethod>(originalValue);
        }
        
        public static UseWellCurves ConvertToUseWellCurves(string originalValue)
        {
            return EnumHelper.FromString<UseWellCurves>(originalValue);
        }
        
        public static ViscosityMethod ConvertToViscosityMethod(string originalValue)
        {
            return EnumHelper.FromString<ViscosityMethod>(originalValue);
        }
        
        public static VolShiftPropMethod ConvertToVolShiftPropMethod(string originalValue)
        {
            return EnumHelper.FromString<VolShiftPropMethod>(originalValue);
        }
        
        /// <summary>
        /// Read-only: there is no setter, so the collection can only be obtained through the
        /// cache's loader call and not replaced through this property.
        /// </summary>
        [CachedAttribute()]
        public IDomainObjectCollection<IImplFluidBinaryCoefficient> CompositionalBIPs
        {
            get
            {
                // A new delegate is built on each read, but the cache decides whether the loader
                // actually runs or a previously loaded collection is returned.
                return this.compositionalBIPsCache.Get(new Func<DomainObjectCollection<IImplFluidBinaryCoefficient>>(this.LoadFluidBinaryCoefficientsCore
                    ));
            }
        }

        /// <summary>
        /// A reference to a risk-limits object stored on the model through the RiskLimitKey column,
        /// with the object itself kept in corrosionLimitsCache.
        /// </summary>
        [CachedAttribute()]
        public IImplRiskIndexLimits CorrosionLimits
        {
            get
            {
                // The getter hands the cache IImplModel_RiskIndexLimits as its loader, so the
                // linked object is produced only when the cache has nothing stored.
                return this.corrosionLimitsCache.Get(new Func<IImplRiskIndexLimits>(this.IImplModel_RiskIndexLimits
                    ));
            }
            set
            {
                // Assigning the same non-null instance that is already current does nothing.
                // Assigning null always proceeds, even when the current value is already null. The
                // object casts force a reference comparison, so no overloaded == on the interface
                // type can affect the check. Evaluating this.CorrosionLimits here can itself run
                // the loader.
                if (((value == null) 
                            || ((object)(value) != (object)(this.CorrosionLimits)))) 
                {
                    IImplRiskIndexLimits cachingObject = this.CorrosionLimits;
                    // The deletion subscription for the new value is set up before the cache is
                    // cleared and the key column is rewritten.
                    this.SubscribeToObjectDeleted(value, this, new ObjectDeletedDispatchedHandler(DispatchRiskIndexLimits1Deleted
                        ));
                    // The old cached reference is dropped first, so the value stored at the end of
                    // the setter replaces it rather than sitting beside it.
                    this.corrosionLimitsCache.Uncache();
                    // The key is copied only when the value is non-null, IsGood is true and it
                    // already has a root part. DoNotCreate means asking for the key never creates
                    // a row for the linked object. The cast requires the value to actually be a
                    // RiskIndexLimitsSeabedImpl; any other implementation throws
                    // InvalidCastException.
                    if (((value != null) 
                                && (((IDomainObjectImpl)(value)).IsGood 
                                && (((RiskIndexLimitsSeabedImpl)(value)).GetRootPart(EntityCreateOption.DoNotCreate) != null)))) 
                    {
                        // Copies the linked object's Record_Key into this model's RiskLimitKey
                        // column; for example, a linked row whose Record_Key is 17 makes
                        // RiskLimitKey 17. The model's own root part is fetched with
                        // create-and-register so that the change is saved.
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateAndRegisterForInsertingOrUpdating), "RiskLimitKey", ((RiskIndexLimitsSeabedImpl)(value)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Record_Key"));
                    }
                    else
                    {
                        // Reached for null or for a value that is not good or has no row yet; the
                        // link column is cleared, yet the value is still cached below. So a
                        // not-yet-persisted object can be returned by the getter while no key is
                        // stored.
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateAndRegisterForInsertingOrUpdating), "RiskLimitKey", null);
                    }
                    // The cache is refilled last, after the column write, with exactly the value
                    // that was assigned, even when the key column was set to null.
                    this.corrosionLimitsCache.Update(value);
                }
            }
        }

        /// <summary>
        /// Stored as the enum's text in the "model" column. The getter converts that text back
        /// through ConvertToCorrosionModel, so an unparseable stored string is handled by
        /// EnumHelper.FromString.
        /// </summary>
        public CorrosionModel CorrosionModel
        {
            get
            {
                return ConvertToCorrosionModel(this.GetString(this.GetRootPart(EntityCreateOption.DoNotCreate), "model"));
            }
            set
            {
                // Uses the same trailing arguments as the other enum-string setters in this class;
                // the text comes from the CorrosionModel overload of ConvertToString.
                this.PutString(this.GetRootPart(EntityCreateOption.CreateAndRegisterForInsertingOrUpdating), "model", ConvertToString(value), false, 64);
            }
        }

        /// <summary>
        /// The attribute tags the property with the Corrosion_Rate unit category. The stored double
        /// itself is read and written as is, with no conversion here.
        /// </summary>
        [UnitMeasurementAttribute("Corrosion_Rate")]
        public double AcceptableErosionRate
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DoNotCreate), "acceptableErosionRate");
            }
            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateAndRegisterForInsertingOrUpdating), "acceptableErosionRate", value, false);
            }
        }

        /// <summary>
        /// Tagged as a Percent quantity, and read from and written to the "advancedWellTolerance"
        /// column with the same DoNotCreate read and create-and-register write as the other
        /// doubles.
        /// </summary>
        [UnitMeasurementAttribute("Percent")]
        public double AdvancedWellTolerance
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DoNotCreate), "advancedWellTolerance");
            }
            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateAndRegisterForInsertingOrUpdating), "advancedWellTolerance", value, false);
            }
        }

        /// <summary>
        /// Tagged with the Temperature unit category; the value in the "airTemperature" column
        /// passes through unchanged in both directions.
        /// </summary>
        [UnitMeasurementAttribute("Temperature")]
        public double AirTemperature
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DoNotCreate), "airTemperature");
            }
            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateAndRegisterForInsertingOrUpdating), "airTemperature", value, false);
            }
        }

        /// <summary>
        /// The column name is "pressure", not a name matching the property, so searches for the
        /// stored field must use that name.
        /// </summary>
        [UnitMeasurementAttribute("Pressure")]
        public double AtmosphericPressure
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DoNotCreate), "pressure");
            }
            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateAndRegisterForInsertingOrUpdating), "pressure", value, false);
            }
        }

        /// <summary>
        /// Stored as text in "acfCorrelation" and converted through the AcentricPropMethod
        /// converters in both directions.
        /// </summary>
        public AcentricPropMethod AcfCorrelation
        {
            get
            {
                return ConvertToAcentricPropMethod(this.GetString(this.GetRootPart(EntityCreateOption.DoNotCreate), "acfCorrelation"));
            }
            set
            {
                this.PutString(this.GetRootPart(EntityCreateOption.CreateAndRegisterForInsertingOrUpdating), "acfCorrelation", ConvertToString(value), false, 64);
            }
        }

        /// <summary>
        /// Kept in the "bics_cor" column, whose name differs from the property's; the text is
        /// parsed with ConvertToBICsCorrelationType on every read.
        /// </summary>
        public BICsCorrelationType BICsCorrelation
        {
            get
            {
                return ConvertToBICsCorrelationType(this.GetString(this.GetRootPart(EntityCreateOption.DoNotCreate), "bics_cor"));
            }
            set
            {
                this.PutString(this.GetRootPart(EntityCreateOption.CreateAndRegisterForInsertingOrUpdating), "bics_cor", ConvertToString(value), false, 64);
            }
        }

        /// <summary>
        /// Stored in the "system" column. As with the other enum settings, each read parses the
        /// stored text again instead of caching the enum value.
        /// </summary>
        public CharacterizationSystem CharacterizationSystem
        {
            get
            {
                return ConvertToCharacterizationSystem(this.GetString(this.GetRootPart(EntityCreateOption.DoNotCreate), "system"));
            }
            set
            {
                this.PutString(this.GetRootPart(EntityCreateOption.CreateAndRegisterForInsertingOrUpdating), "system", ConvertToString(value), false, 64);
            }
        }
    }
}
