/*
 * Range is a facade over a range implementation object, reached through Implementation and cast to
 * IImplRange. Each property getter reads straight from that object, and each setter calls
 * Util.WriteAccess before it writes through. The attribute getter and setter dictionaries map
 * display names such as "Start Value" to these same properties, which gives name-based access.
 * Equality goes through a shared operator helper, and the hash code comes from DurableId.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using IDomainObject=Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObject;
using System.ComponentModel;



namespace Velroren.Production.Engineering.Model.StandardDomain {
 # pragma warning disable 108, 114

  // --------------------------------------------------------------

  /// <summary>Range.</summary>
  [ Description("") ]
  [Serializable]
  [ExcludeFromCodeCoverage]
  
  public  class Range : ModelItem, IRange {

    // --------------------------------------------------------------

    /// <summary>Create a Range Model Item.</summary>
    internal Range(Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
      : base(null, domainObjectImpl) {

    }

    /// <summary>
    /// Unlike the single-argument constructor, which passes a null accessor to the base, this one
    /// supplies the facade accessor.
    /// </summary>
    internal Range(IFacadeAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
      : base(accessor, domainObjectImpl) {

      

    }



    /// <summary>
    /// The cast throws InvalidCastException if Implementation is not an IImplRange, so every
    /// property depends on the base holding the matching implementation type.
    /// </summary>
    private IImplRange RangeImpl {
        get { return (IImplRange)Implementation; }
    }

    public static Type InterfaceType {
        get { return (typeof(IImplRange)); }
    }

    
    [ Description("End Value") ]
    public   double EndValue {
        get {
            return RangeImpl.EndValue;
        }
        set {
            // The write check runs before the value reaches the implementation, so whatever it
            // enforces applies before any state changes.
            Util.WriteAccess(this);
            RangeImpl.EndValue = value;
        }
    }

    /// <summary>
    /// The host admin is asked for a Range facade built over a null implementation.
    /// </summary>
    public virtual Range NullObject {
        get {
            return FacadeAccessor.Host.Admin.ToFacade<Range>((IDomainObjectImpl)null);
        }
    }

    [ Description("Range Type") ]
    public   StandardDomain.RangeType RangeType {
        get {
            return RangeImpl.RangeType;
        }
        set {
            Util.WriteAccess(this);
            RangeImpl.RangeType = value;
        }
    }

    [ Description("Start Value") ]
    public   double StartValue {
        get {
            return RangeImpl.StartValue;
        }
        set {
            Util.WriteAccess(this);
            RangeImpl.StartValue = value;
        }
    }

    [ Description("Step") ]
    public   double Step {
        get {
            return RangeImpl.Step;
        }
        set {
            Util.WriteAccess(this);
            RangeImpl.Step = value;
        }
    }

    /// <summary>
    /// Inequality is defined as the negation of the equality operator, so the two always agree.
    /// </summary>
    public static bool operator !=(Range range1, Range range2) {
        return !(range1 == range2);
    }

    public static bool operator ==(Range range1, Range range2) {
        return OperatorEqualEqualHelper<Range>(range1, range2);
    }

    /// <summary>
    /// These Add calls throw ArgumentException if a key is already present, so they must run before
    /// the base adds its own entries.
    /// </summary>
    protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict) {
        dict.Add("Start Value", (me => (me as Range).StartValue));
        dict.Add("End Value", (me => (me as Range).EndValue));
        dict.Add("Step", (me => (me as Range).Step));
        dict.Add("Range Type", (me => (me as Range).RangeType));

        // DURABLE_ID is added only when absent, which avoids a duplicate-key exception if another
        // override has already registered it.
        if(!dict.ContainsKey("DURABLE_ID")) {
            dict.Add("DURABLE_ID", (me => (me as Range).DurableId));
        }
        base.GetAttributeValue(dict);
    }

    protected override void OnUncache() {
        base.OnUncache();
    }

    protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict) {
        // These casts unbox, so the boxed value must be exactly a double: a boxed int 5 throws
        // InvalidCastException rather than becoming 5.0.
        dict["Start Value"] = ((me, value) => (me as Range).StartValue = (double)value);
        dict["End Value"] = ((me, value) => (me as Range).EndValue = (double)value);
        dict["Step"] = ((me, value) => (me as Range).Step = (double)value);
        dict["Range Type"] = ((me, value) => (me as Range).RangeType = (StandardDomain.RangeType)value);
        // The base runs after these assignments, so any base entry under the same key replaces the
        // one set here.
        base.SetAttributeValue(dict);
    }

    [ExcludeFromCodeCoverage]
    public class RangeCreateArgs : Velroren.Production.Engineering.Model.Infrastructure.Hosting.ICreateArgs {
        private string m_Name;

        public string name {
            get { return m_Name; }
            set { m_Name = value; }
        }
    }

    public override bool Equals(object o) {
        Range x = o as Range;
        // A non-null object that is not a Range returns false at once, while a null argument falls
        // through to the equality operator.
        if (o != null && (object)x == null)
            return false;
        return this == x;
    }

    public override int GetHashCode() {
        // The hash depends only on DurableId, so changing StartValue, EndValue, Step or RangeType
        // never changes it.
        return DurableId.GetHashCode();
    }

  }

 # pragma warning restore 108, 114

}
