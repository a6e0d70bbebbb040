/*
 * Presents a stored fluid binary coefficient through a facade: one dimensionless number plus links
 * to two fluid components and a model. Each property reads and writes through the cast
 * `_implementation`, and relation values are converted between facade and implementation objects
 * by `FacadeAccessor.Host.Admin`. Every setter calls `Util.WriteAccess` before it changes
 * anything. Getter and setter tables keyed by attribute name let callers reach the same four
 * properties by string. Equality goes to a shared helper, and hashing uses `DurableId`.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Windows.Markup;
using System.ComponentModel.Design;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  [Serializable]
  [Description("")]
  [ExcludeFromCodeCoverage]
  public class FluidBinaryCoefficient : ModelItem, IFluidBinaryCoefficient
  {
    internal FluidBinaryCoefficient(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }
    internal FluidBinaryCoefficient(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }
    /// <summary>
    /// The base `Implementation` is cast on every access. An implementation of another type
    /// therefore throws `InvalidCastException` on the first property access, not at construction.
    /// </summary>
    private IImplFluidBinaryCoefficient _implementation
    {
      get
      {
        return ((IImplFluidBinaryCoefficient)Implementation);
      }
    }
    /// <summary>
    /// Returns the implementation interface, not this facade class or `IFluidBinaryCoefficient`.
    /// </summary>
    public static Type InterfaceType
    {
      get
      {
        return typeof(IImplFluidBinaryCoefficient);
      }
    }
#region Attribute Coefficient
   [UnitMeasurement("Dimensionless")]
   [Description("")]
   public double Coefficient
    {
      get
      {
        return _implementation.Coefficient;
      }
      // `WriteAccess` runs before the assignment, so if it throws, the stored coefficient is left
      // unchanged.
      set
      {
        Util.WriteAccess(this);
        _implementation.Coefficient = value;
      }
    }
#endregion
#region Relation Component1
   [Description("")]
   public FluidComponent Component1
    {
      get
      {
        return FacadeAccessor.Host.Admin.ToFacade<FluidComponent>(_implementation.Component1);
      }
      // The facade is turned into its implementation and cast to `IImplFluidComponent`. If
      // `ToImpl` returns another type, the cast throws after `WriteAccess` has already run.
      set
      {
        Util.WriteAccess(this);
        _implementation.Component1 = (IImplFluidComponent)FacadeAccessor.Host.Admin.ToImpl(value);
      }
    }
#endregion
#region Relation Component2
   [Description("")]
   public FluidComponent Component2
    {
      get
      {
        return FacadeAccessor.Host.Admin.ToFacade<FluidComponent>(_implementation.Component2);
      }
      set
      {
        Util.WriteAccess(this);
        _implementation.Component2 = (IImplFluidComponent)FacadeAccessor.Host.Admin.ToImpl(value);
      }
    }
#endregion
#region Relation Model
   [Description("")]
   public Model Model
    {
      get
      {
        return FacadeAccessor.Host.Admin.ToFacade<Model>(_implementation.Model);
      }
      set
      {
        Util.WriteAccess(this);
        _implementation.Model = (IImplModel)FacadeAccessor.Host.Admin.ToImpl(value);
      }
    }
#endregion
    /// <summary>
    /// Asks the host for the facade that matches a null implementation.
    /// </summary>
    public virtual FluidBinaryCoefficient NullObject
    {
      get
      {
        return FacadeAccessor.Host.Admin.ToFacade<FluidBinaryCoefficient>((IDomainObjectImpl)null);
      }
    }
    public static bool operator !=(FluidBinaryCoefficient fluidBinaryCoefficient1, FluidBinaryCoefficient fluidBinaryCoefficient2)
    {
      return !(fluidBinaryCoefficient1 == fluidBinaryCoefficient2);
    }
    /// <summary>
    /// `!=` is defined as the negation of this operator, so the two always agree, whatever the
    /// helper decides.
    /// </summary>
    public static bool operator ==(FluidBinaryCoefficient fluidBinaryCoefficient1, FluidBinaryCoefficient fluidBinaryCoefficient2)
    {
      return OperatorEqualEqualHelper<FluidBinaryCoefficient>(fluidBinaryCoefficient1, fluidBinaryCoefficient2);
    }
    protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
    {
      // `Add` throws if a key already exists, so these four names must not be in the dictionary
      // yet. `DurableId` alone is checked first and kept if present. The entries are added before
      // the base call, so the base sees them.
      dict.Add("Coefficient", me => { return ((FluidBinaryCoefficient)me).Coefficient; });
      dict.Add("Model", me => { return ((FluidBinaryCoefficient)me).Model; });
      dict.Add("Component1", me => { return ((FluidBinaryCoefficient)me).Component1; });
      dict.Add("Component2", me => { return ((FluidBinaryCoefficient)me).Component2; });
      if (!dict.ContainsKey("DurableId")) { dict.Add("DurableId", me => { return ((OdtDomainObjectBase)me).DurableId; }); }
      base.GetAttributeValue(dict);
    }
    protected override void OnUncache()
    {
      base.OnUncache();
    }
    protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
    {
      // The indexer replaces any existing entry instead of throwing. The casts unbox exactly: a
      // boxed int 1 passed for `Coefficient` throws `InvalidCastException` rather than becoming
      // 1.0.
      dict["Coefficient"] = (me, value) => { ((FluidBinaryCoefficient)me).Coefficient = (double)value; };
      dict["Model"] = (me, value) => { ((FluidBinaryCoefficient)me).Model = (Model)value; };
      dict["Component1"] = (me, value) => { ((FluidBinaryCoefficient)me).Component1 = (FluidComponent)value; };
      dict["Component2"] = (me, value) => { ((FluidBinaryCoefficient)me).Component2 = (FluidComponent)value; };
      base.SetAttributeValue(dict);
    }
    public override bool Equals(object o)
    {
      // A non-null object of another type gives false at once. A null `o` falls through to `==`
      // with null, leaving the answer to the shared helper.
      FluidBinaryCoefficient fluidBinaryCoefficient = o as FluidBinaryCoefficient;
      if (o != null && (object)fluidBinaryCoefficient == null)
      {
        return false;
      }
      return this == fluidBinaryCoefficient;
    }
    public override int GetHashCode()
    {
      // Hashes only `DurableId`, so instances that compare equal must share a `DurableId` for
      // hashed collections to match them.
      return DurableId.GetHashCode();
    }
    [ExcludeFromCodeCoverage]
    public class FluidBinaryCoefficientCreateArgs : ICreateArgs
    {
      public string name { get; set; }
    }
  }
}
