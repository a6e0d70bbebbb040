/*
 * Holds flat, name-based snapshots of three kinds of forecast plan (power-law, ratio and
 * stretched-exponential) and converts each way between a live plan and its snapshot. ToModel reads
 * a plan and keeps the names of its phase and variables together with its numeric and enum
 * settings. FromModel goes the other way: it finds the phase by name among the view model's
 * Phases, resolves each variable name through TemplateManagerAnalysis.WorkspaceService, gets a
 * default plan and then writes the stored settings over it. Each property carries a DefaultSetup
 * attribute that states its default value.
 */
using System.Linq;
using Velroren.Production.Ofm.Common.Testing.Attributes;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Api;
using Newtonsoft.Json;
using Velroren.Production.Ofm.Common.Helpers;

namespace Velroren.Production.Ofm.TemplateManager.Model;

/// <summary>
/// Snapshot of a PowerLawForecastPlan that refers to its phase and variables only by name, so it
/// can be rebuilt against the phases and workspace variables current at rebuild time.
/// </summary>
public class PowerLawForecastPlanModel : IMethodPlan
{
    [DefaultSetup(Default = null, HasPropertyChanged = false)]
    public string PhaseName { get; set; }
    /// <summary>
    /// Method is computed and read-only, so ToModel never sets it and every instance reports
    /// PowerLaw.
    /// </summary>
    [DefaultSetup(Default = ForecastMethod.PowerLaw, HasPropertyChanged = false)]
    public ForecastMethod Method => ForecastMethod.PowerLaw;

    [DefaultSetup(Default = null, HasPropertyChanged = false)]
    public string DateVariableName { get; set; }

    [DefaultSetup(Default = null, HasPropertyChanged = false)]
    public string CumVariableName { get; set; }

    [DefaultSetup(Default = null, HasPropertyChanged = false)]
    public string RateVariableName { get; set; }

    [DefaultSetup(Default = 0, HasPropertyChanged = false)]
    public double ForecastPeriod { get; set; }

    [DefaultSetup(Default = 0, HasPropertyChanged = false)]
    public double RateLimit { get; set; }

    /// <summary>
    /// Each Use flag and its value are copied separately in both directions, so a stored value such
    /// as Qi survives even while UseQi is false.
    /// </summary>
    [DefaultSetup(Default = false, HasPropertyChanged = false)]
    public bool UseQi { get; set; }

    [DefaultSetup(Default = 0, HasPropertyChanged = false)]
    public double Qi { get; set; }

    [DefaultSetup(Default = false, HasPropertyChanged = false)]
    public bool UseDinf { get; set; }

    [DefaultSetup(Default = 0, HasPropertyChanged = false)]
    public double Dinf { get; set; }

    [DefaultSetup(Default = false, HasPropertyChanged = false)]
    public bool UseDi { get; set; }

    [DefaultSetup(Default = 0, HasPropertyChanged = false)]
    public double Di { get; set; }

    [DefaultSetup(Default = false, HasPropertyChanged = false)]
    public bool UseN { get; set; }

    [DefaultSetup(Default = 0, HasPropertyChanged = false)]
    public double N { get; set; }

    /// <summary>
    /// A null phase or variable becomes a null name through the null-conditional reads instead of
    /// throwing; a null plan gives a null model.
    /// </summary>
    public static PowerLawForecastPlanModel ToModel(PowerLawForecastPlan model)
    {
        if (model == null)
        {
            return null;
        }
        return new PowerLawForecastPlanModel
        {
            PhaseName = model.Phase?.Name,
            DateVariableName = model.DateVariable?.Name,
            CumVariableName = model.CumVariable?.Name,
            RateVariableName = model.RateVariable?.Name,
            ForecastPeriod = model.ForecastPeriod,
            RateLimit = model.RateLimit,
            UseQi = model.UseQi,
            Qi = model.Qi,            
            UseDinf = model.UseDinf,
            Dinf = model.Dinf,
            UseDi = model.UseDi,
            Di = model.Di,            
            UseN = model.UseN,
            N = model.N
        };
    }
    public static PowerLawForecastPlan FromModel(ViewModel.TemplateManagerViewModel viewModel, PowerLawForecastPlanModel model)
    {
        if (model == null)
        {
            return null;
        }
        // FirstOrDefault yields null when no phase has this name, and the plan is then built with
        // a null phase.
        var phase = viewModel.Phases.FirstOrDefault(x => x.Name == model.PhaseName);
        // Variables are resolved by their stored names, so a rebuild only finds variables that
        // exist in the workspace under the same name.
        var dateVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(model.DateVariableName);
        var rateVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(model.RateVariableName);
        var cumVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(model.CumVariableName);

        // The default plan comes first so that any setting this model does not store keeps the
        // phase's default, and the stored fields then overwrite the rest; for example, a stored Qi
        // of 0 with UseQi false still replaces the default Qi with 0.
        var powerLawForecastPlan = phase.DefaultPowerLawForecastPlan(dateVariable, rateVariable, cumVariable);
        powerLawForecastPlan.ForecastPeriod = model.ForecastPeriod;
        powerLawForecastPlan.RateLimit = model.RateLimit;
        powerLawForecastPlan.UseQi = model.UseQi;
        powerLawForecastPlan.Qi = model.Qi;        
        powerLawForecastPlan.UseDinf = model.UseDinf;
        powerLawForecastPlan.Dinf = model.Dinf;
        powerLawForecastPlan.UseDi = model.UseDi;
        powerLawForecastPlan.Di = model.Di;        
        powerLawForecastPlan.UseN = model.UseN;
        powerLawForecastPlan.N = model.N;
        return powerLawForecastPlan;
    }
}

/// <summary>
/// Snapshot of a RatioForecastPlan; unlike the rate-based models, Method is stored and settable,
/// with Unknown as its default, because a ratio plan carries the method chosen for it.
/// </summary>
public class RatioForecastPlanModel
{
    [DefaultSetup(Default = null, HasPropertyChanged = false)]
    public string PhaseName { get; set; }

    [DefaultSetup(Default = ForecastMethod.Unknown, HasPropertyChanged = false)]
    public ForecastMethod Method { get; set; }

    [DefaultSetup(Default = null, HasPropertyChanged = false)]
    public string DateVariableName { get; set; }

    [DefaultSetup(Default = null, HasPropertyChanged = false)]
    public string CumVariableName { get; set; }

    [DefaultSetup(Default = null, HasPropertyChanged = false)]
    public string RatioVariableName { get; set; }

    /// <summary>
    /// Linear, LastHistorical and Default are the defaults for the function and the start and end
    /// ratio choices; the user ratios apply alongside their type settings.
    /// </summary>
    [DefaultSetup(Default = HistoricalRatioFunction.Linear, HasPropertyChanged = false)]
    public HistoricalRatioFunction RatioFunction { get; set; }

    [DefaultSetup(Default = StartRatioType.LastHistorical, HasPropertyChanged = false)]
    public StartRatioType StartRatioType { get; set; }

    [DefaultSetup(Default = 0, HasPropertyChanged = false)]
    public double UserStartRatio { get; set; }

    [DefaultSetup(Default = EndRatioType.Default, HasPropertyChanged = false)]
    public EndRatioType EndRatioType { get; set; }

    [DefaultSetup(Default = 0, HasPropertyChanged = false)]
    public double UserEndRatio { get; set; }

    /// <summary>
    /// Method is copied here because it is a stored setting of the ratio plan rather than a fixed
    /// value.
    /// </summary>
    public static RatioForecastPlanModel ToModel(RatioForecastPlan model)
    {
        if (model == null)
        {
            return null;
        }
        return new RatioForecastPlanModel
        {
            PhaseName = model.Phase?.Name,
            Method = model.Method,
            DateVariableName = model.DateVariable?.Name,
            CumVariableName = model.CumVariable?.Name,
            RatioVariableName = model.RatioVariable?.Name,
            RatioFunction = model.RatioFunction,
            StartRatioType = model.StartRatioType,
            UserStartRatio = model.UserStartRatio,
            EndRatioType = model.EndRatioType,
            UserEndRatio = model.UserEndRatio,
        };
    }
    /// <summary>
    /// Rebuilds a ratio plan; a null model gives null, and an unknown phase name also gives null.
    /// </summary>
    public static RatioForecastPlan FromModel(ViewModel.TemplateManagerViewModel viewModel, RatioForecastPlanModel model)
    {
        if (model == null)
        {
            return null;
        }
        var phase = viewModel.Phases.FirstOrDefault(x => x.Name == model.PhaseName);
        var dateVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(model.DateVariableName);
        var ratioVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(model.RatioVariableName);
        var cumVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(model.CumVariableName);

        // The variable lookups have already run by the time a missing phase makes the method
        // return null.
        if (phase == null)
        {
            return null;
        }
        // The method is passed to the builder and then assigned again, and the three variables are
        // set after construction rather than passed to the builder, so the looked-up results
        // replace whatever the default plan held.
        var ratioForecastPlan = phase.BuildDefaultRatioPlan(model.Method);
        ratioForecastPlan.Method = model.Method;
        ratioForecastPlan.DateVariable = dateVariable;
        ratioForecastPlan.CumVariable = cumVariable;
        ratioForecastPlan.RatioVariable = ratioVariable;
        ratioForecastPlan.RatioFunction = model.RatioFunction;
        ratioForecastPlan.StartRatioType = model.StartRatioType;
        ratioForecastPlan.UserStartRatio = model.UserStartRatio;
        ratioForecastPlan.EndRatioType = model.EndRatioType;
        ratioForecastPlan.UserEndRatio = model.UserEndRatio;
        return ratioForecastPlan;
    }
}
/// <summary>
/// Stretched-exponential counterpart of the power-law snapshot, with Tau paired with UseTau in
/// place of the Dinf and Di settings; Method is fixed to StretchedExponential.
/// </summary>
public class SepdForecastPlanModel : IMethodPlan
{
    [DefaultSetup(Default = null, HasPropertyChanged = false)]
    public string PhaseName { get; set; }

    [DefaultSetup(Default = ForecastMethod.StretchedExponential, HasPropertyChanged = false)]
    public ForecastMethod Method => ForecastMethod.StretchedExponential;

    [DefaultSetup(Default = null, HasPropertyChanged = false)]
    public string DateVariableName { get; set; }

    [DefaultSetup(Default = null, HasPropertyChanged = false)]
    public string CumVariableName { get; set; }

    [DefaultSetup(Default = null, HasPropertyChanged = false)]
    public string RateVariableName { get; set; }

    [DefaultSetup(Default = 0, HasPropertyChanged = false)]
    public double ForecastPeriod { get; set; }

    [DefaultSetup(Default = 0, HasPropertyChanged = false)]
    public double RateLimit { get; set; }

    [DefaultSetup(Default = false, HasPropertyChanged = false)]
    public bool UseQi { get; set; }

    [DefaultSetup(Default = 0, HasPropertyChanged = false)]
    public double Qi { get; set; }

    [DefaultSetup(Default = false, HasPropertyChanged = false)]
    public bool UseTau { get; set; }

    [DefaultSetup(Default = 0, HasPropertyChanged = false)]
    public double Tau { get; set; }

    [DefaultSetup(Default = false, HasPropertyChanged = false)]
    public bool UseN { get; set; }

    [DefaultSetup(Default = 0, HasPropertyChanged = false)]
    public double N { get; set; }

    /// <summary>
    /// Mirrors the power-law ToModel: a null plan gives null, missing phase or variables give null
    /// names, and every Use flag is kept next to its value.
    /// </summary>
    public static SepdForecastPlanModel ToModel(SepdForecastPlan model)
    {
        if (model == null)
        {
            return null;
        }
        return new SepdForecastPlanModel
        {
            PhaseName = model.Phase?.Name,
            DateVariableName = model.DateVariable?.Name,
            CumVariableName = model.CumVariable?.Name,
            RateVariableName = model.RateVariable?.Name,
            ForecastPeriod = model.ForecastPeriod,
            RateLimit = model.RateLimit,
            UseQi = model.UseQi,
            Qi = model.Qi,
            UseTau = model.UseTau,
            Tau = model.Tau,
            UseN = model.UseN,
            N = model.N
        };
    }
    /// <summary>
    /// Rebuilds the plan from the phase's default and overlays the stored settings; a null model
    /// gives null, and an unknown phase name gives a plan with a null phase.
    /// </summary>
    public static SepdForecastPlan FromModel(ViewModel.TemplateManagerViewModel viewModel, SepdForecastPlanModel model)
    {
        if (model == null)
        {
            return null;
        }
        // The name match uses ordinal string equality, so it is case-sensitive, and if several
        // phases share the stored name the first one in Phases is used.
        var phase = viewModel.Phases.FirstOrDefault(x => x.Name == model.PhaseName);
        var dateVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(model.DateVariableName);
        var rateVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(model.RateVariableName);
        var cumVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(model.CumVariableName);

        // The default plan is built from the phase and the looked-up variables before the stored
        // numbers are written over it, so settings outside this model keep their defaults.
        var arpsforecastPlan = phase.DefaultSepdForecastPlan(dateVariable, rateVariable, cumVariable);
        arpsforecastPlan.ForecastPeriod = model.ForecastPeriod;
        arpsforecastPlan.RateLimit = model.RateLimit;
        arpsforecastPlan.UseQi = model.UseQi;
        arpsforecastPlan.Qi = model.Qi;
        arpsforecastPlan.UseTau = model.UseTau;
        arpsforecastPlan.Tau = model.Tau;
        arpsforecastPlan.UseN = model.UseN;
        arpsforecastPlan.N = model.N;
        return arpsforecastPlan;
    }
}
