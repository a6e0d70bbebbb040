/*
 * Converts a calculated forecast plan to and from a model that stores the phase, the source phases
 * and the variables by name. ToModel reduces each reference to its Name and copies the scalar
 * settings. FromModel finds phases by name in the view model's Phases and variables through
 * TemplateManagerAnalysis.WorkspaceService. It then starts from the main phase's default
 * calculated plan and overwrites its fields. A null input gives null in both directions.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Common.Testing.Attributes;
using Velroren.Production.Ofm.TemplateManager.ViewModel;
using System.Linq;

namespace Velroren.Production.Ofm.TemplateManager.Model
{
    /// <summary>
    /// The method is fixed to ForecastMethod.Calculated by a getter with no setter.
    /// </summary>
    public class CalculatedForecastPlanModel : IMethodPlan
    {
        [DefaultSetup(Default = null, HasPropertyChanged = false)]
        public string PhaseName { get; set; }
        [DefaultSetup(Default = ForecastMethod.Calculated, HasPropertyChanged = false)]
        public ForecastMethod Method { get { return ForecastMethod.Calculated; } }
        [DefaultSetup(Default = null, HasPropertyChanged = false)]
        public string DateVariableName { get; set; }
        [DefaultSetup(Default = null, HasPropertyChanged = false)]
        public string CumVariableName { get; set; }
        [DefaultSetup(Default = null, HasPropertyChanged = false)]
        public string RateVariableName { get; set; }
        [DefaultSetup(Default = false, HasPropertyChanged = false)]
        public bool IsMonthlyRates { get; set; }
        [DefaultSetup(Default = CalculatedForecastOption.FromPhaseAndRatio, HasPropertyChanged = false)]
        public CalculatedForecastOption CalculatedForecastOption { get; set; }
        /// <summary>
        /// The source names default to an empty string, but ToModel writes null for them when the
        /// source plan has no phase or variable set.
        /// </summary>
        [DefaultSetup(Default = "", HasPropertyChanged = false)]
        public string CalculatedPhaseSource { get; set; }
        [DefaultSetup(Default = "", HasPropertyChanged = false)]
        public string CalculatedRatioSource { get; set; }
        [DefaultSetup(Default = 0.0, HasPropertyChanged = false)]
        public double CalculatedMultiplier { get; set; }
        [DefaultSetup(Default = "", HasPropertyChanged = false)]
        public string CalculatedMultiplierVariable { get; set; }
        [DefaultSetup(Default = "", HasPropertyChanged = false)]
        public string CalculatedVariableSource { get; set; }
        [DefaultSetup(Default = 0.0, HasPropertyChanged = false)]
        public double RateLimit { get; set; }
        [DefaultSetup(Default = 0.0, HasPropertyChanged = false)]
        public double ForecastPeriod { get; set; }

        /// <summary>
        /// The phase sources and the multiplier and variable sources are stored only by Name.
        /// Missing references become null through ?. rather than throwing.
        /// </summary>
        public static CalculatedForecastPlanModel ToModel(CalculatedForecastPlan model)
        {
            if (model == null)
            {
                return null;
            }

            return new CalculatedForecastPlanModel()
            {
                PhaseName = model.Phase?.Name,
                DateVariableName = model.DateVariable?.Name,
                CumVariableName = model.CumVariable?.Name,
                RateVariableName = model.RateVariable?.Name,
                IsMonthlyRates = model.IsMonthlyRates,
                CalculatedForecastOption = model.CalculatedForecastOption,
                CalculatedPhaseSource = model.CalculatedPhaseSource?.Name,
                CalculatedRatioSource = model.CalculatedRatioSource?.Name,
                CalculatedMultiplier = model.CalculatedMultiplier,
                CalculatedMultiplierVariable = model.CalculatedMultiplierVariable?.Name,
                CalculatedVariableSource = model.CalculatedVariableSource?.Name,
                RateLimit = model.RateLimit,
                ForecastPeriod = model.ForecastPeriod
            };
        }

        /// <summary>
        /// When model is not null, viewModel is dereferenced for its Phases, so it must not be
        /// null.
        /// </summary>
        public static CalculatedForecastPlan FromModel(TemplateManagerViewModel viewModel, CalculatedForecastPlanModel model)
        {
            if (model == null)
            {
                return null;
            }

            // FirstOrDefault gives null when no phase has the stored name, and the plan is then
            // built with a null phase.
            ForecastPhase phase = viewModel.Phases.FirstOrDefault(x => x.Name == model.PhaseName);
            Variable dateVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(model.DateVariableName);
            Variable rateVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(model.RateVariableName);
            Variable cumVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(model.CumVariableName);
            // The plan starts from the phase's default calculated plan for the three variables.
            // The fields set below replace those defaults, and any field left out keeps them.
            CalculatedForecastPlan plan = phase.DefaultCalculatedForecastPlan(dateVariable, rateVariable, cumVariable);

            plan.IsMonthlyRates = model.IsMonthlyRates;
            plan.CalculatedForecastOption = model.CalculatedForecastOption;
            // The source phases are matched by name the same way as the main phase. A stored name
            // with no match gives null. A null name matches only a phase whose Name is also null,
            // because string == treats two nulls as equal.
            plan.CalculatedPhaseSource = viewModel.Phases.FirstOrDefault(x => x.Name == model.CalculatedPhaseSource);
            plan.CalculatedRatioSource = viewModel.Phases.FirstOrDefault(x => x.Name == model.CalculatedRatioSource);
            plan.CalculatedMultiplier = model.CalculatedMultiplier;
            // The multiplier variable and the variable source are resolved by name through the
            // workspace service, separately from the three main variables.
            plan.CalculatedMultiplierVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(model.CalculatedMultiplierVariable);
            plan.CalculatedVariableSource = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(model.CalculatedVariableSource);
            plan.RateLimit = model.RateLimit;
            plan.ForecastPeriod = model.ForecastPeriod;

            return plan;
        }
    }
}
