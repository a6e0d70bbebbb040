/*
 * Abstract facade over an IImplBaseVariable implementation: each of its nine public instance
 * properties reads from and writes to that implementation, and the reference-valued ones are
 * converted between facade and implementation forms through FacadeAccessor.Host.Admin. The getter
 * and setter tables register those same nine properties under resolved string keys, so callers can
 * read and assign them by name. Equality goes through a shared operator helper, and hashing uses
 * DurableId. Chasing rules for two of the keys, those of BaseObject and PropertyOwner, come from a
 * static table shared by all instances.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  #region BaseVariable

  [Serializable]
  [Description("")]
  #region UseCase Redmine33939
  [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
  #endregion UseCase Redmine33939
  public abstract class BaseVariable : ModelItem, IBaseVariable
  {

    #region Constructors

    /// <summary>
    /// Passes a null accessor to the base, for creation with only an implementation object.
    /// </summary>
    internal
    BaseVariable(
        Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl
    )
        : base(null, domainObjectImpl)
    {
    }

    internal
    BaseVariable(
        IFacadeAccessor accessor,
        Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl
    )
        : base(accessor, domainObjectImpl)
    {
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// The cast runs on every property access, so an implementation that is not an
    /// IImplBaseVariable throws InvalidCastException at the first property use rather than at
    /// construction.
    /// </summary>
    private IImplBaseVariable ImplBaseVariable => (IImplBaseVariable)Implementation;

    private BaseVariable NullVisualDataObject => FacadeAccessor.Host.Admin.ToFacade<BaseVariable>(null);

    /// <summary>
    /// Static, so the implementation interface can be looked up from the type without an instance.
    /// </summary>
    public static Type InterfaceType => typeof(IImplBaseVariable);

    #region BaseObject

    [Description("The object that the variable is based on")]
    public NamedItem BaseObject
    {
      // The stored implementation object is mapped back to its NamedItem facade on every read
      // rather than held in a field.
      get => FacadeAccessor.Host.Admin.ToFacade<NamedItem>(ImplBaseVariable.BaseObject);
      set
      {
          // WriteAccess runs before the implementation is assigned, so if it throws, the stored
          // value stays unchanged; every setter in this class follows the same order.
          DataObjectManagement.Util.WriteAccess( this );

          // The facade is converted to its implementation and cast to IImplNamedItem, so a value
          // whose implementation is not of that interface throws InvalidCastException before
          // anything is stored.
          ImplBaseVariable.BaseObject = (IImplNamedItem)FacadeAccessor.Host.Admin.ToImpl(value);
      }
    }

    #endregion BaseObject

    #region DisplayName

    [Description("Display Name")]
    public string DisplayName
    {
      get => ImplBaseVariable.DisplayName;
      set
      {
          DataObjectManagement.Util.WriteAccess( this );

          ImplBaseVariable.DisplayName = value;
      }
    }

    #endregion DisplayName

    #region PropName

    [Description("Property Name on the property owner")]
    public string PropertyName
    {
      get => ImplBaseVariable.PropertyName;
      set
      {
          DataObjectManagement.Util.WriteAccess( this );

          ImplBaseVariable.PropertyName = value;
      }
    }

    #endregion PropName

    #region PropertyOwner

    [Description("Property object. Can be the same as base object, or a referenced object on the base object")]
    public ModelItem PropertyOwner
    {
      get => FacadeAccessor.Host.Admin.ToFacade<ModelItem>(ImplBaseVariable.PropertyOwner);
      set
      {
          DataObjectManagement.Util.WriteAccess( this );

          // Same conversion as BaseObject, but the cast target is IImplModelItem, matching the
          // wider ModelItem type of this property.
          ImplBaseVariable.PropertyOwner = (IImplModelItem)FacadeAccessor.Host.Admin.ToImpl(value);
      }
    }

    #endregion PropertyOwner

    #region UnitMeasurementName

    [Description("Unit Measurement Name")]
    public string UnitMeasurementName
    {
      get => ImplBaseVariable.UnitMeasurementName;
      set
      {
          DataObjectManagement.Util.WriteAccess( this );

          ImplBaseVariable.UnitMeasurementName = value;
      }
    }

    #endregion UnitMeasurementName

    #region Units

    [Description("Temporary Units")]
    public string Units
    {
      get => ImplBaseVariable.Units;
      set
      {
          DataObjectManagement.Util.WriteAccess( this );

          ImplBaseVariable.Units = value;
      }
    }

    #endregion Units

    #region Values

    [Description("Temporary Values")]
    public string Values
    {
      get => ImplBaseVariable.Values;
      set
      {
          DataObjectManagement.Util.WriteAccess( this );

          ImplBaseVariable.Values = value;
      }
    }

    #endregion Values

    #region ValuesRange

    [Description("")]
    public Range ValuesRange
    {
      get => FacadeAccessor.Host.Admin.ToFacade<Range>(ImplBaseVariable.ValuesRange);
      set
      {
          DataObjectManagement.Util.WriteAccess( this );

          ImplBaseVariable.ValuesRange = (IImplRange)FacadeAccessor.Host.Admin.ToImpl(value);
      }
    }

    #endregion ValuesRange

    #region ValuesType

    [Description("Type of sensitivity values")]
    public SensValuesType ValuesType
    {
      // The enum value is stored as is, with no facade conversion.
      get => ImplBaseVariable.ValuesType;
      set
      {
          DataObjectManagement.Util.WriteAccess( this );

          ImplBaseVariable.ValuesType = value;
      }
    }

    #endregion ValuesType

    #endregion Properties


    #region GetAttributeValue

    protected override void GetAttributeValue(
        IDictionary<string, OdtDictionaryBase.Getter> dict
    )
    {
        // Add throws ArgumentException on a key already present in the table, so each key must be
        // new when this runs; the same nine numbers are reused in SetAttributeValue, and 19427 and
        // 5315 also key the chasing table.
        dict.Add(StringResolver.Resolve("microsoft.svg.Visual.Name", 55069), me => ((BaseVariable)me).DisplayName);
        dict.Add(StringResolver.Resolve("microsoft.svg.Visual.Name", 63721), me => ((BaseVariable)me).ValuesType);
        dict.Add(StringResolver.Resolve("microsoft.svg.Visual.Name", 44582), me => ((BaseVariable)me).UnitMeasurementName);
        dict.Add(StringResolver.Resolve("microsoft.svg.Visual.Name", 48372), me => ((BaseVariable)me).Values);
        dict.Add(StringResolver.Resolve("microsoft.svg.Visual.Name", 36812), me => ((BaseVariable)me).Units);
        dict.Add(StringResolver.Resolve("microsoft.svg.Visual.Name", 50697), me => ((BaseVariable)me).PropertyName);
        dict.Add(StringResolver.Resolve("microsoft.svg.Visual.Name", 19427), me => ((BaseVariable)me).BaseObject);
        dict.Add(StringResolver.Resolve("microsoft.svg.Visual.Name", 42330), me => ((BaseVariable)me).ValuesRange);
        dict.Add(StringResolver.Resolve("microsoft.svg.Visual.Name", 5315), me => ((BaseVariable)me).PropertyOwner);
        // The base entries are added after this class's, so a base key equal to one of these would
        // make that Add throw.
        base.GetAttributeValue(dict);
    }

    #endregion GetAttributeValue

    #region OnUncache

    /// <summary>
    /// No fields of its own are cached here, so only the base work runs.
    /// </summary>
    protected override void OnUncache()
    {
        base.OnUncache();
    }

    #endregion OnUncache

    #region SetAttributeValue

    protected override void SetAttributeValue(
        IDictionary<string, OdtDictionaryBase.Setter> dict
    )
    {
        // Indexer assignment overwrites, so the later base call may replace any entry with the
        // same key instead of throwing.
        dict[StringResolver.Resolve("microsoft.svg.Visual.Name", 55069)] = (me, value) => ((BaseVariable)me).DisplayName = (string)value;
        // These casts unbox or downcast the incoming object, so a value of the wrong runtime type,
        // for example a boxed int for a string property, throws InvalidCastException before the
        // setter runs.
        dict[StringResolver.Resolve("microsoft.svg.Visual.Name", 63721)] = (me, value) => ((BaseVariable)me).ValuesType = (SensValuesType)value;
        dict[StringResolver.Resolve("microsoft.svg.Visual.Name", 44582)] = (me, value) => ((BaseVariable)me).UnitMeasurementName = (string)value;
        dict[StringResolver.Resolve("microsoft.svg.Visual.Name", 48372)] = (me, value) => ((BaseVariable)me).Values = (string)value;
        dict[StringResolver.Resolve("microsoft.svg.Visual.Name", 36812)] = (me, value) => ((BaseVariable)me).Units = (string)value;
        dict[StringResolver.Resolve("microsoft.svg.Visual.Name", 50697)] = (me, value) => ((BaseVariable)me).PropertyName = (string)value;
        dict[StringResolver.Resolve("microsoft.svg.Visual.Name", 19427)] = (me, value) => ((BaseVariable)me).BaseObject = (NamedItem)value;
        dict[StringResolver.Resolve("microsoft.svg.Visual.Name", 42330)] = (me, value) => ((BaseVariable)me).ValuesRange = (Range)value;
        dict[StringResolver.Resolve("microsoft.svg.Visual.Name", 5315)] = (me, value) => ((BaseVariable)me).PropertyOwner = (ModelItem)value;
        base.SetAttributeValue(dict);
    }

    #endregion SetAttributeValue

    #region Class overriden

    public override bool Equals(
        object o
    )
    {
        BaseVariable baseVariable = o as BaseVariable;
        // The cast to object avoids the overloaded == below, which would otherwise be called here;
        // a non-null argument of another type returns false at once, while null passes through to
        // the helper.
        if (o != null && (object)baseVariable == null)
            return false;

        return this == baseVariable;
    }

    /// <summary>
    /// Hashing rests on DurableId alone, so it must stay fixed while the object is held as a key in
    /// a hash set or dictionary.
    /// </summary>
    public override int GetHashCode() => DurableId.GetHashCode();
    #endregion Class overriden

    #region Operator Overloads

    /// <summary>
    /// Defined as the negation of ==, so both operators always agree.
    /// </summary>
    public static bool operator !=(
        BaseVariable baseVariable1,
        BaseVariable baseVariable2
    ) => !(baseVariable1 == baseVariable2);

    public static bool operator ==(
        BaseVariable baseVariable1,
        BaseVariable baseVariable2
    ) => OdtDomainObjectBase.OperatorEqualEqualHelper(baseVariable1, baseVariable2);


    #endregion Operator Overloads

    #region Chasing

    /// <summary>
    /// Looks up the rules in the static table shared by all instances; the last argument is passed
    /// as null.
    /// </summary>
    public override ChasingTechnique GetChasingTechnique(
        string propertyName,
        object cloningContext
    ) => GetChasingTechniqueFromRules(propertyName, cloningContext, _chasingDefinitions, null);

    #region _chasingDefinitions

    /// <summary>
    /// Maps the keys of BaseObject (19427) and PropertyOwner (5315) to the same three types each;
    /// the table is static and readonly, so the set of keys is fixed when the class is first used.
    /// </summary>
    private static readonly IDictionary<string, ICollection<Type>>
        _chasingDefinitions
            = new Dictionary<string, ICollection<Type>>
              {
                  {
                      StringResolver.Resolve("microsoft.svg.Visual.Name", 19427), new HashSet<Type>
                                         {
                                             typeof(WorkspaceDataRoot),
                                             typeof(Model),
                                             typeof(Network)
                                         }
                  },
                  {
                      StringResolver.Resolve("microsoft.svg.Visual.Name", 5315), new HashSet<Type>
                                         {
                                             typeof(WorkspaceDataRoot),
                                             typeof(Model),
                                             typeof(Network)
                                         }
                  }
              };

    #endregion _chasingDefinitions

    #endregion Chasing
  }

  #endregion BaseVariable
}
