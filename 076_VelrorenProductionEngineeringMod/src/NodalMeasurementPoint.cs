/*
 * Wraps a measurement-point implementation cast to IImplNodalMeasurementPoint and adds no
 * properties of its own. Attribute access registers only a durableId getter, and only when that
 * key is missing, and leaves everything else to the base. Equality and hashing work as in the
 * other domain facades, through OperatorEqualEqualHelper and DurableId.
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

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  [Serializable()]
  [Description("")]
  [ExcludeFromCodeCoverage]
  public class NodalMeasurementPoint : MeasurementPoint , IHasSurfaceLocation, INodalMeasurementPoint
  {

    internal NodalMeasurementPoint(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
      : base (accessor, domainObjectImpl)
    {
    }

    /// <summary>
    /// Passes a null accessor to the base, unlike the two-argument constructor.
    /// </summary>
    internal NodalMeasurementPoint(IDomainObjectImpl domainObjectImpl)
      : base (null, domainObjectImpl)
    {
    }

    IImplNodalMeasurementPoint TypedImplementation
    {
      get
      {
        // A plain cast, so it throws InvalidCastException if the implementation is of another
        // type.
        return (IImplNodalMeasurementPoint) Implementation;
      }
    }

    [ExcludeFromCodeCoverage]
    public class NodalMeasurementPointCreateArgs : ICreateArgs
    {
      string m_Name;
      public string name { get { return m_Name; } set { m_Name = value; } }
      }

    public static Type InterfaceType
    {
      get
      {
        return typeof (IImplNodalMeasurementPoint);
      }
    }

    public virtual NodalMeasurementPoint NullObject
    {
      get
      {
        // Asks the host's admin to build a facade of this type over a null implementation.
        return FacadeAccessor.Host.Admin.ToFacade <NodalMeasurementPoint> (null);
      }
    }

    protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
    {
      // The guard keeps Add from throwing when durableId is already present; the base adds its own
      // entries afterward.
      if (!dict.ContainsKey("durableId")) { dict.Add("durableId", me => (me as OdtDomainObjectBase).DurableId); }
      base.GetAttributeValue(dict);
    }

    protected override void OnUncache()
    {
      base.OnUncache();
    }

    protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
    {
      // Adds no setters here, so every writable key comes from the base.
      base.SetAttributeValue(dict);
    }

    public override bool Equals(object o)
    {
      var other = o as NodalMeasurementPoint;
      // A non-null argument of another type gives false. Otherwise the result comes from ==,
      // including the null case.
      return ((o != null) & ((object) other == null)) ? false : this == other;
    }

    public override int GetHashCode()
    {
      // The hash comes only from DurableId.
      return DurableId.GetHashCode();
    }

    public static bool operator != (NodalMeasurementPoint nodalMeasurementPoint1, NodalMeasurementPoint nodalMeasurementPoint2)
    {
      return !(nodalMeasurementPoint1 == nodalMeasurementPoint2);
    }

    public static bool operator == (NodalMeasurementPoint nodalMeasurementPoint1, NodalMeasurementPoint nodalMeasurementPoint2)
    {
      return OperatorEqualEqualHelper(nodalMeasurementPoint1, nodalMeasurementPoint2);
    }
  }

}
