/*
 * Shows a multiphase booster's performance chart next to its details in the auxiliary results
 * view. The constructor builds the chart area from the chart provider, subscribes to unit-setting
 * changes and starts loading. Skeleton series are drawn at once, then the full series read through
 * the plot parser replace them from a registered task. Both stages store their series in
 * seriesListCache and hand it to the provider on the dispatcher at background priority, which also
 * clears the loading flag. A unit change only retitles the cached series and does not reload data.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    internal class MultiphaseBoosterReportObjectViewModel : AuxilaryViewModel
    {
        private bool _isChartLoading;

        private readonly IMultiphaseBoosterChartProvider chartProvider;
        private readonly IUnitServiceSettings unitServiceSettings;

        private Task loadChartTask;

        private IEnumerable<MultiphaseBoosterPerfSeries> seriesListCache;

        private PlotParser _parser;

        /// <summary>
        /// Convenience constructor that builds the concrete chart provider and details view model;
        /// the second constructor takes their interfaces, so either can be substituted.
        /// </summary>
        public MultiphaseBoosterReportObjectViewModel(IUnitServiceSettings unitServiceSettings, ResultProfile resultProfile, ResultNode resultNode, IAuxiliaryReportObject reportObject, PlotParser parser)
            : this(unitServiceSettings,
                new MultiphaseBoosterChartProvider(unitServiceSettings, resultProfile, resultNode, reportObject),
                new MultiphaseBoosterDetailsViewModel(resultNode, reportObject), resultProfile, reportObject, parser)
        {
        }

        public MultiphaseBoosterReportObjectViewModel(IUnitServiceSettings unitServiceSettings, IMultiphaseBoosterChartProvider chartProvider, IMultiphaseBoosterDetails boosterDetails, ResultProfile resultProfile, IAuxiliaryReportObject reportObject, PlotParser parser)
            : base(resultProfile, reportObject)
        {
            _parser = parser;
            this.chartProvider = chartProvider;
            this.unitServiceSettings = unitServiceSettings;
            BoosterDetails = boosterDetails;
            // ChartDefinition must exist before LoadChart runs, because LoadChartSeries passes it
            // to the provider.
            ChartDefinition = RegisterContent(chartProvider.CreateChart());
            ChartDefinition.ToggleToGridHidden = false;
            ChartDefinition.CanShowLegend = false;
            // The handler walks seriesListCache, which LoadChart fills on the next line.
            RegisterSubscription(new UnitSettingsChangedSubscription(unitServiceSettings, OnUnitSettingsChanged, false));
            LoadChart();
        }

        public IMultiphaseBoosterDetails BoosterDetails { get; private set; }

        public ChartAreaDefinition ChartDefinition { get; private set; }

        public bool IsChartLoading
        {
            get
            {
                return _isChartLoading;
            }
            set
            {
                _isChartLoading = value;
                OnPropertyChanged("IsChartLoading");
            }
        }

        public override string Title
        {
            get { return string.Empty; }
        }

        private void LoadChart()
        {
            IsChartLoading = true;

            // Skeleton series give the chart its layout right away, before the slower plot-file
            // read finishes.
            seriesListCache = chartProvider.GetSkeletonPerformanceSeries();
            LoadChartSeries();

            IsChartLoading = true;
                    
            // Inside the task the cache is overwritten with the full series from _parser and the
            // chart is set again through the same path as the skeleton.
            loadChartTask = RegisterNewTask(() =>
            {
                seriesListCache = chartProvider.GetPerformanceSeries(_parser);
                LoadChartSeries();
            });
            loadChartTask.ContinueWith(ErrorHandlingForChartLoading, TaskContinuationOptions.OnlyOnFaulted);
        }

        private void ErrorHandlingForChartLoading(Task task, object context)
        {
        }

        private void LoadChartSeries()
        {
            // The provider call and the flag reset are queued on the dispatcher at Background
            // priority. The lambda reads seriesListCache when it runs, not when it is queued, so
            // it uses whatever series were stored last.
            BeginInvoke(() =>
            {
                chartProvider.SetChartSeries(ChartDefinition, seriesListCache);
                IsChartLoading = false;
            }, DispatcherPriority.Background);

            // Raised straight away, before the queued series update has run.
            OnPropertyChanged(() => ChartDefinition);
        }

        private void OnUnitSettingsChanged(object sender, UnitSettingsEventArgs e)
        {
            // Only titles change here: each series recomputes its title from the current unit
            // settings, and series without a SeriesDefinition are skipped.
            foreach (var perf in seriesListCache)
            {
                if (perf.SeriesDefinition != null)
                    perf.SeriesDefinition.Title = perf.GetTitle(unitServiceSettings);
            }
        }
    }
}
