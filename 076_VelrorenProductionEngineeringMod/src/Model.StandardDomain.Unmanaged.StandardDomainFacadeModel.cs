/*
 * Defines facades for unit sets, their elements and unstructured data items, each wrapping an
 * implementation reached through the inherited Implementation property and cast to its own impl
 * interface. Property reads go straight to that implementation, while writes first call
 * Util.WriteAccess on the facade and then store the value. Each class registers named getter and
 * setter delegates into dictionaries supplied by its base, adding its own entries before passing
 * the dictionary up. Equality goes through OperatorEqualEqualHelper and hashing through DurableId.
 * References between objects are converted between facade and implementation form by the host's
 * Admin.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
  using JetBrains.Annotations;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;


  [ExcludeFromCodeCoverage]
  [Serializable]
  [System.ComponentModel.Description("")]
  public partial class UnitSet : ModelItem, Velroren.Production.Engineering.Model.StandardDomain.IUnitSet
  {
    /// <summary>
    /// Argument holder usable wherever ICreateArgs is expected; its only value is the string kept
    /// in m_Name and exposed through Name2.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class UnitSetCreateArgs : ICreateArgs
    {
      private string m_Name;
      public string Name2
      {
        get { return m_Name; }
        set { m_Name = value; }
      }
    }

    /// <summary>
    /// Passes null as the accessor to the base; the two-argument constructor below supplies one.
    /// </summary>
    internal UnitSet(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }

    internal UnitSet(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }

    /// <summary>
    /// Casts the base Implementation on every access, so an implementation that does not implement
    /// IImplUnitSet makes the explicit cast throw InvalidCastException.
    /// </summary>
    private IImplUnitSet Impl
    {
      get { return (IImplUnitSet)Implementation; }
    }

    /// <summary>
    /// Static, so the wrapped implementation interface type can be read without an instance.
    /// </summary>
    public static Type InterfaceType
    {
      get
      {
        return typeof(IImplUnitSet);
      }
    }

    /// <summary>
    /// Cached facade collection for the mappings; OnUncache sets it back to null.
    /// </summary>
    private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<UnitSetElement> m_mappings;

    /// <summary>
    /// Returns the implementation-side collection as is, holding IImplUnitSetElement items rather
    /// than UnitSetElement facades.
    /// </summary>
    private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplUnitSetElement> GetMappings()
    {
        return Impl.Mappings;
    }
    [System.ComponentModel.Description("Description")]
    public System.String Description
    {
        get
        {
            return Impl.Description;
        }
        set
        {
            // Runs before the implementation is changed, so whatever the write-access check
            // enforces happens ahead of the assignment; every setter in these classes keeps this
            // order.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Impl.Description = value;
        }
    }
    [System.ComponentModel.Description("Name")]
    public System.String Name
    {
        get
        {
            return Impl.Name;
        }
        set
        {
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Impl.Name = value;
        }
    }
    /// <summary>
    /// Asks the host's Admin to turn a default, null implementation into a UnitSet facade; this
    /// instance's own implementation is not used.
    /// </summary>
    public virtual UnitSet NullObject
    {
      get
      {
        return FacadeAccessor.Host.Admin.ToFacade<UnitSet>(default(IDomainObjectImpl));
      }
    }
    [System.ComponentModel.Description("ReferenceBaseName")]
    public System.String ReferenceBaseName
    {
        get
        {
            return Impl.ReferenceBaseName;
        }
        set
        {
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Impl.ReferenceBaseName = value;
        }
    }
    /// <summary>
    /// Defined as the negation of ==, so the two operators cannot disagree.
    /// </summary>
    public static Boolean operator !=(UnitSet unitSet1, UnitSet unitSet2)
    {
      return !(unitSet1 == unitSet2);
    }

    /// <summary>
    /// Delegates to OperatorEqualEqualHelper; Equals below ends up here as well.
    /// </summary>
    public static Boolean operator ==(UnitSet unitSet1, UnitSet unitSet2)
    {
      return OperatorEqualEqualHelper(unitSet1, unitSet2);
    }

    protected override void GetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Getter> dict)
    {
        System.Diagnostics.Debug.Assert(dict != null, "parameter cannot be null");
        
        // Each key comes from StringResolver.Decrypt with a fixed pair of arguments, and
        // SetAttributeValue uses the identical pairs, so both maps share keys for an attribute.
        // Add throws ArgumentException if a key is already present.
        dict.Add(StringResolver.Decrypt("Name", 52606), (me) => ((UnitSet)me).Name);
        dict.Add(StringResolver.Decrypt("Description", 60636), (me) => ((UnitSet)me).Description);
        dict.Add(StringResolver.Decrypt("ReferenceBaseName", 61203), (me) => ((UnitSet)me).ReferenceBaseName);
        // Mappings gets a getter only; SetAttributeValue registers no setter for it, so it is
        // read-only through these maps.
        dict.Add(StringResolver.Decrypt("Mappings", 47206), (me) => ((UnitSet)me).Mappings);
        // DurableId may already be present, and Add would throw on a duplicate, so it is added
        // only when missing; the lambda casts to OdtDomainObjectBase to reach that member.
        if (!dict.ContainsKey(StringResolver.Decrypt("DurableId", 63954))) dict.Add(StringResolver.Decrypt("DurableId", 63954), (me) => ((OdtDomainObjectBase)((UnitSet)me)).DurableId);
        // Called after this class's entries are added, so the base receives a dictionary that
        // already holds them.
        base.GetAttributeValue(dict);
    }

    protected override void OnUncache()
    {
        base.OnUncache();
        // Clears the cached mapping collection after the base has finished its own uncache step.
        this.m_mappings = null;
    }

    protected override void SetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Setter> dict)
    {
        System.Diagnostics.Debug.Assert(dict != null, "parameter cannot be null");
        // Indexer assignment replaces an existing entry instead of throwing. The cast passes null
        // through but throws InvalidCastException for a non-string value.
        dict[StringResolver.Decrypt("Name", 52606)] = (me, value) => ((UnitSet)me).Name = (System.String)value;
        dict[StringResolver.Decrypt("Description", 60636)] = (me, value) => ((UnitSet)me).Description = (System.String)value;
        dict[StringResolver.Decrypt("ReferenceBaseName", 61203)] = (me, value) => ((UnitSet)me).ReferenceBaseName = (System.String)value;
        // Called last, so any key the base assigns again replaces the entry set above.
        base.SetAttributeValue(dict);
    } 

    public override Boolean Equals(Object o)
    {
      UnitSet other = o as UnitSet;

      // Rejects only a non-null object of another type; a null o or any UnitSet falls through to
      // ==. Example: Equals("x") returns false, while Equals(null) calls the helper with this and
      // null.
      if ((o != null) && (other == null)) return false;

      return this == other;
    }

    public override int GetHashCode()
    {
      // Hashes only DurableId, so two facades with the same DurableId always share a hash code.
      return this.DurableId.GetHashCode();
    }
  }

  /// <summary>
  /// Facade holding a measure name, a unit symbol and a reference to a UnitSet.
  /// </summary>
  [ExcludeFromCodeCoverage]
  [Serializable]
  [System.ComponentModel.Description("")]
  public class UnitSetElement : ModelItem, Velroren.Production.Engineering.Model.StandardDomain.IUnitSetElement
  {
    [ExcludeFromCodeCoverage]
    public class UnitSetElementCreateArgs : ICreateArgs
    {
      private string m_Name;
      public string Name
      {
        get { return m_Name; }
        set { m_Name = value; }
      }
    }

    internal UnitSetElement(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }

    internal UnitSetElement(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }

    private IImplUnitSetElement Impl
    {
      get { return (IImplUnitSetElement)Implementation; }
    }

    public static Type InterfaceType
    {
      get
      {
        return typeof(IImplUnitSetElement);
      }
    }

    [System.ComponentModel.Description("MeasureName")]
    public System.String MeasureName
    {
        get
        {
            return Impl.MeasureName;
        }
        set
        {
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Impl.MeasureName = value;
        }
    }
    public virtual UnitSetElement NullObject
    {
      get
      {
        return FacadeAccessor.Host.Admin.ToFacade<UnitSetElement>(default(IDomainObjectImpl));
      }
    }
    [System.ComponentModel.Description("")]
    public UnitSet UnitSet
    {
      get
      {
          // Converts the stored implementation reference into a facade through the host's Admin on
          // every read; no facade is cached here.
          return FacadeAccessor.Host.Admin.ToFacade<UnitSet>(Impl.UnitSet);
      }
      set 
      {
          Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
          // Turns the facade back into its implementation with ToImpl and casts the result to
          // IImplUnitSet before storing it.
          Impl.UnitSet = (IImplUnitSet)FacadeAccessor.Host.Admin.ToImpl(value);
      }
    }
    [System.ComponentModel.Description("UnitSymbol")]
    public System.String UnitSymbol
    {
        get
        {
            return Impl.UnitSymbol;
        }
        set
        {
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Impl.UnitSymbol = value;
        }
    }
    protected override void GetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Getter> dict)
    {
        System.Diagnostics.Debug.Assert(dict != null, "parameter cannot be null");
        
        dict.Add(StringResolver.Decrypt("MeasureName", 35766), (me) => ((UnitSetElement)me).MeasureName);
        dict.Add(StringResolver.Decrypt("UnitSymbol", 18850), (me) => ((UnitSetElement)me).UnitSymbol);
        dict.Add(StringResolver.Decrypt("UnitSet", 19145), (me) => ((UnitSetElement)me).UnitSet);
        // Same guard as in UnitSet: DurableId is added only when no other level has added it,
        // because Add would throw on the duplicate.
        if (!dict.ContainsKey(StringResolver.Decrypt("DurableId", 63954))) dict.Add(StringResolver.Decrypt("DurableId", 63954), (me) => ((OdtDomainObjectBase)((UnitSetElement)me)).DurableId);
        base.GetAttributeValue(dict);
    }

    protected override void OnUncache()
    {
        // Only the base uncache runs; this class keeps no cached field to clear.
        base.OnUncache();
    }

    protected override void SetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Setter> dict)
    {
        System.Diagnostics.Debug.Assert(dict != null, "parameter cannot be null");
        dict[StringResolver.Decrypt("MeasureName", 35766)] = (me, value) => ((UnitSetElement)me).MeasureName = (System.String)value;
        dict[StringResolver.Decrypt("UnitSymbol", 18850)] = (me, value) => ((UnitSetElement)me).UnitSymbol = (System.String)value;
        // Unlike the UnitSet map, the reference here is writable; value must be a UnitSet or null,
        // or the cast throws InvalidCastException.
        dict[StringResolver.Decrypt("UnitSet", 19145)] = (me, value) => ((UnitSetElement)me).UnitSet = (UnitSet)value;
        base.SetAttributeValue(dict);
    } 

    public override Boolean Equals(Object o)
    {
      UnitSetElement other = o as UnitSetElement;

      // Same rule as UnitSet.Equals: a non-null object of another type gives false, and everything
      // else goes to ==.
      if ((o != null) && (other == null)) return false;

      return this == other;
    }

    public override int GetHashCode()
    {
      // Hash depends on DurableId alone, as in UnitSet.
      return this.DurableId.GetHashCode();
    }

    public static Boolean operator !=(UnitSetElement unitSetElement1, UnitSetElement unitSetElement2)
    {
      return !(unitSetElement1 == unitSetElement2);
    }

    public static Boolean operator ==(UnitSetElement unitSetElement1, UnitSetElement unitSetElement2)
    {
      return OperatorEqualEqualHelper(unitSetElement1, unitSetElement2);
    }
  }

  /// <summary>
  /// Abstract facade that extends DataItem with a single DictionaryKey string, so only derived
  /// types can be instantiated.
  /// </summary>
  [ExcludeFromCodeCoverage]
  [Serializable]
  [System.ComponentModel.Description("")]
  public abstract class UnstructureDataItem : Velroren.Production.Engineering.Model.StandardDomain.DataItem, Velroren.Production.Engineering.Model.StandardDomain.IUnstructureDataItem
  {
    internal UnstructureDataItem(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }

    internal UnstructureDataItem(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }

    private IImplUnstructureDataItem Impl
    {
      get { return (IImplUnstructureDataItem)Implementation; }
    }

    public static Type InterfaceType
    {
      get
      {
        return typeof(IImplUnstructureDataItem);
      }
    }

    [System.ComponentModel.Description("")]
    public System.String DictionaryKey
    {
        get
        {
            return Impl.DictionaryKey;
        }
        set
        {
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Impl.DictionaryKey = value;
        }
    }
    /// <summary>
    /// Performs the same null-implementation lookup as the NullObject properties, but it is private
    /// and typed as UnstructureDataItem.
    /// </summary>
    private UnstructureDataItem FacadeNullObject
    {
      get
      {
        return FacadeAccessor.Host.Admin.ToFacade<UnstructureDataItem>(default(IDomainObjectImpl));
      }
    }


    protected override void GetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Getter> dict)
    {
        System.Diagnostics.Debug.Assert(dict != null, "parameter cannot be null");
        
        // Only DictionaryKey is added here, with no DurableId guard, before the DataItem base
        // receives the dictionary.
        dict.Add(StringResolver.Decrypt("DictionaryKey", 34252), (me) => ((UnstructureDataItem)me).DictionaryKey);
        base.GetAttributeValue(dict);
    }

    protected override void OnUncache()
    {
        base.OnUncache();
    }

    protected override void SetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Setter> dict)
    {
        System.Diagnostics.Debug.Assert(dict != null, "parameter cannot be null");
        // The string cast passes null through and throws InvalidCastException for any other type;
        // the indexer overwrites an existing entry.
        dict[StringResolver.Decrypt("DictionaryKey", 34252)] = (me, value) => ((UnstructureDataItem)me).DictionaryKey = (System.String)value;
        base.SetAttributeValue(dict);
    } 

    public override Boolean Equals(Object o)
    {
      UnstructureDataItem other = o as UnstructureDataItem;

      // A non-null object of another type gives false; otherwise comparison goes through == and
      // OperatorEqualEqualHelper.
      if ((o != null) && (other == null)) return false;

      return this == other;
    }

    public override int GetHashCode()
    {
      // Hash depends on DurableId alone, as in the other two facades.
      return this.DurableId.GetHashCode();
    }

    public static Boolean operator !=(UnstructureDataItem unstructureDataItem1, UnstructureDataItem unstructureDataItem2)
    {
      return !(unstructureDataItem1 == unstructureDataItem2);
    }

    public static Boolean operator ==(UnstructureDataItem unstructureDataItem1, UnstructureDataItem unstructureDataItem2)
    {
      return OperatorEqualEqualHelper(unstructureDataItem1, unstructureDataItem2);
    }
  }

}
