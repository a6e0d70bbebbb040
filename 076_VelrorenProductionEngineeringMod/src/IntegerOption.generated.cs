namespace Velroren.Production.Engineering.Model.StandardDomain
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using Velroren.Production.Common.Diagnostics;
  using Velroren.Production.Common.Radix;
  using Velroren.Production.Engineering.Model.Infrastructure;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model;

  /// <inheritdoc />
  [Serializable]
  [Description("")]
  [ExcludeFromCodeCoverage]
  public class IntegerOption : global::Velroren.Production.Engineering.Model.StandardDomain.Option, IIntegerOption
  {
    #region constructors

    internal IntegerOption(global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
    {
    }

    internal IntegerOption(global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : this(null, domainObjectImpl)
    {
    }
    #endregion

    #region properties

    /// <summary>
    ///   Gets the domain implementation (reimplementation of the property in the base class).
    /// </summary>
    private IImplIntegerOption implementation
    {
      get
      {
        return (IImplIntegerOption)Implementation;
      }
    }

    #endregion

    #region IIntegerOption implementation

    /// <summary>
    ///   Gets The System.Type of the interface.
    /// </summary>
    public new static Type InterfaceType { get { return typeof(IImplIntegerOption); } }

    [ExcludeFromCodeCoverage]
    public class IntegerOptionCreateArgs : ICreateArgs
    {
      public string name { get; set; }
    }

    #endregion

    #region properties

    /// <summary>
    ///   Gets the null object.
    /// </summary>
    public virtual IntegerOption NullObject
    {
      get { return FacadeAccessor.Host.Admin.ToFacade<IntegerOption>(null); }
    }

    /// <summary>
    ///   Gets or sets the Value.
    /// </summary>
    [Description("")]
    public int Value
    {
      get { return implementation.Value; }
      set
      {
        global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);

        implementation.Value = value;
      }
    }
    #endregion

    #region odt methods

    /// <inheritdoc />
    protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
    {
      dict.Add("Value", me => ((IntegerOption)me).Value);
      if (!dict.ContainsKey("DurableId"))
      {
        dict.Add("DurableId", me => ((OdtDomainObjectBase)(IntegerOption)me).DurableId);
      }

      base.GetAttributeValue(dict);
    }

    /// <inheritdoc />
    protected override void OnUncache()
    {
      base.OnUncache();
    }

    /// <inheritdoc />
    protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
    {
      dict["Value"] = (me, value) => ((IntegerOption)me).Value = (int)value;
      base.SetAttributeValue(dict);
    }
    #endregion

    #region methods

    /// <inheritdoc />
    public override bool Equals(object o)
    {
      var integerOption = o as IntegerOption;
      if (o != null && (object)integerOption == null)
        return false;

      return this == integerOption;
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
      return DurableId.GetHashCode();
    }
    #endregion
    #region operators

    /// <summary>
    ///   Operator !=.
    /// </summary>
    /// <param name="integerOption1">
    ///   The i integer option 1.
    /// </param>
    /// <param name="integerOption2">
    ///   The i integer option 2.
    /// </param>
    /// <returns>
    ///  the result of the check.
    /// </returns>
    public static bool operator !=(IntegerOption integerOption1, IntegerOption integerOption2)
    {
      return !(integerOption1 == integerOption2);
    }

    /// <summary>
    ///   Operator ==.
    /// </summary>
    /// <param name="integerOption1">
    ///   The i integer option 1.
    /// </param>
    /// <param name="integerOption2">
    ///   The i integer option 2.
    /// </param>
    /// <returns>
    ///  the result of the check.
    /// </returns>
    public static bool operator ==(IntegerOption integerOption1, IntegerOption integerOption2)
    {
      return OdtDomainObjectBase.OperatorEqualEqualHelper(integerOption1, integerOption2);
    }

   #endregion
  }
}
