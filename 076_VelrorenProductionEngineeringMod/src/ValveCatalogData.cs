/*
 * Facade for valve catalog data: manufacturer, model, type and nominal diameter, plus an integer
 * Position chosen among a set of ValveCoefficient children. SetCoefficientsAndResetPosition
 * replaces those children with copies of catalog entries and then moves Position to the highest
 * position among them. OpeningArea and the two flow coefficients are then read from the child
 * whose Position equals the current Position, and are NaN when no child matches. The scalar
 * properties pass straight through to IImplValveCatalogData after a write-access call, and the
 * name-keyed getter and setter tables, equality and hashing follow the same pattern as
 * BaseVariable.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  #region ValveCatalogData

  [Serializable]
  [Description("")]
  #region UseCase Redmine33939
  [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
  #endregion UseCase Redmine33939
  public partial class ValveCatalogData : ModelItem, IValveCatalogData
  {
    /// <summary>
    /// Cached collection reference, cleared in OnUncache.
    /// </summary>
    private IDomainObjectCollection<ValveCoefficient> m_Coefficients;

    #region Interface methods

    public void SetCoefficientsAndResetPosition(
            IEnumerable<FlowControlValveCoefficientData> coefficientsFromCatalog)
    {
      // Every existing coefficient is deleted before any new one is created, so coefficients are
      // replaced, never merged.
      Infrastructure.Toolkit.Common.FacadeAccessor.DeleteAll(Coefficients);

      foreach (var coefficientFromCatalog in coefficientsFromCatalog)
      {
        // Each copy is created in this object's DataSource, and its four values are copied one by
        // one from the catalog entry.
        var newCoefficient = Infrastructure.Toolkit.Common.FacadeAccessor.Create<ValveCoefficient>(DataSource);
        newCoefficient.Position = coefficientFromCatalog.Position;
        newCoefficient.OpeningArea = coefficientFromCatalog.OpeningArea;
        newCoefficient.LiquidFlowCoefficient = coefficientFromCatalog.LiquidFlowCoefficient;
        newCoefficient.GasFlowCoefficient = coefficientFromCatalog.GasFlowCoefficient;

        newCoefficient.ValveCatalogData = this;
      }

      // Runs after the loop, so Position is taken from the replaced set. With catalog positions
      // 10, 50 and 100, Position becomes 100. With an empty catalog, Last throws
      // InvalidOperationException, after the old coefficients have already been deleted.
      SetValidPositionAfterCoefficientsChange();
    }

    /// <summary>
    /// NaN marks a Position with no matching coefficient. For example, with coefficients at 10 and
    /// 50 and Position 30, all three catalog values are NaN.
    /// </summary>
    public double OpeningArea =>
            SelectedValveCoefficient()?.OpeningArea ?? double.NaN;

    public double LiquidFlowCoefficientFromCatalog =>
            SelectedValveCoefficient()?.LiquidFlowCoefficient ?? double.NaN;

    public double GasFlowCoefficientFromCatalog =>
            SelectedValveCoefficient()?.GasFlowCoefficient ?? double.NaN;

    /// <summary>
    /// Sorts again on each enumeration; OrderBy is stable, so coefficients with equal positions
    /// keep their original relative order.
    /// </summary>
    public IEnumerable<ValveCoefficient> OrderedCoefficients =>
            Coefficients.OrderBy(coefficient => coefficient.Position);

    public IEnumerable<int> Positions => OrderedCoefficients.Select(coefficient => coefficient.Position);

    /// <summary>
    /// On duplicate positions, the first in that stable order wins; null is returned when no
    /// coefficient matches, which the properties above turn into NaN.
    /// </summary>
    public ValveCoefficient SelectedValveCoefficient() => 
            OrderedCoefficients.FirstOrDefault(coefficient => coefficient.Position == Position);

    #endregion

    #region Private methods

    /// <summary>
    /// Picks the highest position because Positions is sorted ascending.
    /// </summary>
    private void SetValidPositionAfterCoefficientsChange()
    {
      Position = Positions.Last();
    }

    private IDomainObjectCollection<IImplValveCoefficient> GetImplCoefficients() => ImplValveCatalogData.Coefficients;

    #endregion

    #region Constructors

    /// <summary>
    /// Passes a null accessor to the base, for creation with only an implementation object.
    /// </summary>
    internal ValveCatalogData(
        IDomainObjectImpl domainObjectImpl
    )
        : base(null, domainObjectImpl)
    {
    }

    internal ValveCatalogData(
        IFacadeAccessor accessor,
        IDomainObjectImpl domainObjectImpl
    )
        : base(accessor, domainObjectImpl)
    {
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// The cast runs on every access, so a wrong implementation type fails at first use.
    /// </summary>
    private IImplValveCatalogData ImplValveCatalogData => (IImplValveCatalogData)Implementation;

    public static Type InterfaceType => typeof(IImplValveCatalogData);

    #region Manufacturer

    [Description("Manufacturer")]
    public string Manufacturer
    {
      get => ImplValveCatalogData.Manufacturer;
      set
      {
          DataObjectManagement.Util.WriteAccess( this );

          ImplValveCatalogData.Manufacturer = value;
      }
    }

    #endregion Manufacturer

    #region Model

    [Description("Model")]
    public string Model
    {
      get => ImplValveCatalogData.Model;
      set
      {
          DataObjectManagement.Util.WriteAccess( this );

          ImplValveCatalogData.Model = value;
      }
    }

    #endregion Model

    #region NominalDiameter

    /// <summary>
    /// The UnitMeasurement attribute tags the diameter with a named quantity, while the value
    /// itself is stored as a plain double.
    /// </summary>
    [UnitMeasurement("Inside_Diameter")]
    [Description("Nominal diameter")]
    public double NominalDiameter
    {
      get => ImplValveCatalogData.NominalDiameter;
      set
      {
          DataObjectManagement.Util.WriteAccess( this );

          ImplValveCatalogData.NominalDiameter = value;
      }
    }

    #endregion NominalDiameter

    #region NullObject

    /// <summary>
    /// Virtual, so a derived class can supply its own null object; here the host maps a null
    /// implementation to a ValveCatalogData facade.
    /// </summary>
    public virtual ValveCatalogData NullObject => FacadeAccessor.Host.Admin.ToFacade<ValveCatalogData>(null);

    #endregion NullObject

    #region Position

    [Description("Position")]
    [Sensitivity("position", "FCV")]
    [SensitivityResourceKey("SV_FlowControlValve_Valve_Position")]
    public int Position
    {
      get => ImplValveCatalogData.Position;
      set
      {
          // WriteAccess runs before assignment, so if it throws, Position stays unchanged; the
          // setter does not check that a coefficient exists at the new position.
          DataObjectManagement.Util.WriteAccess( this );

          ImplValveCatalogData.Position = value;
      }
    }

    #endregion Position

    #region Type

    [Description("Type")]
    public string Type
    {
      get => ImplValveCatalogData.Type;
      set
      {
          DataObjectManagement.Util.WriteAccess( this );

          ImplValveCatalogData.Type = value;
      }
    }

    #endregion Type

    #endregion Properties

    #region GetAttributeValue

    protected override void GetAttributeValue(
        IDictionary<string, OdtDictionaryBase.Getter> dict
    )
    {
        dict.Add(StringResolver.Resolve("microsoft.svg.Visual.Name", 36533), me => ((ValveCatalogData)me).Manufacturer);
        dict.Add(StringResolver.Resolve("microsoft.svg.Visual.Name", 60887), me => ((ValveCatalogData)me).Type);
        dict.Add(StringResolver.Resolve("microsoft.svg.Visual.Name", 20464), me => ((ValveCatalogData)me).Model);
        dict.Add(StringResolver.Resolve("microsoft.svg.Visual.Name", 34084), me => ((ValveCatalogData)me).NominalDiameter);
        dict.Add(StringResolver.Resolve("microsoft.svg.Visual.Name", 43313), me => ((ValveCatalogData)me).Position);
        dict.Add(StringResolver.Resolve("microsoft.svg.Visual.Name", 63560), me => ((ValveCatalogData)me).Coefficients);
        // The DurableId key is added only if it is still missing, because Add would throw on a
        // duplicate; every other key here is added unconditionally.
        if (!dict.ContainsKey(StringResolver.Resolve("microsoft.svg.Visual.Name", 63954)))
            dict.Add(StringResolver.Resolve("microsoft.svg.Visual.Name", 63954), me => ((ValveCatalogData)me).DurableId);
        // Base entries follow this class's entries, so a base key that duplicates one of these
        // would throw in Add.
        base.GetAttributeValue(dict);
    }

    #endregion GetAttributeValue

    #region OnUncache

    protected override void OnUncache()
    {
        base.OnUncache();
        // Cleared after the base work, so this object no longer holds the coefficient collection
        // reference after uncaching.
        m_Coefficients = null;
    }

    #endregion OnUncache

    #region SetAttributeValue

    protected override void SetAttributeValue(
        IDictionary<string, OdtDictionaryBase.Setter> dict
    )
    {
        // Coefficients has a getter entry but no setter entry here, so the collection can be read
        // by key but not assigned through this table; the indexer overwrites any earlier entry
        // with the same key.
        dict[StringResolver.Resolve("microsoft.svg.Visual.Name", 36533)] = (me, value) => ((ValveCatalogData)me).Manufacturer = (string)value;
        dict[StringResolver.Resolve("microsoft.svg.Visual.Name", 60887)] = (me, value) => ((ValveCatalogData)me).Type = (string)value;
        dict[StringResolver.Resolve("microsoft.svg.Visual.Name", 20464)] = (me, value) => ((ValveCatalogData)me).Model = (string)value;
        // Unboxing requires an exact boxed double, so a boxed int here throws
        // InvalidCastException.
        dict[StringResolver.Resolve("microsoft.svg.Visual.Name", 34084)] = (me, value) => ((ValveCatalogData)me).NominalDiameter = (double)value;
        dict[StringResolver.Resolve("microsoft.svg.Visual.Name", 43313)] = (me, value) => ((ValveCatalogData)me).Position = (int)value;
        base.SetAttributeValue(dict);
    }

    #endregion SetAttributeValue

    #region Class overriden

    public override bool Equals(
        object o
    )
    {
        ValveCatalogData valveCatalogData = o as ValveCatalogData;
        // The object cast bypasses the overloaded ==, which would otherwise be called here; a
        // non-null argument of another type returns false.
        if (o != null && (object)valveCatalogData == null)
            return false;

        return this == valveCatalogData;
    }

    /// <summary>
    /// Hash is based on DurableId only, so it must not change while the object is used as a key.
    /// </summary>
    public override int GetHashCode() => DurableId.GetHashCode();
    #endregion Class overriden

    #region Operator Overloads

    public static bool operator !=(
        ValveCatalogData valveCatalogData1,
        ValveCatalogData valveCatalogData2
    ) => !(valveCatalogData1 == valveCatalogData2);

    public static bool operator ==(
        ValveCatalogData valveCatalogData1,
        ValveCatalogData valveCatalogData2
    ) => OdtDomainObjectBase.OperatorEqualEqualHelper(valveCatalogData1, valveCatalogData2);


    #endregion Operator Overloads

    #region ValveCatalogDataCreateArgs

    #region UseCase Redmine33939
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    #endregion UseCase Redmine33939
    public class ValveCatalogDataCreateArgs : ICreateArgs
    {
      #region name
      string m_Name;

      public string name
      {
        get => m_Name;
        set => m_Name = value;
      }

      #endregion name
      
    }

    #endregion ValveCatalogDataCreateArgs
  }

  #endregion ValveCatalogData
}
