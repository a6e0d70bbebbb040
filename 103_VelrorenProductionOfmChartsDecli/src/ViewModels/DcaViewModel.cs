/*
 * Builds and wires the view model behind a decline curve chart. The constructor wraps parts of the
 * shared OfmDcaGraph model (parameter options, legends, annotations, two X axes, Y axes, inputs,
 * and text, table and image collections) in child view models, then subscribes to workspace,
 * interaction and plug-in service events. When a forecast identifier changes, the handler rebuilds
 * the matching rate container and any containers coupled to it, then refreshes the curves and the
 * forecast legend. Curve properties and chart entities stay on the model, so the view model and
 * the model share one list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Controls.Charts;
using Infragistics.Windows.DataPresenter;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.ContextMenu;
using Velroren.Production.Ofm.Charts.DeclineCurves.Input;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Results.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
using Velroren.Production.Ofm.Charts.ViewPort;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Dashboard;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.TemplateModels;
using Velroren.Production.Ofm.Common.Testing.Attributes;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.PrintManager;
using Velroren.Production.Ofm.TemplateManager;
using Velroren.Production.Ofm.TemplateManager.ViewModel;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Utility;
using Velroren.Production.Ofm.Charts.DeclineCurves.Views;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels
{
    /// <summary>
    ///     OfmDca View Model
    /// </summary>
    public partial class DcaViewModel : GraphViewModelBase, ISupportCommanding, IAnnotationServiceReceiver, IServiceReceiver, ITooltip, IInteraction,
        IXAxis, IYAxes, IDataChartViewModel, IPersistCurve, IIdentifiable, ILasso, INotifyPropertyChanged, IZoomable
    {
        private readonly Dictionary<string, MultiChartViewModel> chartDictionary;
        private readonly Dictionary<string, DcaInput> dcaInputDictionary;
        internal readonly OfmDcaGraph DcaModel;
        /// <summary>
        /// Filled once in the constructor from CurvePropertyList and keyed by each curve's Key.
        /// </summary>
        private readonly Dictionary<string, IPersistableCurveModel> persistanceDictionary;
        private readonly Dictionary<string, ChartYAxisViewModel> yAxesDictionary;
        private IEnumerable<DcaCaseViewModel> cases;
        private DcaLegendViewModel dcaLegendViewModeBackingField;
        private List<ForecastParameterRowContainer> forecastValuesBackingField;
        private IEnumerable<ForecastPhase> forecastPhasesBackingField;
        private IList<ForecastTemplateViewModel> forecastTemplatesBackingField;
        private bool isCaseSelected;
        private IList<DcaPhaseViewModel> phases;
        internal SelectionViewModel<IAnnotationModel> SelectionViewModel;
        private bool spreadsheetChanged;
        private bool viewCanZoom;
        private XAxisViewModel xAxisNumericBackingField;
        private XAxisViewModel xAxisDateBackingField;
        private IYAxisCollectionViewModel yAxesBackingField;

        private const int ScheduleTab = 0;
        private const int SummaryTab = 1;
        private const int DataSheetTab = 2;

        public List<XamDataGrid> SummaryViewDataGrids;
        private OfmListViewModel parameterRowOptions;

        private ObservableCollection<ISelectableItem> _selectedVariables;


        private ImmutableList<ContainerVariableViewModel> variablesBackingField;

        private bool isMultiChartBackingField;
        private bool isLockedBackingField;
        private DcaGroupOptions selectedGroupOption;
        private bool clearScheduleGrid;
        private bool legendFullyUpdated;

        private IList<DcaInput> dcaInputBackingField;
        private DcaInput selectedDcaInputBackingField;

        private EntitySelectorViewModel entitySelectorViewModel;

        private ImmutableList<IMultiChartViewModel> multiChartViewModelsBackingField;

        private ImmutableList<MenuItemViewModel> templateMenuItemsBackingField;

        private IEnumerable<IAnnotationModel> associatedAnnotations;

        private string name;

        public List<ContainerVariableViewModel> ContainerVariables { get; set; }

        /// <summary>
        ///     Accessor for XamDataChart object. ONLY used by curve fit toolstrip commands
        /// </summary>
        public XamDataChart DataChart { get; set; }

        public DcaView View { get; set; }

        /// <summary>
        ///     Curve Property list
        /// </summary>
        [DefaultSetup(Default = typeof(OfmList<CurveProperties>), HasPropertyChanged = true)]
        public OfmList<OfmCurveBase> CurvePropertyList
        {
            // The getter and setter pass straight through to DcaModel, so no separate copy of the
            // list is kept here.
            get { return DcaModel.CurvePropertyList; }
            set { DcaModel.CurvePropertyList = value; }
        }

        public string Title { get; set; }
        public bool IsLoaded { get; set; }

        public OfmList<ChartEntity> ChartEntities
        {
            get { return DcaModel.ChartEntities; }
            set
            {
                // The value is stored on the model first, and only then does OnPropertyChanged
                // raise a change for ChartEntities, its caller name.
                DcaModel.ChartEntities = value;
                OnPropertyChanged();
            }
        }

        public DcaViewModel(Analysis associatedAnalysis, OfmDcaGraph dcaModel, DcaView view) : base(dcaModel)
        {
            // A new Guid is made on every construction, so two view models built over the same
            // model still get different Ids.
            Id = Guid.NewGuid().ToString();
            AssociatedAnalysis = associatedAnalysis;
            DcaModel = dcaModel;
            View = view;

            //Hack: Set to force the referencing
            DcaModel.ChartEntities = dcaModel.ChartEntities;

            // The freshly built options replace the saved ones only when the counts differ. For
            // example, 5 saved against 5 built keeps the saved list and its settings, while 5
            // against 6 replaces it.
            var parameterRowOptions = DcaModel.BuildParameterOptions();
            if (DcaModel.ParameterRowOptions.Count != parameterRowOptions.Count)
            {
                DcaModel.ParameterRowOptions = parameterRowOptions;
            }

            // The cast requires the model's ParameterRowOptions to be an
            // OfmList<ParameterOptionModel> at runtime; any other list type throws
            // InvalidCastException here.
            ParameterRowOptions = new OfmListViewModel(DeclineCurvesAnalysis.ViewModelFactory,
                (OfmList<ParameterOptionModel>) DcaModel.ParameterRowOptions);
            
            //Create only one entity for the comboBoxFilter
            entitySelectorViewModel = new EntitySelectorViewModel(true);

            
            // Both collections start as empty immutable lists rather than null.
            MultiChartViewModelsNoEvent = ImmutableList<IMultiChartViewModel>.Empty;
            TemplateMenuItems = ImmutableList<MenuItemViewModel>.Empty;

            AnnotationsViewModel = new AnnotationsViewModel(dcaModel.Annotations);

            LegendViewModel = new LegendViewModel(dcaModel.Legend)
            {
                HasFullTitle = true
            };
            //Hack: Variable properties changed after the legend creation have to trigger recreation
            LegendViewModel.PropertyChanged += LegendViewModelOnPropertyChanged;

            DcaLegendViewModel = new DcaLegendViewModel(dcaModel.DcaLegend);
            ForecastValues = new List<ForecastParameterRowContainer>();

            // The two X axes share the factory and the ElapsedTime argument and both use two label
            // rows. IsNumericAxis is the only difference: false for the date axis and true for the
            // numeric axis.
            var xAxisDate = new XAxisViewModel((DeclineCurvesAnalysis.ViewModelFactory), dcaModel.XAxisDate, ElapsedTime)
            {
                XAxisHasTwoRows = true,
            };
            xAxisDate.AxisScale.IsNumericAxis = false;
            XAxisDate = xAxisDate;

            var xAxisNumeric = new XAxisViewModel((DeclineCurvesAnalysis.ViewModelFactory), dcaModel.XAxisNumeric, ElapsedTime)
            {
                XAxisHasTwoRows = true,
            };
            xAxisNumeric.AxisScale.IsNumericAxis = true;
            XAxisNumeric = xAxisNumeric;

            UpdateCases();
            UpdatePhases();

            // Hackfix: to remove the context menu when recreating the view.
            UpdateTemplates(forceUpdate: false);

            // Y axes and inputs are loaded after cases, phases and templates are updated, and
            // SetFirstYAxisVisibility runs only once YAxes has been assigned.
            YAxes = LoadLineAxes(dcaModel);
            DcaInputs = LoadDcaInputs(dcaModel);

            SetFirstYAxisVisibility();

            IsAccumulativeNoEvent = dcaModel.IsAccumulative;
            CommandStrip = new DcaCommandStripViewModel(this);

            //Create Text and table collection
            ChartTextCollectionBackingField = new ChartTextCollectionViewModel(DcaModel.TextBoxList, true);
            ChartTableCollectionBackingField = new ChartTableCollectionViewModel(DcaModel.ChartTableList);
            CalculatedVariableTextCollectionBackingField = new CalculatedVariableTextCollectionViewModel(DcaModel.CalculatedTextList);
            ChartImageCollectionBackingField = new ChartImageCollectionViewModel(DcaModel.ImageList);

            // initialize stuffs
            PrepareDcaCommands();
            // These two service subscriptions are skipped when the service is null. The plug-in
            // service subscriptions further down have no such check.
            if (DeclineCurvesAnalysis.WorkspaceService != null)
                DeclineCurvesAnalysis.WorkspaceService.EntityColorChanged += WorkspaceService_EntityColorChanged;
            if (DeclineCurvesAnalysis.InteractionService != null)
                DeclineCurvesAnalysis.InteractionService.StatusChanged += InteractionServiceStatusChanged;

            persistanceDictionary = new Dictionary<string, IPersistableCurveModel>();

            // When two curves share a Key, the first one is kept and later ones are ignored. Every
            // curve must implement IPersistableCurveModel, or the cast throws.
            foreach (OfmCurveBase curve in CurvePropertyList)
            {
                if (!persistanceDictionary.ContainsKey(curve.Key))
                    persistanceDictionary.Add(curve.Key, (IPersistableCurveModel) curve);
            }

            DeclineCurvesAnalysis.PluginService.ForecastTemplateChanged += PluginServiceOnForecastTemplateChanged;

            BuildXAxisVariables();

            // Prevent the options from saving when we don't set them
            AreOptionsValid = false;

            SendCurveToReportCommand = new RelayCommand(SendCurveToReport);

            //Forecast identifier changed
            DataChartControl.PluginService.ForecastIdentifierChanged += PluginServiceOnForecastIdentifierChanged;

            // Runs last, after inputs, axes and all event handlers are in place.
            CleanUpMissingInputs(true);
        }

        private void LegendViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to VariableTitleType rebuild the legend; every other legend property
            // change is ignored here.
            if (e.PropertyName == nameof(LegendViewModel.VariableTitleType))
            {
                GenerateLegend();
            }
        }

        public bool ResultCanbeSaved
        {
            // Read fresh from the workspace service on every access as the inverse of its
            // read-only flag; no change notification is raised for it.
            get { return !DataChartControl.WorkspaceService.IsForecastReadOnly(); }
        }

        private void PluginServiceOnForecastIdentifierChanged(object sender, ForecastIdentifierChangedEventArgs e)
        {
            var identifier = e.ForecastIdentifier;
            // Picks the first rate container whose template's ForecastIdentifier equals the new
            // one. The static Equals is used, so a null identifier matches a null template
            // identifier.
            var container = DeclineCurveHelper.ToRateContainers(MultiChartViewModels)
                .FirstOrDefault(
                    x => Equals(x.Template.ForecastIdentifier, identifier));
            // If no container matches, nothing is rebuilt or refreshed.
            if (container != null)
            {
                // Force the update for the changed container
                BuildSingleChart(container, false);

                var coupledContainers = DeclineCurveHelper.CoupledContainers(container, MultiChartViewModels);

                if (coupledContainers.Count > 0)
                {
                    foreach (var containerModelBase in coupledContainers)
                    {
                        // Skip if the container is originally passed one
                        if (containerModelBase == container) continue;
                        BuildSingleChart(containerModelBase, true);
                    }
                }
                // Trigger the spot data refresh
                DeclineCurveHelper.RefreshAllCurves(MultiChartViewModels);
                
                // Update Forecast Legend if applicable curve is found
                UpdateForecastLegend();
            }
            
        }

        /// <summary>
        ///     Update for current filter change, create new entity in comboBoxFilter because we only
        ///     create on entity(in constructor)
        /// </summary>
        public void UpdateEditorForCurrentFilterChanged()
        {
            // Swaps in a whole new selector instance instead of changing the current one, so
            // anything bound to EntitySelectorViewModel sees the new object.
            EntitySelectorViewModel = new EntitySelectorViewModel(true);
        }

        public void ClearLastEntityCache()
        {
            // Sets LastEntity to null on every input in DcaInputs.
            foreach (DcaInput dcaInput in DcaInputs)
            {
                dcaInput.LastEntity = null;
            }
        }

        private void BuildXAxisVariables()
        {
            // Without a workspace service, ContainerVariables is not touched and keeps whatever
            // value it already had.
            if (DataChartControl.WorkspaceService != null)
            {
                List<Variable> xaxisVariables = DataChartControl.WorkspaceService.GetNumericVariables().ToList();

                // The default date variable is moved to the front. Remove drops its first
                // occurrence and Insert puts it at index 0, so [Oil, Date, Gas] becomes [Date,
                // Oil, Gas]. If the date variable was not in the numeric list, it is still added,
                // making the list one entry longer.
                Variable dateVariable = DataChartControl.WorkspaceService.GetDefaultDateVariable();
                xaxisVariables.Remove(dateVariable);
                xaxisVariables.Insert(0, dateVariable);

                // Each variable gets its own wrapper, and the result replaces ContainerVariables
                // outright rather than merging into the earlier list.
                List<ContainerVariableViewModel> containerXAxisVariables =
                    xaxisVariables.Select(variable => new ContainerVariableViewModel(variable)).ToList();
                ContainerVariables = containerXAxisVariables;
            }
        }
    }
}
