/*
 * Gives catalog pump data a facade over an implementation object: every public property reads from
 * and writes to the IImplBaseCatalogPumpData behind Implementation, and each write first passes
 * through Util.WriteAccess. Initialize seeds OperatingSpeed on a fresh, non-cloned create.
 * GetAttributeValue and SetAttributeValue register one getter and one setter per property in
 * dictionaries keyed by resolved strings. They then pass the dictionaries to the base class so its
 * entries join the same maps. Equality goes through OdtDomainObjectBase.OperatorEqualEqualHelper,
 * and hashing goes through DurableId.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  using JetBrains.Annotations;
  using System;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

  [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
  [Serializable]
  [System.ComponentModel.Description("")]
  public abstract class BaseCatalogPumpData : Velroren.Production.Engineering.Model.StandardDomain.ModelItem, IBaseCatalogPumpData {

    /// <summary>
    /// Base initialization runs first. OperatingSpeed is then set through its own setter, so
    /// WriteAccess applies to it. When isCreate is false or isClone is true, the stored value is
    /// left as it is. BaseSpeed is not assigned here, and its DefaultValue attribute does not
    /// assign it either.
    /// </summary>
    public override void Initialize(bool isCreate, bool isClone) {
      base.Initialize(isCreate, isClone);
      if (isCreate && !isClone) {
        OperatingSpeed = 376.99111801;
      }
    }

    /// <summary>
    /// Returns the Model property as it stands, so it is null whenever Model is null; derived
    /// classes can override it.
    /// </summary>
    public virtual string GetCrvName() {
      return this.Model;
    }

    /// <summary>
    /// The one-argument form passes a null facade accessor to the base.
    /// </summary>
    internal BaseCatalogPumpData(Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) {}
    internal BaseCatalogPumpData(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {}

    /// <summary>
    /// The cast is explicit: if Implementation is not an IImplBaseCatalogPumpData, every property
    /// access throws InvalidCastException.
    /// </summary>
    IImplBaseCatalogPumpData impl {
      get {
        return (IImplBaseCatalogPumpData)this.Implementation;
      }
    }

    BaseCatalogPumpData nullObject {
      get {
        return this.FacadeAccessor.Host.Admin.ToFacade<BaseCatalogPumpData>(null);
      }
    }

    /// <summary>
    /// This is the same interface that impl casts Implementation to.
    /// </summary>
    public static System.Type InterfaceType { get { return typeof(IImplBaseCatalogPumpData);}}

    #region PropertyAttributes
    [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Motor_Speed")]
    [System.ComponentModel.Description("Base Speed")]
    [Validator(GreaterThan = 0)]
    [System.ComponentModel.DefaultValue(376.99111801)]
    public double BaseSpeed {
      get {
        return impl.BaseSpeed;
      }
      // WriteAccess runs before the store, so if it throws, the implementation keeps the old
      // value.
      set { 
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        impl.BaseSpeed = value;
      }
    }

    [System.ComponentModel.Description("Manufacturer")]
    public string Manufacturer {
      get {
        return impl.Manufacturer;
      }
      set { 
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        impl.Manufacturer = value;
      }
    }

    [System.ComponentModel.Description("Model")]
    public string Model {
      get {
        return impl.Model;
      }
      set { 
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        impl.Model = value;
      }
    }

    [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Motor_Speed")]
    [System.ComponentModel.Description("Operating speed")]
    [SensitivityAttribute("speed", "REPLACE")]
    [SensitivityResourceKey("SV_Operating_speed")]
    [Validator(Required = true, GreaterThan = 0)]
    [System.ComponentModel.DefaultValue(376.99111801)]
    public double OperatingSpeed {
      get {
        return impl.OperatingSpeed;
      }
      set { 
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        impl.OperatingSpeed = value;
      }
    }

    [System.ComponentModel.Description("Show Power")]
    public bool ShowPower {
      get {
        return impl.ShowPower;
      }
      set { 
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        impl.ShowPower = value;
      }
    }
    #endregion //PropertyAttributes

    /// <summary>
    /// Uses Add, so the dictionary must not yet hold any of these five keys or Add throws
    /// ArgumentException. These entries are in place before base.GetAttributeValue receives the
    /// dictionary.
    /// </summary>
    protected override void GetAttributeValue(System.Collections.Generic.IDictionary<string,OdtDictionaryBase.Getter> dict) {
      dict.Add(StringResolver.Resolve("", 36533), me => (me as Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData).Manufacturer);
      dict.Add(StringResolver.Resolve("", 20464), me => (me as Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData).Model);
      dict.Add(StringResolver.Resolve("", 18379), me => (me as Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData).BaseSpeed);
      dict.Add(StringResolver.Resolve("", 35553), me => (me as Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData).OperatingSpeed);
      dict.Add(StringResolver.Resolve("", 51266), me => (me as Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData).ShowPower);
      base.GetAttributeValue(dict);
    }

    protected override void OnUncache() {
      base.OnUncache();
    }
    /// <summary>
    /// Uses the indexer, so an existing entry under a key is replaced. base.SetAttributeValue runs
    /// last, and its writes win for any key it shares. Each unbox cast needs the exact type: a
    /// boxed int 5 for BaseSpeed throws InvalidCastException, while a boxed 5.0 is stored.
    /// </summary>
    protected override void SetAttributeValue(System.Collections.Generic.IDictionary<string,OdtDictionaryBase.Setter> dict) {
      dict[StringResolver.Resolve("", 36533)] = (me,value) => (me as Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData).Manufacturer=(System.String)value;
      dict[StringResolver.Resolve("", 20464)] = (me,value) => (me as Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData).Model=(System.String)value;
      dict[StringResolver.Resolve("", 18379)] = (me,value) => (me as Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData).BaseSpeed=(System.Double)value;
      dict[StringResolver.Resolve("", 35553)] = (me,value) => (me as Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData).OperatingSpeed=(System.Double)value;
      dict[StringResolver.Resolve("", 51266)] = (me,value) => (me as Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData).ShowPower=(System.Boolean)value;
      base.SetAttributeValue(dict);
    }

    /// <summary>
    /// A non-null object of another type yields false at once. A null o is passed on to the ==
    /// helper, whose result is returned.
    /// </summary>
    public override bool Equals(object o) {
      var bo = o as BaseCatalogPumpData;
      if (o!=null && bo==null) return false;

      return this == bo;
    }

    /// <summary>
    /// The hash follows DurableId alone, so it does not change when property values change.
    /// </summary>
    public override int GetHashCode() {
      return this.DurableId.GetHashCode();
    }
    /// <summary>
    /// Defined as the negation of ==, so the two operators always give opposite answers.
    /// </summary>
    public static bool operator  !=(BaseCatalogPumpData baseCatalogPumpData1, BaseCatalogPumpData baseCatalogPumpData2) {
      return !(baseCatalogPumpData1==baseCatalogPumpData2);
    }

    public static bool operator  ==(BaseCatalogPumpData baseCatalogPumpData1, BaseCatalogPumpData baseCatalogPumpData2) {
      return OdtDomainObjectBase.OperatorEqualEqualHelper(baseCatalogPumpData1, baseCatalogPumpData2);
    }

  }

} //end of namespace Velroren.Production.Engineering.Model.StandardDomain
