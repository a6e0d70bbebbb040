/*
 * Converts an Arps forecast plan to and from a flat model that keeps the phase and the date,
 * cumulative and rate variables as names instead of live objects. ToModel reads a plan, reduces
 * each reference to its Name and converts the segment list item by item through
 * ArpsSegmentDefinitionModel. FromModel goes the other way. It looks up the phase by name in the
 * view model's Phases and resolves variable names through
 * TemplateManagerAnalysis.WorkspaceService. It then asks that phase for a default Arps plan and
 * overwrites its settings with the stored values. Both directions return null for a null input.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Common.Testing.Attributes;
using Velroren.Production.Ofm.TemplateManager.ViewModel;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Ofm.TemplateManager.Model
{
    /// <summary>
    /// Holds Arps plan settings with only names for the phase and variables, so that FromModel can
    /// look them up again against the current view model and workspace.
    /// </summary>
    public class ArpsForecastPlanModel
    {
        [DefaultSetup(Default = null, HasPropertyChanged = false)]
        public string PhaseName { get; set; }
        [DefaultSetup(Default = ForecastMethod.Arps, HasPropertyChanged = false)]
        public ForecastMethod Method { get { return ForecastMethod.Arps; } }
        [DefaultSetup(Default = null, HasPropertyChanged = false)]
        public string DateVariableName { get; set; }
        [DefaultSetup(Default = null, HasPropertyChanged = false)]
        public string CumVariableName { get; set; }
        [DefaultSetup(Default = null, HasPropertyChanged = false)]
        public string RateVariableName { get; set; }
        [DefaultSetup(Default = false, HasPropertyChanged = false)]
        public bool IsMonthlyRates { get; set; }
        [DefaultSetup(Default = ArpsAnalysisType.RateTime, HasPropertyChanged = false)]
        public ArpsAnalysisType AnalysisType { get; set; }
        [DefaultSetup(Default = ArpsRegressionType.BestFit, HasPropertyChanged = false)]
        public ArpsRegressionType RegressionType { get; set; }
        [DefaultSetup(Default = BValueLimit.Optimize, HasPropertyChanged = false)]
        public BValueLimit BValueType { get; set; }
        [DefaultSetup(Default = 0, HasPropertyChanged = false)]
        public double UserBvalue { get; set; }
        [DefaultSetup(Default = false, HasPropertyChanged = false)]
        public bool IsMinBvalue { get; set; }
        [DefaultSetup(Default = 0, HasPropertyChanged = false)]
        public double MinBvalue { get; set; }
        [DefaultSetup(Default = false, HasPropertyChanged = false)]
        public bool IsMaxBvalue { get; set; }
        [DefaultSetup(Default = 0.0, HasPropertyChanged = false)]
        public double MaxBvalue { get; set; }
        [DefaultSetup(Default = null, HasPropertyChanged = false)]
        public List<ArpsSegmentDefinitionModel> SegmentDefinitions { get; set; }
        [DefaultSetup(Default = 0.0, HasPropertyChanged = false)]
        public double RateLimit { get; set; }
        [DefaultSetup(Default = 0.0, HasPropertyChanged = false)]
        public double ForecastPeriod { get; set; }
        public DiValueLimit DiValueType { get; set; }
        [DefaultSetup(Default = false, HasPropertyChanged = false)]
        public bool UseMinDeclineLimit { get; set; }
        [DefaultSetup(Default = 0.0, HasPropertyChanged = false)]
        public double MinDeclineLimit { get; set; }
        [DefaultSetup(Default = false, HasPropertyChanged = false)]
        public bool UseMaxDeclineLimit { get; set; }
        [DefaultSetup(Default = 0.0, HasPropertyChanged = false)]
        public double MaxDeclineLimit { get; set; }

        /// <summary>
        /// A null phase or variable on the source plan becomes a null name here through the ?.
        /// operator, not an exception.
        /// </summary>
        public static ArpsForecastPlanModel ToModel(ArpsForecastPlan model)
        {
            if (model == null)
            {
                return null;
            }

            // The list is created even when the source has no segments, so the result never
            // carries a null SegmentDefinitions. For example, a plan with a null segment list
            // gives a model with an empty list, and segment order is kept.
            List<ArpsSegmentDefinitionModel> segments = new List<ArpsSegmentDefinitionModel>();
            if (model.SegmentDefinitions != null)
            {
                foreach (var segment in model.SegmentDefinitions)
                {
                    segments.Add(ArpsSegmentDefinitionModel.ToModel(segment));
                }
            }

            // Scalar settings and enum choices are copied one-to-one. Only the references are
            // reduced to names.
            return new ArpsForecastPlanModel()
            {
                PhaseName = model.Phase?.Name,
                DateVariableName = model.DateVariable?.Name,
                CumVariableName = model.CumVariable?.Name,
                RateVariableName = model.RateVariable?.Name,
                IsMonthlyRates = model.IsMonthlyRates,
                AnalysisType = model.AnalysisType,
                RegressionType = model.RegressionType,
                BValueType = model.BValueType,
                UserBvalue = model.UserBvalue,
                IsMinBvalue = model.IsMinBvalue,
                MinBvalue = model.MinBvalue,
                IsMaxBvalue = model.IsMaxBvalue,
                MaxBvalue = model.MaxBvalue,
                RateLimit = model.RateLimit,
                ForecastPeriod = model.ForecastPeriod,
                DiValueType = model.DiValueType,
                UseMinDeclineLimit = model.UseMinDeclineLimit,
                MinDeclineLimit = model.MinDeclineLimit,
                UseMaxDeclineLimit = model.UseMaxDeclineLimit,
                MaxDeclineLimit = model.MaxDeclineLimit,
                SegmentDefinitions = segments
            };
        }

        /// <summary>
        /// When model is not null, viewModel is dereferenced for its Phases and is passed on to
        /// each segment conversion, so it must not be null.
        /// </summary>
        public static ArpsForecastPlan FromModel(TemplateManagerViewModel viewModel, ArpsForecastPlanModel model)
        {
            if (model == null)
            {
                return null;
            }

            List<ArpsSegmentDefinition> segments = new List<ArpsSegmentDefinition>();
            if (model.SegmentDefinitions != null)
            {
                foreach (var segment in model.SegmentDefinitions)
                {
                    // Each segment is converted with the same view model, in the stored order.
                    segments.Add(ArpsSegmentDefinitionModel.FromModel(viewModel, segment));
                }
            }

            // When no phase has the stored name this gives null, and the plan is then built with
            // a null phase.
            ForecastPhase phase = viewModel.Phases.FirstOrDefault(x => x.Name == model.PhaseName);
            // Each name is looked up separately through the shared WorkspaceService. What comes
            // back for a null or unknown name is decided by GetVariableFromName.
            Variable dateVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(model.DateVariableName);
            Variable rateVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(model.RateVariableName);
            Variable cumVariable = TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(model.CumVariableName);
            // The plan starts from the phase's default Arps plan built from the three resolved
            // variables. Any property not copied below keeps that default value.
            ArpsForecastPlan arpsPlan = phase.DefaultArpsForecastPlan(dateVariable, rateVariable, cumVariable);

            arpsPlan.IsMonthlyRates = model.IsMonthlyRates;
            arpsPlan.AnalysisType = model.AnalysisType;
            arpsPlan.RegressionType = model.RegressionType;
            arpsPlan.BValueType = model.BValueType;
            arpsPlan.UserBvalue = model.UserBvalue;
            arpsPlan.IsMinBvalue = model.IsMinBvalue;
            arpsPlan.MinBvalue = model.MinBvalue;
            arpsPlan.IsMaxBvalue = model.IsMaxBvalue;
            arpsPlan.MaxBvalue = model.MaxBvalue;
            arpsPlan.RateLimit = model.RateLimit;
            arpsPlan.ForecastPeriod = model.ForecastPeriod;
            arpsPlan.DiValueType = model.DiValueType;
            arpsPlan.UseMinDeclineLimit = model.UseMinDeclineLimit;
            arpsPlan.MinDeclineLimit = model.MinDeclineLimit;
            arpsPlan.UseMaxDeclineLimit = model.UseMaxDeclineLimit;
            arpsPlan.MaxDeclineLimit = model.MaxDeclineLimit;
            // The default plan's segment list is replaced by the converted one, even when the
            // converted list is empty.
            arpsPlan.SegmentDefinitions = segments;

            return arpsPlan;
        }
    }
}
