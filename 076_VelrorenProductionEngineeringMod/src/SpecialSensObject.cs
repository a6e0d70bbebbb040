/// <summary>
/// Provides facade class for SpecialSensObject.
/// </summary>
namespace Velroren.Production.Engineering.Model.StandardDomain
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

  /// <summary>
  /// SpecialSensObject class is used for serialization of the sensitivities in the nodes
  /// </summary>
  [Serializable]
  [Description("")]
  [ExcludeFromCodeCoverage]
  public class SpecialSensObject : NamedItem, ISpecialSensObject
  {
    #region constructor/destructor

    /// <summary>
    /// Initializes a new instance of the <see cref="SpecialSensObject"/> class.
    /// It is an internal constructor. Please do not call directly.
    /// </summary>
    /// <param name="domainObjectImpl">The IDomainObject instance.</param>
    internal SpecialSensObject(IDomainObjectImpl domainObjectImpl)
      : base((IFacadeAccessor)null, domainObjectImpl)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SpecialSensObject" /> class.
    /// It is an internal constructor. Please do not call directly.
    /// </summary>
    /// <param name="accessor">An IFacadeAccessor instance.</param>
    /// <param name="domainObjectImpl">An implementation instance.</param>
    internal SpecialSensObject(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
      : base(accessor, domainObjectImpl)
    {
    }

    #endregion constructor/destructor

    #region public properties
    /// <summary>
    /// Gets the impl object of the SpecialSensObject
    /// </summary>
    private IImplSpecialSensObject Impl
    {
      get
      {
        return (IImplSpecialSensObject)this.Implementation;
      }
    }

    #region static properties
    /// <summary>
    /// Gets an object's interface type
    /// </summary>
    public static Type InterfaceType
    {
      get
      {
        return typeof(IImplSpecialSensObject);
      }
    }
    #endregion static properties

    #region instance properties
    /// <summary>
    /// Gets or sets the Fluid object related to this SpecialSensObject object
    /// </summary>
    [Description("")]
    public Fluid Fluid
    {
      get
      {
        return this.FacadeAccessor.Host.Admin.ToFacade<Fluid>((IDomainObjectImpl)this.Impl.Fluid);
      }

      set
      {
        Util.WriteAccess(this);
        this.Impl.Fluid = (IImplFluid)this.FacadeAccessor.Host.Admin.ToImpl(value);
      }
    }

    /// <summary>
    /// Gets or sets the GasFlowRate property on the SpecialSensObject object
    /// </summary>
    [UnitMeasurement("Gas_Flowrate")]
    [Description("Gas flowrate")]
    [Sensitivity("gas", "rate")]
    [SensitivityResourceKey("SV_Gas_flowrate")]
    public double GasFlowRate
    {
      get
      {
        return this.Impl.GasFlowRate;
      }

      set
      {
        Util.WriteAccess(this);
        this.Impl.GasFlowRate = value;        
      }
    }

    /// <summary>
    /// Gets or sets the GasSpecificGravity property on the SpecialSensObject object
    /// </summary>
    [UnitMeasurement("Gas_Gravity")]
    [Description("Gas Specific Gravity")]
    [Sensitivity("sggas", "gaslift")]
    [SensitivityResourceKey("SV_Injection_gas_sg")]
    public double GasSpecificGravity
    {
      get
      {
        return this.Impl.GasSpecificGravity;
      }

      set
      {
        Util.WriteAccess(this);
        this.Impl.GasSpecificGravity = value;        
      }
    }

    /// <summary>
    /// Gets or sets the InletPressure property on the SpecialSensObject object
    /// </summary>
    [UnitMeasurement("Pressure")]
    [Description("Inlet Pressure")]
    [Sensitivity("pressure", "inlet")]
    [SensitivityResourceKey("SV_Inlet_Pressure")]
    public double InletPressure
    {
      get
      {
        return this.Impl.InletPressure;
      }

      set
      {
        Util.WriteAccess(this);
        this.Impl.InletPressure = value;        
      }
    }

    /// <summary>
    /// Gets or sets the LiquidFlowRate property on the SpecialSensObject object
    /// </summary>
    [UnitMeasurement("Liquid_Flowrate")]
    [Description("Liquid flowrate")]
    [Sensitivity("liquid", "rate")]
    [SensitivityResourceKey("SV_Liquid_flowrate")]
    public double LiquidFlowRate
    {
      get
      {
        return this.Impl.LiquidFlowRate;
      }

      set
      {
        Util.WriteAccess(this);
        this.Impl.LiquidFlowRate = value;        
      }
    }

    /// <summary>
    /// Gets or sets the MassFlowRate property on the SpecialSensObject object
    /// </summary>
    [UnitMeasurement("Mass_Flowrate")]
    [Description("Mass flowrate")]
    [Sensitivity("mass", "rate")]
    [SensitivityResourceKey("SV_Mass_flowrate")]
    public double MassFlowRate
    {
      get
      {
        return this.Impl.MassFlowRate;
      }

      set
      {
        Util.WriteAccess(this);
        this.Impl.MassFlowRate = value;        
      }
    }

    /// <summary>
    /// Gets or sets the MaximumInjectionRate property on the SpecialSensObject object
    /// </summary>
    [UnitMeasurement("Gas_Flowrate")]
    [Description("Maximum injection rate")]
    [Sensitivity("maxflowrate", "gaslift")]
    [SensitivityResourceKey("SV_Maximum_Injection_Rate")]
    public double MaximumInjectionRate
    {
      get
      {
        return this.Impl.MaximumInjectionRate;
      }

      set
      {
        Util.WriteAccess(this);
        this.Impl.MaximumInjectionRate = value;        
      }
    }

    /// <summary>
    /// Gets or sets the MinimumInjectionRate property on the SpecialSensObject object
    /// </summary>
    [UnitMeasurement("Gas_Flowrate")]
    [Description("Minimum injection rate")]
    [Sensitivity("minflowrate", "gaslift")]
    [SensitivityResourceKey("SV_Minimum_Injection_Rate")]
    public double MinimumInjectionRate
    {
      get
      {
        return this.Impl.MinimumInjectionRate;
      }

      set
      {
        Util.WriteAccess(this);
        this.Impl.MinimumInjectionRate = value;        
      }
    }

    /// <summary>
    /// Gets or sets the MinValveInjectionDP property on the SpecialSensObject object
    /// </summary>
    [UnitMeasurement("Differential_Pressure")]
    [Description("Minimum valve injection DP")]
    [Sensitivity("DP", "gaslift")]
    [SensitivityResourceKey("SV_Surface_gas_injection_MinValveInjectionDP")]
    public double MinValveInjectionDP
    {
      get
      {
        return this.Impl.MinValveInjectionDP;
      }

      set
      {
        Util.WriteAccess(this);
        this.Impl.MinValveInjectionDP = value;        
      }
    }

    /// <summary>
    /// Gets or sets the OutletPressure property on the SpecialSensObject object
    /// </summary>
    [UnitMeasurement("Pressure")]
    [Description("Outlet Pressure")]
    [Sensitivity("pout", "itern")]
    [SensitivityResourceKey("SV_Outlet_Pressure")]
    public double OutletPressure
    {
      get
      {
        return this.Impl.OutletPressure;
      }

      set
      {
        Util.WriteAccess(this);
        this.Impl.OutletPressure = value;        
      }
    }

    /// <summary>
    /// Gets or sets the SensitivityType property on the SpecialSensObject object
    /// </summary>
    [Description("Sensitivity Type")]
    public SpecialSensObjectType SensitivityType
    {
      get
      {
        return this.Impl.SensitivityType;
      }

      set
      {
        Util.WriteAccess(this);
        this.Impl.SensitivityType = value;        
      }
    }

    /// <summary>
    /// Gets or sets the SurfaceGasPressure property on the SpecialSensObject object
    /// </summary>
    [UnitMeasurement("Pressure")]
    [Description("Surface injection pressure")]
    [Sensitivity("chp", "gaslift")]
    [SensitivityResourceKey("SV_Surface_gas_injection_pressure")]
    public double SurfaceGasPressure
    {
      get
      {
        return this.Impl.SurfaceGasPressure;
      }

      set
      {
        Util.WriteAccess(this);
        this.Impl.SurfaceGasPressure = value;        
      }
    }

    /// <summary>
    /// Gets or sets the SurfaceGasTemperature property on the SpecialSensObject object
    /// </summary>
    [UnitMeasurement("Temperature")]
    [Description("Surface injection temperature")]
    [Sensitivity("temperature", "gaslift")]
    [SensitivityResourceKey("SV_Surface_gas_injection_temperature")]
    public double SurfaceGasTemperature
    {
      get
      {
        return this.Impl.SurfaceGasTemperature;
      }

      set
      {
        Util.WriteAccess(this);
        this.Impl.SurfaceGasTemperature = value;        
      }
    }

    /// <summary>
    /// Gets or sets the SystemVarType property on the SpecialSensObject object
    /// </summary>
    [Description("System Variable Type")]
    public VariableType SystemVarType
    {
      get
      {
        return this.Impl.SystemVarType;
      }

      set
      {
        Util.WriteAccess(this);
        this.Impl.SystemVarType = value;        
      }
    }

    /// <summary>
    /// Gets or sets the TargetInjectionRate property on the SpecialSensObject object
    /// </summary>
    [UnitMeasurement("Gas_Flowrate")]
    [Description("Target injection rate")]
    [Sensitivity("flowrate", "gaslift")]
    [SensitivityResourceKey("SV_Surface_gas_injection_SurfaceInjectionRate")]
    public double TargetInjectionRate
    {
      get
      {
        return this.Impl.TargetInjectionRate;
      }

      set
      {
        Util.WriteAccess(this);
        this.Impl.TargetInjectionRate = value;        
      }
    }

    /// <summary>
    /// Gets the NullObject of this given domain object.
    /// </summary>
    public new virtual SpecialSensObject NullObject
    {
      get
      {
        return this.FacadeAccessor.Host.Admin.ToFacade<SpecialSensObject>((IDomainObjectImpl)null);
      }
    }

    #endregion instance properties
    #endregion public properties

    #region operator
    /// <summary>
    /// != operator which wraps the protected Equals function.
    /// </summary>
    /// <param name="specialSensObject1">SpecialSensObject object</param>
    /// <param name="specialSensObject2">SpecialSensObject object</param>
    /// <returns>returns true if objects are not equal else false</returns>
    public static bool operator !=(SpecialSensObject specialSensObject1, SpecialSensObject specialSensObject2)
    {
      return !(specialSensObject1 == specialSensObject2);
    }

    /// <summary>
    /// == operator which wraps the protected Equals function.
    /// </summary>
    /// <param name="specialSensObject1">SpecialSensObject object</param>
    /// <param name="specialSensObject2">SpecialSensObject object</param>
    /// <returns>returns true if objects are equal else false</returns>
    public static bool operator ==(SpecialSensObject specialSensObject1, SpecialSensObject specialSensObject2)
    {
      return OdtDomainObjectBase.OperatorEqualEqualHelper(specialSensObject1, specialSensObject2);
    }
    #endregion operator

    #region protected methods

    /// <summary>
    /// Declares attributes which maps the value of domain object to Attribute Value.
    /// It is called jointly with GetAttributeValue
    /// </summary>
    /// <param name="dict">AttributeValue is mapped to Attribute name in the dictionary.
    /// It is used in intellisense for dynamic attributes.</param>
    protected override void GetAttributeValue(IDictionary<string, Getter> dict)
    {
      dict.Add("SensitivityType", delegate(object me)
          {
            return (object)(me as SpecialSensObject).SensitivityType;
          });
      dict.Add("SystemVarType", delegate(object me)
          {
            return (object)(me as SpecialSensObject).SystemVarType;
          });
      dict.Add("InletPressure", delegate(object me)
          {
            return (object)(me as SpecialSensObject).InletPressure;
          });
      dict.Add("OutletPressure", delegate(object me)
          {
            return (object)(me as SpecialSensObject).OutletPressure;
          });
      dict.Add("GasFlowRate", delegate(object me)
          {
            return (object)(me as SpecialSensObject).GasFlowRate;
          });
      dict.Add("LiquidFlowRate", delegate(object me)
          {
            return (object)(me as SpecialSensObject).LiquidFlowRate;
          });
      dict.Add("MassFlowRate", delegate(object me)
          {
            return (object)(me as SpecialSensObject).MassFlowRate;
          });
      dict.Add("SurfaceGasTemperature", delegate(object me)
          {
            return (object)(me as SpecialSensObject).SurfaceGasTemperature;
          });
      dict.Add("SurfaceGasPressure", delegate(object me)
          {
            return (object)(me as SpecialSensObject).SurfaceGasPressure;
          });
      dict.Add("TargetInjectionRate", delegate(object me)
          {
            return (object)(me as SpecialSensObject).TargetInjectionRate;
          });
      dict.Add("MinValveInjectionDP", delegate(object me)
          {
            return (object)(me as SpecialSensObject).MinValveInjectionDP;
          });
      dict.Add("GasSpecificGravity", delegate(object me)
          {
            return (object)(me as SpecialSensObject).GasSpecificGravity;
          });
      dict.Add("MinimumInjectionRate", delegate(object me)
          {
            return (object)(me as SpecialSensObject).MinimumInjectionRate;
          });
      dict.Add("MaximumInjectionRate", delegate(object me)
          {
            return (object)(me as SpecialSensObject).MaximumInjectionRate;
          });
      dict.Add("Fluid", delegate(object me)
          {
            return (object)(me as SpecialSensObject).Fluid;
          });

      if (!dict.ContainsKey("DurableId"))
      {
        dict.Add("DurableId", delegate(object me)
          {
            return (object)(me as SpecialSensObject).DurableId;
          });
      }

      base.GetAttributeValue(dict);
    }

    /// <summary>
    /// This function is called when the domain object is Uncached
    /// </summary>
    protected override void OnUncache()
    {
      base.OnUncache();      
    }

    /// <summary>
    /// Declare attributes which maps Attribute names string to a Setter.
    /// It is called jointly with GetAttributeValue
    /// </summary>
    /// <param name="dict">it is a dictionary of Attribute Name<->Setter pair.
    /// It is used for temporary Data Object.</param>
    protected override void SetAttributeValue(IDictionary<string, Setter> dict)
    {
      dict["SensitivityType"] = delegate(object me, object value)
          {
            (me as SpecialSensObject).SensitivityType = (SpecialSensObjectType)value;
            return;
          };
      dict["SystemVarType"] = delegate(object me, object value)
          {
            (me as SpecialSensObject).SystemVarType = (VariableType)value;
            return;
          };
      dict["InletPressure"] = delegate(object me, object value)
          {
            (me as SpecialSensObject).InletPressure = (double)value;
            return;
          };
      dict["OutletPressure"] = delegate(object me, object value)
          {
            (me as SpecialSensObject).OutletPressure = (double)value;
            return;
          };
      dict["GasFlowRate"] = delegate(object me, object value)
          {
            (me as SpecialSensObject).GasFlowRate = (double)value;
            return;
          };
      dict["LiquidFlowRate"] = delegate(object me, object value)
          {
            (me as SpecialSensObject).LiquidFlowRate = (double)value;
            return;
          };
      dict["MassFlowRate"] = delegate(object me, object value)
          {
            (me as SpecialSensObject).MassFlowRate = (double)value;
            return;
          };
      dict["SurfaceGasTemperature"] = delegate(object me, object value)
          {
            (me as SpecialSensObject).SurfaceGasTemperature = (double)value;
            return;
          };
      dict["SurfaceGasPressure"] = delegate(object me, object value)
          {
            (me as SpecialSensObject).SurfaceGasPressure = (double)value;
            return;
          };
      dict["TargetInjectionRate"] = delegate(object me, object value)
          {
            (me as SpecialSensObject).TargetInjectionRate = (double)value;
            return;
          };
      dict["MinValveInjectionDP"] = delegate(object me, object value)
          {
            (me as SpecialSensObject).MinValveInjectionDP = (double)value;
            return;
          };
      dict["GasSpecificGravity"] = delegate(object me, object value)
          {
            (me as SpecialSensObject).GasSpecificGravity = (double)value;
            return;
          };
      dict["MinimumInjectionRate"] = delegate(object me, object value)
          {
            (me as SpecialSensObject).MinimumInjectionRate = (double)value;
            return;
          };
      dict["MaximumInjectionRate"] = delegate(object me, object value)
          {
            (me as SpecialSensObject).MaximumInjectionRate = (double)value;
            return;
          };
      dict["Fluid"] = delegate(object me, object value)
          {
            (me as SpecialSensObject).Fluid = (Fluid)value;
            return;
          };

      base.SetAttributeValue(dict);
    }
    #endregion protected methods

    #region public methods

    /// <summary>
    /// determines if the object is equal to another object or not.
    /// </summary>
    /// <param name="o">Object to be compared.</param>
    /// <returns>True if the objects are equal. False if the
    /// objects are not equal.</returns>
    public override bool Equals(object o)
    {
      SpecialSensObject other = o as SpecialSensObject;

      if (o != null && (object)other == null)
      {
        return false;
      }

      return this == other;
    }

    /// <summary>
    /// returns the hash code for this object
    /// </summary>
    /// <returns>The hash code.</returns>
    public override int GetHashCode()
    {
      return ((object)this.DurableId).GetHashCode();
    }

    #endregion public methods

    #region SpecialSensObject CreateArgs class

    /// <summary>
    /// Arguments used to create a SpecialSensObject.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SpecialSensObjectCreateArgs : ICreateArgs
    {
      #region properties
      /// <summary>
      /// Backing field for name
      /// </summary>
      private string m_Name;

      /// <summary>
      /// Gets or sets Name
      /// </summary>
      public string name
      {
        get
        {
          return this.m_Name;
        }
      
        set
        {
          this.m_Name = value;
        }
      }
      #endregion properties
    }
    #endregion SpecialSensObject CreateArgs class
  }
}
