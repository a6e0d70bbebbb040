/*
 * Exposes a measured data point as a facade over an implementation object. The depth, pressure,
 * temperature and liquid holdup properties read and write straight through to the
 * IImplMeasuredDataPoint behind it. The two calibration-operation links are translated between
 * facade and implementation objects through the host's admin. Every setter calls the write-access
 * utility before it changes the implementation. Name-keyed getter and setter tables let generic
 * code reach the same properties by attribute name. Equality goes through the shared domain-object
 * helper, and hashing uses the durable id.
 */
using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
#pragma warning disable 0109

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  using JetBrains.Annotations;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

  [System.Serializable]
  [System.ComponentModel.Description(@"")]
  [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
  public class MeasuredDataPoint : ModelItem, IMeasuredDataPoint
  {
    internal MeasuredDataPoint(IDomainObjectImpl domainObjectImpl) : base((IFacadeAccessor)null, domainObjectImpl)
    {
      ;
    }

    internal MeasuredDataPoint(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
    {
      ;
    }

    /// <summary>
    /// Every property goes through this cast of Implementation; if Implementation is not an
    /// IImplMeasuredDataPoint, the cast throws InvalidCastException on first use, while null passes
    /// through.
    /// </summary>
    private IImplMeasuredDataPoint pnu1
    {
      get
      {
        return (IImplMeasuredDataPoint)Implementation;
      }
    }

    /// <summary>
    /// Hides the base member with new and names the implementation interface, not
    /// IMeasuredDataPoint, so callers get the type this facade wraps.
    /// </summary>
    public new static System.Type InterfaceType
    {
      get{ return typeof(IImplMeasuredDataPoint);}
    }

    [System.ComponentModel.Description(@"")]
    public @ModelCalibrationOperation FlowlineModelCalibrationOperation
    {
      get
      {
        // The stored implementation link is wrapped into its facade on each read, so this property
        // hands out facades rather than the IImpl object.
        return FacadeAccessor.Host.Admin.ToFacade<@ModelCalibrationOperation>(pnu1.FlowlineModelCalibrationOperation);
      }
      set
      {
        // Runs before the implementation is touched, even when the new value equals the old one.
        DataObjectManagement.Util.WriteAccess(this);
        // ToImpl unwraps the facade; the explicit cast throws InvalidCastException if the result
        // is not an IImplModelCalibrationOperation, while a null result passes through.
        pnu1.FlowlineModelCalibrationOperation = (IImplModelCalibrationOperation) FacadeAccessor.Host.Admin.ToImpl(value);
      }
    }

    /// <summary>
    /// The unit attribute tags the value as a percentage; the getter and setter do no conversion
    /// themselves.
    /// </summary>
    [UnitMeasurementAttribute("Percent")]
    [System.ComponentModel.Description(@"")]
    public double LiquidHoldup
    {
      get
      {
        return pnu1.LiquidHoldup;
      }
      set
      {
        DataObjectManagement.Util.WriteAccess(this);
        pnu1.LiquidHoldup = value;
      }
    }

    [UnitMeasurementAttribute("Measured_Depth")]
    [System.ComponentModel.Description(@"")]
    public double MeasuredDepth
    {
      get
      {
        return pnu1.MeasuredDepth;
      }
      set
      {
        DataObjectManagement.Util.WriteAccess(this);
        pnu1.MeasuredDepth = value;
      }
    }

    public virtual @MeasuredDataPoint NullObject
    {
      get
      {
        // Asks the admin to wrap a null implementation, so the result is whatever facade the admin
        // returns for null rather than a plain C# null.
        return FacadeAccessor.Host.Admin.ToFacade<MeasuredDataPoint>(null);
      }
    }

    [UnitMeasurementAttribute("Pressure")]
    [System.ComponentModel.Description(@"")]
    public double Pressure
    {
      get
      {
        return pnu1.Pressure;
      }
      set
      {
        DataObjectManagement.Util.WriteAccess(this);
        pnu1.Pressure = value;
      }
    }

    [UnitMeasurementAttribute("Temperature")]
    [System.ComponentModel.Description(@"")]
    public double Temperature
    {
      get
      {
        return pnu1.Temperature;
      }
      set
      {
        DataObjectManagement.Util.WriteAccess(this);
        pnu1.Temperature = value;
      }
    }

    [System.ComponentModel.Description(@"")]
    public @ModelCalibrationOperation WellModelCalibrationOperation
    {
      get
      {
        return FacadeAccessor.Host.Admin.ToFacade<@ModelCalibrationOperation>(pnu1.WellModelCalibrationOperation);
      }
      set
      {
        DataObjectManagement.Util.WriteAccess(this);
        pnu1.WellModelCalibrationOperation = (IImplModelCalibrationOperation) FacadeAccessor.Host.Admin.ToImpl(value);
      }
    }

    public static bool operator != (MeasuredDataPoint measuredDataPoint1, MeasuredDataPoint measuredDataPoint2)
    {
      // Defined by negating == so the two operators always agree.
      return !(measuredDataPoint1 == measuredDataPoint2);
    }

    public static bool operator == (MeasuredDataPoint measuredDataPoint1, MeasuredDataPoint measuredDataPoint2)
    {
      // The shared helper decides equality for both operands, including null ones, so this is not
      // a plain reference comparison.
      return OdtDomainObjectBase.OperatorEqualEqualHelper<MeasuredDataPoint>(measuredDataPoint1, measuredDataPoint2);
    }

    protected override void GetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Getter> dict)
    {
      // Add throws if a key is already present, so these six names must not be registered before
      // this override runs; base entries are added only afterwards.
      dict.Add(StringResolver.Resolve("#MeasuredDepth", 21644), (me) => (me as MeasuredDataPoint).MeasuredDepth);
      dict.Add(StringResolver.Resolve("#Pressure", 6124), (me) => (me as MeasuredDataPoint).Pressure);
      dict.Add(StringResolver.Resolve("ǹǈǀǝǈǟǌǙǘǟǈ", 429), (me) => (me as MeasuredDataPoint).Temperature);
      dict.Add(StringResolver.Resolve("#LiquidHoldup", 9381), (me) => (me as MeasuredDataPoint).LiquidHoldup);
      dict.Add(StringResolver.Resolve("#WellModelCalibrationOperation", 6820), (me) => (me as MeasuredDataPoint).WellModelCalibrationOperation);
      dict.Add(StringResolver.Resolve("#FlowlineModelCalibrationOperation", 36947), (me) => (me as MeasuredDataPoint).FlowlineModelCalibrationOperation);
      // The durable id getter is added only when absent, so an entry placed earlier is kept rather
      // than replaced.
      if (!dict.ContainsKey(StringResolver.Resolve("#DurableId", 63954)))
        dict.Add(StringResolver.Resolve("#DurableId", 63954), (me) => ((OdtDomainObjectBase)(me as MeasuredDataPoint)).DurableId); 
      base.GetAttributeValue(dict);
    }

    protected override void OnUncache()
    {
      base.OnUncache();
    }

    protected override void SetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Setter> dict)
    {
      // The indexer replaces existing entries instead of throwing; the (double) cast unboxes, so
      // the value must be a boxed double, and a boxed int or float throws InvalidCastException.
      dict[StringResolver.Resolve("#MeasuredDepth", 21644)] = (me, value) => { (me as MeasuredDataPoint).MeasuredDepth = (double) value;   return; };
      dict[StringResolver.Resolve("#Pressure", 6124)] = (me, value) => { (me as MeasuredDataPoint).Pressure = (double) value;   return; };
      dict[StringResolver.Resolve("ǹǈǀǝǈǟǌǙǘǟǈ", 429)] = (me, value) => { (me as MeasuredDataPoint).Temperature = (double) value;   return; };
      dict[StringResolver.Resolve("#LiquidHoldup", 9381)] = (me, value) => { (me as MeasuredDataPoint).LiquidHoldup = (double) value;   return; };
      // A null value casts to a null ModelCalibrationOperation, which the setter then hands to
      // ToImpl.
      dict[StringResolver.Resolve("#WellModelCalibrationOperation", 6820)] = (me, value) => { (me as MeasuredDataPoint).WellModelCalibrationOperation = (ModelCalibrationOperation) value;   return; };
      dict[StringResolver.Resolve("#FlowlineModelCalibrationOperation", 36947)] = (me, value) => { (me as MeasuredDataPoint).FlowlineModelCalibrationOperation = (ModelCalibrationOperation) value;   return; };
      // Base runs after these assignments, so if it assigns one of the same keys, its entry is the
      // one kept.
      base.SetAttributeValue(dict);
    }

    public override bool Equals(object o)
    {
      var another = o as MeasuredDataPoint;
      // A non-null object of another type is unequal; a null argument reaches the == helper as
      // another, so null handling is left to it.
      if (o != null && (object)another == null)
        return false;
      return this == another;
    }

    public override int GetHashCode()
    {
      // The hash depends only on DurableId, so two facades with the same id hash alike.
      return DurableId.GetHashCode();
    }

    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
    public class @MeasuredDataPointCreateArgs : ICreateArgs
    {
      private string m_Name;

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
    }
  }
}
#pragma warning restore 0109
