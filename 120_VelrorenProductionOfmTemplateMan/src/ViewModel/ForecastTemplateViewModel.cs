// Written for this build: the template manager and the decline curve chart use this view model of
// a forecast template, but no part of the first commit holds it. Only the members its callers use.
namespace Velroren.Production.Ofm.TemplateManager.ViewModel
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Velroren.Production.Ofm.Api.Dca;
    using Velroren.Production.Ofm.Charts.Common.ViewModels;
    using Velroren.Production.Ofm.Common.TemplateModels;

    /// <summary>
    /// One forecast template: its API model, the copy last saved, and one plan view model per
    /// phase, made when the phase is first shown. Only the selected phase's plan is edited.
    /// </summary>
    public class ForecastTemplateViewModel : INotifyPropertyChanged
    {
        private ForecastPlanViewModel selectedPlanBackingField;
        private ContainerVariableViewModel rateVariable;
        private ContainerVariableViewModel cumVariable;
        private bool isDirtyBackingField;

        /// <summary>
        /// The template starts on the plan of the given phase (OIL when none is given); the model
        /// as given counts as the saved copy.
        /// </summary>
        public ForecastTemplateViewModel(ForecastTemplate model, bool isDirty, string phaseName)
        {
            Model = model;
            OriginalModel = model?.Clone();
            isDirtyBackingField = isDirty;
            SelectedPlan = LoadTemplatePlan(phaseName ?? "OIL");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ForecastTemplate Model { get; private set; }

        /// <summary>The template as last saved; a change is offered for saving while Model differs.</summary>
        public ForecastTemplate OriginalModel { get; set; }

        /// <summary>The plan view models made so far, by phase name.</summary>
        public Dictionary<string, ForecastPlanViewModel> PlanDictionary { get; } = new Dictionary<string, ForecastPlanViewModel>();

        public string TemplateName
        {
            get { return Model?.TemplateName; }
            set
            {
                if (Model == null || Model.TemplateName == value)
                {
                    return;
                }

                Model.TemplateName = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public int OrderIndex
        {
            get { return Model?.OrderIndex ?? 0; }
            set
            {
                if (Model != null)
                {
                    Model.OrderIndex = value;
                }
            }
        }

        /// <summary>The phase of the selected plan.</summary>
        public string PhaseName => SelectedPlan?.PhaseName;

        /// <summary>True when the template edits a running forecast rather than a stored template.</summary>
        public bool IsEditDialog { get; set; }

        /// <summary>The forecast an edit dialog works on; plans are pushed to it.</summary>
        public ForecastIdentifier ForecastIdentifier { get; set; }

        public bool IsDirty
        {
            get { return isDirtyBackingField; }
            set
            {
                if (isDirtyBackingField == value)
                {
                    return;
                }

                isDirtyBackingField = value;
                OnPropertyChanged();
            }
        }

        public ForecastPlanViewModel SelectedPlan
        {
            get { return selectedPlanBackingField; }
            set
            {
                selectedPlanBackingField = value;
                ClearCachedVariables();
                OnPropertyChanged();
                OnPropertyChanged(nameof(PhaseName));
            }
        }

        /// <summary>The template's name as shown.</summary>
        public string DisplayName => TemplateName;

        /// <summary>Whether the template is picked in a list of templates.</summary>
        public bool IsSelected { get; set; }

        /// <summary>The method of the selected plan.</summary>
        public ForecastTypeOptions ForecastTypeOption => SelectedPlan?.ForecastTypeOption ?? ForecastTypeOptions.Arps;

        /// <summary>What the selected plan plots the rates against.</summary>
        public ArpsAnalysisType XAxisType => SelectedPlan?.DcaTypeOption ?? ArpsAnalysisType.RateTime;

        /// <summary>A plan of a ratio phase (such as WOR).</summary>
        public bool IsRatio => SelectedPlan?.PhaseType == Velroren.Production.Ofm.Api.PhaseType.Ratio;

        public string CumVariableName => SelectedPlan?.CumVariableName;

        /// <summary>The selected plan's rate and cumulative variables in the workspace (kept until cleared).</summary>
        public ContainerVariableViewModel RateVariable => rateVariable ?? (rateVariable = Variable(SelectedPlan?.RateVariableName));

        public ContainerVariableViewModel CumVariable => cumVariable ?? (cumVariable = Variable(CumVariableName));

        /// <summary>Points of the forecast's history left out of its fit, one flag a point.</summary>
        public List<bool> ExcludedPoints { get; set; } = new List<bool>();

        /// <summary>Reads the variables again (after the plan or the workspace changed).</summary>
        public void ClearCachedVariables()
        {
            rateVariable = null;
            cumVariable = null;
        }

        /// <summary>Takes in the plan the forecast was worked out with.</summary>
        public void UpdateForecastPlan(IForecastPlan plan)
        {
            if (plan != null)
            {
                SelectedPlan?.UpdateModel(plan);
            }
        }

        private static ContainerVariableViewModel Variable(string name)
        {
            var variable = string.IsNullOrEmpty(name) ? null : Velroren.Production.Ofm.Common.OfmServices.WorkspaceFacade?.GetVariableFromName(name);
            return variable == null ? null : new ContainerVariableViewModel(variable);
        }

        /// <summary>
        /// The plan view model of a phase, made on first use from the template's plan of that
        /// phase; null when the template has no plan for it.
        /// </summary>
        public ForecastPlanViewModel LoadTemplatePlan(string phaseName)
        {
            if (phaseName == null)
            {
                return null;
            }

            if (PlanDictionary.TryGetValue(phaseName, out var planViewModel))
            {
                return planViewModel;
            }

            var plan = FindPlan(phaseName);
            if (plan == null)
            {
                return null;
            }

            planViewModel = new ForecastPlanViewModel(this, plan);
            PlanDictionary[phaseName] = planViewModel;
            return planViewModel;
        }

        /// <summary>
        /// Drops every edit since the last save: the model goes back to the saved copy and the plan
        /// view models are made again, on the same phase.
        /// </summary>
        public void Undo()
        {
            if (OriginalModel == null)
            {
                return;
            }

            var phaseName = PhaseName;
            Model = OriginalModel.Clone();
            PlanDictionary.Clear();
            SelectedPlan = LoadTemplatePlan(phaseName ?? "OIL");
            OnPropertyChanged(nameof(TemplateName));
        }

        private IForecastPlan FindPlan(string phaseName)
        {
            if (Model == null)
            {
                return null;
            }

            switch (phaseName)
            {
                case "OIL":
                    return Model.OilPlan;
                case "GAS":
                    return Model.GasPlan;
                case "WATER":
                    return Model.WaterPlan;
                case "GOR":
                    return Model.GorPlan;
                case "WOR":
                    return Model.WorPlan;
                case "OCUT":
                    return Model.OcutPlan;
                case "WCUT":
                    return Model.WcutPlan;
                default:
                    return Model.UserPhasePlans?.FirstOrDefault(x => x?.Phase?.Name == phaseName);
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
