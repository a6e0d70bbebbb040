// Written for this build: template files (.tpt) hold this model, but no part of the first commit
// holds it. Phases and variables are kept by name, as in the plan models beside it.
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.TemplateManager.ViewModel;

namespace Velroren.Production.Ofm.TemplateManager.Model
{
    /// <summary>Storable form of a whole template: one plan model per phase.</summary>
    public class ForecastTemplateModel
    {
        public string TemplateName { get; set; }
        public string DefaultCaseName { get; set; }
        public string DbUnitType { get; set; }
        public List<string> ValidCases { get; set; }
        public ForecastPlanModel OilPlan { get; set; }
        public ForecastPlanModel GasPlan { get; set; }
        public ForecastPlanModel WaterPlan { get; set; }
        public List<ForecastPlanModel> UserPhasePlans { get; set; }
        public RatioForecastPlanModel GorPlan { get; set; }
        public RatioForecastPlanModel WorPlan { get; set; }
        public RatioForecastPlanModel OcutPlan { get; set; }
        public RatioForecastPlanModel WcutPlan { get; set; }

        public static ForecastTemplateModel ToModel(ForecastTemplate template)
        {
            if (template == null)
            {
                return null;
            }

            return new ForecastTemplateModel
            {
                TemplateName = template.TemplateName,
                DefaultCaseName = template.DefaultCaseName,
                DbUnitType = template.DbUnitType,
                ValidCases = template.ValidCases?.ToList(),
                OilPlan = ForecastPlanModel.ToModel(template.OilPlan),
                GasPlan = ForecastPlanModel.ToModel(template.GasPlan),
                WaterPlan = ForecastPlanModel.ToModel(template.WaterPlan),
                UserPhasePlans = template.UserPhasePlans?.Select(ForecastPlanModel.ToModel).ToList(),
                GorPlan = RatioForecastPlanModel.ToModel(template.GorPlan),
                WorPlan = RatioForecastPlanModel.ToModel(template.WorPlan),
                OcutPlan = RatioForecastPlanModel.ToModel(template.OcutPlan),
                WcutPlan = RatioForecastPlanModel.ToModel(template.WcutPlan)
            };
        }

        /// <summary>
        /// Starts from a default template of the same name, so a phase the file has no plan for
        /// keeps its default plan. A null model gives null.
        /// </summary>
        public static ForecastTemplate FromModel(TemplateManagerViewModel viewModel, ForecastTemplateModel model)
        {
            if (model == null)
            {
                return null;
            }

            var template = ForecastExtensions.BuildDefaultTemplate(model.TemplateName);
            template.TemplateName = model.TemplateName;
            template.DefaultCaseName = model.DefaultCaseName;
            template.DbUnitType = model.DbUnitType;
            template.ValidCases = model.ValidCases;
            template.OilPlan = ForecastPlanModel.FromModel(viewModel, model.OilPlan) ?? template.OilPlan;
            template.GasPlan = ForecastPlanModel.FromModel(viewModel, model.GasPlan) ?? template.GasPlan;
            template.WaterPlan = ForecastPlanModel.FromModel(viewModel, model.WaterPlan) ?? template.WaterPlan;
            template.UserPhasePlans = model.UserPhasePlans?.Select(x => ForecastPlanModel.FromModel(viewModel, x)).Where(x => x != null).ToList() ?? template.UserPhasePlans;
            template.GorPlan = RatioForecastPlanModel.FromModel(viewModel, model.GorPlan) ?? template.GorPlan;
            template.WorPlan = RatioForecastPlanModel.FromModel(viewModel, model.WorPlan) ?? template.WorPlan;
            template.OcutPlan = RatioForecastPlanModel.FromModel(viewModel, model.OcutPlan) ?? template.OcutPlan;
            template.WcutPlan = RatioForecastPlanModel.FromModel(viewModel, model.WcutPlan) ?? template.WcutPlan;
            return template;
        }
    }

    /// <summary>Storable form of a rate plan and its method plans.</summary>
    public class ForecastPlanModel
    {
        public string PhaseName { get; set; }
        public ForecastMethod Method { get; set; }
        public string DateVariableName { get; set; }
        public string CumVariableName { get; set; }
        public string RateVariableName { get; set; }
        public bool IsMonthlyRates { get; set; }
        public DataFilterType DataFilterType { get; set; }
        public double ConfidenceLevel { get; set; }
        public string VariableFilterName { get; set; }
        public DateTime ReportDate { get; set; }
        public ReportDateType ReportDateTypeMethod { get; set; }
        public string ReportDateVariableName { get; set; }
        public FitMethodType FitMethod { get; set; }
        public ArpsForecastPlanModel ArpsPlan { get; set; }
        public DuongForecastPlanModel DuongPlan { get; set; }
        public SepdForecastPlanModel SepdPlan { get; set; }
        public PowerLawForecastPlanModel PowerLawPlan { get; set; }
        public CalculatedForecastPlanModel CalculatedPlan { get; set; }

        public static ForecastPlanModel ToModel(ForecastPlan plan)
        {
            if (plan == null)
            {
                return null;
            }

            return new ForecastPlanModel
            {
                PhaseName = plan.Phase?.Name,
                Method = plan.Method,
                DateVariableName = plan.DateVariable?.Name,
                CumVariableName = plan.CumVariable?.Name,
                RateVariableName = plan.RateVariable?.Name,
                IsMonthlyRates = plan.IsMonthlyRates,
                DataFilterType = plan.DataFilterType,
                ConfidenceLevel = plan.ConfidenceLevel,
                VariableFilterName = plan.VariableFilter?.Name,
                ReportDate = plan.ReportDate,
                ReportDateTypeMethod = plan.ReportDateTypeMethod,
                ReportDateVariableName = plan.ReportDateVariable?.Name,
                FitMethod = plan.FitMethod,
                ArpsPlan = ArpsForecastPlanModel.ToModel(plan.ArpsPlan),
                DuongPlan = DuongForecastPlanModel.ToModel(plan.DuongPlan),
                SepdPlan = SepdForecastPlanModel.ToModel(plan.SepdPlan),
                PowerLawPlan = PowerLawForecastPlanModel.ToModel(plan.PowerLawPlan),
                CalculatedPlan = CalculatedForecastPlanModel.ToModel(plan.CalculatedPlan)
            };
        }

        /// <summary>
        /// Rebuilds the plan from the phase's default; a method plan the model does not hold keeps
        /// its default. A null model, or a phase the view model does not hold, gives null.
        /// </summary>
        public static ForecastPlan FromModel(TemplateManagerViewModel viewModel, ForecastPlanModel model)
        {
            if (model == null)
            {
                return null;
            }

            var workspace = TemplateManagerAnalysis.WorkspaceService;
            var phase = viewModel.Phases.FirstOrDefault(x => x.Name == model.PhaseName);
            var plan = ForecastExtensions.BuildDefaultForecastPlan(phase, model.Method);
            if (plan == null)
            {
                return null;
            }
            plan.DateVariable = workspace.GetVariableFromName(model.DateVariableName);
            plan.CumVariable = workspace.GetVariableFromName(model.CumVariableName);
            plan.RateVariable = workspace.GetVariableFromName(model.RateVariableName);
            plan.IsMonthlyRates = model.IsMonthlyRates;
            plan.DataFilterType = model.DataFilterType;
            plan.ConfidenceLevel = model.ConfidenceLevel;
            plan.VariableFilter = workspace.GetVariableFromName(model.VariableFilterName);
            plan.ReportDate = model.ReportDate;
            plan.ReportDateTypeMethod = model.ReportDateTypeMethod;
            plan.ReportDateVariable = workspace.GetVariableFromName(model.ReportDateVariableName);
            plan.FitMethod = model.FitMethod;
            plan.ArpsPlan = ArpsForecastPlanModel.FromModel(viewModel, model.ArpsPlan) ?? plan.ArpsPlan;
            plan.DuongPlan = DuongForecastPlanModel.FromModel(viewModel, model.DuongPlan) ?? plan.DuongPlan;
            plan.SepdPlan = SepdForecastPlanModel.FromModel(viewModel, model.SepdPlan) ?? plan.SepdPlan;
            plan.PowerLawPlan = PowerLawForecastPlanModel.FromModel(viewModel, model.PowerLawPlan) ?? plan.PowerLawPlan;
            plan.CalculatedPlan = CalculatedForecastPlanModel.FromModel(viewModel, model.CalculatedPlan) ?? plan.CalculatedPlan;
            return plan;
        }
    }

    /// <summary>Storable form of a Duong plan; phase and variables by name.</summary>
    public class DuongForecastPlanModel
    {
        public string PhaseName { get; set; }
        public string DateVariableName { get; set; }
        public string CumVariableName { get; set; }
        public string RateVariableName { get; set; }
        public double ForecastPeriod { get; set; }
        public double RateLimit { get; set; }
        public bool UseQinf { get; set; }
        public double Qinf { get; set; }

        public static DuongForecastPlanModel ToModel(DuongForecastPlan plan)
        {
            if (plan == null)
            {
                return null;
            }

            return new DuongForecastPlanModel
            {
                PhaseName = plan.Phase?.Name,
                DateVariableName = plan.DateVariable?.Name,
                CumVariableName = plan.CumVariable?.Name,
                RateVariableName = plan.RateVariable?.Name,
                ForecastPeriod = plan.ForecastPeriod,
                RateLimit = plan.RateLimit,
                UseQinf = plan.UseQinf,
                Qinf = plan.Qinf
            };
        }

        public static DuongForecastPlan FromModel(TemplateManagerViewModel viewModel, DuongForecastPlanModel model)
        {
            if (model == null)
            {
                return null;
            }

            var workspace = TemplateManagerAnalysis.WorkspaceService;
            var phase = viewModel.Phases.FirstOrDefault(x => x.Name == model.PhaseName);
            var plan = phase.DefaultDuongForecastPlan(
                workspace.GetVariableFromName(model.DateVariableName),
                workspace.GetVariableFromName(model.RateVariableName),
                workspace.GetVariableFromName(model.CumVariableName));
            plan.ForecastPeriod = model.ForecastPeriod;
            plan.RateLimit = model.RateLimit;
            plan.UseQinf = model.UseQinf;
            plan.Qinf = model.Qinf;
            return plan;
        }
    }
}
