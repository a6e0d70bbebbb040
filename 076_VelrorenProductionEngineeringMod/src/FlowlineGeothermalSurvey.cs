/*
 * Wraps an implementation object as a facade for a geothermal survey linked to a flowline,
 * converting linked objects between facade and implementation forms through the host admin.
 * Setting Flowline calls WriteAccess on this object before changing the implementation. Getter and
 * setter delegates keyed by attribute name let callers read or write Flowline without knowing the
 * concrete type. Equality goes to a shared helper and hashing uses DurableId.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  [Serializable]
  [ExcludeFromCodeCoverage]
  [System.ComponentModel.Description("")]
  public class FlowlineGeothermalSurvey : GeothermalSurvey, Velroren.Production.Engineering.Model.StandardDomain.IFlowlineGeothermalSurvey
  {
    #region Contructors
    internal FlowlineGeothermalSurvey( Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor,Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) 
    : base(accessor, domainObjectImpl) { }
    /// <summary>
    /// Passes null as the accessor, so the base receives only the implementation object.
    /// </summary>
    internal FlowlineGeothermalSurvey(Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) 
    : base(null, domainObjectImpl) { }
    #endregion
    #region Implementation

    /// <summary>
    /// The explicit cast throws InvalidCastException if Implementation holds some other type, and
    /// yields null when Implementation is null.
    /// </summary>
    private Velroren.Production.Engineering.Model.StandardDomain.IImplFlowlineGeothermalSurvey impl { get { return (Velroren.Production.Engineering.Model.StandardDomain.IImplFlowlineGeothermalSurvey)this.Implementation; } }
    public static Type InterfaceType { get { return typeof(Velroren.Production.Engineering.Model.StandardDomain.IImplFlowlineGeothermalSurvey); } }
    #endregion

    #region Properties
    [System.ComponentModel.Description("")]
    public Velroren.Production.Engineering.Model.StandardDomain.Flowline Flowline
    {
      get
      {
        // The implementation's flowline is cast to IImplFlowline and then handed to ToFacade,
        // which returns the facade form.
        return this.FacadeAccessor.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.Flowline>((Velroren.Production.Engineering.Model.StandardDomain.IImplFlowline)this.impl.Flowline);
      }

      set
      {
        // This call comes before the assignment, so if it throws, the implementation keeps its old
        // flowline.
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
        this.impl.Flowline = (Velroren.Production.Engineering.Model.StandardDomain.IImplFlowline)this.FacadeAccessor.Host.Admin.ToImpl(value);
      }
    }
    #endregion

    #region Factory methods

    public virtual Velroren.Production.Engineering.Model.StandardDomain.FlowlineGeothermalSurvey NullObject
    {
      // Passes null to ToFacade, so what comes back is whatever ToFacade gives for null.
      get { return this.FacadeAccessor.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.FlowlineGeothermalSurvey>(null); }
    }

    [ExcludeFromCodeCoverage]
    public class FlowlineGeothermalSurveyCreateArgs : Velroren.Production.Engineering.Model.Infrastructure.Hosting.ICreateArgs
    {
      private string m_Name;
      public string name{get { return this.m_Name; } set { this.m_Name = value; } }

    }
    #endregion

    #region Attribute accessors
    protected override void GetAttributeValue(IDictionary<string, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDictionaryBase.Getter> dict)
    {
      // Add throws if the key is already present, so "Flowline" must not be in the dictionary yet.
      // "DurableId" is checked first so that it is added only once. These entries are added before
      // the base contributes its own.
      dict.Add("Flowline", delegate(object me) { return ((Velroren.Production.Engineering.Model.StandardDomain.FlowlineGeothermalSurvey)me).Flowline; });
      if(!dict.ContainsKey("DurableId"))
        dict.Add("DurableId", delegate(object me) { return ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase)me).DurableId; });
      base.GetAttributeValue(dict);
    }
    protected override void OnUncache()
    {
      base.OnUncache();
    }
    protected override void SetAttributeValue(IDictionary<string, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDictionaryBase.Setter> dict)
    {
      // The indexer overwrites an existing entry, unlike Add in the getter. The cast throws
      // InvalidCastException if the value is not a Flowline.
      dict["Flowline"] = delegate(object me, object value) { ((Velroren.Production.Engineering.Model.StandardDomain.FlowlineGeothermalSurvey)me).Flowline = (Velroren.Production.Engineering.Model.StandardDomain.Flowline)value; };
      base.SetAttributeValue(dict);
    }

#pragma warning disable CS0693
    public override bool Equals(object o)
    {
      FlowlineGeothermalSurvey other = o as FlowlineGeothermalSurvey;
      // A non-null argument of another type is unequal. A null argument, or one of this type, goes
      // to the == operator.
      if (o != null && other == null)
      {
        return false;
      }
      else
      {
        return this == other;
      }
    }

    public override int GetHashCode()
    {
      return this.DurableId.GetHashCode();
    }

    public static bool operator !=(Velroren.Production.Engineering.Model.StandardDomain.FlowlineGeothermalSurvey flowlineGeothermalSurvey1, Velroren.Production.Engineering.Model.StandardDomain.FlowlineGeothermalSurvey flowlineGeothermalSurvey2)
    {
      // Defined as the negation of == so the two operators always agree.
      return !(flowlineGeothermalSurvey1 == flowlineGeothermalSurvey2);
    }

    public static bool operator ==(Velroren.Production.Engineering.Model.StandardDomain.FlowlineGeothermalSurvey flowlineGeothermalSurvey1, Velroren.Production.Engineering.Model.StandardDomain.FlowlineGeothermalSurvey flowlineGeothermalSurvey2)
    {
      return Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase.OperatorEqualEqualHelper<Velroren.Production.Engineering.Model.StandardDomain.FlowlineGeothermalSurvey>(flowlineGeothermalSurvey1, flowlineGeothermalSurvey2);
    }
#pragma warning restore CS0693

    #endregion
  }
}
