using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.DeclineCurves.Input;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.TemplateManager.ViewModel;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Models
{
    /// <summary>
    /// Ties a forecast request to the case, phase, entity and template it names, and relays
    /// template property changes as its own.
    /// </summary>
    public class DcaRequest : OfmViewModelBase
    {
        private ForecastTemplateViewModel forecastTemplateBackingField;

        public DcaRequest(
            DcaInput input,
            IEnumerable<DcaCaseViewModel> cases,
            IEnumerable<ForecastPhase> phases,
            IList<ForecastTemplateViewModel> templates)
        {
            Input = input;

            // Case names match exactly while phase names ignore case; either lookup leaves the
            // property null when nothing matches.
            ForecastCase = cases.FirstOrDefault(x => x.Name == input.CaseName);
            ForecastPhase = phases.FirstOrDefault(x => string.Equals(x.Name, input.PhaseName, StringComparison.CurrentCultureIgnoreCase));
            ForecastEntity = input.Entity;
            // A template already attached to the input wins, and the plot-type lookup below is
            // skipped for it.
            if (input.Template != null)
            {
                ForecastTemplate = input.Template;
                return;
            }

            var template =
                templates.FirstOrDefault(x => x.TemplateName == input.TemplateName);
            // Leaves ForecastTemplate null, so callers must handle a request with no template.
            if (template?.Model == null)
            {
                // this might happen if the template used to obtain the forecast is
                // not in the template template manager, as this might happen
                // if the user runs a forecast, then switches schedules, then
                // purges plans
                return;
            }
            // Assigned to the backing field rather than the property, so the template's
            // PropertyChanged is not relayed for a template built here.
            forecastTemplateBackingField = new ForecastTemplateViewModel(
                template.Model,
                false,
                ForecastPhase?.Name);

            // The input keeps this template, so a later request built from the same input takes
            // the early return above.
            input.Template = ForecastTemplate;
            DataChartControl.PluginService.FcstGetXAxisType(DeclineCurveHelper.ToForecastIdentifier(input), out var plotType);
            // Any x-axis type other than "DateTime" falls back to time on the x-axis.
            input.Template.SelectedPlan.DcaTypeOption = plotType == "DateTime" ? ArpsAnalysisType.ArpsWithDateAsXAxis : ArpsAnalysisType.ArpsWithTimeAsXAxis;
        }

        public DcaCaseViewModel ForecastCase { get; }

        public ForecastPhase ForecastPhase { get; }

        public EntityIdentifier ForecastEntity { get; }

        public ForecastTemplateViewModel ForecastTemplate
        {
            get { return forecastTemplateBackingField; }
            // Detaches from the old template before attaching to the new one so one request never
            // keeps handlers on two templates.
            set
            {
                if (forecastTemplateBackingField != null)
                {
                    forecastTemplateBackingField.PropertyChanged -= ForecastTemplateBackingFieldOnPropertyChanged;
                }
                forecastTemplateBackingField = value;
                if (forecastTemplateBackingField != null)
                {
                    forecastTemplateBackingField.PropertyChanged += ForecastTemplateBackingFieldOnPropertyChanged;
                }
            }
        }

        private void ForecastTemplateBackingFieldOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        public DcaInput Input { get; }

        /// <summary>
        /// Comma-joined identity of case, phase, entity and template; a comma inside any part could
        /// make two requests share a key.
        /// </summary>
        public string Key
        {
            get
            {
                string entityString;
                // The current entity is resolved at read time, so the key changes when the
                // workspace selection changes.
                if (Input.Entity.IsCurrentEntity)
                {
                    var entity = DeclineCurvesAnalysis.WorkspaceService.GetCurrentEntity().ToEntityIdentifier();
                    // Falls back to the category value name when the entity has no name.
                    entityString = !string.IsNullOrWhiteSpace(entity.EntityName) ? entity.EntityName : entity.CategoryValueName;
                }
                else
                {
                    entityString = !string.IsNullOrWhiteSpace(Input.Entity.EntityName) ? Input.Entity.EntityName : Input.Entity.CategoryValueName;
                }

                return Input.CaseName + "," + Input.PhaseName + "," + entityString + "," + Input.TemplateName;
            }
        }

        public string DisplayTitle => Input.ToDisplayString();

        public string ScheduleTitle => Input.ToScheduleString();

        public Entity Entity => Input.LastEntity;
    }
}
