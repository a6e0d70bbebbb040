/*
 * Wraps an implementation object in a facade. Reads of Temperature, Viscosity and BlackOilFluid go
 * to the IImplViscosityPoint behind it. Each setter first calls Util.WriteAccess on the facade and
 * only then stores the value on that implementation. BlackOilFluid is converted between facade and
 * implementation through the host's Admin, while the two doubles pass straight through.
 * String-keyed getter and setter tables expose the same three properties by name, and equality is
 * delegated to a shared helper.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
[Serializable]
[Description("")]
[ExcludeFromCodeCoverage]
public class ViscosityPoint : ModelItem 
 ,IViscosityPoint
{
  internal ViscosityPoint(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
  {
  }

  /// <summary>
  /// Builds the facade from the implementation alone, passing a null accessor to the base.
  /// </summary>
  internal ViscosityPoint(IDomainObjectImpl domainObjectImpl) : base((IFacadeAccessor) null, domainObjectImpl)
  {
  }

  /// <summary>
  /// The cast throws InvalidCastException if the base holds an implementation of another type.
  /// </summary>
  private IImplViscosityPoint Impl {get{ return (IImplViscosityPoint) base.Implementation ;}}

#region Access to statics.

  public static System.Type InterfaceType 
  {
    get
    {
      // Returns the implementation interface type, not the facade class.
      return typeof (IImplViscosityPoint); 
    } 
  }

  #region Access to BlackOilFluid
  [Description("")]
  public BlackOilFluid BlackOilFluid
  {
    get   
    {
        
       return base.FacadeAccessor.Host.Admin.ToFacade<BlackOilFluid>(Impl.BlackOilFluid);   
    }
    set   
    {
       // WriteAccess runs before the assignment, so its check happens while the implementation is
       // still unchanged.
       Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
       // The as cast turns any value that is not an IDomainObject into null before it reaches
       // ToImpl.
       Impl.BlackOilFluid = (IImplBlackOilFluid) this.FacadeAccessor.Host.Admin.ToImpl(value as IDomainObject);
    }
    }
   
   #endregion
  
   
  
  
  public virtual ViscosityPoint NullObject
  {
    get
    {
      // Asks Admin for the facade that matches a null implementation.
      return this.FacadeAccessor.Host.Admin.ToFacade<ViscosityPoint>(null);
    }
  }

  #region Access to Temperature
  
  /// <summary> 
  /// Temperature
  /// </summary>
    [UnitMeasurement(("Temperature"))]
    [Description("Temperature")]
      [Validator(Required=true,GreaterThan=0)]
  public double Temperature
  {
    get   
    {
              
       return Impl.Temperature;  
    }
    set   
    {
       Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
       Impl.Temperature = value;
    }
  }
  
   #endregion
   #region Access to Viscosity
  
  /// <summary> 
  /// Viscosity
  /// </summary>
    [UnitMeasurement(("Oil_Viscosity"))]
    [Description("Viscosity")]
      [Validator(Required=true,GreaterThan=0)]
  public double Viscosity
  {
    get   
    {
              
       return Impl.Viscosity;  
    }
    set   
    {
       Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
       Impl.Viscosity = value;
    }
  }
   #endregion
  
#endregion
   
    
#region Reflection Code
  /// <summary>
  /// Add throws on a duplicate key, so each name can be registered only once here.
  /// </summary>
  protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
  {
    dict.Add("Temperature", (me) => (me as ViscosityPoint).Temperature);
    dict.Add("Viscosity", (me) => (me as ViscosityPoint).Viscosity);
    dict.Add("BlackOilFluid", (me) => (me as ViscosityPoint).BlackOilFluid);
    // GUID is added only when absent, which lets an earlier registration for that key stand; it
    // reads DurableId.
    if (!dict.ContainsKey("GUID"))
    {
      dict.Add("GUID", (me) => (me as ViscosityPoint).DurableId);
    }
    base.GetAttributeValue(dict);
  }
  
 protected override void OnUncache()
    {
      base.OnUncache();
    }
  
  protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
    {
      // Indexer assignment replaces existing entries instead of throwing. The unboxing cast needs
      // a boxed double, so a boxed int throws InvalidCastException.
      dict["Temperature"] = (me, value) => (me as ViscosityPoint).Temperature = (double) value;
      dict["Viscosity"] = (me, value) => (me as ViscosityPoint).Viscosity = (double) value;
      dict["BlackOilFluid"] = (me, value) => (me as ViscosityPoint).BlackOilFluid = (BlackOilFluid) value;
      base.SetAttributeValue(dict);
    }
#endregion
  
#region equalities
  
  public override bool Equals(object o)
  {
    var o2 = o as ViscosityPoint;
    // A non-null object of another type is unequal. A null argument falls through to the operator,
    // with o2 also null.
    if (o!=null && ReferenceEquals(o2, null))
      return false;
    return ((this as ViscosityPoint) == o2);
  }
  public override int GetHashCode()
  {
    // Hashes on DurableId instead of on property values.
    return this.DurableId.GetHashCode();
  }
  public static bool operator==(ViscosityPoint viscosityPoint1, ViscosityPoint viscosityPoint2)
  {
return ViscosityPoint.OperatorEqualEqualHelper(viscosityPoint1, viscosityPoint2);
  }
  public static bool operator!=(ViscosityPoint viscosityPoint1, ViscosityPoint viscosityPoint2)
  {
// Defined through == so the two operators always stay opposite.
return !(viscosityPoint1 == viscosityPoint2);
  }
#endregion
  
  #region Nested create argument class

  [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
  public class ViscosityPointCreateArgs:ICreateArgs
  {
     
     private string m_Name;
    /// <summary>
    /// Sets the name for newly created instance.
    /// </summary>
    public string name
    {get
      {
        return this.m_Name;
      }
      set
      {
        this.m_Name = (string) value;
      }
    }

  }
  #endregion
}
}
