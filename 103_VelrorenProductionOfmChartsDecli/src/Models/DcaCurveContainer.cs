/*
 * Holds the state of one decline-curve chart pane, which is either a rate pane or a cumulative
 * pane, around a DcaRequest. Most properties reach through that request into its input, forecast
 * template, plan and variables, and fall back to null, zero or defaults when a link is missing.
 * Assigning Request moves a PropertyChanged subscription to the new template and recomputes
 * Factor. After that, changes to the forecast type, ratio or DCA type reset the Y axis scale.
 * Named chart curves sit in properties, while an observable list tracks added curves and passes
 * their colour, title and visibility changes on to listeners.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.Generators;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.TemplateModels;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.TemplateManager.ViewModel;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Models
{
    /// <summary>
    /// Implements ICurveContainer and IIdentifiable, and its identity is a fresh GUID string
    /// created in each constructor.
    /// </summary>
    public class DcaCurveContainer : OfmViewModelBase, ICurveContainer, IIdentifiable
    {
        /// <summary>
        /// Both axis limits start as NaN in every constructor and change only through the
        /// ChartXAxisLimit and ChartYAxisLimit setters.
        /// </summary>
        private double chartXAxisLimitBackingField;
        private double chartYAxisLimitBackingField;
        private DcaViewModel dcaViewModel;
        /// <summary>
        /// Reached only through the private Curves property; AddCurve and RemoveCurve keep its
        /// entries in step with the CurveOnPropertyChanged subscriptions.
        /// </summary>
        protected ObservableCollection<ICurveViewModel> CurveListBackingField =
            new ObservableCollection<ICurveViewModel>();

        private AlgorithmType selectedSaveOptionBackingField;
        private DcaRequest requestBackingField;

        /// <summary>
        /// Instances built here have no DcaViewModel, DcaSummaryResult or YAxis. DcaSummaryResult
        /// is get-only, so it stays null for the object's lifetime.
        /// </summary>
        public DcaCurveContainer()
        {
            Id = Guid.NewGuid().ToString();
            DcaViewModel = null;
            DcaSummaryResult = null;
            // Runs the Request setter even for null, so Factor is computed here: with no template
            // both variables are null, and GetFactor returns 1.
            Request = null;
            ContainerType = CurveContainerType.Rate;
            CurveViewModelDictionary = new Dictionary<int, ICurveViewModel>();
            chartXAxisLimitBackingField = double.NaN;
            chartYAxisLimitBackingField = double.NaN;
        }

        /// <summary>
        /// DcaViewModel is assigned before DcaSummaryResult is built from it. YAxis is assigned
        /// before Request so that the template handler attached by the Request setter has an axis
        /// to update.
        /// </summary>
        public DcaCurveContainer(DcaViewModel dcaViewModel, IYAxisViewModel yAxis, DcaRequest request, CurveContainerType containerType)
        {
            Id = Guid.NewGuid().ToString();
            DcaViewModel = dcaViewModel;
            DcaSummaryResult = new DcaSummaryResult(DcaViewModel);
            YAxis = yAxis;
            Request = request;
            ContainerType = containerType;
            CurveViewModelDictionary = new Dictionary<int, ICurveViewModel>();
            chartXAxisLimitBackingField = double.NaN;
            chartYAxisLimitBackingField = double.NaN;
        }

        public IYAxisViewModel YAxis { get; set; }
        public double Factor { get; set; }
        public DcaSummaryResult DcaSummaryResult { get; }
        /// <summary>
        /// A null Request gives false, because the null-conditional comparison against the phase
        /// type name fails.
        /// </summary>
        public bool IsRatio => Request?.Input.PhaseType == PhaseType.Ratio.ToString();
        public bool IsAccumulative => DcaViewModel != null && DcaViewModel.IsAccumulative;
        public ForecastTemplateViewModel Template => Request?.ForecastTemplate;
        /// <summary>
        /// Falls back to ArpsDecline when the request, template or selected plan is missing, so
        /// code that depends on the forecast type treats an empty container as Arps.
        /// </summary>
        public ForecastTypeOptions ForecastType => Request?.ForecastTemplate?.SelectedPlan?.ForecastTypeOption ?? ForecastTypeOptions.ArpsDecline;
        /// <summary>
        /// Yields 0 when any link from template to method plan is missing; ForecastPeriod below
        /// behaves the same way.
        /// </summary>
        public double RateLimit => Template?.SelectedPlan?.MethodPlan?.RateLimit ?? 0;
        public double ForecastPeriod => Template?.SelectedPlan?.MethodPlan?.ForecastPeriod ?? 0;
        public ForecastPlan ForecastPlanModel => Template?.SelectedPlan?.ForecastModel;
        public ArpsAnalysisType XAxisType => Template?.XAxisType ?? ArpsAnalysisType.RateVsTime;
        public bool ForceIncludeAllPoints { get; set; }
        public bool NotRetrieveExcludes { get; set; }

        public DcaViewModel DcaViewModel
        {
            get { return dcaViewModel; }
            set
            {
                dcaViewModel = value;
                OnPropertyChanged(nameof(DcaViewModel));
            }
        }

        /// <summary>
        /// Without a template the getter returns a new empty list each time, so edits to that list
        /// are lost. The setter is ignored in the same case.
        /// </summary>
        public List<bool> ExcludedPoints
        {
            get { return Request?.ForecastTemplate?.ExcludedPoints ?? new List<bool>(); }
            set
            {
                if (Request?.ForecastTemplate == null)
                    return;
                Request.ForecastTemplate.ExcludedPoints = value;
            }

        }

        /// <summary>
        /// Rate containers get the template's rate variable, and every other container type gets
        /// the cumulative variable.
        /// </summary>
        public ContainerVariableViewModel Variable
        {
            get
            {
                if (ContainerType == CurveContainerType.Rate)
                    return Template?.RateVariable;

                return Template?.CumVariable;
            }
        }

        /// <summary>
        /// The old template's handler is detached before the field is replaced, so a template this
        /// container no longer uses cannot change its axis scale. Factor is recomputed on every
        /// assignment because the variables it depends on come from the new template.
        /// </summary>
        internal DcaRequest Request
        {
            get { return requestBackingField; }
            set
            {
                if (requestBackingField?.ForecastTemplate != null)
                {
                    requestBackingField.ForecastTemplate.PropertyChanged -= RequestBackingFieldOnPropertyChanged;
                }
                requestBackingField = value;
                if (requestBackingField?.ForecastTemplate != null)
                {
                    requestBackingField.ForecastTemplate.PropertyChanged += RequestBackingFieldOnPropertyChanged;
                }
                Factor = GetFactor();
            }
        }

        /// <summary>
        /// Each of the three property names recomputes the Y axis scale. YAxis must be non-null by
        /// the time the template raises one of them, since it is dereferenced without a check.
        /// </summary>
        private void RequestBackingFieldOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ForecastTypeOption")
            {
                YAxis.AxisScale.CurveScaleType = GetYAxisScaleType();
            }

            if (e.PropertyName == "IsRatio")
            {
                YAxis.AxisScale.CurveScaleType = GetYAxisScaleType();
            }

            if (e.PropertyName == "DcaTypeOption")
            {
                YAxis.AxisScale.CurveScaleType = GetYAxisScaleType();
            }
        }

        /// <summary>
        /// The checks run in order and the first match wins. Logarithmic is returned only for a
        /// non-ratio rate container with an Arps or Conventional forecast whose X axis is not
        /// RateVsCum. For example, a rate pane with ArpsDecline and RateVsTime gets "Logarithmic",
        /// while the same pane with RateVsCum gets "Linear".
        /// </summary>
        private string GetYAxisScaleType()
        {
            if (IsRatio)
            {
                return "Linear";
            }

            if (ContainerType != CurveContainerType.Rate)
            {
                return "Linear";
            }

            if (ForecastType != ForecastTypeOptions.ArpsDecline && ForecastType != ForecastTypeOptions.Conventional) 
                return "Linear";
            if (Template.XAxisType == ArpsAnalysisType.RateVsCum)
            {
                return "Linear";
            }
            return "Logarithmic";
        }

        /// <summary>
        /// Null when there is no request input; otherwise it is built from the entity and the
        /// input's case, phase and template names and its Id.
        /// </summary>
        public ForecastIdentifier ForecastIdentifier => 
            Request?.Input != null ? new ForecastIdentifier(Entity,Request.Input.CaseName,Request.Input.PhaseName,Request.Input.TemplateName,Request.Input.Id) : null;
       
        public ContainerVariableViewModel RateVariable => Template?.RateVariable;

        public ContainerVariableViewModel CumVariable => Template?.CumVariable;

        public Entity Entity => Request?.Entity;
        public EntityIdentifier EntityIdentifier => Request?.ForecastEntity;
        public ForecastPhase ForecastPhase => Request?.ForecastPhase;
        public DcaCaseViewModel ForecastCase => Request?.ForecastCase;

        public CurveContainerType ContainerType { get; }

        /// <summary>
        /// Needs a Request with a non-null ForecastEntity, because EntityIdentifier is dereferenced
        /// directly.
        /// </summary>
        public bool HasCurrentEntity => EntityIdentifier.IsCurrentEntity;
        public string Id { get; }

        /// <summary>
        /// A non-blank custom Y axis title wins. Otherwise rate and cumulative panes use their
        /// variable's full display name, and any other container type shows an empty string.
        /// </summary>
        public string DisplayTitle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Title))
                {
                    return Title;
                }
                return ContainerType == CurveContainerType.Rate ? RateVariable?.FullDisplayName :
                    ContainerType == CurveContainerType.Cum ? CumVariable?.FullDisplayName : string.Empty;
            }
        }
        public ContainerVariableViewModel ContainerVariable { get; set; }
        public ContainerVariableViewModel XAxisVariable { get; set; }
        public DimensionsViewModel DimensionsViewModel { get; set; }
        public EntityIdentifierViewModel SplitByCategory { get; set; }
        public OfmListViewModel EntityIdentifierList { get; set; }
        public string SeriesType { get; set; }
        public bool ShowLabels { get; set; }
        public bool SpaceLabels { get; set; }
        public OfmLabelType LabelType { get; set; }
        public OfmLabelLocation LabelLocation { get; set; }
        public bool? IsLog { get; set; }
        /// <summary>
        /// True unless the plan's filter is a manually selected period or all available data. With
        /// no plan, both comparisons against null hold, so the result is true.
        /// </summary>
        public bool IsUserSelectionEnabled =>
            ForecastPlanModel?.DataFilterType != DataFilterType.ManuallySelectedPeriod && // manual data range selection
            ForecastPlanModel?.DataFilterType != DataFilterType.AllAvailableData; // all data selection

        /// <summary>
        /// Ignores isLocked and always returns a one-item list, which holds null when there is no
        /// request.
        /// </summary>
        public List<Entity> GetCurrentEntities(bool isLocked = false)
        {
            return new List<Entity> { Entity };
        }

        public Dictionary<int, ICurveViewModel> CurveViewModelDictionary { get; }

        /// <summary>
        /// Reads from and writes to the request input's CustomYAxisTitle, so with no input the
        /// stored title stays null.
        /// </summary>
        public string Title
        {
            get { return Request?.Input?.CustomYAxisTitle; }
            set
            {
                string convertedTitle = string.Empty;
                // A blank value is replaced by the pane's variable display name, so clearing the
                // title restores the default title rather than storing an empty one.
                if (string.IsNullOrWhiteSpace(value))
                {
                    if (ContainerType == CurveContainerType.Rate)
                        convertedTitle = RateVariable?.FullDisplayName;

                    if (ContainerType == CurveContainerType.Cum)
                        convertedTitle = CumVariable?.FullDisplayName;
                }
                else
                    convertedTitle = value;

                if (Request?.Input != null)
                    Request.Input.CustomYAxisTitle = convertedTitle;

                // DisplayTitle is raised along with Title because it derives from Title.
                OnPropertyChanged(nameof(Title));
                OnPropertyChanged(nameof(DisplayTitle));
                // Only an AxisViewModelBase axis gets the new text, as its single aggregated
                // title.
                var axis = YAxis as AxisViewModelBase;
                if (axis != null)
                    axis.Title.AggregatedTitles = new[] { convertedTitle };
            }
        }

        public double ChartYAxisLimit
        {
            get { return chartYAxisLimitBackingField; }
            set
            {
                chartYAxisLimitBackingField = value;
                OnPropertyChanged(nameof(ChartYAxisLimit));
            }
        }

        public double ChartXAxisLimit
        {
            get { return chartXAxisLimitBackingField; }
            set
            {
                chartXAxisLimitBackingField = value;
                OnPropertyChanged(nameof(ChartXAxisLimit));
            }
        }

        /// <summary>
        /// Requires a non-null Request and pairs its entity with null.
        /// </summary>
        public EntityPair GetEntityPair()
        {
            return new EntityPair(Request.Entity, null);
        }

        /// <summary>
        /// Converts between cumulative and rate units as the ratio of their multiplier factors; if
        /// either multiplier is missing, the factor is 1. For example, a cumulative factor of 1000
        /// over a rate factor of 1 gives 1000. It runs only from the Request setter unless a caller
        /// assigns Factor.
        /// </summary>
        public double GetFactor()
        {
            if (CumVariable?.Multiplier == null)
                return 1;

            if (RateVariable?.Multiplier == null)
                return 1;

            return CumVariable.Multiplier.Factor / RateVariable.Multiplier.Factor;
        }

        /// <summary>
        /// The DCA fit curve is exposed under the interface name and is the same object as
        /// FitCurve.
        /// </summary>
        public ICurveViewModel DcaFitCurveViewModel => FitCurve;

        public ChartCurveViewModel HistoricalCurve { get; set; }
        public ChartCurveViewModel FitCurve { get; set; }
        public ChartCurveViewModel HistFitCurve { get; set; }
        public ChartCurveViewModel DbFitCurve { get; set; }
        public ChartCurveViewModel CumulativeCurve { get; set; }
        public ChartCurveViewModel CumulativeDbForecastCurve { get; set; }
        public ChartCurveViewModel CumulativeWkForecastCurve { get; set; }
        public ChartCurveViewModel DatabaseForecastCurve { get; set; }
        public ChartCurveViewModel WorkingForecastCurve { get; set; }
        public ChartCurveViewModel HorizontalCurve { get; set; }
        public ChartCurveViewModel VerticalCurve { get; set; }
        public ChartCurveViewModel ThreePointCurve { get; set; }
        public ChartCurveViewModel FilterUpperLimitCurve { get; set; }
        public ChartCurveViewModel FilterLowerLimitCurve { get; set; }

        public List<ScatterSeriesItem> CumCurveItems { get; set; }

        private ObservableCollection<ICurveViewModel> Curves { get { return CurveListBackingField; } }

        /// <summary>
        /// Returns a snapshot copy, so callers can iterate it while curves are added or removed.
        /// </summary>
        public List<ICurveViewModel> GetCurves()
        {
            return new List<ICurveViewModel>(Curves);
        }

        /// <summary>
        /// Empties the points of each named curve but keeps the curve objects, and then empties the
        /// tracked list. HistFitCurve and ThreePointCurve are not touched here.
        /// </summary>
        public void ClearCurves()
        {
            if (HistoricalCurve != null)
            {
                HistoricalCurve.CurveItems = new List<ScatterSeriesItem>();
            }

            if (FitCurve != null)
            {
                FitCurve.CurveItems = new List<ScatterSeriesItem>();
            }

            if (DbFitCurve != null)
            {
                DbFitCurve.CurveItems = new List<ScatterSeriesItem>();
            }

            if (CumulativeCurve != null)
            {
                CumulativeCurve.CurveItems = new List<ScatterSeriesItem>();
            }

            if (CumulativeDbForecastCurve != null)
            {
                CumulativeDbForecastCurve.CurveItems = new List<ScatterSeriesItem>();
            }

            if (CumulativeWkForecastCurve != null)
            {
                CumulativeWkForecastCurve.CurveItems = new List<ScatterSeriesItem>();
            }

            if (DatabaseForecastCurve != null)
            {
                DatabaseForecastCurve.CurveItems = new List<ScatterSeriesItem>();
            }

            if (WorkingForecastCurve != null)
            {
                WorkingForecastCurve.CurveItems = new List<ScatterSeriesItem>();
            }

            if (HorizontalCurve != null)
            {
                HorizontalCurve.CurveItems = new List<ScatterSeriesItem>();
            }

            if (VerticalCurve != null)
            {
                VerticalCurve.CurveItems = new List<ScatterSeriesItem>();
            }

            if (FilterUpperLimitCurve != null)
            {
                FilterUpperLimitCurve.CurveItems = new List<ScatterSeriesItem>();
            }

            if (FilterLowerLimitCurve != null)
            {
                FilterLowerLimitCurve.CurveItems = new List<ScatterSeriesItem>();
            }

            Curves.Clear();
        }

        /// <summary>
        /// Unlike ClearCurves, this drops the same set of named curve references instead of
        /// emptying their points, so they must be rebuilt before use.
        /// </summary>
        public void ClearCache()
        {
            HistoricalCurve = null;
            FitCurve = null;
            DbFitCurve = null;
            CumulativeCurve = null;
            CumulativeDbForecastCurve = null;
            CumulativeWkForecastCurve = null;
            DatabaseForecastCurve = null;
            WorkingForecastCurve = null;
            HorizontalCurve = null;
            VerticalCurve = null;
            FilterUpperLimitCurve = null;
            FilterLowerLimitCurve = null;

            Curves.Clear();
        }

        /// <summary>
        /// Null is ignored. Adding the same curve twice lists it twice and subscribes twice, so it
        /// then takes two RemoveCurve calls to detach it fully.
        /// </summary>
        public void AddCurve(ICurveViewModel curve)
        {
            if (curve == null)
                return;

            Curves.Add(curve);
            curve.PropertyChanged += CurveOnPropertyChanged;
        }

        public void RemoveCurve(ICurveViewModel curve)
        {
            if (curve == null)
                return;

            Curves.Remove(curve);
            curve.PropertyChanged -= CurveOnPropertyChanged;
        }

        /// <summary>
        /// Relays selected curve changes as container changes; a curve's IsVisible change is raised
        /// as "IsYAxisVisible".
        /// </summary>
        private void CurveOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SeriesColor":
                    OnPropertyChanged("SeriesColor");
                    break;
                case "DisplayTitle":
                    OnPropertyChanged(nameof(DisplayTitle));
                    break;
                case "IsVisible":
                    OnPropertyChanged("IsYAxisVisible");
                    break;
            }
        }

        /// <summary>
        /// Assigning any value triggers a save, not just a change of option. The value is stored
        /// first, and the wait cursor is shown while saving runs.
        /// </summary>
        public AlgorithmType SelectedSaveOption
        {
            get { return selectedSaveOptionBackingField; }
            set
            {
                selectedSaveOptionBackingField = value;
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    // Arps and Conventional forecasts are saved through the plugin service by
                    // identifier; every other forecast type goes through the unconventional
                    // service with this container.
                    if (ForecastType == ForecastTypeOptions.ArpsDecline || ForecastType == ForecastTypeOptions.Conventional)
                    {
                        DeclineCurvesAnalysis.PluginService.FcstSaveForecast(ForecastIdentifier);
                    }
                    else
                    {
                        UnconventionalForecastService.Instance.SaveDcaResults(this);
                    }

                    // Requires DcaViewModel to be non-null. Only rate containers from its
                    // multi-chart view models are checked.
                    var containers = DeclineCurveHelper.ToRateContainers(DcaViewModel.MultiChartViewModels);

                    foreach (var container in containers)
                    {
                        // Another container matches when it is not this one, every compared object
                        // exists, and the phase, entity and case names are equal; matching
                        // containers are forced to refresh their saved state.
                        if (container.Id != Id && ForecastCase != null && ForecastPhase != null && Entity != null && container.ForecastCase != null && container.ForecastPhase != null && container.Entity != null
                                    && ForecastPhase.Name == container.ForecastPhase.Name && Entity.Name == container.Entity.Name && ForecastCase.Name == container.ForecastCase.Name)
                        {
                            DeclineCurvesAnalysis.PluginService.FcstForceSavedUpdate(container.ForecastIdentifier);
                        }
                    }
                }
                finally
                {
                    // The cursor is restored even when saving throws. In that case the property
                    // change below is not raised, although the new value has already been stored.
                    Mouse.OverrideCursor = null;
                }

                OnPropertyChanged(nameof(SelectedSaveOption));
            }
        }

        /// <summary>
        /// These key strings are plain storage that this class neither reads nor writes itself.
        /// </summary>
        public string HistoricalKey { get; set; }
        public string FitKey { get; set; }
        public string HistFitKey { get; set; }
        public string DatabaseForecastKey { get; set; }
        public string WorkingForecastKey { get; set; }
        public string HistoricalCumulativeKey { get; set; }
        public string ForecastCumulativeKey { get; set; }
        public string WkForecastCumulativeKey { get; set; }

        public string UpperFilterKey { get; set; }
        public string LowerFilterKey { get; set; }
        /// <summary>
        /// A plain flag that this class neither reads nor sets.
        /// </summary>
        public bool NeedsUiRebuild { get; set; }
    }
}
