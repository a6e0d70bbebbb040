using Infragistics.Documents.Excel;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.DeclineCurves.ForecastUpdate;
using Velroren.Production.Ofm.Charts.DeclineCurves.Input;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Results;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
using Velroren.Production.Ofm.Charts.DeclineCurves.Views;
using Velroren.Production.Ofm.Charts.Report;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Dashboard;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.PrintManager;
using Velroren.Production.Ofm.TemplateManager.Model;
using Velroren.Production.Ofm.TemplateManager.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels
{
    public partial class DcaViewModel : GraphViewModelBase, ISupportCommanding, IAnnotationServiceReceiver, IServiceReceiver, ITooltip, IInteraction, IXAxis, IYAxes, IDataChartViewModel, IPersistCurve, IIdentifiable, ILasso, INotifyPropertyChanged, IZoomable
    {
        #region MEM

        /// <summary>
        /// Gets or sets the color options for the legend list
        /// </summary>
        /// <value>
        /// The <see cref="DcaColorOptions"/>
        /// </value>
        public DcaColorOptions ColorOptions
        {
            // Case is passed as the fallback for the stored string.
            get { return DcaModel.ColorOptions.ParseEnum(DcaColorOptions.Case); }
            set
            {
                // The value is stored as its enum name, and all charts are rebuilt to recolour
                // them.
                DcaModel.ColorOptions = value.ToString();
                OnPropertyChanged(nameof(ColorOptions));
                BuildMultiCharts();
            }
        }

        /// <summary>
        /// Context menu items for the templates.
        /// </summary>
        public ImmutableList<Charts.DeclineCurves.ContextMenu.MenuItemViewModel> TemplateMenuItems
        {
            get { return templateMenuItemsBackingField; }
            set
            {
                templateMenuItemsBackingField = value;
                OnPropertyChanged(nameof(TemplateMenuItems));
            }
        }

        #endregion

        #region PROP

        /// <summary>
        /// Determines if the interaction is activated, If service is running.
        /// This needs to be set i.e. it needs to know when to start i.e set it to activated. This is invoking on the UI Thread.
        /// </summary>
        public bool IsInteractionActivated
        {
            get
            {
                // The check is marshalled to the UI thread when a view with a dispatcher exists.
                // Without one, it runs on the calling thread.
                var invoke = View?.Dispatcher?.Invoke(IsInteractionActivatedBase);
                if (invoke == null)
                {
                    return IsInteractionActivatedBase();
                }
                return (bool)invoke;
            }
        }

        private bool IsInteractionActivatedBase()
        {
            if (DeclineCurvesAnalysis.InteractionService == null)
            {
                return false;
            }
            // A locked view never reports interaction as active, even while the service runs.
            return !IsLocked && DeclineCurvesAnalysis.InteractionService.IsActivated;
        }

        /// <summary>
        /// Gets or sets the maximum left y axis
        /// This is used for X axes computation purposes
        /// </summary>
        public int MaxLeftYAxis { get; set; }

        /// <summary>
        /// Gets or sets the maximum right y axis
        /// This is used for X axes computation purposes
        /// </summary>
        public int MaxRightYAxes { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the spreadsheet is changed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if changed; otherwise, <c>false</c>.
        /// </value>
        public bool SpreadsheetChanged
        {
            get { return spreadsheetChanged; }
            set
            {
                spreadsheetChanged = value;
                OnPropertyChanged(nameof(SpreadsheetChanged));
            }
        }

        /// <summary>
        /// List of cases for this DCA
        /// </summary>
        /// <value>
        /// List of <see cref="DcaCaseViewModel"/>
        /// </value>
        public IEnumerable<DcaCaseViewModel> Cases
        {
            get { return cases; }
            set
            {
                cases = value;
                OnPropertyChanged(nameof(Cases));
            }
        }

        /// <summary>
        /// List of phases that are associated with data in this DCA
        /// </summary>
        /// <value>
        /// List of <see cref="DcaPhaseViewModel"/>
        /// </value>
        public IList<DcaPhaseViewModel> Phases
        {
            get { return phases; }
            set
            {
                phases = value;
                OnPropertyChanged(nameof(Phases));
                OnPropertyChanged(nameof(PhaseNames));
            }
        }

        /// <summary>
        /// List of the names for the phases
        /// </summary>
        /// <value>
        /// List of Strings
        /// </value>
        public IList<string> PhaseNames => Phases.Select(x => x.DisplayName).ToList();

        /// <summary>
        /// List of ForecastPhases.
        /// </summary>
        /// <value>
        /// The filtered forecast phases.
        /// </value>
        public IEnumerable<ForecastPhase> ForecastPhases
        {
            get { return forecastPhasesBackingField; }
            set
            {
                forecastPhasesBackingField = value;
                OnPropertyChanged("ForecastPhases");
            }
        }

        /// <summary>
        /// List of DCA Templates to be used in building Best Matches, User override and Schedule generation
        /// </summary>
        /// <value>
        /// List of <see cref="ForecastTemplateViewModel"/>
        /// </value>
        public IList<ForecastTemplateViewModel> ForecastTemplates
        {
            get { return forecastTemplatesBackingField; }
            set
            {
                forecastTemplatesBackingField = value;
                OnPropertyChanged(nameof(ForecastTemplates));
            }
        }

        /// <summary>
        /// Returns the selected case. (The case that is associated with the first DCA input row
        /// </summary>
        /// <value>
        /// The <see cref="DcaCaseViewModel"/>
        /// </value>
        public DcaCaseViewModel SelectedCase
        {
            get
            {
                // The selected case is found by name through the first input only. It is null when
                // there are no inputs or when no case has that name.
                var dcaInput = DcaInputs?.FirstOrDefault();
                if (dcaInput?.CaseName == null)
                {
                    return null;
                }
                return Cases?.FirstOrDefault(x => x.Case.Name == dcaInput.CaseName);
            }
        }

        /// <summary>
        /// Determines if a case is selected and on.  Used to determine if Override and Re-evaluate should be enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if case selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsCaseSelected
        {
            get { return isCaseSelected; }
            set
            {
                isCaseSelected = value;
                OnPropertyChanged(nameof(IsCaseSelected));
            }
        }

        /// <summary>
        /// Command for delete
        /// </summary>
        /// <value>
        /// The <see cref="ICommand"/>
        /// </value>
        public ICommand DeleteDcaInputCommand { get; private set; }

        /// <summary>
        /// Command for reset
        /// </summary>
        /// <value>
        /// The <see cref="ICommand"/>
        /// </value>
        public ICommand ResetDcaResultCommand { get; private set; }

        /// <summary>
        /// Command for saving the spreadsheet
        /// </summary>
        /// <value>
        /// The <see cref="ICommand"/>
        /// </value>
        public ICommand SaveDcaResultCommand { get; private set; }

        /// <summary>
        /// Command for opening the dca result excel file
        /// </summary>
        /// <value>
        /// The <see cref="ICommand"/>
        /// </value>
        public ICommand OpenDcaInputsCommand { get; private set; }

        /// <summary>
        /// Command for adding DCA Inputs
        /// </summary>
        /// <value>
        /// The <see cref="ICommand"/>
        /// </value>
        public ICommand AddDcaInputsCommand { get; private set; }

        public ICommand AddVariableToSpreadsheetCommand { get; private set; }
        public ICommand RemoveVariableToSpreadsheetCommand { get; private set; }

        public ICommand OpenVariableSpreadsheetCommand { get; private set; }

        public ICommand UpdateRowSelectionCommand { get; private set; }

        /// <summary>
        /// The IsAccumulative UI Data Source.
        /// </summary>
        public bool IsAccumulative
        {
            get { return this.GetValue<bool>(); }
            set
            {
                this.SetValue(value);
                // The setter rebuilds the charts. IsAccumulativeNoEvent sets the value without a
                // rebuild.
                BuildMultiCharts();
            }
        }

        /// <summary>
        /// The IsAccumulative UI Data Source.
        /// </summary>
        public bool IsAccumulativeNoEvent
        {
            get { return this.GetValue<bool>(); }
            set { this.SetValue(value); }
        }

        /// <summary>
        /// The IsShowSpreadsheet UI Data Source.
        /// </summary>
        public bool IsShowSpreadsheet
        {
            get { return this.GetValue<bool>(); }
            set { this.SetValue(value); }
        }

        /// <summary>
        /// Gets or sets the chart dock legend view model.
        /// </summary>
        public DcaLegendViewModel DcaLegendViewModel
        {
            get { return dcaLegendViewModeBackingField; }
            set
            {
                dcaLegendViewModeBackingField = value;
                OnPropertyChanged(nameof(DcaLegendViewModel));
            }
        }

        /// <summary>
        /// Gets or sets the Forecast Values for this DCA
        /// </summary>
        public List<ForecastParameterRowContainer> ForecastValues
        {
            get { return forecastValuesBackingField; }
            set
            {
                forecastValuesBackingField = value;
                OnPropertyChanged(nameof(ForecastValues));
            }
        }

        /// <summary>
        /// Gets or sets the view can zoom.
        /// </summary>
        /// <value>
        /// The view can zoom.
        /// </value>
        public bool ViewCanZoom
        {
            get { return viewCanZoom; }
            set
            {
                viewCanZoom = value;
                OnPropertyChanged(nameof(ViewCanZoom));
            }
        }

        /// <summary>
        /// Gets or sets the selected variables.
        /// </summary>
        /// <value>
        /// The selected variables.
        /// </value>
        public ObservableCollection<ISelectableItem> SelectedVariables
        {
            get { return _selectedVariables; }
            set
            {
                _selectedVariables = value;
                OnPropertyChanged(nameof(SelectedVariables));
            }
        }

        /// <summary>
        /// Gets the variables.
        /// </summary>
        /// <value>
        /// The variables.
        /// </value>
        public ImmutableList<ContainerVariableViewModel> Variables
        {
            get
            {
                // The view models are built once from the model's variables and cached until the
                // setter replaces them.
                if (variablesBackingField == null)
                {
                    var newList = ImmutableList.CreateBuilder<ContainerVariableViewModel>();
                    foreach (OfmContainerVariable containerVariable in DcaModel.Variables.Cast<OfmContainerVariable>())
                    {
                        newList.Add(new ContainerVariableViewModel(containerVariable));
                    }

                    variablesBackingField = newList.ToImmutable();                    
                }

                return variablesBackingField;
            }
            set
            {
                // With no model the setter does nothing, and the cached list is kept.
                if (Model == null) { return; }

                // The model list is replaced, not merged, so the model always matches the assigned
                // list. Null leaves the model empty.
                DcaModel.Variables.Clear();
                if (value != null)
                {
                    foreach (var vm in value)
                    {
                        DcaModel.Variables.Add(vm.Model);
                    }
                }

                variablesBackingField = value;
                OnPropertyChanged(nameof(Variables));
            }
        }

        /// <summary>
        /// Returns a list of schedule tables from the multi-chart views models
        /// </summary>
        /// <value>
        /// List of schedule tables
        /// </value>
        public List<object> Schedules
        {
            get
            {
                // A new builder runs on every read, so each access recomputes the schedules.
                var table = new ScheduleBuilder(MultiChartViewModels.ToRateContainers().ToList(), ParameterRowOptions, TableDecimal);
                return table.ScheduleDataTable(this);
            }
        }

        /// <inheritdoc />
        public DateTime MinDate { get; private set; } = DateTime.MinValue;

        /// <inheritdoc />
        public DateTime MaxDate { get; private set; } = DateTime.MaxValue;

        /// <inheritdoc />
        public virtual bool HasValidDateTimeRange
        {
            get
            {
                if (XAxisDate?.VariableViewModel != null && XAxisDate.VariableViewModel.IsVariableTypeDate)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// A list of all loaded chart.  Each chart contains many curves
        /// </summary>
        /// <value>
        /// List of <see cref="IMultiChartViewModel"/>
        /// </value>
        public ImmutableList<IMultiChartViewModel> MultiChartViewModels
        {
            get { return multiChartViewModelsBackingField; }
            set
            {
                MultiChartViewModelsNoEvent = value;
                OnPropertyChanged("MultiChartViewModels");
            }
        }

        /// <inheritdoc />
        public ImmutableList<IMultiChartViewModel> MultiChartViewModelsNoEvent
        {
            set
            {
                // Handlers on the old charts are removed first, so replaced charts are released
                // and no chart raises Selected twice.
                if (multiChartViewModelsBackingField != null)
                {
                    foreach (var chart in multiChartViewModelsBackingField)
                    {
                        chart.Selected -= ChartOnSelected;
                    }
                }
                multiChartViewModelsBackingField = value;
                if (multiChartViewModelsBackingField != null)
                {
                    foreach (var chart in multiChartViewModelsBackingField)
                    {
                        chart.Selected += ChartOnSelected;
                    }
                }
                // IsMultiChart is true only for more than one container. A null list leaves it
                // unchanged.
                if (multiChartViewModelsBackingField != null)
                {
                    var youHaveCharts = multiChartViewModelsBackingField.ToContainers().Count() > 1;
                    IsMultiChart = youHaveCharts;
                }
            }
        }

        /// <summary>
        /// Determines if the view should attempt to show multiple charts for an output
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is multi chart; otherwise, <c>false</c>.
        /// </value>
        public bool IsMultiChart
        {
            get { return isMultiChartBackingField; }
            set
            {
                // An unchanged value raises no notification.
                if (isMultiChartBackingField == value)
                {
                    return;
                }

                isMultiChartBackingField = value;
                OnPropertyChanged(nameof(IsMultiChart));
            }
        }

        /// <summary>
        /// Gets or sets the send curve to report command.
        /// </summary>
        /// <value>
        /// The send curve to report command.
        /// </value>
        public ICommand SendCurveToReportCommand { get; set; }

        /// <inheritdoc />
        public string Id { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is locked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is locked; otherwise, <c>false</c>.
        /// </value>
        public bool IsLocked
        {
            get { return isLockedBackingField; }
            set
            {
                // Only the switch from locked to unlocked triggers a rebuild. Locking changes
                // nothing else and raises no notification.
                if (isLockedBackingField == value)
                {
                    return;
                }
                isLockedBackingField = value;
                if (isLockedBackingField == false) //locked to unlocked switch
                {
                    RebuildSeriesDataForCurrentEntity(true, false);
                }
            }
        }

        /// <summary>
        /// Refreshes the is interaction activated.
        /// </summary>
        public void RefreshIsInteractionActivated()
        {
            foreach (var chart in MultiChartViewModels)
            {
                // Charts that do not implement IInteraction are skipped.
                var charts = chart as IInteraction;
                charts?.RefreshIsInteractionActivated();
            }
        }

        public ICommandStrip CommandStrip { get; set; }

        public ToolTipOptions SelectedToolTipOption { get; set; }

        /// <summary>
        /// Gets or sets the selected group the option.
        /// </summary>
        /// <value>
        /// The selected group option.
        /// </value>
        public DcaGroupOptions SelectedGroupOption
        {
            get { return selectedGroupOption; }
            set
            {
                // The schedules are regenerated before the legend, and the notification is raised
                // last.
                selectedGroupOption = value;
                UpdateSchedules(true);
                GenerateForecastLegend();
                OnPropertyChanged(nameof(SelectedGroupOption));
            }
        }

        /// <summary>
        /// Gets the XAxis in date format.
        /// </summary>
        /// <value>
        /// The x axis model.
        /// </value>
        public Charts.Common.ViewModels.XAxisViewModel XAxisDate
        {
            get => xAxisDateBackingField;
            set
            {
                // The handler moves with the axis, so a replaced axis stops driving this view
                // model.
                if (xAxisDateBackingField != null)
                {
                    xAxisDateBackingField.PropertyChanged -= XAxis_PropertyChanged;
                }
                xAxisDateBackingField = value;
                if (xAxisDateBackingField != null)
                {
                    xAxisDateBackingField.PropertyChanged += XAxis_PropertyChanged;
                }
                OnPropertyChanged(nameof(XAxisDate));
            }
        }

        /// <summary>
        /// Gets the XAxis in numeric format.
        /// </summary>
        /// <value>
        /// The x axis model.
        /// </value>
        public Charts.Common.ViewModels.XAxisViewModel XAxisNumeric
        {
            get => xAxisNumericBackingField;
            set
            {
                // Same handler swap as XAxisDate.
                if (xAxisNumericBackingField != null)
                {
                    xAxisNumericBackingField.PropertyChanged -= XAxis_PropertyChanged;
                }
                xAxisNumericBackingField = value;
                if (xAxisNumericBackingField != null)
                {
                    xAxisNumericBackingField.PropertyChanged += XAxis_PropertyChanged;
                }
                OnPropertyChanged(nameof(XAxisNumeric));
            }
        }

        /// <summary>
        /// Gets or sets the type of the x axis.
        /// </summary>
        /// <value>
        /// The type of the x axis.
        /// </value>
        public ChartXAxisType XAxisType { get; set; }

        public IYAxisCollectionViewModel YAxes
        {
            get => yAxesBackingField;
            set
            {
                if (yAxesBackingField != null)
                {
                    yAxesBackingField.PropertyChanged -= YAxesPropertyChanged;
                }
                yAxesBackingField = value;
                if (yAxesBackingField != null)
                {
                    yAxesBackingField.PropertyChanged += YAxesPropertyChanged;
                }

                OnPropertyChanged("YAxes");
                // The charts are rebuilt only after load; during setup the normal load path builds
                // them.
                if (IsLoaded)
                {
                    BuildMultiCharts();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the schedule grid should be cleared.
        /// </summary>
        public bool ClearScheduleGrid
        {
            get { return clearScheduleGrid; }
            set
            {
                clearScheduleGrid = value;
                OnPropertyChanged(nameof(ClearScheduleGrid));
            }
        }
        #endregion

        #region Public

        /// <summary>
        /// Rebuilds the chart data.  Recalculating the data that is associated with this DCA, but doesn't force a fetch of the data since that is expensive
        /// </summary>
        /// <param name="yAxis">The y axis.</param>
        public void RebuildChartData(IYAxisViewModel yAxis)
        {
            // Rebuilds and fires the events for an existing chart, no need to fetch data because that is expensive.
            if (yAxis == null)
            {
                // With no axis given, all series are rebuilt; only the chart that owns the axis is
                // rebuilt otherwise.
                RebuildSeriesData();
                return;
            }
            
            var multiChart = MultiChartViewModels.FirstOrDefault(x => x.YAxes.OfType<IYAxisViewModel>().Any(a => a.Id == yAxis.Id));
            if (multiChart == null)
            {
                return;
            }

            // Results are gathered across all charts, even though only one chart is rebuilt.
            var analysisResults = GetAnalysisResults(MultiChartViewModels);
            multiChart.BuildChartData(analysisResults);

            var range = RangeDouble.DefaultRange;
            // Numeric-axis charts are skipped, because only date charts feed the shared date
            // range.
            foreach (IMultiChartViewModel chartViewModel in MultiChartViewModels)
            {
                if (chartViewModel.XAxisType != ChartXAxisType.Numeric)
                {
                    var newRange = chartViewModel.BuildYAxisRanges(XAxisDate);
                    // The ranges hold OLE Automation dates. For example, min 43466 and max 43831
                    // become 2019-01-01 and 2020-01-01 through FromOADate.
                    range.MergeRange(newRange);
                }
            }

            //update Axis with new min and max
            if (!range.IsValid())
            {
                return;
            }
            var dateRange = new RangeDateTime(DateTime.FromOADate(range.MinValue), DateTime.FromOADate(range.MaxValue));
            // The axis scale is set before the schedules are updated, so the schedules use the new
            // MinDate and MaxDate.
            var minmax = XAxisDate.SetDefaultXAxisScale(this, range, dateRange, ElapsedTime);
            MinDate = minmax.Item1;
            MaxDate = minmax.Item2;
            SpreadsheetChanged = true;
            UpdateSchedules(true);
            yAxis.Curve.RefreshSeries = true;
        }

        #endregion
        #region Private

        /// <summary>
        /// Handles a template change from the plug-in service. A Replace is applied in place; any
        /// other action clears the template list and reloads it. Inputs are cleaned up last, so
        /// they are checked against the template list as it stands after the reload.
        /// </summary>
        private void PluginServiceOnForecastTemplateChanged(object sender, ForecastTemplateChangedEventArgs e)
        {
            if (MultiChartViewModels == null)
            {
               return; 
            }
            if (e.ChangedAction == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                ReplaceTemplate(e.OldValue, e.NewValue);
            }
            else
            {
                //clear and rebuild the templates
                ForecastTemplates = null;
                UpdateTemplates(true);
            }

            //Then check forecasts on a chart by chart basis
            var updateCharts = false;
            // A template edit shows up as a name change. The first forecast still carrying the old
            // name takes the new one.
            var forecasts = MultiChartViewModels.ToRateContainers();
            foreach (var forecast in forecasts)
            {
                if (forecast?.Template?.Model == null)
                {
                    continue;
                }

                //if template name is same as old value (template was edited)
                //change name to new value
                if (forecast.Template.Model.TemplateName == e.OldValue)
                {
                    forecast.Template.Model.TemplateName = e.NewValue;
                    updateCharts = true;
                    // The loop stops at the first match, so at most one forecast is renamed per
                    // event.
                    break;
                }
            }

            // The charts are rebuilt only when a name changed, because a rebuild is costly.
            if (updateCharts)
            {
                BuildMultiCharts();
            }

            //context menu's and overrides
            MultiChartViewModels.ToRateContainers().ResetDcaWorkingParameters(true);
            CleanUpMissingInputs();
        }

        /// <summary>
        /// Drops inputs and forecast charts whose template, case or phase no longer exists, and
        /// logs an error status entry for each dropped input. Pass doNotRebuild when the caller
        /// rebuilds the charts itself.
        /// </summary>
        public void CleanUpMissingInputs(bool doNotRebuild = false)
        {
            var rebuildCharts = false;
            //Then check inputs on a chart by chart basis against existing templates
            var removeInputs = new List<DcaInput>();
            // All entries from one cleanup pass share this id and start time, so the status log
            // can group them as one run.
            var executionId = Guid.NewGuid();
            var startDateTime = DateTime.Now;

            // The checks run in order: template, then case, then phase. The first missing item
            // removes the input, and "continue" stops a second entry from being logged for the
            // same input.
            foreach (var input in DcaInputs)
            {
                // The name is cleared before the status entry is written, so the entry is built
                // from the input's names after clearing.
                if (!ForecastTemplates.Any(x => x.TemplateName == input.TemplateName))
                {
                    input.Template = null;
                    input.TemplateName = string.Empty;
                    removeInputs.Add(input);
                    RemoveTemplateStatusEntry(input, startDateTime, executionId);
                    continue;
                }

                if (!Cases.Any(x => x.Name == input.CaseName))
                {
                    input.CaseName = string.Empty;
                    removeInputs.Add(input);
                    RemoveCaseStatusEntry(input, startDateTime, executionId);
                    continue;
                }

                if (!Phases.Any(x => x.Name == input.PhaseName))
                {
                    input.PhaseName = string.Empty;
                    removeInputs.Add(input);
                    RemovePhaseStatusEntry(input, startDateTime, executionId);
                }
            }

            // Removal happens after the loop because changing DcaInputs while enumerating it would
            // throw.
            foreach (var removeInput in removeInputs)
            {
                DcaInputsRemove(removeInput);
                rebuildCharts = true;
            }

            var chartsToRemove = new List<ChartEntity>();
            foreach (var chart in ChartEntities.OfType<ChartEntity>())
            {
                // Only forecast charts are tied to templates, cases and phases. All other chart
                // types are always kept.
                if (chart.EntityType != ChartEntityType.Forecast.ToString())
                {
                    continue;  //if it isnt' forecast don't remove it
                }

                // All() is true on an empty list, so with no templates loaded every forecast chart
                // is removed. A chart with no DcaInput only fails this test when at least one
                // template exists.
                if (ForecastTemplates.All(x => chart.DcaInput != null && x.TemplateName != chart.DcaInput.TemplateName))
                {
                    chartsToRemove.Add(chart);
                }
                else if (chart.DcaInput != null && Cases.All(x => x.Name != chart.DcaInput.CaseName))
                {
                    chartsToRemove.Add(chart);
                }
                else if (chart.DcaInput != null && Phases.All(x => x.Name != chart.DcaInput.PhaseName))
                {
                    chartsToRemove.Add(chart);
                }
            }

            // Charts are collected first and removed here, for the same enumeration reason as the
            // inputs.
            foreach (var chart in chartsToRemove)
            {
                ChartEntitiesRemove(chart);
                rebuildCharts = true;
            }

            // One rebuild covers every removal, rather than one rebuild per removed item.
            if (rebuildCharts && !doNotRebuild)
            {
                BuildMultiCharts();
            }
        }

        private void RemovePhaseStatusEntry(DcaInput input, DateTime date, Guid guid)
        {
            AssociatedAnalysis?.Status?.AddStatusEntry(
                         StatusEntryKind.Error, date, guid,
                         $"Phase: {input.PhaseName} does not exist in current workspace. Removed {input.CaseName}/{input.PhaseName}/{input.TemplateName} from analysis: {AssociatedAnalysis.Name}",
                         "", new KeyValuePair<string, string>[0]
                        );
        }

        private void RemoveCaseStatusEntry(DcaInput input, DateTime date, Guid guid)
        {
            AssociatedAnalysis?.Status?.AddStatusEntry(
                        StatusEntryKind.Error, date, guid,
                        $"Case: {input.CaseName} does not exist in current workspace. Removed {input.CaseName}/{input.PhaseName}/{input.TemplateName} from analysis: {AssociatedAnalysis.Name}",
                        "", new KeyValuePair<string, string>[0]
                       );
        }

        private void RemoveTemplateStatusEntry(DcaInput input, DateTime date, Guid guid)
        {
            AssociatedAnalysis?.Status?.AddStatusEntry(
                         StatusEntryKind.Error, date, guid,
                         $"Template: {input.TemplateName} does not exist in current workspace. Removed {input.CaseName}/{input.PhaseName}/{input.TemplateName} from analysis: {AssociatedAnalysis.Name}",
                         "", new KeyValuePair<string, string>[0]
                        );
        }

        #endregion

        #region Plot events from lines
        // Handles the coupling.

        /// <inheritdoc/>
        public override void HorizontalSeriesOnLimitChanged(object sender, RoutedEventArgs e)
        {
            //handle draggable limit line and label events for the forecast
            var rateContainer = FrameworkElementToContainer(sender);
            // Each drag step appends a "Rate Limit" update with the current axis limit, then
            // rebuilds only the dragged chart so the line follows the mouse.
            rateContainer.DcaSummaryResult.ForecastUpdates = rateContainer.DcaSummaryResult.ForecastUpdates.Add(new ParameterValueUpdate("Rate Limit", rateContainer.ChartYAxisLimit, 0));
            BuildSingleChart(rateContainer, true);
        }

        /// <inheritdoc/>
        public override void HorizontalSeriesOnLimitCompleted(object sender, RoutedEventArgs e)
        {
            //handle draggable limit line and label events for the forecast
            var rateContainer = FrameworkElementToContainer(sender);
            // On release the final limit is recorded again, and the change is then pushed to the
            // coupled charts.
            rateContainer.DcaSummaryResult.ForecastUpdates = rateContainer.DcaSummaryResult.ForecastUpdates.Add(new ParameterValueUpdate("Rate Limit", rateContainer.ChartYAxisLimit, 0));

            var coupledContainers = rateContainer.CoupledContainers(MultiChartViewModels);
            if (coupledContainers.Count > 0)
            {
                foreach (var coupledRateContainer in coupledContainers)
                {
                    // The dragged chart was already rebuilt during the drag, so only the other
                    // coupled charts are rebuilt here.
                    if (coupledRateContainer == rateContainer)
                    {
                        continue;
                    }
                    BuildSingleChart(coupledRateContainer, true);
                }                
            }
            // All curves are refreshed and the legend is updated once, after every coupled chart
            // is rebuilt.
            MultiChartViewModels.RefreshAllCurves();
            UpdateForecastLegend();
        }
        #endregion
    }
}
