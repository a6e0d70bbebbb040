/*
 * Wraps an implementation object that holds a booster's pump and tuning parameters. Each property
 * reads through the implementation cast to IImplMelteToBoosterParameterBag, and each setter calls
 * Util.WriteAccess before writing through. Initialize seeds three of the values on a fresh
 * creation, then hands over to the base. GetAttributeValue and SetAttributeValue register getter
 * and setter delegates by string key for all six properties, so they can be read and written by
 * name. Equality and hashing rest on OperatorEqualEqualHelper and DurableId.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  [Serializable()]
  [Description("")]
  [ExcludeFromCodeCoverage]
  public class MelteToBoosterParameterBag : BoosterParameterBag , IMelteToBoosterParameterBag
  {
    /// <summary>
    /// Only a brand-new object (isCreate true, isClone false) gets these defaults, so a clone keeps
    /// the values copied into it. The defaults are written before base.Initialize runs, and each
    /// write passes through its setter's Util.WriteAccess call.
    /// </summary>
    public override void Initialize(bool isCreate, bool isClone)
    {
      if (isCreate && !isClone)
      {
        TuningFactor = 1.0;
        SpeedLimit = 1.0;
        NumberOfBoostersInParallel = 1;
      }
      base.Initialize(isCreate, isClone);
    }

    /// <summary>
    /// Builds a new converter on every call, bound to this bag and to the given writer and keyword
    /// map.
    /// </summary>
    public override IMultiphaseBoosterKeywordConverter GetKeywordConverter(IWriter writer, Dictionary<int, KeywordInfo> keywordInfo)
    {
      return new Simulation.Operation.KeywordConverters.MelteToBoosterKeywordConverter(this, writer, keywordInfo);
    }

    /// <summary>
    /// Returns false for every sensitivity variable, whatever the argument.
    /// </summary>
    public bool FilterSensitivities(SensitivityVariableDisplay sensVar)
    {
      return false;
    }

    internal MelteToBoosterParameterBag(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
      : base (accessor, domainObjectImpl)
    {
    }

    /// <summary>
    /// Passes a null accessor to the base, unlike the two-argument constructor.
    /// </summary>
    internal MelteToBoosterParameterBag(IDomainObjectImpl domainObjectImpl)
      : base (null, domainObjectImpl)
    {
    }

    /// <summary>
    /// A plain cast, so it throws InvalidCastException if Implementation does not implement
    /// IImplMelteToBoosterParameterBag.
    /// </summary>
    IImplMelteToBoosterParameterBag TypedImplementation
    {
      get
      {
        return (IImplMelteToBoosterParameterBag) Implementation;
      }
    }

    [ExcludeFromCodeCoverage]
    public class MelteToBoosterParameterBagCreateArgs : ICreateArgs
    {
      string m_Name;
      public string name { get { return m_Name; } set { m_Name = value; } }
      }

    public static Type InterfaceType
    {
      get
      {
        return typeof (IImplMelteToBoosterParameterBag);
      }
    }

    public virtual MelteToBoosterParameterBag NullObject
    {
      get
      {
        // Asks the host's admin to build a facade of this type over a null implementation.
        return FacadeAccessor.Host.Admin.ToFacade <MelteToBoosterParameterBag> (null);
      }
    }

    /// <summary>
    /// The validator allows 1 to 999999, and the default of 1 matches what Initialize sets on
    /// creation.
    /// </summary>
    [UnitMeasurement ("Dimensionless")]
    [Description ("Number of booster in parallel")]
    [Sensitivity ("npara", "REPLACE")]
    [SensitivityResourceKey ("SV_Number_Parallel_Boosters")]
    [Validator (GreaterThanOrEqualTo = 1, LessThanOrEqualTo = 999999)]
    [DefaultValue (1)]
    public int NumberOfBoostersInParallel
    {
      get
      {
        return TypedImplementation.NumberOfBoostersInParallel;
      }
      set
      {
        Util.WriteAccess (this);
        TypedImplementation.NumberOfBoostersInParallel = value;
      }
    }

    [Description ("Pump data file")]
    public string PumpDataFile
    {
      get
      {
        return TypedImplementation.PumpDataFile;
      }
      set
      {
        Util.WriteAccess (this);
        TypedImplementation.PumpDataFile = value;
      }
    }

    [Description ("Pump model")]
    public string PumpModel
    {
      get
      {
        return TypedImplementation.PumpModel;
      }
      set
      {
        Util.WriteAccess (this);
        TypedImplementation.PumpModel = value;
      }
    }

    /// <summary>
    /// Validated to the range 0 to 1. Unlike the tuning factor, speed limit and booster count,
    /// Initialize does not seed it, so DefaultValue is its only stated default.
    /// </summary>
    [UnitMeasurement ("Liquid_Flowrate")]
    [Description ("Recirculation flow rate")]
    [Sensitivity ("qrecin", "REPLACE")]
    [SensitivityResourceKey ("SV_Recirc_Flowrate")]
    [Validator (GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1)]
    [DefaultValue (1)]
    public double RecirculationFlowRate
    {
      get
      {
        return TypedImplementation.RecirculationFlowRate;
      }
      set
      {
        Util.WriteAccess (this);
        TypedImplementation.RecirculationFlowRate = value;
      }
    }

    /// <summary>
    /// The unit is Percent, but the validator caps the value at 1, so the 1.0 set by Initialize
    /// sits at the upper bound.
    /// </summary>
    [UnitMeasurement ("Percent")]
    [Description ("Speed limit")]
    [Sensitivity ("limspeed", "REPLACE")]
    [SensitivityResourceKey ("SV_Speed_Limit")]
    [Validator (GreaterThanOrEqualTo = 0.0, LessThanOrEqualTo = 1)]
    [DefaultValue (1)]
    public double SpeedLimit
    {
      get
      {
        return TypedImplementation.SpeedLimit;
      }
      set
      {
        Util.WriteAccess (this);
        TypedImplementation.SpeedLimit = value;
      }
    }

    /// <summary>
    /// Validated to the range 0.7 to 2, so the 1.0 seeded by Initialize falls inside it.
    /// </summary>
    [UnitMeasurement ("Dimensionless")]
    [Description ("Tuning factor")]
    [Sensitivity ("tune", "REPLACE")]
    [SensitivityResourceKey ("SV_Tuning_Factor")]
    [Validator (GreaterThanOrEqualTo = 0.7, LessThanOrEqualTo = 2)]
    [DefaultValue (1)]
    public double TuningFactor
    {
      get
      {
        return TypedImplementation.TuningFactor;
      }
      set
      {
        Util.WriteAccess (this);
        TypedImplementation.TuningFactor = value;
      }
    }

    public static bool operator != (MelteToBoosterParameterBag melteToBoosterParameterBag1, MelteToBoosterParameterBag melteToBoosterParameterBag2)
    {
      return !(melteToBoosterParameterBag1 == melteToBoosterParameterBag2);
    }

    public static bool operator == (MelteToBoosterParameterBag melteToBoosterParameterBag1, MelteToBoosterParameterBag melteToBoosterParameterBag2)
    {
      return OperatorEqualEqualHelper(melteToBoosterParameterBag1, melteToBoosterParameterBag2);
    }

    protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
    {
      // IDictionary.Add throws ArgumentException if a key is already present. Each lambda casts
      // with as, so a receiver of another type becomes null and fails when the property is read.
      dict.Add("pumpModel", me => (me as MelteToBoosterParameterBag).PumpModel);
      dict.Add("pumpDataFile", me => (me as MelteToBoosterParameterBag).PumpDataFile);
      dict.Add("tuningFactor", me => (me as MelteToBoosterParameterBag).TuningFactor);
      dict.Add("speedLimit", me => (me as MelteToBoosterParameterBag).SpeedLimit);
      dict.Add("numberOfBoostersInParallel", me => (me as MelteToBoosterParameterBag).NumberOfBoostersInParallel);
      dict.Add("recirculationFlowRate", me => (me as MelteToBoosterParameterBag).RecirculationFlowRate);
      // The guard keeps Add from throwing when durableId has already been registered. Base
      // registration runs only after this class's keys are in place.
      if (!dict.ContainsKey("durableId")) { dict.Add("durableId", me => (me as OdtDomainObjectBase).DurableId); }
      base.GetAttributeValue(dict);
    }

    protected override void OnUncache()
    {
      base.OnUncache();
    }

    protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
    {
      // Indexer assignment overwrites existing keys rather than throwing. The casts unbox exactly:
      // a boxed int such as 1 passed for tuningFactor throws InvalidCastException, because
      // (double) cannot unbox an int.
      dict ["pumpModel"] = (me, value) => (me as MelteToBoosterParameterBag).PumpModel = (string) value;
      dict ["pumpDataFile"] = (me, value) => (me as MelteToBoosterParameterBag).PumpDataFile = (string) value;
      dict ["tuningFactor"] = (me, value) => (me as MelteToBoosterParameterBag).TuningFactor = (double) value;
      dict ["speedLimit"] = (me, value) => (me as MelteToBoosterParameterBag).SpeedLimit = (double) value;
      dict ["numberOfBoostersInParallel"] = (me, value) => (me as MelteToBoosterParameterBag).NumberOfBoostersInParallel = (int) value;
      dict ["recirculationFlowRate"] = (me, value) => (me as MelteToBoosterParameterBag).RecirculationFlowRate = (double) value;
      // Runs after the entries above, so any key the base assigns replaces the entry set here.
      base.SetAttributeValue(dict);
    }

    /// <summary>
    /// A non-null argument of another type returns false at once. Otherwise the comparison goes to
    /// ==, so Equals(null) becomes this == null inside OperatorEqualEqualHelper.
    /// </summary>
    public override bool Equals(object o)
    {
      var other = o as MelteToBoosterParameterBag;
      return ((o != null) & ((object) other == null)) ? false : this == other;
    }

    public override int GetHashCode()
    {
      // The hash comes only from DurableId, so it changes if DurableId changes.
      return DurableId.GetHashCode();
    }
  }

}
