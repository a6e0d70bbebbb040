/*
 * Drives a WPF template manager screen. It loads forecast templates from the plugin database into
 * Templates and tracks one SelectedTemplate. That template's selected plan supplies the schedules,
 * report date settings and phase lists the view binds to, and changes are written back through
 * TemplateManagerAnalysis.PluginService. Each constructor fills Templates and then calls
 * InitializeTemplateManagerViewModel, which picks or creates the selection, builds the variable
 * and phase lists, wires the commands and maps each forecast case to a default template. Changing
 * SelectedTemplate first offers to save the outgoing template, so edits are stored on selection
 * change, on the save command or on import.
 */
namespace Velroren.Production.Ofm.TemplateManager.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using Velroren.Production.Ofm.Api;
    using Velroren.Production.Ofm.Api.Dca;
    using Velroren.Production.Ofm.Charts.Common.Helpers;
    using Velroren.Production.Ofm.Charts.Common.ViewModels;
    using Velroren.Production.Ofm.Charts.Common.Views;
    using Velroren.Production.Ofm.Common;
    using Velroren.Production.Ofm.Common.Annotations;
    using Velroren.Production.Ofm.Common.Interfaces;
    using Velroren.Production.Ofm.Common.Models;
    using Velroren.Production.Ofm.Common.TemplateModels;
    using Velroren.Production.Ofm.Common.Testing;
    using Velroren.Production.Ofm.Common.Testing.Attributes;
    using Velroren.Production.Ofm.Common.Utilities;
    using Velroren.Production.Ofm.TemplateManager.Model;
    using Velroren.Production.Ofm.TemplateManager.View;
    using Microsoft.Win32;
    using Infragistics.Windows.DockManager;
    using System.ComponentModel;
    using System.Windows.Interop;
    using System.Windows;
    using System.Windows.Input;
    using Newtonsoft.Json;

    /// <summary>
    /// Implements the ViewModel to support the TemplateManager View.
    /// </summary>
    public class TemplateManagerViewModel : ISupportTitle, INotifyPropertyChanged
    {
        #region Member Variables

        /// <summary>
        /// Backing field for PhaseNames. BuildEndPhaseNames fills it with "None" followed by the
        /// usable phase names, minus the selected phase.
        /// </summary>
        private List<string> phaseNamesBackingField;

        /// <summary>
        /// Backing field for <see cref="SelectedTemplate"/>.
        /// </summary>
        private ForecastTemplateViewModel selectedTemplateBackingField;

        /// <summary>
        /// Backing field for the default test cases.
        /// </summary>
        private List<CaseTemplateData> defaultsBackingField;

        /// <summary>
        /// Backing field for TemplateNames. It is assigned only at the end of
        /// InitializeTemplateManagerViewModel, as a snapshot of the names in Templates at that
        /// moment.
        /// </summary>
        private List<string> templateNamesBackingField;

        /// <summary>
        /// Backing field for the <see cref="ShowDefaults"/> property.
        /// </summary>
        private bool showDefaultsBackingField;

        /// <summary>
        /// Backing field for the decline rate format property.
        /// </summary>
        private DeclineRateFormat declineRateFormatBackingField;

        /// <summary>
        /// Backing field for the type pelritec model.
        /// </summary>
        private TypeWellSelectorViewModel typePelriTecModel;
        #endregion

        #region Constructors and Destructors

        #region Public

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateManagerViewModel"/> class.
        /// </summary>
        public TemplateManagerViewModel()
        {
            // The master-list constructor reads the database first, so the template with the
            // lowest OrderIndex becomes the selection. If nothing was read,
            // InitializeTemplateManagerViewModel builds, saves and selects a default template
            // instead.
            Templates = new ObservableCollection<ForecastTemplateViewModel>();
            LoadDatabaseTemplates();
            IsMasterList = true;
            InitializeTemplateManagerViewModel(Templates.FirstOrDefault());
            // In master-list mode a template is saved as a database record, so the edit-dialog
            // branch of SaveCurrentTemplate is switched off.
            SelectedTemplate.IsEditDialog = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateManagerViewModel"/> class.
        /// </summary>
        public TemplateManagerViewModel(ForecastTemplateViewModel templateViewModel)
        {
            // The edit-dialog constructor shows only the given template and never reads the
            // database list. Because the template is marked as an edit dialog, SaveCurrentTemplate
            // pushes plan changes through UpdateApiForecastPlan without a save prompt.
            Templates = new ObservableCollection<ForecastTemplateViewModel>() { templateViewModel };
            IsMasterList = false;
            InitializeTemplateManagerViewModel(templateViewModel);
            SelectedTemplate.IsEditDialog = true;
        }
        #endregion

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the current view.
        /// </summary>
        /// <value>The current view</value>
        public View.TemplateManager View { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is show in list mode.
        /// </summary>
        /// <value><c>true</c> if this instance is show in list mode; otherwise, <c>false</c>.</value>
        [DefaultSetup(Default = true)]
        public bool IsMasterList { get; set; }

        #region Commands

        /// <summary>
        /// Gets the the add template command.
        /// </summary>
        /// <value>The add template command.</value>
        public ICommand AddTemplateCommand { get; set; }

        /// <summary>
        /// Gets the add forecast schedule command.
        /// </summary>
        /// <value>The add forecast schedule command.</value>
        public ICommand AddForecastScheduleCommand { get; set; }

        /// <summary>
        /// Adds schedules copied from a type well picked in a selector dialog. SetupCommands gives
        /// it the same 21-schedule limit and enablement rule as AddForecastScheduleCommand.
        /// </summary>
        public ICommand AddTypeWellScheduleCommand { get; set; }

        /// <summary>
        /// Gets the delete schedule command.
        /// </summary>
        /// <value>The delete schedule command.</value>
        public ICommand DeleteScheduleCommand { get; set; }

        /// <summary>
        /// Gets the the delete template command.
        /// </summary>
        /// <value>The delete template command.</value>
        public ICommand DeleteTemplateCommand { get; set; }

        /// <summary>
        /// Gets the collapse all schedules command.
        /// </summary>
        /// <value>The collapse all schedules.</value>
        public ICommand CollapseAllSchedules { get; set; }

        /// <summary>
        /// Gets the expand all schedules command.
        /// </summary>
        /// <value>The expand all schedules.</value>
        public ICommand ExpandAllSchedules { get; set; }

        /// <summary>
        /// Gets the the import template command.
        /// </summary>
        /// <value>The import template command.</value>
        public ICommand ImportTemplateCommand { get; set; }

        /// <summary>
        /// Gets the the export template command.
        /// </summary>
        /// <value>The export template command.</value>
        public ICommand ExportTemplateCommand { get; set; }

        /// <summary>
        /// Gets the the reset template command.
        /// </summary>
        /// <value>The reset template command.</value>
        public ICommand ResetTemplateCommand { get; set; }

        /// <summary>
        /// Gets the the save template command.
        /// </summary>
        /// <value>The save template command.</value>
        public ICommand SaveTemplateCommand { get; set; }
        #endregion

        /// <summary>
        /// Get template names
        /// </summary>
        public ObservableCollection<ForecastTemplateViewModel> Templates { get; private set; }

        /// <summary>
        /// Gets or sets the selected template.
        /// </summary>
        /// <value>The selected template.</value>
        public ForecastTemplateViewModel SelectedTemplate
        {
            get
            {
                return this.selectedTemplateBackingField;
            }

            set
            {
                // This runs before the field changes, so the outgoing template is the one checked,
                // and then saved or undone. It also runs when the same template is assigned again,
                // because the setter has no equality check.
                SaveCurrentTemplate(false);

                this.selectedTemplateBackingField = value;
                this.OnPropertyChanged("SelectedTemplate");

                // A null selection, such as the one after deleting the last template, is still
                // announced. It skips the plan, schedule and phase-name refresh.
                if (value == null)
                {
                    return;
                }

                // A template that has no chosen plan falls back to its OIL plan, the same phase
                // SelectedPhase assumes when none is known.
                if (selectedTemplateBackingField.SelectedPlan == null)
                {
                    selectedTemplateBackingField.SelectedPlan =
                        selectedTemplateBackingField.LoadTemplatePlan("OIL");
                }

                // The schedules are renumbered and their forecast-type options re-raised for the
                // newly shown plan. The end phase names are then rebuilt, because they exclude the
                // new template's phase.
                this.UpdateScheduleCanDelete();
                this.UpdateScheduleForecastOption();

                BuildEndPhaseNames();
            }
        }

        /// <summary>
        /// Gets or sets the defaults.
        /// </summary>
        /// <value>
        /// The defaults.
        /// </value>
        [DefaultSetup(Default = null, HasPropertyChanged = true)]
        public List<CaseTemplateData> Defaults
        {
            get
            {
                return this.defaultsBackingField;
            }

            set
            {
                // The handler is removed from every case in the old list before the list is
                // replaced. Cases from an earlier initialization then stop writing default
                // templates to the plugin service.
                if (defaultsBackingField != null)
                {
                    foreach (var d in defaultsBackingField)
                    {
                        d.PropertyChanged -= CaseTemplateOnPropertyChanged;
                    }
                }
                defaultsBackingField = value;

                // The default test cases templates track the forecast template value.
                if (defaultsBackingField != null)
                {
                    // Each case in the new list sends its chosen template to the plugin service
                    // through CaseTemplateOnPropertyChanged whenever any of its properties
                    // changes.
                    foreach (var d in defaultsBackingField)
                    {
                        d.PropertyChanged += this.CaseTemplateOnPropertyChanged;
                    }
                }
                this.OnPropertyChanged("Defaults");
            }
        }

        /// <summary>
        /// Stores the default template of a case when it changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void CaseTemplateOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on a case causes a write, not only a change of its template.
            // Senders that are not cases, or cases without a template, are ignored.
            var caseTemplateData = sender as CaseTemplateData;
            if (caseTemplateData?.Template == null)
            {
                return;
            }

            // Only the case name and the template name are stored.
            // InitializeTemplateManagerViewModel later matches the stored default back to a
            // template by name.
            var ct = new CaseTemplate()
            {
                CaseName = caseTemplateData.CaseName,
                DefaultTemplateName = caseTemplateData.Template.TemplateName
            };

            // If the update fails, the case keeps its new template in memory and only an error
            // dialog is shown.
            if (!TemplateManagerAnalysis.PluginService.UpdateDefaultTemplate(ct))
            {
                TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Cannot update default template", "Api Error");
            }
        }

        /// <summary>
        /// Initialize the template name list
        /// </summary>
        public List<string> TemplateNames
        {
            get
            {
                return templateNamesBackingField;
            }
            set
            {
                templateNamesBackingField = value;
                this.OnPropertyChanged("TemplateNames");
            }
        }

        /// <summary>
        /// Gets or sets the list of potential date variables
        /// </summary>
        public IEnumerable<string> DateVariables { get; set; }

        /// <summary>
        /// Gets or sets the list of all variables
        /// </summary>
        public IEnumerable<string> AllVariables { get; set; }

        /// <summary>
        /// Gets or sets the list of numeric variables
        /// </summary>
        public IEnumerable<string> NumericVariables { get; set; }

        /// <summary>
        /// The choices for an end phase. The list starts with "None" and holds the usable phase
        /// names except the selected one; BuildEndPhaseNames assigns it.
        /// </summary>
        public List<string> PhaseNames
        {
            get
            {
                return phaseNamesBackingField;
            }
            set
            {
                phaseNamesBackingField = value;
                this.OnPropertyChanged("PhaseNames");
            }
        }

        /// <summary>
        /// A plain toggle that raises change notification. Nothing else in this class reads it.
        /// </summary>
        [DefaultSetup(Default = false, HasPropertyChanged = true)]
        public bool ShowDefaults
        {
            get
            {
                return this.showDefaultsBackingField;
            }
            set
            {
                this.showDefaultsBackingField = value;
                this.OnPropertyChanged("ShowDefaults");
            }
        }

        /// <summary>
        /// Gets or sets the decline rate format.
        /// </summary>
        /// <value>
        /// The decline rate format.
        /// </value>
        public DeclineRateFormat DeclineRateFormat
        {
            get
            {
                return this.declineRateFormatBackingField;
            }

            set
            {
                // An unchanged value returns early, so the plugin setting is written only on a
                // real change.
                if (declineRateFormatBackingField == value)
                {
                    return;
                }

                // The old value is captured before it is overwritten so UpdateDeclineRateFormat
                // receives both values, although that method uses only the new one.
                DeclineRateFormat fromDR = this.declineRateFormatBackingField;
                this.declineRateFormatBackingField = value;

                this.UpdateDeclineRateFormat(fromDR, value);

                this.OnPropertyChanged("DeclineRateFormat");
            }
        }
        /// <summary>
        /// Gets or sets the phases.
        /// </summary>
        /// <value>
        /// The phases.
        /// </value>
        public IList<ForecastPhase> Phases { get; set; }

        /// <summary>
        /// Gets or sets the selected phase.
        /// </summary>
        /// <value>
        /// The selected phase.
        /// </value>
        public ForecastPhase SelectedPhase
        {
            get
            {
                // With no template selected, the phase is OIL. The result is null if Phases is
                // unset or has no phase with that name.
                var phaseName = SelectedTemplate?.PhaseName ?? "OIL";
                return this.Phases?.FirstOrDefault(x => x.Name == phaseName);
            }

            set
            {
                // A null value loads no plan but still raises the change notification.
                if (value != null)
                {
                    if (SelectedTemplate == null)
                    {
                        return;
                    }

                    // Switching phase loads that phase's plan from the selected template. The end
                    // phase names are rebuilt so the new phase is no longer offered.
                    SelectedTemplate.SelectedPlan = this.selectedTemplateBackingField.LoadTemplatePlan(value.Name);
                    BuildEndPhaseNames();
                }

                this.OnPropertyChanged("SelectedPhase");
            }
        }

        /// <summary>
        /// Gets the type wells used to apply to a phase quick fit by type well.
        /// </summary>
        /// <value>type wells</value>
        public ObservableCollection<object> TypeWells { get; set; }

        /// <summary>
        /// Gets the command strip.
        /// </summary>
        /// <value>
        /// The command strip.
        /// </value>
        public ICommandStrip CommandStrip { get; protected set; }

        /// <summary>
        /// Gets or sets the type of the date that the chart is going to run on.   Fixed or the time the forecast is run.
        /// </summary>
        /// <value>The type of the date.</value>
        public ReportDateType DateType
        {
            // The getter reads only the selected plan. The setter writes the value into every plan
            // of the template.
            get { return SelectedTemplate?.SelectedPlan?.Model?.ReportDateTypeMethod ?? default(ReportDateType); }
            set
            {
                // Each phase plan gets the same report date type. The loop returns as soon as it
                // meets a plan without a model; in that case the template is not marked dirty and
                // no notification is raised.
                foreach (var forecastPlanViewModel in SelectedTemplate.PlanDictionary.Values)
                {
                    if (forecastPlanViewModel?.Model == null)
                    {
                        return;
                    }
                    if (forecastPlanViewModel.Model.ReportDateTypeMethod != value)
                    {
                        forecastPlanViewModel.Model.ReportDateTypeMethod = value;
                        // When a plan switches to Date, it is given today's date only if
                        // ReportDate, which reads the selected plan, equals DateTime.MinValue. Any
                        // other date is kept as it is.
                        if (value == ReportDateType.Date)
                        {
                            if (ReportDate.HasValue)
                            {
                                if (ReportDate.Value == DateTime.MinValue)
                                {
                                    forecastPlanViewModel.Model.ReportDate = DateTime.Today;
                                }
                            }
                        }
                    }
                }

                // ReportDate is raised as well, because the shown date belongs to the same plan
                // model as the type.
                this.SelectedTemplate.IsDirty = true;
                this.OnPropertyChanged("DateType");
                this.OnPropertyChanged("ReportDate");
            }
        }

        /// <summary>
        /// Gets or sets the report date.
        /// </summary>
        /// <value>The report date.</value>
        public DateTime? ReportDate
        {
            // Shows today when no template or plan is selected, or the plan has no model.
            get { return SelectedTemplate?.SelectedPlan?.Model?.ReportDate ?? DateTime.Today; }
            set
            {
                // A cleared date is ignored, and nothing is marked dirty.
                if (!value.HasValue)
                {
                    return;
                }
                // The same date is written into every phase plan. The loop returns without marking
                // the template dirty when it meets a plan that has no model or already holds this
                // date.
                foreach (var forecastPlanViewModel in SelectedTemplate.PlanDictionary.Values)
                {
                    if (forecastPlanViewModel?.Model == null)
                    {
                        return;
                    }
                    if (forecastPlanViewModel.Model.ReportDate == value)
                    {
                        return;
                    }
                    forecastPlanViewModel.Model.ReportDate = value.Value;
                }
                this.SelectedTemplate.IsDirty = true;
                this.OnPropertyChanged("ReportDate");
            }
        }

        /// <summary>
        /// Gets or sets the name of the report variable that is being used for the selected plan.
        /// </summary>
        /// <value>The name of the report variable.</value>
        public string ReportVariableName
        {
            get
            {
                // The "None" fallback matches the "None" entry put at the top of each variable
                // list.
                return SelectedTemplate?.SelectedPlan?.Model?.ReportDateVariable?.Name ?? "None";
            }

            set
            {
                // Each plan gets the variable that the workspace service finds for the chosen
                // name. As with ReportDate, the loop returns early without marking the template
                // dirty on a plan that has no model or already uses that name.
                foreach (var forecastPlanViewModel in SelectedTemplate.PlanDictionary.Values)
                {
                    if (forecastPlanViewModel?.Model == null)
                    {
                        return;
                    }
                    if (forecastPlanViewModel.Model.ReportDateVariable?.Name == value)
                    {
                        return;
                    }
                    forecastPlanViewModel.Model.ReportDateVariable =
                        TemplateManagerAnalysis.WorkspaceService.GetVariableFromName(value);
                }
                this.SelectedTemplate.IsDirty = true;
                this.OnPropertyChanged("ReportVariableName");

            }
        }
        #endregion

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #region Public Methods
        /// <summary>Gets the title.</summary>
        /// <value>The title.</value>
        public string Title
        {
            get
            {
                // A fixed title, exposed through ISupportTitle.
                return "Template Manager";
            }
        }

        #endregion

        #region Protected and Private Methods

        #region Initialization

        /// <summary>
        /// Initializes the template manager view model.
        /// </summary>
        /// <param name="selectedTemplate">The selected template.</param>
        private void InitializeTemplateManagerViewModel(ForecastTemplateViewModel selectedTemplate)
        {
            // With nothing to select, a default template is built, given a unique name, added,
            // saved and selected. If the API returns no default template, this method shows an
            // error and returns before anything else is set up.
            if (selectedTemplate == null)
            {
                var forecastTemplate = ForecastExtensions.BuildDefaultTemplate("Forecast Template");
                if (forecastTemplate == null)
                {
                    TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Missing Api Default Template",
                        "Api Error");
                    return;
                }
                forecastTemplate.TemplateName = this.GetUniqueTemplateName(forecastTemplate.TemplateName);
                // selectedTemplate is always null on this branch, so the starting phase here is
                // always OIL.
                var newTemplate = new ForecastTemplateViewModel(forecastTemplate, false, selectedTemplate?.PhaseName ?? "OIL");
                // OriginalModel is cloned before the save. SaveCurrentTemplate compares later
                // edits against this snapshot.
                newTemplate.OriginalModel = newTemplate.Model.Clone();
                Templates.Add(newTemplate);
                // A failed save is reported, but the template stays in the list and is still
                // selected.
                if (!TemplateManagerAnalysis.PluginService.SaveTemplateToDb(forecastTemplate))
                {
                    TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Unable to save template, Press OK to continue.", "Api Error");
                }

                // IsDirty is cleared before the selection changes so the new template starts
                // unmodified.
                newTemplate.IsDirty = false;

                // Assigning through the property runs its setter, which first offers to save the
                // previously selected template, if there is one.
                this.SelectedTemplate = newTemplate;
            }
            else
            {
                this.SelectedTemplate = selectedTemplate;
            }

            // A new command strip is created on every initialization, so
            // TriggerUpdatePropertyChanges replaces it too.
            this.CommandStrip = new TemplateManagerCommandStripViewModel(this);
            this.UpdateScheduleCanDelete();

            // Each variable list starts with "None". Each is empty, with no "None" entry, when
            // there is no workspace service.
            this.AllVariables = AllVariableList();
            this.NumericVariables = NumericVariableList();
            this.DateVariables = DateVariableList();

            this.TypeWells = new ObservableCollection<object>();
            // The backing field is set directly so the plugin's current format is loaded without
            // running the property setter, which would write the value back through
            // UpdateDeclineRateFormat.
            this.declineRateFormatBackingField = OfmServices.PluginManagerFacade.GetDeclineRateType();

            // Phases, end phase names, commands, the type well selector and the case defaults are
            // set up only when a forecast service exists. Without one, none of them is created on
            // this call.
            if (TemplateManagerAnalysis.ForecastService != null)
            {
                // Only phases flagged CanBeUsed are offered. BuildEndPhaseNames needs Phases, so
                // it is called only after this line.
                this.Phases = TemplateManagerAnalysis.ForecastService.ForecastPhases.Where(x => x.CanBeUsed).ToList();

                this.BuildEndPhaseNames();
                // The commands are rebuilt on every initialization. Their lambdas read
                // SelectedTemplate when they run, not when they are created.
                this.SetupCommands();

                // A type well selector view model to support type well quick fit apply.
                this.TypePelriTecModel = new TypeWellSelectorViewModel(true);
                // The selector's apply command stores the identifier of the first selected type
                // well. If its parameter is a Window, it closes that window with a true result.
                // AddTypeWellScheduleCommand reads SelectedTypeWell after the dialog returns.
                this.TypePelriTecModel.ApplySelectionCommand = new RelayCommand(
                    x =>
                    {
                        // If there is no selection, or the first one is not a TypeWellResult,
                        // SelectedTypeWell becomes null and no schedules are added.
                        this.SelectedTypeWell =
                            (this.TypePelriTecModel.SelectedTypeWells.FirstOrDefault()?.GetModel() as TypeWellResult)
                            ?.Identifier;
                        var window = x as Window;
                        if (window != null)
                        {
                            window.DialogResult = true;
                        }
                    });

                // Get the list of cases and apply the default templates to them.
                var forecastCases = TemplateManagerAnalysis.ForecastService.ForecastCases;
                // Each forecast case gets the stored default template of the same name. If the
                // case has no stored default, or that template no longer exists, it gets the first
                // template. Example: a case whose stored default is "T2" gets T2 when it is in
                // Templates, otherwise Templates[0].
                var caseDefaults = TemplateManagerAnalysis.PluginService.GetDefaultTemplates().ToList();
                // This is null only when Templates is empty.
                var defaultTemplate = Templates.Count == 0 ? null : Templates.First();
                var caseTemplates = new List<CaseTemplateData>();
                foreach (var forecastCase in forecastCases)
                {
                    var caseTemplate = caseDefaults.FirstOrDefault(x => x.CaseName == forecastCase.Name);
                    var template = defaultTemplate;
                    if (caseTemplate != null)
                    {
                        var bestTemplate = Templates.FirstOrDefault(x => x.TemplateName == caseTemplate.DefaultTemplateName);
                        if (bestTemplate != null)
                        {
                            template = bestTemplate;
                        }
                    }
                    // The cases are created before they are assigned to Defaults, so no handler is
                    // attached yet and building them writes nothing to the database.
                    caseTemplates.Add(new CaseTemplateData(forecastCase.Name, template));
                }
                // The cases are sorted by name. Assigning Defaults attaches the handler to every
                // case.
                this.Defaults = caseTemplates.OrderBy(x => x.CaseName).ToList();
            }

            // Taken after any default template was added above, so that template's name is
            // included.
            this.TemplateNames = Templates.Select(x => x.TemplateName).ToList();
        }

        /// <summary>
        /// Builds the end phase names.
        /// </summary>
        private void BuildEndPhaseNames()
        {
            // The SelectedTemplate setter calls this before Phases is loaded during the first
            // initialization, so it does nothing until phases exist.
            if (this.Phases == null)
            {
                return;
            }

            // Example: for phases OIL, GAS and WATER with OIL selected, the list is None, GAS,
            // WATER. With GAS selected it is None, OIL, WATER, with WOR, GOR, OCUT and WCUT also
            // removed if they are present.
            var phaseNames = new List<string> { "None" };
            phaseNames.AddRange(this.Phases.Select(x => x.Name).ToList());
            phaseNames.Remove(this.SelectedPhase.Name);

            // The ratio names are offered only while OIL is the selected phase. Remove does
            // nothing for a name that is not in the list.
            if (this.SelectedPhase.Name != "OIL")
            {
                phaseNames.Remove("WOR");
                phaseNames.Remove("GOR");
                phaseNames.Remove("OCUT");
                phaseNames.Remove("WCUT");
            }

            this.PhaseNames = phaseNames;
        }

        /// <summary>
        /// Loads the database templates.
        /// </summary>
        private void LoadDatabaseTemplates()
        {
            List<ForecastTemplate> templates;
            // If the read fails, Templates is left as it is, which is empty for both callers
            // because each passes a new collection.
            if (!TemplateManagerAnalysis.PluginService.ReadTemplatesFromDb(out templates))
            {
                TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Unable to read template list, Press OK to continue.", "Api Error");
                return;
            }

            // Sorting by name first gives a stable order to number when no order has been stored.
            templates = templates.OrderBy(x => x.TemplateName).ToList();

            // When every template has OrderIndex 0, which is also true for an empty list, indexes
            // 0, 1, 2 and so on are given out in name order and written back. Example: B, A, C
            // become A=0, B=1, C=2.
            if (templates.All(x => x.OrderIndex == 0))
            {
                var index = 0;

                var orders = new List<TemplateOrder>();
                foreach (var template in templates)
                {
                    template.OrderIndex = index;

                    orders.Add(new TemplateOrder
                    {
                        OrderIndex = index,
                        TemplateName = template.TemplateName
                    });

                    ++index;
                }

                // If the order update fails, the method returns before filling Templates, so no
                // templates are shown.
                if (!TemplateManagerAnalysis.PluginService.UpdateTemplatesOrder(orders))
                {
                    TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Unable to update template order, Press OK to continue.", "Api Error");
                    return;
                }

            }

            // Clear keeps the same collection instance. Templates are then added in OrderIndex
            // order, each starting on the OIL phase.
            Templates.Clear();
            foreach (var template in templates.OrderBy(x => x.OrderIndex))
            {
                var templateViewModel = new ForecastTemplateViewModel(template, false, "OIL");
                this.Templates.Add(templateViewModel);
            }
        }

        /// <summary>
        /// Save current template into DB.
        /// </summary>
        /// <param name="alwaysSave">Whether to offer saving even when the template is unchanged.</param>
        public void SaveCurrentTemplate(bool alwaysSave)
        {
            // Called from the SelectedTemplate setter, the save command and file import.
            if (SelectedTemplate == null)
            {
                return;
            }

            // In edit-dialog mode nothing is sent to the database and no prompt is shown. When a
            // plan's parent template is dirty, that plan pushes its changes through
            // UpdateApiForecastPlan.
            if (SelectedTemplate.IsEditDialog)
            {
                foreach (var option in SelectedTemplate.PlanDictionary.Values)
                {
                    if (option.Parent.IsDirty)
                    {
                        option.UpdateApiForecastPlan();
                    }
                }
            }
            else if (alwaysSave || !Equals(SelectedTemplate.Model, SelectedTemplate.OriginalModel))
            {
                // Outside edit dialogs the user is asked only when the model differs from
                // OriginalModel, or every time when alwaysSave is true. Answering No reverts the
                // template with Undo.
                if (TemplateManagerAnalysis.MessageBoxService.ShowWarningDialogYesNo("Save Template Changes for " + SelectedTemplate.TemplateName, "Confirmation") == MessageBoxResult.Yes)
                {
                    // If validation fails, the save stops after the reasons are shown. The edits
                    // stay in memory and OriginalModel is unchanged.
                    if (!ValidateTemplate(SelectedTemplate))
                    {
                        return;
                    }

                    // If template was renamed in memory then rename the db template.
                    if (SelectedTemplate.OriginalModel.TemplateName != SelectedTemplate.Model.TemplateName)
                    {
                        // The old name comes from OriginalModel, which still holds the last saved
                        // state at this point. The rename is done before the model is saved.
                        TemplateManagerAnalysis.PluginService.RenameTemplateToDb(SelectedTemplate.Model, SelectedTemplate.OriginalModel.TemplateName, SelectedTemplate.Model.TemplateName);
                    }

                    // OriginalModel is refreshed before the write, so later comparisons are made
                    // against this state whether or not the write succeeds.
                    SelectedTemplate.OriginalModel = SelectedTemplate.Model.Clone();

                    if (!TemplateManagerAnalysis.PluginService.SaveTemplateToDb(SelectedTemplate.Model))
                    {
                        TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Unable to save template, Press OK to continue.", "Api Error");
                        return;
                    }
                }
                else
                {
                    SelectedTemplate.Undo();
                }
            }
        }

        /// <summary>
        /// Returns false when any plan's ValidateOption is false, and shows one dialog that lists
        /// each failing phase. The plans are read from SelectedTemplate.
        /// </summary>
        bool ValidateTemplate(ForecastTemplateViewModel forecastTemplate)
        {
            StringBuilder validationMsg = new StringBuilder();
            var isGoodToSaveTemplate = true;
            foreach (KeyValuePair<string, ForecastPlanViewModel> entry in SelectedTemplate.PlanDictionary)
            {
                if (!entry.Value.ValidateOption)
                {
                    validationMsg.AppendLine(entry.Value.PhaseName + " phase does not have valid calculated option setup.");
                    isGoodToSaveTemplate = false;
                }
            }

            if (!isGoodToSaveTemplate)
            {
                TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Unable to save template.\nReason: " + validationMsg, "Error");
            }

            return isGoodToSaveTemplate;
        }

        /// <summary>
        /// Update edit template into Forecast Plan.
        /// </summary>
        public void SaveEditTemplate()
        {
            // Unlike the edit-dialog branch of SaveCurrentTemplate, this pushes only the selected
            // plan, and only when its parent template is dirty.
            ForecastPlanViewModel param = SelectedTemplate?.SelectedPlan;
            if (param == null)
            {
                return;
            }

            if (param.Parent.IsDirty)
            {
                param.UpdateApiForecastPlan();
            }
        }

        /// <summary>
        /// Trigger all property change to update the view index and names.
        /// </summary>
        public void TriggerUpdatePropertyChanges()
        {
            // Templates is replaced by a new collection and the change is raised so bindings pick
            // up the new instance. It is then filled again from the database.
            Templates = new ObservableCollection<ForecastTemplateViewModel>();
            LoadDatabaseTemplates();
            this.OnPropertyChanged("Templates");

            // The previous selection is kept by name if it still exists; otherwise the first
            // template is used. The backing field still holds the old instance, so the selection
            // change during initialization first runs SaveCurrentTemplate on that old instance.
            var template = this.selectedTemplateBackingField == null ?
                Templates.FirstOrDefault() :
                Templates.FirstOrDefault(x => x.TemplateName == this.selectedTemplateBackingField.TemplateName) ?? Templates.FirstOrDefault();

            // Runs the whole initialization again, which rebuilds the commands, variable lists,
            // Phases, Defaults and TemplateNames.
            InitializeTemplateManagerViewModel(template);
            // These properties have no notifying setters, so their changes are raised here.
            this.OnPropertyChanged("AllVariables");
            this.OnPropertyChanged("NumericVariables");
            this.OnPropertyChanged("DateVariables");
            this.OnPropertyChanged("SelectedPhase");

            // Each phase plan of the new selection re-raises its unit-related property changes.
            foreach (var model in SelectedTemplate.PlanDictionary.Values)
            {
                model.TriggerUnitsPropertyChanged();
            }
        }
        /// <summary>
        /// Each ForecastScheduleViewModel in the selected plan re-raises its forecast-type option.
        /// Schedules of other types are skipped, and a missing plan does nothing.
        /// </summary>
        public void UpdateScheduleForecastOption()
        {
            if (SelectedTemplate?.SelectedPlan?.Schedules == null)
            {
                return;
            }

            foreach (var schedule in SelectedTemplate.SelectedPlan.Schedules.OfType<ForecastScheduleViewModel>())
            {
                schedule.TriggerForecastTypeOptionPropertyChanged();
            }
        }

        /// <summary>
        /// Applies the changes to the DeclineRate
        /// </summary>
        /// <param name="oldValue">old decline rate value</param>
        /// <param name="newValue">new decline rate value</param>
        public void UpdateDeclineRateFormat(DeclineRateFormat oldValue, DeclineRateFormat newValue)
        {
            // Only the new value is passed on. If there is no plugin manager, nothing happens.
            OfmServices.PluginManagerFacade?.SetDeclineRateType(newValue);
        }

        /// <summary>
        /// Setups the commands.
        /// </summary>
        private void SetupCommands()
        {
            // With a template selected, this copies it under a unique name. Example: copying
            // "Base" while "Base" and "Base1" exist gives "Base2". With no selection, it asks for
            // a title and builds a default template.
            this.AddTemplateCommand = new RelayCommand(x =>
            {
                ForecastTemplate model;
                if (SelectedTemplate != null)
                {
                    model = SelectedTemplate.Model.Clone();
                    model.TemplateName = this.GetUniqueTemplateName(SelectedTemplate.TemplateName);
                }
                else
                {
                    var uniqueName = this.GetUniqueTemplateName("ForecastTemplate");
                    var titleDialog = new TitleDialog
                    {
                        Owner = System.Windows.Window.GetWindow(this.View),
                        ResizeMode = ResizeMode.NoResize,
                        TitleName = uniqueName
                    };
                    // Sets the main process window handle as the native owner of the dialog, in
                    // addition to the WPF Owner set above.
                    new WindowInteropHelper(titleDialog) { Owner = Process.GetCurrentProcess().MainWindowHandle };
                    titleDialog.Topmost = true;
                    titleDialog.ShowInTaskbar = false;
                    titleDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    var result = titleDialog.ShowDialog();
                    // Cancelling or closing the dialog returns null or false, and nothing is
                    // added.
                    if (result == null || !(bool)result)
                    {
                        return;
                    }
                    model = ForecastExtensions.BuildDefaultTemplate(titleDialog.TitleName);
                    if (model == null)
                    {
                        TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Missing Api Default Template", "Api Error");
                        return;
                    }
                    // The typed title is also made unique, so a name already in use gets a numeric
                    // suffix.
                    model.TemplateName = this.GetUniqueTemplateName(model.TemplateName);
                }

                // The wait cursor covers the database save. The finally block restores it even if
                // adding or saving throws.
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    // The model is marked as new before it is saved, just as LoadTemplateFromFile
                    // does for imported templates.
                    model.MarkAsNewTemplate();
                    var newTemplate = new ForecastTemplateViewModel(model, true, "OIL");
                    Templates.Add(newTemplate);

                    if (!TemplateManagerAnalysis.PluginService.SaveTemplateToDb(newTemplate.Model))
                    {
                        TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Unable to save template, Press OK to continue.", "Api Error");
                    }
                    else
                    {
                        // OriginalModel is refreshed only when the save succeeds.
                        newTemplate.OriginalModel = newTemplate.Model.Clone();
                    }

                    newTemplate.IsDirty = false;

                    // Selecting the new template first offers to save the one selected before it.
                    this.SelectedTemplate = newTemplate;
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
            });
            this.DeleteTemplateCommand = new RelayCommand(
                 x =>
                {
                    if (SelectedTemplate == null)
                    {
                        return;
                    }

                    // Either Yes or OK from the warning counts as confirmation.
                    var result = TemplateManagerAnalysis.MessageBoxService.ShowWarningDialog(
                        "Are you sure you wish to delete " + SelectedTemplate.TemplateName,
                        "Template deletion");
                    if (result != MessageBoxResult.Yes && result != MessageBoxResult.OK)
                    {
                        return;
                    }

                    var forecastTemplate = SelectedTemplate?.Model;
                    // The template leaves the list only after the database delete succeeds. The
                    // next selection is the first remaining template, or null if none is left.
                    if (!TemplateManagerAnalysis.PluginService.DeleteTemplateFromDb(forecastTemplate))
                    {
                        TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Unable to delete template, Press OK to continue.", "Api Error");
                    }
                    else
                    {
                        Templates.Remove(SelectedTemplate);
                        SelectedTemplate = Templates.FirstOrDefault();
                    }

                    this.UpdateScheduleCanDelete();
                },
                x => SelectedTemplate != null);

            // Enabled only for Arps plans whose phase is not a ratio phase. A plan holds at most
            // 21 schedules; further requests do nothing.
            this.AddForecastScheduleCommand = new RelayCommand(
                x =>
                {
                    if (SelectedTemplate.SelectedPlan.Schedules.Count >= 21)
                    {
                        return;
                    }
                    // The current schedule count, which is also the zero-based index of the new
                    // schedule, is passed to GetDefaultSchedule.
                    var arpsSegmentDefinition =
                        TemplateManagerAnalysis.PluginService.GetDefaultSchedule(
                            SelectedTemplate.SelectedPlan.Schedules.Count);

                    if (arpsSegmentDefinition == null)
                    {
                        TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Missing Api Default Schedule",
                            "Api Error");
                        return;
                    }

                    // The segment goes into the plan's segment list and is also wrapped as a
                    // schedule view model, so the model and the view stay in step.
                    SelectedTemplate.SelectedPlan.Segments.Add(arpsSegmentDefinition);

                    SelectedTemplate.SelectedPlan.Schedules.Add(new ForecastScheduleViewModel(SelectedTemplate.SelectedPlan, arpsSegmentDefinition));

                    // The schedules are renumbered, and then the last schedule's container is
                    // scrolled into view. If the view or the container is not available yet, the
                    // scroll is skipped.
                    this.UpdateScheduleCanDelete();
                    (this.View?.ScheduleViewer?.ItemContainerGenerator
                        .ContainerFromIndex(SelectedTemplate.SelectedPlan.Schedules.Count - 1) as System.Windows.Controls.ContentPresenter)
                        ?.BringIntoView();
                    this.SelectedTemplate.IsDirty = true;
                },
                x => SelectedTemplate?.SelectedPlan != null && SelectedTemplate.SelectedPlan.ForecastTypeOption == ForecastTypeOptions.Arps && SelectedTemplate.SelectedPlan.PhaseType != PhaseType.Ratio);

            this.AddTypeWellScheduleCommand = new RelayCommand(
                x =>
                {
                    if (SelectedTemplate.SelectedPlan.Schedules.Count >= 21)
                    {
                        return;
                    }

                    // The selector's data is refreshed before each dialog. SelectedTypeWell is
                    // cleared before ShowDialog, so only a selection applied in this session adds
                    // schedules.
                    this.TypePelriTecModel.InitializeDataSource();
                    var typeWellSelectorWindow = new TypeWellSelectorWindow
                    {
                        DataContext = this.TypePelriTecModel
                    };

                    new WindowInteropHelper(typeWellSelectorWindow)
                    { Owner = Process.GetCurrentProcess().MainWindowHandle };
                    typeWellSelectorWindow.Topmost = true;
                    typeWellSelectorWindow.ShowInTaskbar = false;
                    typeWellSelectorWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    this.SelectedTypeWell = null;
                    typeWellSelectorWindow.ShowDialog();

                    if (this.SelectedTypeWell == null)
                    {
                        return;
                    }

                    // Passes the schedule count plus one, for example 4 when the plan has 3
                    // schedules. It also passes the edit-dialog flag, and in edit-dialog mode the
                    // entity of the forecast.
                    var arpsSegmentDefinitions =
                        TemplateManagerAnalysis.PluginService.GetTypeWellSchedules(this.SelectedTypeWell,
                            SelectedTemplate.SelectedPlan.Schedules.Count + 1, SelectedTemplate.IsEditDialog,
                            SelectedTemplate.IsEditDialog ? SelectedTemplate.ForecastIdentifier.Entity : null);

                    if (arpsSegmentDefinitions == null || arpsSegmentDefinitions.Count == 0)
                    {
                        TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Missing Api Default Schedule",
                            "Api Error");
                        return;
                    }

                    // Each returned segment is appended in order, both to the segment list and as
                    // a new schedule view model.
                    foreach (var arpsSegmentDefinition in arpsSegmentDefinitions)
                    {
                        SelectedTemplate.SelectedPlan.Segments.Add(arpsSegmentDefinition);
                        SelectedTemplate.SelectedPlan.Schedules.Add(new ForecastScheduleViewModel(SelectedTemplate.SelectedPlan, arpsSegmentDefinition));
                    }

                    this.UpdateScheduleCanDelete();
                    (this.View?.ScheduleViewer?.ItemContainerGenerator
                        .ContainerFromIndex(SelectedTemplate.SelectedPlan.Schedules.Count - 1) as System.Windows.Controls.ContentPresenter)
                        ?.BringIntoView();
                    this.SelectedTemplate.IsDirty = true;
                },
                x => SelectedTemplate?.SelectedPlan != null && SelectedTemplate.SelectedPlan.ForecastTypeOption == ForecastTypeOptions.Arps && SelectedTemplate.SelectedPlan.PhaseType != PhaseType.Ratio);

            this.DeleteScheduleCommand = new RelayCommand(
                x =>
                {
                    // The command parameter is the schedule to delete. Any other parameter does
                    // nothing.
                    var schedule = x as ForecastScheduleViewModel;
                    if (schedule == null)
                    {
                        return;
                    }

                    var result = TemplateManagerAnalysis.MessageBoxService.ShowWarningDialog(
                        "Are you sure you wish to delete " + schedule.Title,
                        "Schedule deletion");
                    if (result != MessageBoxResult.Yes && result != MessageBoxResult.OK)
                    {
                        return;
                    }

                    // A schedule is removed only while the plan has more than two schedules.
                    if (SelectedTemplate.SelectedPlan.Schedules.Count <= 2)
                    {
                        return;
                    }

                    // The schedule is found again by Id in the selected plan and removed from the
                    // schedules. When the plan model is an Api.Dca.ForecastPlan, its segment is
                    // also removed from the Arps segment definitions.
                    var commonid = schedule.Id;
                    var resultObject = SelectedTemplate.SelectedPlan.Schedules.FirstOrDefault(s => s.Id == commonid) as ForecastScheduleViewModel;
                    SelectedTemplate.SelectedPlan.Schedules.Remove(resultObject);

                    (SelectedTemplate.SelectedPlan.Model as Api.Dca.ForecastPlan)?.ArpsPlan.SegmentDefinitions.Remove(resultObject?.Model);
                    // The remaining schedules are renumbered so their indexes stay 0, 1, 2 and so
                    // on without gaps.
                    this.UpdateScheduleCanDelete();
                    this.SelectedTemplate.IsDirty = true;
                });

            this.ExpandAllSchedules = new RelayCommand(
                x =>
                {
                    // Sets IsExpanded on every schedule of the selected plan. A missing plan or an
                    // empty list does nothing.
                    if (SelectedTemplate?.SelectedPlan?.Schedules == null)
                    {
                        return;
                    }

                    if (SelectedTemplate.SelectedPlan.Schedules.Count == 0)
                    {
                        return;
                    }

                    foreach (var schedule in SelectedTemplate.SelectedPlan.Schedules)
                    {
                        schedule.IsExpanded = true;
                    }
                },
                x => SelectedTemplate != null);

            this.CollapseAllSchedules = new RelayCommand(
                x =>
                {
                    // Mirrors ExpandAllSchedules, clearing IsExpanded on each schedule instead.
                    if (SelectedTemplate?.SelectedPlan?.Schedules == null)
                    {
                        return;
                    }

                    if (SelectedTemplate.SelectedPlan.Schedules.Count == 0)
                    {
                        return;
                    }

                    foreach (var schedule in SelectedTemplate.SelectedPlan.Schedules)
                    {
                        schedule.IsExpanded = false;
                    }
                },
                x => SelectedTemplate != null);

            // Import can always run. Export, reset and save need a selected template.
            this.ImportTemplateCommand = new RelayCommand(x =>
            {
                this.LoadTemplateFile();
            });
            this.ExportTemplateCommand = new RelayCommand(x =>
            {
                this.SaveTemplateFile();
            },
                x => SelectedTemplate != null);

            this.ResetTemplateCommand = new RelayCommand(x =>
            {
                if (SelectedTemplate == null)
                {
                    return;
                }

                // Reset reverts the template with Undo and clears IsDirty without touching the
                // database.
                SelectedTemplate.Undo();
                SelectedTemplate.IsDirty = false;
            },
                x => SelectedTemplate != null);

            this.SaveTemplateCommand = new RelayCommand(x =>
            {
                // Passes true so the user is asked even when the model still matches
                // OriginalModel.
                this.SaveCurrentTemplate(true);
            },
                x => SelectedTemplate != null);
        }

        /// <summary>
        /// Gets or sets the type well.
        /// </summary>
        /// <value>
        /// The type well.
        /// </value>
        [DefaultSetup(Default = null, HasPropertyChanged = true)]
        public TypeWellSelectorViewModel TypePelriTecModel
        {
            get
            {
                return typePelriTecModel;
            }
            set
            {
                typePelriTecModel = value;
                this.OnPropertyChanged("TypePelriTecModel");
            }
        }

        #region TypeWells

        /// <summary>
        /// Gets or sets the type well.
        /// </summary>
        /// <value>
        /// The type well.
        /// </value>
        [DefaultSetup(Default = null)]
        TypeWellIdentifier SelectedTypeWell { get; set; }
        #endregion

        #region IO

        /// <summary>
        /// Opens user specified file
        /// </summary>
        private void LoadTemplateFile()
        {
            // Only files ending in .tpt, in any letter case, are imported, even when All Files is
            // chosen in the dialog.
            var openFileDialog = new OpenFileDialog { Filter = "Forecast template files (*.tpt)|;*.tpt|All Files|*.*" };
            var result = openFileDialog.ShowDialog();

            if (result != true || Path.GetExtension((openFileDialog.FileName).ToLower()) != ".tpt")
            {
                return;
            }

            try
            {
                // The current template is checked for unsaved changes before the file is read.
                this.SaveCurrentTemplate(false);

                var templateModel = this.LoadTemplateFromFile(openFileDialog.FileName);

                // When LoadTemplateFromFile returns null it has already shown its error.
                if (templateModel == null)
                {
                    return;
                }

                ForecastTemplateViewModel newTemplateViewModel;

                // A clashing name gets a numeric suffix. In both branches the template is added to
                // the end of the list, starting on the OIL phase.
                if (Templates.FirstOrDefault(x => x.TemplateName == templateModel.TemplateName) != null)
                {
                    templateModel.TemplateName = GetUniqueTemplateName(templateModel.TemplateName);
                    newTemplateViewModel = new ForecastTemplateViewModel(templateModel, true, "OIL");
                    Templates.Add(newTemplateViewModel);
                }
                else
                {
                    newTemplateViewModel = new ForecastTemplateViewModel(templateModel, true, "OIL");
                    Templates.Add(newTemplateViewModel);
                }

                // A failed database save is reported, but the imported template stays in the list
                // and is selected.
                if (!TemplateManagerAnalysis.PluginService.SaveTemplateToDb(newTemplateViewModel.Model))
                {
                    TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Unable to save template, Press OK to continue.", "Api Error");
                }

                SelectedTemplate = newTemplateViewModel;
            }
            catch (Exception e)
            {
                // Catches exceptions raised while saving the current template, adding the imported
                // one or selecting it, and shows them as a file error.
                TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Cannot read file: " + e.Message, "File Error");
            }
        }

        /// <summary>
        /// Loads the template from file.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns>the template format</returns>
        private ForecastTemplate LoadTemplateFromFile(string filename)
        {
            try
            {
                // The file is read as JSON into ForecastTemplateModel and turned into a
                // ForecastTemplate by FromModel, which receives this view model. The result is
                // marked new, like a template created by AddTemplateCommand.
                var model = JsonConvert.DeserializeObject<ForecastTemplateModel>(File.ReadAllText(filename));
                var template = ForecastTemplateModel.FromModel(this, model);
                template.MarkAsNewTemplate();
                return template;
            }
            catch (Exception e)
            {
                // Any read, parse or conversion error is shown, and null is returned.
                TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Cannot load file: " + e.Message, "File Error");
            }

            return null;
        }

        /// <summary>
        /// Saves user specified file.
        /// </summary>
        private void SaveTemplateFile()
        {
            var saveFileDialog = new SaveFileDialog
            {
                Filter = "Forecast template files (*.tpt)|;*.tpt|All Files|*.*",
                DefaultExt = "tpt",
                AddExtension = true
            };

            // The template name is suggested as the file name. With AddExtension and DefaultExt
            // set, .tpt is appended when the user types no extension.
            if (!string.IsNullOrWhiteSpace(this.SelectedTemplate?.TemplateName))
            {
                saveFileDialog.FileName = this.SelectedTemplate.TemplateName;
            }

            var result = saveFileDialog.ShowDialog();

            if (result != true)
            {
                return;
            }

            try
            {
                // Converts the model to ForecastTemplateModel and writes it as indented JSON, the
                // format that LoadTemplateFromFile reads.
                var model = ForecastTemplateModel.ToModel(this.SelectedTemplate.Model);
                var serialized = JsonConvert.SerializeObject(model, Formatting.Indented);
                if (File.Exists(saveFileDialog.FileName))
                {
                    File.Delete(saveFileDialog.FileName);
                }
                File.WriteAllText(saveFileDialog.FileName, serialized);
            }
            catch (Exception e)
            {
                // File and serialization errors are shown, not rethrown.
                TemplateManagerAnalysis.MessageBoxService.ShowErrorDialog("Cannot save file: " + e.Message, "File Error");
            }
        }

        #endregion
        /// <summary>
        /// Gets a name that does not exist already.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="count">The version count.</param>
        /// <returns>A unique name</returns>
        private string GetUniqueTemplateName(string name, int count = 1)
        {
            // Returns the name unchanged when no template uses it; otherwise it tries name1, name2
            // and so on. Each suffix is added to the original name, not to the previous try.
            // Example: with "T" and "T1" taken, the result is "T2".
            var newName = name;
            while (true)
            {
                // The comparison is exact and case-sensitive, because != on strings is an ordinal
                // comparison.
                if (Templates.All(x => x.TemplateName != newName))
                {
                    return newName;
                }

                newName = name + count;
                count++;
            }
        }

        #endregion

        #endregion

        #region OnPropertyChanged

        /// <summary>
        /// Executes the property changed actions.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        [NotifyPropertyChangedInvocatorAttribute]
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            // CallerMemberName fills in the name when none is passed; the setters in this class
            // pass names explicitly.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// Get a list of all available variables
        /// </summary>
        /// <returns>A list of variable names</returns>
        private static IEnumerable<string> AllVariableList()
        {
            // Without a workspace service the list is empty and has no "None" entry.
            if (TemplateManagerAnalysis.WorkspaceService == null)
            {
                return new List<string>();
            }
            // The names are sorted, and then "None" is inserted at the front so it stays first.
            var names = TemplateManagerAnalysis.WorkspaceService.GetVariables().Select(v => v.Name).OrderBy(x => x)
                .ToList();

            names.Insert(0, "None");

            return names;
        }

        /// <summary>
        /// Returns all numeric variables.
        /// </summary>
        /// <returns>A list of variable names</returns>
        public static IEnumerable<string> NumericVariableList()
        {
            if (TemplateManagerAnalysis.WorkspaceService == null)
            {
                return new List<string>();
            }
            var names = TemplateManagerAnalysis.WorkspaceService.GetNumericVariables().Select(v => v.Name).OrderBy(x => x)
                .ToList();
            names.Insert(0, "None");

            return names;
        }
        /// <summary>
        /// Returns all date variables.
        /// </summary>
        /// <returns>A list of variable names.</returns>
        static IEnumerable<string> DateVariableList()
        {
            if (TemplateManagerAnalysis.WorkspaceService == null)
            {
                return new List<string>();
            }
            // Date variables are taken from the numeric variables and kept only when
            // VariableHelper.IsVariableTypeDate accepts them.
            var names = TemplateManagerAnalysis.WorkspaceService.GetNumericVariables().Where(v => VariableHelper.IsVariableTypeDate(v)).Select(v => v.Name).OrderBy(x => x).ToList();
            names.Insert(0, "None");
            return names;
        }

        /// <summary>
        /// Updates the schedule index to be seen in the view.
        /// </summary>
        private void UpdateScheduleCanDelete()
        {
            // Numbers the selected plan's schedules 0, 1, 2 and so on in list order. It is called
            // after each add or delete so the indexes stay without gaps.
            int index = 0;
            if (SelectedTemplate?.SelectedPlan?.Schedules == null)
            {
                return;
            }

            foreach (var schedule in SelectedTemplate.SelectedPlan.Schedules)
            {
                schedule.ScheduleIndex = index;
                index++;
            }
        }

        /// <summary>
        /// Removes the selected dock control from view.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void RemoveSelectedDockControl(object parameter)
        {
            // Simulates a Delete key press on the given dock pane by raising KeyDown on it.
            // Whatever handles that key on the pane does the actual removal.
            var element = parameter as ContentPane;
            if (element == null)
            {
                return;
            }
            var key = Key.Delete;
            var downEvent = Keyboard.KeyDownEvent;
            // A pane that is not attached to a presentation source cannot receive the synthetic
            // key event, so nothing happens.
            var source = PresentationSource.FromVisual(element);
            if (source == null)
            {
                return;
            }
            // The event has a timestamp of 0 and uses the primary keyboard device.
            element.RaiseEvent(new KeyEventArgs(Keyboard.PrimaryDevice, source, 0, key) {RoutedEvent = downEvent});
        }

        /// <summary>
        /// Determines whether this instance [can remove selected dock control] the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>
        /// <c>true</c> if this instance [can remove selected dock control] the specified parameter; otherwise, <c>false</c>.
        /// </returns>
        public bool CanRemoveSelectedDockControl(object parameter)
        {
            // Checks only the type, as RemoveSelectedDockControl does. The presentation source is
            // checked only when the removal runs.
            return parameter is ContentPane;
        }

        /// <summary>
        /// Gets the hash code of this instance.
        /// </summary>
        /// <value>
        /// The hash code.
        /// </value>
        public double HashCode
        {
            // Exposes the value of GetHashCode, converted to double.
            get { return GetHashCode(); }
        }
    }
}
