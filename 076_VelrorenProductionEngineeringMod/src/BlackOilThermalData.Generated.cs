/*
 * Holds black-oil thermal settings (an enthalpy calculation method plus conductivity, heat
 * capacity and latent heat values) as a facade whose properties all delegate to the
 * IImplBlackOilThermalData behind Implementation. Every setter calls Util.WriteAccess before
 * storing, and Initialize picks the enthalpy method on a fresh, non-cloned create.
 * GetAttributeValue and SetAttributeValue fill getter and setter dictionaries keyed by resolved
 * strings, add a DurableId getter only when that key is absent, and then pass the dictionaries to
 * the base class. Equality is decided by OdtDomainObjectBase.OperatorEqualEqualHelper and hashing
 * by DurableId, while BlackOilThermalDataCreateArgs carries a name for creation.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  using JetBrains.Annotations;
  using System;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

  [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
  [Serializable]
  [System.ComponentModel.Description("")]
  public class BlackOilThermalData : Velroren.Production.Engineering.Model.StandardDomain.ModelItem, IBlackOilThermalData {

    /// <summary>
    /// Base initialization runs first. The enthalpy method is then set through its setter, so
    /// WriteAccess applies. On a load (isCreate false) or a clone, the stored method is kept. None
    /// of the numeric properties is assigned here, and their DefaultValue attributes do not assign
    /// values by themselves.
    /// </summary>
    public override void Initialize(bool isCreate, bool isClone) {
      base.Initialize(isCreate, isClone);
      if (isCreate && !isClone) {
EnthalpyCalcMethod = Velroren.Production.Engineering.Model.StandardDomain.EnthalpyCalculationMethod.Method2009;
      }
    }

    /// <summary>
    /// Passes a null facade accessor to the base; the two-argument form supplies one.
    /// </summary>
    internal BlackOilThermalData(Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) {}
    internal BlackOilThermalData(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {}

    /// <summary>
    /// The cast is explicit and runs on every access, so an Implementation of another type throws
    /// InvalidCastException.
    /// </summary>
    IImplBlackOilThermalData impl {
      get {
        return (IImplBlackOilThermalData)this.Implementation;
      }
    }

    /// <summary>
    /// Matches the interface that impl casts to.
    /// </summary>
    public static System.Type InterfaceType { get { return typeof(IImplBlackOilThermalData);}}

    #region PropertyAttributes
    [System.ComponentModel.Description("Enthalpy Calculation Method")]
    public EnthalpyCalculationMethod EnthalpyCalcMethod {
      get {
        return impl.EnthalpyCalcMethod;
      }
      // Any enum value, including an undeclared one, is stored as given. WriteAccess runs first,
      // so if it throws, nothing is written.
      set { 
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        impl.EnthalpyCalcMethod = value;
      }
    }

    [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Thermal_Conductivity")]
    [System.ComponentModel.Description("Gas Thermal Conductivity")]
    [Validator(GreaterThan = 0)]
    [System.ComponentModel.DefaultValue(0.0346)]
    public double GasConductivity {
      get {
        return impl.GasConductivity;
      }
      // The setter stores whatever it gets. The positive-value rule exists only as the Validator
      // attribute, so checking it depends on code that reads the attribute.
      set { 
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        impl.GasConductivity = value;
      }
    }

    [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Heat_Capacity")]
    [System.ComponentModel.Description("Gas Heat Capacity")]
    [Validator(GreaterThan = 0)]
    [System.ComponentModel.DefaultValue(2302.74)]
    public double GasHeatCapacity {
      get {
        return impl.GasHeatCapacity;
      }
      set { 
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        impl.GasHeatCapacity = value;
      }
    }

    [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Heat_Per_Mass")]
    [System.ComponentModel.Description("Sepcific LatentHeat Of Vaporization")]
    [Validator(GreaterThan = 0)]
    [System.ComponentModel.DefaultValue(325638.99)]
    public double LatentHeatOfVaporization {
      get {
        return impl.LatentHeatOfVaporization;
      }
      set { 
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        impl.LatentHeatOfVaporization = value;
      }
    }

    /// <summary>
    /// Asks the host's Admin for the facade of a null implementation on each read; nothing is
    /// cached. Unlike the other properties, it is not registered in the attribute dictionaries.
    /// </summary>
    public virtual BlackOilThermalData NullObject {
      get {
        return this.FacadeAccessor.Host.Admin.ToFacade<BlackOilThermalData>(null);
      }
    }

    [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Thermal_Conductivity")]
    [System.ComponentModel.Description("Oil Thermal Conductivity")]
    [Validator(GreaterThan = 0)]
    [System.ComponentModel.DefaultValue(0.1384)]
    public double OilConductivity {
      get {
        return impl.OilConductivity;
      }
      set { 
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        impl.OilConductivity = value;
      }
    }

    [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Heat_Capacity")]
    [System.ComponentModel.Description("Oil Heat Capacity")]
    [Validator(GreaterThan = 0)]
    [System.ComponentModel.DefaultValue(1884.06)]
    public double OilHeatCapacity {
      get {
        return impl.OilHeatCapacity;
      }
      set { 
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        impl.OilHeatCapacity = value;
      }
    }

    [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Thermal_Conductivity")]
    [System.ComponentModel.Description("Water Thermal Conductivity")]
    [Validator(GreaterThan = 0)]
    [System.ComponentModel.DefaultValue(0.6055)]
    public double WaterConductivity {
      get {
        return impl.WaterConductivity;
      }
      set { 
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        impl.WaterConductivity = value;
      }
    }

    [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Heat_Capacity")]
    [System.ComponentModel.Description("Water Heat Capacity")]
    [Validator(GreaterThan = 0)]
    [System.ComponentModel.DefaultValue(4186.8)]
    public double WaterHeatCapacity {
      get {
        return impl.WaterHeatCapacity;
      }
      set { 
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        impl.WaterHeatCapacity = value;
      }
    }
    #endregion //PropertyAttributes

    #region FriendlySetter
    #endregion //FriendlySetter

    /// <summary>
    /// Add throws ArgumentException on a key already present, so none of the eight property keys
    /// may be in the dictionary yet. Each getter converts me with as, so a me of another type
    /// becomes null and the member access throws NullReferenceException.
    /// </summary>
    protected override void GetAttributeValue(System.Collections.Generic.IDictionary<string,OdtDictionaryBase.Getter> dict) {
      dict.Add(StringResolver.Resolve("M~-|lCkpc1F>", 39184), me => (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData).GasHeatCapacity);
      dict.Add(StringResolver.Resolve("|!QSCD2zqCQ}R\"/~", 64249), me => (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData).OilHeatCapacity);
      dict.Add(StringResolver.Resolve("~!\"~jMD}49_/3m|x", 56652), me => (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData).WaterHeatCapacity);
      dict.Add(StringResolver.Resolve("|z|F`}rv8)e*2*h(", 38764), me => (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData).GasConductivity);
      dict.Add(StringResolver.Resolve("zx)Gb}q15<-lUz", 49246), me => (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData).OilConductivity);
      dict.Add(StringResolver.Resolve("~!\"Et^bU2(k}xD", 61518), me => (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData).WaterConductivity);
      dict.Add(StringResolver.Resolve("_^+\"Ghw4MNet\\", 50139), me => (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData).EnthalpyCalcMethod);
      dict.Add(StringResolver.Resolve("Rn<x2UbC|]fxB", 6466), me => (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData).LatentHeatOfVaporization);
      // DurableId is added only when its key is missing. An entry already placed under that key,
      // for example by an override that ran before this one, is kept, and Add cannot throw here.
      if (!dict.ContainsKey(StringResolver.Resolve(")M,<~D2No18o_R", 63954)))
        dict.Add(StringResolver.Resolve(")M,<~D2No18o_R", 63954), me => (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData).DurableId);
      // The base class receives the dictionary with every entry above already in it.
      base.GetAttributeValue(dict);
    }

    protected override void OnUncache() {
      base.OnUncache();
    }
    /// <summary>
    /// The indexer replaces existing entries, and base.SetAttributeValue runs last, so it can
    /// replace these in turn. No setter is registered for DurableId, so this map can read it but
    /// not write it. Each double unbox needs an exact boxed double: a boxed int 1 for
    /// GasConductivity throws InvalidCastException, while a boxed 1.0 is stored.
    /// </summary>
    protected override void SetAttributeValue(System.Collections.Generic.IDictionary<string,OdtDictionaryBase.Setter> dict) {
      dict[StringResolver.Resolve("M~-|lCkpc1F>", 39184)] = (me,value) => (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData).GasHeatCapacity=(System.Double)value;
      dict[StringResolver.Resolve("|!QSCD2zqCQ}R\"/~", 64249)] = (me,value) => (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData).OilHeatCapacity=(System.Double)value;
      dict[StringResolver.Resolve("~!\"~jMD}49_/3m|x", 56652)] = (me,value) => (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData).WaterHeatCapacity=(System.Double)value;
      dict[StringResolver.Resolve("|z|F`}rv8)e*2*h(", 38764)] = (me,value) => (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData).GasConductivity=(System.Double)value;
      dict[StringResolver.Resolve("zx)Gb}q15<-lUz", 49246)] = (me,value) => (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData).OilConductivity=(System.Double)value;
      dict[StringResolver.Resolve("~!\"Et^bU2(k}xD", 61518)] = (me,value) => (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData).WaterConductivity=(System.Double)value;
      dict[StringResolver.Resolve("_^+\"Ghw4MNet\\", 50139)] = (me,value) => (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData).EnthalpyCalcMethod=(Velroren.Production.Engineering.Model.StandardDomain.EnthalpyCalculationMethod)value;
      dict[StringResolver.Resolve("Rn<x2UbC|]fxB", 6466)] = (me,value) => (me as Velroren.Production.Engineering.Model.StandardDomain.BlackOilThermalData).LatentHeatOfVaporization=(System.Double)value;
      base.SetAttributeValue(dict);
    }

    /// <summary>
    /// A non-null argument of another type returns false. A null argument goes to the == helper,
    /// whose result is returned.
    /// </summary>
    public override bool Equals(object o) {
      var bo = o as BlackOilThermalData;
      if (o!=null && bo==null) return false;

      return this == bo;
    }

    /// <summary>
    /// Depends only on DurableId, so editing thermal values leaves the hash unchanged.
    /// </summary>
    public override int GetHashCode() {
      return this.DurableId.GetHashCode();
    }
    /// <summary>
    /// The negation of ==, so the two operators never disagree.
    /// </summary>
    public static bool operator  !=(BlackOilThermalData blackOilThermalData1, BlackOilThermalData blackOilThermalData2) {
      return !(blackOilThermalData1==blackOilThermalData2);
    }

    public static bool operator  ==(BlackOilThermalData blackOilThermalData1, BlackOilThermalData blackOilThermalData2) {
      return OdtDomainObjectBase.OperatorEqualEqualHelper(blackOilThermalData1, blackOilThermalData2);
    }
    /// <summary>
    /// Implements ICreateArgs with a single name value held in m_Name. It reads null until set, and
    /// the class does no checking.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class BlackOilThermalDataCreateArgs : Velroren.Production.Engineering.Model.Infrastructure.Hosting.ICreateArgs {

      public BlackOilThermalDataCreateArgs() {}

      private string m_Name;
      public string name {
        set { m_Name = value; }
        get { return m_Name;  }
      }
    }

  }
} //end of namespace Velroren.Production.Engineering.Model.StandardDomain
