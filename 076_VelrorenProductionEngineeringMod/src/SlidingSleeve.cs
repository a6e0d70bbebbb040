/*
 * Wraps an implementation object as a sliding sleeve whose own attribute, IsOpen, is read from and
 * written to that implementation, with each write passing through Util.WriteAccess first. The
 * getter and setter dictionaries let callers reach IsOpen, and the durable id, by string name.
 * Each override adds its entries before handing the dictionary on to the base class. Equality goes
 * through a shared helper, while hashing uses DurableId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  [Serializable]
  [ExcludeFromCodeCoverage]
  [Description("")]
  public class SlidingSleeve : Equipment, ISlidingSleeve
  {
    internal SlidingSleeve(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : 
      base(accessor, domainObjectImpl)
    {
    }

    internal SlidingSleeve(IDomainObjectImpl domainObjectImpl) :
      base(null, domainObjectImpl)
    {
    }

    /// <summary>
    /// Casts Implementation on every access, so an implementation that is not an IImplSlidingSleeve
    /// throws InvalidCastException here.
    /// </summary>
    private IImplSlidingSleeve impl
    {
      get
      {
        return (IImplSlidingSleeve) Implementation;
      }
    }

    public static Type InterfaceType
    {
      get
      {
        return typeof(IImplSlidingSleeve);
      }
    }

    [Description("Is Open")]
    public bool IsOpen
    {
      get
      {
        return impl.IsOpen;
      }
      set
      {
        // Runs before the assignment, so whatever WriteAccess checks happens before the
        // implementation changes.
        Util.WriteAccess(this);
        impl.IsOpen = value;
      }
    }

    public virtual SlidingSleeve NullObject
    {
      get
      {
        // Asks the host to build a facade for a null implementation; this goes through
        // FacadeAccessor, and the one-argument constructor passes a null accessor to the base.
        return this.FacadeAccessor.Host.Admin.ToFacade<SlidingSleeve>(null);
      }
    }

    protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
    {
      dict.Add("IsOpen", me => (me as SlidingSleeve).IsOpen);
      // A durable-id getter already in the dictionary is kept, since Add would throw
      // ArgumentException on a duplicate key.
      if (!dict.ContainsKey("__durableId"))
      {
        dict.Add("__durableId", me => (me as SlidingSleeve).DurableId);
      }
      base.GetAttributeValue(dict);
    }

    protected override void OnUncache()
    {
      base.OnUncache();
      return;
    }

    protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
    {
      // Indexer assignment replaces any existing IsOpen setter instead of throwing; the unboxing
      // cast throws if value is not a boxed bool, including when it is null.
      dict["IsOpen"] = (me, value) => {
        (me as SlidingSleeve).IsOpen = (Boolean) value;
        return;
      };
      base.SetAttributeValue(dict);
    }

    public override bool Equals(object o)
    {
      var left = o as SlidingSleeve;
      // A non-null object of another type is never equal; a null o leaves left null and the helper
      // decides.
      if (o != null && (object)left == null)
        return false;
      return this == left;
    }

    public override int GetHashCode()
    {
      return DurableId.GetHashCode();
    }

    public static bool operator !=(SlidingSleeve slidingSleeve1, SlidingSleeve slidingSleeve2)
    {
      return !(slidingSleeve1 == slidingSleeve2);
    }

    public static bool operator ==(SlidingSleeve slidingSleeve1, SlidingSleeve slidingSleeve2)
    {
      return OperatorEqualEqualHelper<SlidingSleeve>(slidingSleeve1, slidingSleeve2);
    }

    [ExcludeFromCodeCoverage]
    public class SlidingSleeveCreateArgs : ICreateArgs
    {
      string m_Name;

      public string name
      {
        get
        {
          return m_Name;
        }
        set
        {
          m_Name = value;
        }
      }
    }
  }
}
