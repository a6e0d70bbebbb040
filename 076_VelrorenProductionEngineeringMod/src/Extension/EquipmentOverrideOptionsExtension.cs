/*
 * Extension methods that switch equipment between default and local flow-correlation and
 * heat-transfer settings, and write values into the override objects. SetLocalOverrideCorrelation
 * creates the correlation override from the default when none exists. It has to run before
 * ActivateOverrideCorrelationsAndSetSwapAngle, which writes straight into OverrideCorrelation. The
 * heat-transfer setters likewise write into OverrideTransferOptions without creating it.
 * SetOverrideCorrelation fills a correlation field by field from calibration results, from the
 * default, or from its own current values.
 */
using System;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

// ReSharper disable once CheckNamespace
namespace Velroren.Production.Engineering.Model.StandardDomain.Extension
{
  public static class EquipmentOverrideOptionsExtension
  {
    /// <summary>
    /// Expects OverrideCorrelation to be non-null; otherwise the member access throws.
    /// </summary>
    public static void ActivateOverrideCorrelationsAndSetSwapAngle(this IFlowCorrelationOverridable flowCorrelationOverridable, double swapAngle)
    {
      flowCorrelationOverridable.OverrideCorrelation.IsActive = true;
      flowCorrelationOverridable.OverrideCorrelation.SwapAngle = swapAngle;
    }

    public static void SetLocalOverrideCorrelation(this IFlowCorrelationOverridable flowCorrelationOverridable)
    {
      if (flowCorrelationOverridable.OverrideCorrelation == null)
      {
        // An existing override is left untouched. A new one is a version of DefaultFlowCorrelation
        // created under a fresh GUID string.
        flowCorrelationOverridable.OverrideCorrelation = FacadeAccessor.CreateVersion<FlowCorrelation>(flowCorrelationOverridable.DefaultFlowCorrelation, Guid.NewGuid().ToString());
      }
    }

    public static void SetLocalOverrideTransferOptions(this IHeatTransferOptionsOverridable heatTransferOptionsOverridable)
    {
      // Only clears the default flag. Unlike the correlation path, no override object is created
      // here.
      heatTransferOptionsOverridable.UseDefaultHeatTransfer = false;
    }

    /// <summary>
    /// All four fields follow the same rule: a calibrated field takes the new value, otherwise
    /// wasGlobal copies the default's value, otherwise the current value is kept. For example, with
    /// holdup not calibrated, wasGlobal true and a default HoldupFactor of 1.2, HoldupFactor
    /// becomes 1.2. The holdupFactor and frictionFactor delegates run only when their own flag is
    /// true.
    /// </summary>
    public static void SetOverrideCorrelation(this MultiPhaseFlowCorrelation flowCorrelation, bool isFlowCorrelationCalibrated, MultiPhaseFlowCorrelation defaultFlowCorrelation, EntryPoint entryPoint, 
                                              bool isHoldupFactorCalibrated, Func<double> holdupFactor,
                                              bool isFrictionFactorCalibrated, Func<double> frictionFactor,
                                              bool wasGlobal)
    {
      // A calibrated source is derived from the plugin's display name, while Correlation below
      // takes the entry point's own display name.
      flowCorrelation.CorrelationSource = isFlowCorrelationCalibrated ? FlowCorrelation.GetProperCorrelationSourceName(entryPoint.Plugin.DisplayName) :
                                          wasGlobal ? defaultFlowCorrelation.CorrelationSource : flowCorrelation.CorrelationSource;
      flowCorrelation.Correlation = isFlowCorrelationCalibrated ? entryPoint.DisplayName : wasGlobal ? defaultFlowCorrelation.Correlation : flowCorrelation.Correlation;
      flowCorrelation.HoldupFactor = isHoldupFactorCalibrated ? holdupFactor() :
                                     wasGlobal ? defaultFlowCorrelation.HoldupFactor : flowCorrelation.HoldupFactor;
      flowCorrelation.FrictionFactor = isFrictionFactorCalibrated ? frictionFactor() :
                                       wasGlobal ? defaultFlowCorrelation.FrictionFactor : flowCorrelation.FrictionFactor;
    }

    public static void SetOverrideFilmMethod(this IHeatTransferOptionsOverridable heatTransferOptionsOverridable, FilmCoeffMethod filmCoeffMethod)
    {
      heatTransferOptionsOverridable.OverrideTransferOptions.FilmMethod = filmCoeffMethod;
    }

    /// <summary>
    /// Only applicable to soil transfer level
    /// </summary>
    public static void SetOverrideTransferOptions(this IHeatTransferOptionsOverridable heatTransferOptionsOverridable,
      FilmCoeffMethod filmCoeffMethod, PipeBurialMethod pipeBurialMethod)
    {
      heatTransferOptionsOverridable.OverrideTransferOptions.FilmMethod = filmCoeffMethod;
      heatTransferOptionsOverridable.OverrideTransferOptions.BurialMethod = pipeBurialMethod;
    }

    /// <summary>
    /// Only applicable to Ambient_OHTC transfer level
    /// </summary>
    public static void SetOverrideUValue(this IHeatTransferOptionsOverridable heatTransferOptionsOverridable, double uValue)
    {
      heatTransferOptionsOverridable.OverrideTransferOptions.UValueMultiplier = uValue;
    }

    /// <summary>
    /// Sets only the flag; any existing OverrideCorrelation is left in place.
    /// </summary>
    public static void UseLocalDefault(this IFlowCorrelationOverridable flowCorrelationOverridable)
    {
      flowCorrelationOverridable.UseDefaultCorrelation = true;
    }

    public static void UseLocalDefault(this IHeatTransferOptionsOverridable heatTransferOptionsOverridable)
    {
      heatTransferOptionsOverridable.UseDefaultHeatTransfer = true;
    }
  }
}
