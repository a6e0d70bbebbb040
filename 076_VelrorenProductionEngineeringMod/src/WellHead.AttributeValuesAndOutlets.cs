/*
 * Exposes a well head's attributes by name, compares well heads through a shared helper, releases
 * cached collections and wraps references held by the implementation object. GetAttributeValue
 * fills a name-to-getter dictionary: each getter casts the object it is given to WellHead and
 * reads one property, and the base class adds its own entries afterwards. Each property setter
 * here calls Util.WriteAccess before changing the implementation object. Facade objects and
 * implementation objects are converted in both directions through FacadeAccessor.Host.Admin.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public partial class WellHead : Equipment, IOperationContext, IFluidSource, INuIdentifiable, IHeatTransferAndFlowCorrelations, IHeatTransferOptionsOverridable, IFlowCorrelationOverridable, ICorrosionModel, IDeWaardCorrosionModelOverridable, ITpaCorrosionModelOverridable, IParameterKeyFromSubCode, IWellHead
  {
    #region Some internals already implemented

    #region Overrides of methods

    /// <summary>
    /// Each lambda receives the object as its base type and casts it to WellHead, so calling a
    /// getter with any other type throws InvalidCastException.
    /// </summary>
    protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
    {
      #region dict.Add(...());

      dict.Add("GasFlowRate", me => ((WellHead)me).GasFlowRate);
      dict.Add("LiquidFlowRate", me => ((WellHead)me).LiquidFlowRate);
      dict.Add("MassFlowRate", me => ((WellHead)me).MassFlowRate);
      dict.Add("FlowRateType", me => ((WellHead)me).FlowRateType);
      dict.Add("CheckValveSetting", me => ((WellHead)me).CheckValveSetting);
      dict.Add("WellheadDepth", me => ((WellHead)me).WellheadDepth);
      dict.Add("AmbientTemperature", me => ((WellHead)me).AmbientTemperature);
      dict.Add("IsBuiltinTemplate", me => ((WellHead)me).IsBuiltinTemplate);
      dict.Add("OverrideCorrosion", me => ((WellHead)me).OverrideCorrosion);
      dict.Add("UseGasliftValve", me => ((WellHead)me).UseGasliftValve);
      dict.Add("AlhanatiCheck", me => ((WellHead)me).AlhanatiCheck);
      dict.Add("TemperatureCorrection", me => ((WellHead)me).TemperatureCorrection);
      dict.Add("TempCorrectionStartingDepth", me => ((WellHead)me).TempCorrectionStartingDepth);
      dict.Add("SurfaceGasTemperature", me => ((WellHead)me).SurfaceGasTemperature);
      dict.Add("SurfaceGasPressure", me => ((WellHead)me).SurfaceGasPressure);
      dict.Add("TargetInjectionRate", me => ((WellHead)me).TargetInjectionRate);
      dict.Add("MinValveInjectionDP", me => ((WellHead)me).MinValveInjectionDP);
      dict.Add("GasLiftInputOption", me => ((WellHead)me).GasLiftInputOption);
      dict.Add("GasSpecificGravity", me => ((WellHead)me).GasSpecificGravity);
      dict.Add("TuningFactor", me => ((WellHead)me).TuningFactor);
      dict.Add("TestRackTemperature", me => ((WellHead)me).TestRackTemperature);
      dict.Add("NitrogenCorrectionType", me => ((WellHead)me).NitrogenCorrectionType);
      dict.Add("IsTemplate", me => ((WellHead)me).IsTemplate);
      dict.Add("Comments", me => ((WellHead)me).Comments);
      dict.Add("IsMultiPointing", me => ((WellHead)me).IsMultiPointing);
      dict.Add("DiagnosticsType", me => ((WellHead)me).DiagnosticsType);
      dict.Add("ThrottlingOption", me => ((WellHead)me).ThrottlingOption);
      dict.Add("PressureGradientType", me => ((WellHead)me).PressureGradientType);
      dict.Add("MinimumInjectionRate", me => ((WellHead)me).MinimumInjectionRate);
      dict.Add("MaximumInjectionRate", me => ((WellHead)me).MaximumInjectionRate);
      dict.Add("WellType", me => ((WellHead)me).WellType);
      dict.Add("TubingConfig", me => ((WellHead)me).TubingConfig);
      dict.Add("IsInjectionThroughOuterTubing", me => ((WellHead)me).IsInjectionThroughOuterTubing);
      dict.Add("OverrideCorrelation", me => ((WellHead)me).OverrideCorrelation);
      dict.Add("OverrideTransferOptions", me => ((WellHead)me).OverrideTransferOptions);
      dict.Add("OverrideTpaCorrosionModel", me => ((WellHead)me).OverrideTpaCorrosionModel);
      dict.Add("OverrideDeWaardCorrosionModel", me => ((WellHead)me).OverrideDeWaardCorrosionModel);
      dict.Add("WellStreamOutlet", me => ((WellHead)me).WellStreamOutlet);
      dict.Add("WellOutletEquipment", me => ((WellHead)me).WellOutletEquipment);

      #endregion

      #region dict.Add(...());

      dict.Add("Model", me => ((WellHead)me).Model);
      dict.Add("AssociatedBlackOilFluid", me => ((WellHead)me).AssociatedBlackOilFluid);      
      dict.Add("AssociatedCompositionalFluid", me => ((WellHead)me).AssociatedCompositionalFluid);
      dict.Add("AssociatedMFLFluid", me => ((WellHead)me).AssociatedMFLFluid);

      #endregion

      dict.Add("Boreholes", me => ((WellHead)me).Boreholes);
      dict.Add("Fluids", me => ((WellHead)me).Fluids);

      // Implicitly defined property DurableId     
      if (!dict.ContainsKey("DurableId"))
      {
        // The `as` cast yields null for a non-WellHead object, and reading DurableId then throws
        // NullReferenceException. The double cast reads DurableId as declared on
        // OdtDomainObjectBase rather than through any WellHead member.
        dict.Add("DurableId", me => ((OdtDomainObjectBase)(me as WellHead)).DurableId);
      }

      // The base call comes last, so this class's entries, including the guarded DurableId, are
      // already in the dictionary when the base class adds its own.
      base.GetAttributeValue(dict);
    }
    #endregion

    #region Operator delegations

    /// <summary>
    /// Defined as the negation of ==, so the two operators cannot disagree for any pair of
    /// arguments.
    /// </summary>
    public static bool operator !=(WellHead wellHead1, WellHead wellHead2)
    {
      return !(wellHead1 == wellHead2);
    }

    public static bool operator ==(WellHead wellHead1, WellHead wellHead2)
    {
      // Both operators route through this single helper, so any change to how well heads compare
      // belongs there.
      return OperatorEqualEqualHelper<WellHead>(wellHead1, wellHead2);
    }

    #endregion

    /// <summary>
    /// Runs the base cleanup first, then nulls the borehole and fluid collection fields so this
    /// facade no longer holds the cached collections.
    /// </summary>
    protected override void OnUncache()
    {
      base.OnUncache();
      _boreholes = null;
      _fluids = null;
    }
    #endregion

#region  Non-Simple properties
    [Description("")]
    public Equipment WellOutletEquipment
    {
      set
      {
        // The write check runs before the implementation object is touched, so a check that throws
        // leaves the stored outlet equipment unchanged.
        Util.WriteAccess(this);
        
        // The converted value must implement IImplEquipment. Otherwise the cast throws and nothing
        // is stored.
        ImplWellHead.WellOutletEquipment = (IImplEquipment) base.FacadeAccessor.Host.Admin.ToImpl(value);
      }

      get
      {
        // The stored implementation reference is converted back into an Equipment facade on every
        // read.
        return base.FacadeAccessor.Host.Admin.ToFacade<Equipment>((IImplEquipment) ImplWellHead.WellOutletEquipment);
      }
    }
    [Description("")]
    public Source WellStreamOutlet
    {
      set
      {
        Util.WriteAccess(this);
        
        // The same pattern as the outlet equipment setter applies: convert to the implementation
        // type, cast to IImplSource, then store.
        ImplWellHead.WellStreamOutlet = (IImplSource) base.FacadeAccessor.Host.Admin.ToImpl(value);
      }

      get
      {
        return base.FacadeAccessor.Host.Admin.ToFacade<Source>((IImplSource) ImplWellHead.WellStreamOutlet);
      }
    }
#endregion

#region  Annotations

    [Description("Well type")]
    public WellType WellType
    {
      set
      {
        Util.WriteAccess(this);
        // The previous well type is captured as an object before the overwrite, and
        // TypeOfWellChanged is called only after the new value is stored. This lets the handler
        // see both the old value and the current state.
        object oldValue = ImplWellHead.WellType;
        ImplWellHead.WellType = value;
        TypeOfWellChanged(oldValue);
      }

      get
      {
        return ImplWellHead.WellType;
      }
    }

#endregion
  }
}
