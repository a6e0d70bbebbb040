/*
 * Hosts a spot report chart. The constructor builds an AuxiliaryChartProvider and its chart area,
 * sets line width and legend according to the report type, and then loads the chart. Loading first
 * shows placeholder series, then computes the real series on a background task and pushes them to
 * the chart through the dispatcher. seriesListCache is shared by those steps and by the
 * unit-change handler, which retitles series that have already been drawn.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Threading;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults.SpotReport
{
	internal class SpotReportChartViewModel : AuxilaryViewModel
	{
		private bool _isChartLoading;

		private readonly AuxiliaryChartProvider chartProvider;

		private readonly IUnitServiceSettings unitServiceSettings;

		/// <summary>
		/// Latest series list handed to the chart: first the skeleton, then the parsed series.
		/// </summary>
		private IEnumerable<AuxiliarySeries> seriesListCache;
		private readonly PlotParser _parser;

		public ChartAreaDefinition ChartDefinition
		{
			get;
		}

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
			get
			{
				return string.Empty;
			}
		}

		public string ChartAutomationId
		{
			get
			{
				SpotReportObject reportObject = ReportObject;
				// With no report object, the id is "_" followed by the case name.
				return (((reportObject != null) ? reportObject.Name : null) + "_" + resultProfile.Name) ?? "";
			}
		}

		private SpotReportObject ReportObject
		{
			get;
		}

		/// <summary>
		/// profileIndex defaults to -1, and then no operating point or PT profile is added to the
		/// chart.
		/// </summary>
		public SpotReportChartViewModel(IUnitServiceSettings unitServiceSettings, ResultProfile resultProfile, SpotReportObject reportObject, PlotParser parser, int profileIndex = -1) : base(resultProfile, reportObject)
		{
			_parser = parser;
			ReportObject = reportObject;
			chartProvider = new AuxiliaryChartProvider(unitServiceSettings, resultProfile, reportObject, profileIndex);
			this.unitServiceSettings = unitServiceSettings;
			ChartDefinition = RegisterContent(chartProvider.CreateChart());
			ChartDefinition.ToggleToGridHidden = true;
			ChartDefinition.CanShowLegend = false;
			RegisterSubscription(new UnitSettingsChangedSubscription(unitServiceSettings, OnUnitSettingsChanged, false));
			if (reportObject.SpotReportType == SpotReportType.FlowPattern)
			{
				chartProvider.LineThickness = 2.0;
				ChartDefinition.ToggleToGridHidden = false;
				chartProvider.ShowInLegend = true;
				ChartDefinition.CanShowLegend = true;
				ChartDefinition.Legend.IsChecked = true;
			}
			else if (reportObject.SpotReportType == SpotReportType.PhaseEnvelope)
			{
				chartProvider.LineThickness = 3.0;
				chartProvider.ShowInLegend = false;
				ChartDefinition.CanShowLegend = false;
				ChartDefinition.Legend.IsChecked = false;
			}
			LoadChart();
		}

		/// <summary>
		/// The skeleton update is queued on the dispatcher first so the chart shows something while
		/// RegisterNewTask computes the real series; the task's own LoadChartSeries call then
		/// queues a second update. The continuation runs ErrorHandlingForChartLoading only when the
		/// task faults.
		/// </summary>
		private void LoadChart()
		{
			IsChartLoading = true;
			seriesListCache = chartProvider.GetSkeletonSeries();
			LoadChartSeries();
			IsChartLoading = true;
			RegisterNewTask(delegate
			{
				seriesListCache = chartProvider.GetAuxiliarySeries(_parser);
				LoadChartSeries();
			}).ContinueWith(delegate(Task task, object context)
			{
				ErrorHandlingForChartLoading(task, context);
			}, TaskContinuationOptions.OnlyOnFaulted);
		}

		private void ErrorHandlingForChartLoading(Task task, object context)
		{
		}

		private void LoadChartSeries()
		{
			// The dispatched delegate reads seriesListCache when it runs, not when it is queued.
			// If the task has already replaced the cache by then, the first pass draws the parsed
			// series too.
			BeginInvoke(delegate
			{
				chartProvider.SetChartSeries(ChartDefinition, seriesListCache);
				IsChartLoading = false;
			}, DispatcherPriority.Background);
			OnPropertyChanged(() => ChartDefinition);
		}

		/// <summary>
		/// Only series that SetChartSeries has processed have a SeriesDefinition. The skeleton
		/// iterator yields new objects on each enumeration, so in practice only the parsed series
		/// get retitled.
		/// </summary>
		private void OnUnitSettingsChanged(object sender, UnitSettingsEventArgs e)
		{
			foreach (AuxiliarySeries item in seriesListCache)
			{
				if (item.SeriesDefinition != null)
					item.SeriesDefinition.Title = item.GetTitle(unitServiceSettings);
			}
		}
	}
}
