// Written for this build: the template manager uses this row view model of a calculated forecast,
// but no part of the first commit holds it. Only the members its callers use.
namespace Velroren.Production.Ofm.TemplateManager.ViewModel
{
    using System;
    using Velroren.Production.Ofm.Api.Dca;

    /// <summary>
    /// The row of a calculated plan. Without a calculated plan there is nothing to edit, so the
    /// row keeps the plan from being updated (DoNotUpdateCalculated).
    /// </summary>
    public class CalculatedForecastViewModel : ForecastViewModel
    {
        public CalculatedForecastViewModel(ForecastPlanViewModel parent, CalculatedForecastPlan model)
        {
            Parent = parent;
            Model = model;
            Id = Guid.NewGuid().ToString();
        }

        public ForecastPlanViewModel Parent { get; }

        public CalculatedForecastPlan Model { get; }

        public override string Title => "Calculated";

        public override string Id { get; }

        /// <summary>True while there is no calculated plan to write to.</summary>
        public bool DoNotUpdateCalculated => Model == null;

        public CalculatedForecastOption SelectedOption
        {
            get { return Model?.CalculatedForecastOption ?? CalculatedForecastOption.None; }
            set
            {
                if (Model == null || Model.CalculatedForecastOption == value)
                {
                    return;
                }

                Model.CalculatedForecastOption = value;
                Parent?.UpdateForecastPlan();
                OnPropertyChanged();
            }
        }
    }
}
