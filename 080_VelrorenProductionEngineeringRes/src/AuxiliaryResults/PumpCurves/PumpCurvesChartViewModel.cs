/*
 * View model behind the pump curves chart. It holds the chart area, the pump detail view model and
 * a loading flag, and keeps the last shown series in seriesListCache. A derived class must set
 * chartProvider and ChartDefinition before calling LoadChart. LoadChart first draws the provider's
 * skeleton series, then parses the plot file in a registered task and redraws with the real
 * series; each redraw is queued on the dispatcher at background priority. When unit settings
 * change, the titles of drawn series that depend on units are rebuilt.
 */
using System.Linq;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Chart;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults.PumpCurves
{
    public class PumpCurvesChartViewModel : AuxilaryViewModel
    {
        #region Constructors
        public PumpCurvesChartViewModel(
            IUnitServiceSettings unitServiceSettings,
            ResultProfile resultProfile, PumpCurvesReportObject reportObject, PlotParser parser,
            ResultNode resultNode, TaskExecution taskExecution)
            : base(resultProfile, reportObject)
        {
            _parser = parser;
            // The derived class also hands this detail view model to the chart provider as its
            // pump properties.
            this.DetailViewModel = RegisterContent(new PumpProperties(resultNode, reportObject, taskExecution));
            this._PumpCurvesReportObject = reportObject;
            this.unitServiceSettings = unitServiceSettings;
            // Unit setting changes are routed to OnUnitSettingsChanged for the lifetime of this
            // view model.
            this.RegisterSubscription(new UnitSettingsChangedSubscription(unitServiceSettings, OnUnitSettingsChanged));
        }

        #endregion

        #region Public Properties


        public PumpProperties DetailViewModel { get; private set; }
        #endregion
        
        public ChartAreaDefinition ChartDefinition { get; protected set; }

        private bool _isChartLoading;
        public bool IsChartLoading
        {
            get { return this._isChartLoading; }
            // PropertyChanged is raised on every set, even when the value does not change.
            set { this._isChartLoading = value; OnPropertyChanged("IsChartLoading"); }
        }

        public override string Title => string.Empty;

        /// <summary>
        /// Set by derived classes; LoadChart and OnUnitSettingsChanged depend on it.
        /// </summary>
        protected PumpCurvesChartProvider chartProvider;

        protected readonly IUnitServiceSettings unitServiceSettings;

        protected override void Dispose(bool disposing)
        {
            try
            {
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
               
            }
        }

        private Task loadChartTask;
        
        // Helper field for the attached asynchronous updating of AuxilarySeriesList, used for unit settings change handling
        private IEnumerable<AuxiliarySeries> seriesListCache;
        private readonly PlotParser _parser;
        private PumpCurvesReportObject _PumpCurvesReportObject;

        protected void LoadChart()
        {
            IsChartLoading = true;
            seriesListCache = chartProvider.GetSkeletonSeries();
            LoadChartSeries();
            IsChartLoading = true;
            // GetAuxiliarySeries runs inside the registered task; only the SetChartSeries call is
            // sent back through BeginInvoke.
            loadChartTask = RegisterNewTask(() =>
                                            {
                                                seriesListCache = chartProvider.GetAuxiliarySeries(_parser);
                                                LoadChartSeries();
                                            });
            loadChartTask.ContinueWith(ErrorHandlingForChartLoading, TaskContinuationOptions.OnlyOnFaulted);
        }

        private void ErrorHandlingForChartLoading(Task task, object context)
        {
        }

        /// <summary>
        /// The queued action reads seriesListCache when it runs, not when it is queued. If the task
        /// finishes first, both queued redraws show the full series. PropertyChanged for
        /// ChartDefinition is raised at once, before the redraw.
        /// </summary>
        private void LoadChartSeries()
        {
            BeginInvoke(() =>
                        {
                            chartProvider.SetChartSeries(ChartDefinition, seriesListCache);
                            IsChartLoading = false;
                        }, System.Windows.Threading.DispatcherPriority.Background);
            OnPropertyChanged(() => ChartDefinition);
        }

        private void OnUnitSettingsChanged(object sender, UnitSettingsEventArgs e)
        {
            // Only series already drawn (with SeriesDefinition set by SetChartSeries) and not
            // marked TitleTheSameInAllUnitSystems get a title built from the new settings.
            var unitsNotMch = seriesListCache.Where((s) => s.SeriesStyle != null && !s.SeriesStyle.TitleTheSameInAllUnitSystems && s.SeriesDefinition != null);
            foreach (var auxiliarySeries in unitsNotMch)
            {
                auxiliarySeries.SeriesDefinition.Title = auxiliarySeries.GetTitle(unitServiceSettings);
            }
        }
    }
}
