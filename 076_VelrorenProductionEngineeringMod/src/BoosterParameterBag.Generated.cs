/*
 * Forms the base of booster parameter sets as an abstract facade. Its only stored property,
 * Booster, is translated between facade and implementation objects through the host's Admin on
 * every read and write. Derived classes can replace the null keyword converter returned by
 * GetKeywordConverter and the type reported by GetEffectiveType. The getter and setter
 * dictionaries each get one Booster entry before the base class adds its own. Equality goes
 * through OdtDomainObjectBase.OperatorEqualEqualHelper, and hashing goes through DurableId.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  using JetBrains.Annotations;
  using System;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

  [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
  [Serializable]
  [System.ComponentModel.Description("")]
  public abstract partial class BoosterParameterBag : Velroren.Production.Engineering.Model.StandardDomain.ModelItem, IBoosterParameterBag {

    /// <summary>
    /// Returns a new NullMultiphaseBoosterKeywordConverter on each call and ignores both writer and
    /// keywordInfo; derived bags can override it to supply another converter.
    /// </summary>
    public virtual IMultiphaseBoosterKeywordConverter GetKeywordConverter(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.IWriter writer, System.Collections.Generic.Dictionary<int, Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.KeywordInfo> keywordInfo) {
      return new NullMultiphaseBoosterKeywordConverter();
    }

    /// <summary>
    /// Reports the runtime type unless a derived class overrides it.
    /// </summary>
    public virtual System.Type GetEffectiveType()
    {
      return this.GetType();
    }

    internal BoosterParameterBag(Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) {}
    internal BoosterParameterBag(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {}

    /// <summary>
    /// The cast is explicit, so an Implementation of another type throws InvalidCastException on
    /// any Booster access.
    /// </summary>
    IImplBoosterParameterBag impl {
      get {
        return (IImplBoosterParameterBag)this.Implementation;
      }
    }

    BoosterParameterBag nullObject {
      get {
        return this.FacadeAccessor.Host.Admin.ToFacade<BoosterParameterBag>(null);
      }
    }

    public static System.Type InterfaceType { get { return typeof(IImplBoosterParameterBag);}}

    [System.ComponentModel.Description("")]
    public MultiphaseBooster Booster {
      get {
        return this.FacadeAccessor.Host.Admin.ToFacade<MultiphaseBooster>(impl.Booster);
      }
      // WriteAccess runs before the conversion. The value is turned into its implementation by
      // ToImpl and cast to IImplMultiphaseBooster, which throws InvalidCastException if ToImpl
      // returns a non-null object of another type.
      set { 
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
impl.Booster = (IImplMultiphaseBooster)this.FacadeAccessor.Host.Admin.ToImpl(value);
      }
    }

    /// <summary>
    /// Uses Add, so the Booster key must not already be in the dictionary or ArgumentException is
    /// thrown.
    /// </summary>
    protected override void GetAttributeValue(System.Collections.Generic.IDictionary<string,OdtDictionaryBase.Getter> dict) {
      dict.Add(StringResolver.Resolve("gy`|skss3y0444v-k5:;o", 60966), me => (me as Velroren.Production.Engineering.Model.StandardDomain.BoosterParameterBag).Booster);
      base.GetAttributeValue(dict);
    }

    protected override void OnUncache() {
      base.OnUncache();
    }
    /// <summary>
    /// The indexer replaces any existing entry. The cast to MultiphaseBooster lets a null value
    /// through, while a value of another type throws InvalidCastException.
    /// </summary>
    protected override void SetAttributeValue(System.Collections.Generic.IDictionary<string,OdtDictionaryBase.Setter> dict) {
      dict[StringResolver.Resolve("gy`|skss3y0444v-k5:;o", 60966)] = (me,value) => (me as Velroren.Production.Engineering.Model.StandardDomain.BoosterParameterBag).Booster=(Velroren.Production.Engineering.Model.StandardDomain.MultiphaseBooster)value;
      base.SetAttributeValue(dict);
    }

    public override bool Equals(object o) {
      var bo = o as BoosterParameterBag;
      if (o!=null && bo==null) return false;

      return this == bo;
    }

    /// <summary>
    /// The hash comes from DurableId alone, not from Booster, so reassigning Booster leaves it
    /// unchanged.
    /// </summary>
    public override int GetHashCode() {
      return this.DurableId.GetHashCode();
    }
    public static bool operator  !=(BoosterParameterBag boosterParameterBag1, BoosterParameterBag boosterParameterBag2) {
      return !(boosterParameterBag1==boosterParameterBag2);
    }

    public static bool operator  ==(BoosterParameterBag boosterParameterBag1, BoosterParameterBag boosterParameterBag2) {
      return OdtDomainObjectBase.OperatorEqualEqualHelper(boosterParameterBag1, boosterParameterBag2);
    }

  }

} //end of namespace Velroren.Production.Engineering.Model.StandardDomain
