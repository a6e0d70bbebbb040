// Written for this build: the template manager and the decline curve chart use this row view model
// of a forecast schedule, but no part of the first commit holds it. Only the members its callers
// use.
namespace Velroren.Production.Ofm.TemplateManager.ViewModel
{
    using System;
    using Velroren.Production.Ofm.Api.Dca;
    using Velroren.Production.Ofm.Common.TemplateModels;

    /// <summary>
    /// One schedule row of a plan: an Arps segment, or the single row of a Duong, SEPD or power law
    /// plan. Edits go to the segment or method plan and mark the owning plan as changed.
    /// </summary>
    public class ForecastScheduleViewModel : ForecastViewModel
    {
        public ForecastScheduleViewModel(ForecastPlanViewModel parent, ArpsSegmentDefinition model)
        {
            Parent = parent;
            Model = model;
            Id = Guid.NewGuid().ToString();
        }

        public ForecastScheduleViewModel(ForecastPlanViewModel parent, IMethodPlan methodPlan)
        {
            Parent = parent;
            MethodPlan = methodPlan;
            Id = Guid.NewGuid().ToString();
        }

        public ForecastPlanViewModel Parent { get; }

        /// <summary>The Arps segment of the row; null for the other methods.</summary>
        public ArpsSegmentDefinition Model { get; }

        /// <summary>The Duong, SEPD or power law plan of the row; null for Arps segments.</summary>
        public IMethodPlan MethodPlan { get; }

        public override string Title => "Schedule " + ScheduleIndex;

        public override string Id { get; }

        public ForecastTypeOptions ForecastTypeOption => Parent.ForecastTypeOption;

        /// <summary>The phase whose end also ends this schedule ("None" for none).</summary>
        public string EndBasedOnPhase
        {
            get { return string.IsNullOrEmpty(Model?.PrimaryPhase) ? "None" : Model.PrimaryPhase; }
            set
            {
                if (Model == null || EndBasedOnPhase == value)
                {
                    return;
                }

                Model.PrimaryPhase = value == "None" ? string.Empty : value;
                Changed();
            }
        }

        public void TriggerForecastTypeOptionPropertyChanged()
        {
            OnPropertyChanged(nameof(ForecastTypeOption));
        }

        public void TriggerEndBasedOnPhasePropertyChanged()
        {
            OnPropertyChanged(nameof(EndBasedOnPhase));
        }

        private void Changed([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            Parent?.UpdateForecastPlan();
            OnPropertyChanged(propertyName);
        }
    }
}
