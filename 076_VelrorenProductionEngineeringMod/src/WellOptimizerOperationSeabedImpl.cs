/*
 * Exposes the settings of a well-optimizer operation as typed properties that read and write named
 * fields on the operation's root data part, plus two cached child collections. Every getter asks
 * for the root part with EntityCreateOption.NoCreate and every setter with CreateIfNeeded, so only
 * writing brings the part into being. Flags are stored as integers 0 or 1, and enum settings are
 * stored as their text through the static Convert helpers. The group-entity and local-constraint
 * collections are built on first access by handing a loader method to a per-instance
 * CollectionCache.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  [ExcludeFromCodeCoverage]
  public partial class WellOptimizerOperationSeabedImpl: OperationSeabedImpl, IImplWellOptimizerOperation
  {      
    /// <summary>
    /// Declared static, so this and the three fields below are shared by every instance of the
    /// class rather than held per operation.
    /// </summary>
    private static IModel
      queryModel;      

    private static IDictionary<String, IDictionary<String, IList<String>>>
      relationPropertyMap;      

    private static ISelectQuery
      groupEntitiesQuery;      

    private static ISelectQuery
      localConstraintsQuery;      

    /// <summary>
    /// Turns stored text back into the enum through EnumHelper.FromString; the other ConvertTo…
    /// parsers below follow the same one-line pattern for their own enum types.
    /// </summary>
    public static OptimizerGenerateCurvesTypes ConvertToOptimizerGenerateCurvesTypes(String originalValue)
    {
      return EnumHelper.FromString<OptimizerGenerateCurvesTypes>(originalValue);
    } 

    public static OptimizerInjectionGasrateTypes ConvertToOptimizerInjectionGasrateTypes(String originalValue)
    {
      return EnumHelper.FromString<OptimizerInjectionGasrateTypes>(originalValue);
    } 

    public static OptimizerObjectiveFunction ConvertToOptimizerObjectiveFunction(String originalValue)
    {
      return EnumHelper.FromString<OptimizerObjectiveFunction>(originalValue);
    } 

    public static OptimizerPowerTypes ConvertToOptimizerPowerTypes(String originalValue)
    {
      return EnumHelper.FromString<OptimizerPowerTypes>(originalValue);
    } 

    public static OptimizerRateTypes ConvertToOptimizerRateTypes(String originalValue)
    {
      return EnumHelper.FromString<OptimizerRateTypes>(originalValue);
    } 

    /// <summary>
    /// Uses Enum.ToString, which yields the member name for a defined value and the numeric text
    /// for an undefined one; this is the form the enum setters write to the data part.
    /// </summary>
    public static String ConvertToString(OptimizerObjectiveFunction originalValue)
    {
      return originalValue.ToString();
    } 

    public static String ConvertToString(OptimizerGenerateCurvesTypes originalValue)
    {
      return originalValue.ToString();
    } 

    public static String ConvertToString(OptimizerInjectionGasrateTypes originalValue)
    {
      return originalValue.ToString();
    } 

    public static String ConvertToString(OptimizerPowerTypes originalValue)
    {
      return originalValue.ToString();
    } 

    public static String ConvertToString(OptimizerRateTypes originalValue)
    {
      return originalValue.ToString();
    } 

    /// <summary>
    /// Held per instance, unlike the static query fields, so each operation object keeps its own
    /// loaded group entities.
    /// </summary>
    private CollectionCache<IImplGroupEntity>
      groupEntitiesCache = new CollectionCache<IImplGroupEntity>();      

    /// <summary>
    /// Per-instance cache behind LocalConstraints, filled the same way as groupEntitiesCache.
    /// </summary>
    private CollectionCache<IImplLocalConstraintItem>
      localConstraintsCache = new CollectionCache<IImplLocalConstraintItem>();      

    /// <summary>
    /// Builds the object from a flat array of initial values; all setup is done by the base
    /// constructor.
    /// </summary>
    internal WellOptimizerOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, Object[] initValuePairs): base(cacheApiInstance, accessor, dataSource, initValuePairs)
    {
    } 

    /// <summary>
    /// Builds the object around an existing dictionary root part; all setup is done by the base
    /// constructor.
    /// </summary>
    internal WellOptimizerOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart): base(cacheApiInstance, accessor, dataSource, rootPart)
    {
    } 

    public Boolean AccelerateBranchConstraints
    {
      get
      {
        // Reading uses NoCreate, so querying a flag on an operation that was never written does
        // not add a root part.
        Int32 v = GetInt(GetRootPart(EntityCreateOption.NoCreate), "ACCELERATE_BRANCH_CONSTRAINTS");
        Boolean x = false;
        
        
        // Any nonzero stored value counts as true, so a stored 2 or -1 reads back as true even
        // though the setter only ever writes 0 or 1.
        if (v != 0) x= true;
        return x;
      }
      set
      {
        Int32 v = 0;
        
        // Normalises the flag to exactly 1 for true and 0 for false before storing it as an
        // integer.
        if (value) v = 1;
        // CreateIfNeeded makes the root part exist before the write, so the first assignment to
        // any setting can succeed on a fresh operation.
        PutInt(GetRootPart(EntityCreateOption.CreateIfNeeded), "ACCELERATE_BRANCH_CONSTRAINTS", v, false);
      }
    }

    public Boolean ChokeBeanSize
    {
      get
      {
        Int32 v = GetInt(GetRootPart(EntityCreateOption.NoCreate), "CHOKE_BEAN_SIZE");
        Boolean x = false;
        
        
        if (v != 0) x= true;
        return x;
      }
      set
      {
        Int32 v = 0;
        
        if (value) v = 1;
        PutInt(GetRootPart(EntityCreateOption.CreateIfNeeded), "CHOKE_BEAN_SIZE", v, false);
      }
    }

    public Boolean CompareToOriginalSettings
    {
      get
      {
        Int32 v = GetInt(GetRootPart(EntityCreateOption.NoCreate), "COMPARE_ORIGINAL");
        Boolean x = false;
        
        
        if (v != 0) x= true;
        return x;
      }
      set
      {
        Int32 v = 0;
        
        if (value) v = 1;
        PutInt(GetRootPart(EntityCreateOption.CreateIfNeeded), "COMPARE_ORIGINAL", v, false);
      }
    }

    /// <summary>
    /// Plain integer setting with no bool mapping: the stored value is returned and written
    /// unchanged.
    /// </summary>
    public Int32 ControlValuesPerCurve
    {
      get
      {
        return GetInt(GetRootPart(EntityCreateOption.NoCreate), "CONTROL_VALUES_PER_CURVE");
      }
      set
      {
        PutInt(GetRootPart(EntityCreateOption.CreateIfNeeded), "CONTROL_VALUES_PER_CURVE", value, false);
      }
    }

    /// <summary>
    /// Stored as a double under DAMPING_FACTOR with no range check on either get or set.
    /// </summary>
    public Double DampingFactor
    {
      get
      {
        return GetDouble(GetRootPart(EntityCreateOption.NoCreate), "DAMPING_FACTOR");
      }
      set
      {
        PutDouble(GetRootPart(EntityCreateOption.CreateIfNeeded), "DAMPING_FACTOR", value, false);
      }
    }

    public Double DampingThreshold
    {
      get
      {
        return GetDouble(GetRootPart(EntityCreateOption.NoCreate), "DAMPING_THRESHOLD");
      }
      set
      {
        PutDouble(GetRootPart(EntityCreateOption.CreateIfNeeded), "DAMPING_THRESHOLD", value, false);
      }
    }

    /// <summary>
    /// Same 0/1 flag storage as AccelerateBranchConstraints, under the ESP_FREQUENCY field.
    /// </summary>
    public Boolean ESPFrequency
    {
      get
      {
        Int32 v = GetInt(GetRootPart(EntityCreateOption.NoCreate), "ESP_FREQUENCY");
        Boolean x = false;
        
        
        if (v != 0) x= true;
        return x;
      }
      set
      {
        Int32 v = 0;
        
        if (value) v = 1;
        PutInt(GetRootPart(EntityCreateOption.CreateIfNeeded), "ESP_FREQUENCY", v, false);
      }
    }

    /// <summary>
    /// The UnitMeasurement attribute only tags the unit kind; the getter and setter pass the double
    /// through without converting it.
    /// </summary>
    [UnitMeasurement("Percent")]
    public Double FailureTolerance
    {
      get
      {
        return GetDouble(GetRootPart(EntityCreateOption.NoCreate), "FAILURE_TOLERANCE");
      }
      set
      {
        PutDouble(GetRootPart(EntityCreateOption.CreateIfNeeded), "FAILURE_TOLERANCE", value, false);
      }
    }

    public Boolean ForceIntoLowestValve
    {
      get
      {
        // The property name and the stored field name differ here; maintainers searching the data
        // by name must use FORCE_BRANCH_TO_LOWEST_RATE.
        Int32 v = GetInt(GetRootPart(EntityCreateOption.NoCreate), "FORCE_BRANCH_TO_LOWEST_RATE");
        Boolean x = false;
        
        
        if (v != 0) x= true;
        return x;
      }
      set
      {
        Int32 v = 0;
        
        if (value) v = 1;
        PutInt(GetRootPart(EntityCreateOption.CreateIfNeeded), "FORCE_BRANCH_TO_LOWEST_RATE", v, false);
      }
    }

    public Boolean FullTraverse
    {
      get
      {
        Int32 v = GetInt(GetRootPart(EntityCreateOption.NoCreate), "FULL_TRAVERSE");
        Boolean x = false;
        
        
        if (v != 0) x= true;
        return x;
      }
      set
      {
        Int32 v = 0;
        
        if (value) v = 1;
        PutInt(GetRootPart(EntityCreateOption.CreateIfNeeded), "FULL_TRAVERSE", v, false);
      }
    }

    /// <summary>
    /// Despite the name, this is a boolean flag kept as 0/1 under INJECTION_GAS_TYPE, separate from
    /// the double InjectionGasRate further down.
    /// </summary>
    public Boolean GasliftRate
    {
      get
      {
        Int32 v = GetInt(GetRootPart(EntityCreateOption.NoCreate), "INJECTION_GAS_TYPE");
        Boolean x = false;
        
        
        if (v != 0) x= true;
        return x;
      }
      set
      {
        Int32 v = 0;
        
        if (value) v = 1;
        PutInt(GetRootPart(EntityCreateOption.CreateIfNeeded), "INJECTION_GAS_TYPE", v, false);
      }
    }

    public OptimizerGenerateCurvesTypes GenerateCurvesType
    {
      get
      {
        // Reads the text from NEW_WELL_CURVES_OPTION and parses it into
        // OptimizerGenerateCurvesTypes, so the stored string must be text that FromString accepts.
        return ConvertToOptimizerGenerateCurvesTypes(GetString(GetRootPart(EntityCreateOption.NoCreate), "NEW_WELL_CURVES_OPTION"));
      }
      set
      {
        // Writes the enum as text through ConvertToString, passing 64 as the last argument to
        // PutString alongside the field name.
        PutString(GetRootPart(EntityCreateOption.CreateIfNeeded), "NEW_WELL_CURVES_OPTION", ConvertToString(value), false, 64);
      }
    }

    [Cached]
    public IDomainObjectCollection<IImplGroupEntity> GroupEntities
    {
      get
      {
        // Passes GetContainedObjectsForGroup as the loader, so the cache decides when to call it
        // and later reads get the collection it holds.
        return groupEntitiesCache.Get(GetContainedObjectsForGroup);
      }
    }

    /// <summary>
    /// Boolean flag stored as 0/1 under IGNORE_GLOBAL_CONSTRAINTS; any nonzero stored value reads
    /// as true.
    /// </summary>
    public Boolean IgnoreGlobalConstrains
    {
      get
      {
        Int32 v = GetInt(GetRootPart(EntityCreateOption.NoCreate), "IGNORE_GLOBAL_CONSTRAINTS");
        Boolean x = false;
        
        
        if (v != 0) x= true;
        return x;
      }
      set
      {
        Int32 v = 0;
        
        if (value) v = 1;
        PutInt(GetRootPart(EntityCreateOption.CreateIfNeeded), "IGNORE_GLOBAL_CONSTRAINTS", v, false);
      }
    }

    public Boolean IgnoreLocalConstrains
    {
      get
      {
        Int32 v = GetInt(GetRootPart(EntityCreateOption.NoCreate), "IGNORE_LOCAL_CONSTRAINTS");
        Boolean x = false;
        
        
        if (v != 0) x= true;
        return x;
      }
      set
      {
        Int32 v = 0;
        
        if (value) v = 1;
        PutInt(GetRootPart(EntityCreateOption.CreateIfNeeded), "IGNORE_LOCAL_CONSTRAINTS", v, false);
      }
    }

    [UnitMeasurement("Pressure")]
    public Double InitialWellheadPressure
    {
      get
      {
        return GetDouble(GetRootPart(EntityCreateOption.NoCreate), "INITIAL_WELLHEAD_PRESSURE");
      }
      set
      {
        PutDouble(GetRootPart(EntityCreateOption.CreateIfNeeded), "INITIAL_WELLHEAD_PRESSURE", value, false);
      }
    }

    [UnitMeasurement("Gas_Flowrate")]
    public Double InjectionGasRate
    {
      get
      {
        return GetDouble(GetRootPart(EntityCreateOption.NoCreate), "INJECTION_GAS_RATE");
      }
      set
      {
        PutDouble(GetRootPart(EntityCreateOption.CreateIfNeeded), "INJECTION_GAS_RATE", value, false);
      }
    }

    public OptimizerInjectionGasrateTypes InjectionType
    {
      get
      {
        // Parses INJECTION_GAS_SOURCE text into OptimizerInjectionGasrateTypes; the setter stores
        // the enum back as text under the same field.
        return ConvertToOptimizerInjectionGasrateTypes(GetString(GetRootPart(EntityCreateOption.NoCreate), "INJECTION_GAS_SOURCE"));
      }
      set
      {
        PutString(GetRootPart(EntityCreateOption.CreateIfNeeded), "INJECTION_GAS_SOURCE", ConvertToString(value), false, 64);
      }
    }

    /// <summary>
    /// Overrides the base type to report IImplWellOptimizerOperation as the interface this
    /// implementation serves.
    /// </summary>
    public override System.Type InterfaceType
    {
      get
      {
        return typeof(IImplWellOptimizerOperation);
      }
    }

    public DateTime LastPwiSaved
    {
      get
      {
        // Date stored under LAST_PWI_SAVED through GetDate and PutDate, read with NoCreate like
        // the other settings.
        return GetDate(GetRootPart(EntityCreateOption.NoCreate), "LAST_PWI_SAVED");
      }
      set
      {
        PutDate(GetRootPart(EntityCreateOption.CreateIfNeeded), "LAST_PWI_SAVED", value, false);
      }
    }

    /// <summary>
    /// Same 0/1 flag pattern, stored under LINK_TO_TOLERANCE.
    /// </summary>
    public Boolean LinkToTolerance
    {
      get
      {
        Int32 v = GetInt(GetRootPart(EntityCreateOption.NoCreate), "LINK_TO_TOLERANCE");
        Boolean x = false;
        
        
        if (v != 0) x= true;
        return x;
      }
      set
      {
        Int32 v = 0;
        
        if (value) v = 1;
        PutInt(GetRootPart(EntityCreateOption.CreateIfNeeded), "LINK_TO_TOLERANCE", v, false);
      }
    }

    /// <summary>
    /// Double setting with no unit attribute, so unlike InjectionGasRate it carries no unit tag.
    /// </summary>
    public Double LiquidRate
    {
      get
      {
        return GetDouble(GetRootPart(EntityCreateOption.NoCreate), "LIQUID_RATE");
      }
      set
      {
        PutDouble(GetRootPart(EntityCreateOption.CreateIfNeeded), "LIQUID_RATE", value, false);
      }
    }

    [Cached]
    public IDomainObjectCollection<IImplLocalConstraintItem> LocalConstraints
    {
      get
      {
        // Same lazy cache pattern as GroupEntities, loading through
        // GetContainedObjectsForLocalConstraint into localConstraintsCache.
        return localConstraintsCache.Get(GetContainedObjectsForLocalConstraint);
      }
    }

    /// <summary>
    /// Tagged as Choke_Size; the value is stored as a double under MAXIMUM_BEAN_SIZE_PER_WELL
    /// without any bounds check.
    /// </summary>
    [UnitMeasurement("Choke_Size")]
    public Double MaxBeanSizePerWell
    {
      get
      {
        return GetDouble(GetRootPart(EntityCreateOption.NoCreate), "MAXIMUM_BEAN_SIZE_PER_WELL");
      }
      set
      {
        PutDouble(GetRootPart(EntityCreateOption.CreateIfNeeded), "MAXIMUM_BEAN_SIZE_PER_WELL", value, false);
      }
    }

    /// <summary>
    /// Tagged as Frequency; stored unchanged under MAXIMUM_FREQUENCY_PER_WELL.
    /// </summary>
    [UnitMeasurement("Frequency")]
    public Double MaxFrequencyPerWell
    {
      get
      {
        return GetDouble(GetRootPart(EntityCreateOption.NoCreate), "MAXIMUM_FREQUENCY_PER_WELL");
      }
      set
      {
        PutDouble(GetRootPart(EntityCreateOption.CreateIfNeeded), "MAXIMUM_FREQUENCY_PER_WELL", value, false);
      }
    }

    /// <summary>
    /// Tagged with the same Gas_Flowrate unit as InjectionGasRate but kept in its own field,
    /// MAXIMUM_GASLIFT_PER_WELL.
    /// </summary>
    [UnitMeasurement("Gas_Flowrate")]
    public Double MaxGasliftPerWell
    {
      get
      {
        return GetDouble(GetRootPart(EntityCreateOption.NoCreate), "MAXIMUM_GASLIFT_PER_WELL");
      }
      set
      {
        PutDouble(GetRootPart(EntityCreateOption.CreateIfNeeded), "MAXIMUM_GASLIFT_PER_WELL", value, false);
      }
    }

    /// <summary>
    /// Tagged as Percent like FailureTolerance; neither accessor limits the value, so for example
    /// 150 is stored and read back unchanged.
    /// </summary>
    [UnitMeasurement("Percent")]
    public Double MaximumCO2
    {
      get
      {
        return GetDouble(GetRootPart(EntityCreateOption.NoCreate), "MAXIMUM_CO2");
      }
      set
      {
        PutDouble(GetRootPart(EntityCreateOption.CreateIfNeeded), "MAXIMUM_CO2", value, false);
      }
    }
  }
}
