/*
 * Hosts a CDF chart as an analysis plug-in. The constructor creates a CdfModel, CreateView builds
 * the WPF view, and Initialize then binds a CdfChartViewModel to that view and subscribes to
 * workspace change notifications. Notifications and changes to the current entity, filter or
 * category all lead to one routine that recalculates results, then refreshes calculated variables
 * and curve selections, unless the view model is missing, locked or disposed. AnalysisToItemList
 * turns the chart area, legend, axes and curves into PickInfo-backed inspector items. The static
 * constructor registers gadgets and model-to-view-model mappings once per type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.CdfChart.Inspector;
using Velroren.Production.Ofm.Charts.CdfChart.Models;
using Velroren.Production.Ofm.Charts.CdfChart.ViewModels;
using Velroren.Production.Ofm.Charts.CdfChart.Views;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Builders;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Charts.CustomSeries.LineSeries;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CdfChart
{
	[OfmAnalysis("CDF", "", "", "", "Velroren.Production.Ofm.Charts.CdfChart.Properties.Resources/CDF",
		 "Velroren.Production.Ofm.Charts.CdfChart.Properties.Resources/CDF", AnalysisInstances.Dual)]
	public class CdfAnalysis : Analysis<CdfAnalysis>
	{
		/// <summary>
		/// Created in Initialize and set to null in Dispose; while it is null, updates and
		/// inspector requests do nothing.
		/// </summary>
		private CdfChartViewModel _viewModel;

		/// <summary>
		/// Set by CreateView; Initialize reads it, so CreateView has to run first.
		/// </summary>
		private CdfChartView _view;

		/// <summary>
		/// A single factory shared by every instance; its type mappings are added in the static
		/// constructor.
		/// </summary>
		public static readonly OfmViewModelFactory ViewModelFactory = new OfmViewModelFactory();

		/// <summary>
		/// Runs once, before the type is first used, so the mappings exist before any instance
		/// builds view models.
		/// </summary>
		static CdfAnalysis()
		{
			CdfGadgetsRegister.Register();
			ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmCurveBase), typeof(CurveViewModel));
			ViewModelFactory.RegisterTypeWithViewModel(typeof(EntityIdentifier), typeof(EntityIdentifierViewModel));
			ViewModelFactory.RegisterTypeWithViewModel(typeof(OfmCurveContainer), typeof(CurveContainerViewModel));
		}

		public CdfAnalysis()
		{
			// BuildVariableDictionary exists only on the concrete WorkspaceService, so other
			// facade implementations are skipped.
			if (OfmServices.WorkspaceFacade != null && OfmServices.WorkspaceFacade is WorkspaceService)
			{
				(OfmServices.WorkspaceFacade as WorkspaceService).BuildVariableDictionary();
			}
			// Goes through SetPropertyValue, the same property store that CreateOfmType registers
			// CdfModel with.
			CdfModel = new CdfModel();
		}

		public CdfModel CdfModel
		{
			get { return GetPropertyValue<CdfModel>(); }
			set { SetPropertyValue(value); }
		}

		protected override void Initialize(IStatus status)
		{
			// Dereferences _view, so this throws if CreateView has not yet assigned it.
			_viewModel = new CdfChartViewModel(CdfModel, this._view, this._view.DockControlManager) {AssociatedAnalysis = this};
			_view.DataContext = _viewModel;

			// Each subscription fires on any change action for its path; every path except
			// Variable goes straight to GlobalChangeUpdate.
			SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Category", ChangeAction.Any);
			SubscribeToNotifications(x => GlobalChangeUpdate(), @"\CategoryValue", ChangeAction.Any);
			SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Completion", ChangeAction.Any);
			SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Wellbore", ChangeAction.Any);
			SubscribeToNotifications(x => GlobalChangeUpdate(), @"\PatternSet", ChangeAction.Any);
			SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Pattern", ChangeAction.Any);
			SubscribeToNotifications(x => GlobalChangeUpdate(), @"\FilterArchive", ChangeAction.Any);
			SubscribeToNotifications(x => GlobalChangeUpdate(), @"\PatternSet", ChangeAction.Any);
			SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Pattern", ChangeAction.Any);
			SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Unit", ChangeAction.Any);
			// Variable changes rebuild the variable dictionary first, so the recalculation that
			// follows sees the current variables.
			SubscribeToNotifications(x => GlobalVariableChangeUpdate(), @"\Variable", ChangeAction.Any);
			SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Multiplier", ChangeAction.Any);
			SubscribeToNotifications(x => GlobalChangeUpdate(), @"\Color", ChangeAction.Any);
			SubscribeToNotifications(x => GlobalChangeUpdate(), @"\GlobalSettings", ChangeAction.Any);
		}

		private void GlobalVariableChangeUpdate()
		{
			(OfmServices.WorkspaceFacade as WorkspaceService)?.BuildVariableDictionary();
			GlobalChangeUpdate();
		}

		private void GlobalChangeUpdate()
		{
			// Clears the cached entity properties before recalculating, so results are built from
			// fresh property values after a workspace edit.
			Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Builders.EntityExtensions.ClearEntityPropertiesCache();
			GlobalChangeUpdateInternal();
		}

		private void GlobalChangeUpdateInternal()
		{
			// Notifications can arrive after disposal; this guard stops them from touching a
			// disposed view model.
			if (_viewModel != null && !_viewModel.IsDisposed)
			{
				// Workspace-wide changes recalculate immediately and use the general path rather
				// than the current-entity path.
				UpdateResultsAndCalculatedVariablesAndSelectedCurves(useDelayedInvoke: false, isCurrentEntity: false);
			}
		}

		private void UpdateResultsAndCalculatedVariablesAndSelectedCurves(bool useDelayedInvoke, bool isCurrentEntity)
		{
			// A locked view model skips all three steps, including the selection refresh.
			if (IsNoActionRequiredOnViewModel)
			{
				return;
			}

			if (isCurrentEntity)
				_viewModel.ReCalculateResultsForEntityChange(useDelayedInvoke);
			else
				_viewModel.ReCalculateResults(useDelayedInvoke);

			// Runs after the results are recalculated, because calculated variables and curve
			// selections follow the new results.
			_viewModel.RefreshCalculatedVariables();
			_viewModel.UpdateCurveItemSelections();
		}

		/// <summary>
		/// True before Initialize, after Dispose, or while the view model is locked.
		/// </summary>
		private bool IsNoActionRequiredOnViewModel => _viewModel == null || _viewModel.IsLocked || _viewModel.IsDisposed;

		protected override void HandleCurrentEntityChanged(IStatus status)
		{
			// Entity changes take the delayed, entity-specific recalculation.
			UpdateResultsAndCalculatedVariablesAndSelectedCurves(useDelayedInvoke : true, isCurrentEntity: true);
		}

		protected override void HandleCurrentFilterChanged(IStatus status)
		{
			// Filter changes skip the entity-cache clear that GlobalChangeUpdate does before the
			// same update.
			GlobalChangeUpdateInternal();
		}

		protected override void HandleCurrentCategoryChanged(IStatus status)
		{
			// Handled exactly like a current-entity change.
			UpdateResultsAndCalculatedVariablesAndSelectedCurves(useDelayedInvoke : true, isCurrentEntity: true);
		}

		protected override ViewHandle CreateView(ViewHandleBuilder viewHandleBuilder, IStatus status)
		{
			_view = new CdfChartView();

			return viewHandleBuilder.SetUIElementHandle(_view);
		}

		protected override void Dispose(bool disposing)
		{
			_viewModel?.Dispose();
			_viewModel = null;
			_view = null;
		}

		/// <summary>
		/// Returns an empty list before Initialize or after Dispose. Items are added in a fixed
		/// order: chart area, legend, X axis, Y axis 1, Y axis 2 when visible, primary-axis line
		/// series, then container curves for each eligible axis.
		/// </summary>
		public override IList<InspectorItem> AnalysisToItemList()
		{
			var inspectorItemList = new List<InspectorItem>();
			if (_viewModel == null)
			{
				return inspectorItemList;
			}

			var pickResult = GetPickInfoFromSeriesViewModel(_viewModel, _viewModel.AssociatedAnalysis, "Chart Area");
			inspectorItemList.Add(new InspectorItem("Chart Area", pickResult));

			pickResult = GetPickInfoFromSeriesViewModel(_viewModel.LegendViewModel, _viewModel.AssociatedAnalysis, "Legend");
			inspectorItemList.Add(new InspectorItem("Legend", pickResult));

			// Only the X axis item also carries the whole view model, under the
			// "AnalysisDataOptions" key.
			var extraDataItems = new Dictionary<string, object> { { "AnalysisDataOptions", _viewModel } };
			pickResult = GetPickInfoFromSeriesViewModel(_viewModel.XAxis, _viewModel.AssociatedAnalysis, "X Axis", extraDataItems);
			inspectorItemList.Add(new InspectorItem("X Axis", pickResult));

			var axisViewModel = _viewModel.PrimaryYAxis;
			pickResult = GetPickInfoFromSeriesViewModel(axisViewModel, _viewModel.AssociatedAnalysis, "Y Axis 1");
			inspectorItemList.Add(new InspectorItem("Y Axis 1", pickResult));

			axisViewModel = _viewModel.SecondaryYAxis;
			// The secondary axis and its curves appear only while it is visible.
			if (axisViewModel.IsVisible)
			{
				pickResult = GetPickInfoFromSeriesViewModel(axisViewModel, _viewModel.AssociatedAnalysis, "Y Axis 2");
				inspectorItemList.Add(new InspectorItem("Y Axis 2", pickResult));
			}

			AggregateCurvesToItemList(inspectorItemList);
			// The series walk above always runs; container curves are added only for axes whose
			// chart type is not an aggregate series.
			if (!_viewModel.PrimaryYAxis.ChartType.IsAggregateSeries())
				CurvesToItemList(_viewModel.PrimaryYAxis, inspectorItemList);

			if (!_viewModel.SecondaryYAxis.ChartType.IsAggregateSeries() && _viewModel.SecondaryYAxis.IsVisible)
				CurvesToItemList(_viewModel.SecondaryYAxis, inspectorItemList);
			return inspectorItemList;
		}

		/// <summary>
		/// Builds a single inspector item that wraps an AllCurvesViewModel for one axis, rather
		/// than one item per curve.
		/// </summary>
		private void AddAllCurvesToItemList(string name, List<InspectorItem> list, YAxisViewModel yAxisViewModel)
		{
			var extraDataItems = new Dictionary<string, object>();
			extraDataItems.Add("CdfChartViewModel", _viewModel);

			var pickItem = new PickInfo(new AllCurvesViewModel(yAxisViewModel))
			{
				ChartName = _viewModel.AssociatedAnalysis.Name,
				ObjectName = name,
				ImageSource = ImageUtility.GetAnalysisImage<CdfAnalysis>(),
				ExtraDataItems = {["Analysis"] = _viewModel.AssociatedAnalysis}
			};

			// The extras are copied after the initializer, so a key that matches an existing one
			// overwrites it.
			foreach (var item in extraDataItems)
			{
				pickItem.ExtraDataItems[item.Key] = item.Value;
			}
			list.Add(new InspectorItem(name, pickItem));
		}

		private void AggregateCurvesToItemList(List<InspectorItem> list)
		{
			YAxisViewModel yAxisViewModel = _viewModel.PrimaryYAxis;
			// Walks the live chart series and keeps only OfmLineSeries bound to the primary axis
			// whose Tag holds a CurveViewModel.
			foreach (Series series in _view.XmDataChart.Series)
			{
				OfmLineSeries curveSeries = series as OfmLineSeries;
				if (curveSeries == null || !Equals(curveSeries.YAxis, yAxisViewModel))
				{
					continue;
				}

				CurveViewModel curveViewModel = series.Tag as CurveViewModel;
				if (curveViewModel == null)
				{
					continue;
				}

				if (String.IsNullOrEmpty(series.Title as string))
				{
					return;
				}
				var extraDataItems = new Dictionary<string, object>();
				extraDataItems.Add("CdfChartViewModel", _viewModel);
				extraDataItems.Add("YAxisViewModel", yAxisViewModel);

				var pickItem = new PickInfo(curveViewModel)
				{
					ChartName = _viewModel.AssociatedAnalysis.Name,
					ObjectName = series.Title as string,
					ImageSource = ImageUtility.GetAnalysisImage<CdfAnalysis>(),
					ExtraDataItems = { ["Analysis"] = _viewModel.AssociatedAnalysis }
				};

				foreach (var item in extraDataItems)
				{
					pickItem.ExtraDataItems[item.Key] = item.Value;
				}

				list.Add(new InspectorItem(series.Title as string, pickItem));
			}
		}

		private void CurvesToItemList(YAxisViewModel yAxisviewModel, List<InspectorItem> list)
		{

			// OfType drops entries that are not CurveContainerViewModel, so only non-matching
			// types are filtered out here.
			IEnumerable<CurveContainerViewModel> curveContainerList = yAxisviewModel.CurveContainers.OfType<CurveContainerViewModel>();
			foreach (CurveContainerViewModel curveContainer in curveContainerList)
			{
				if (curveContainer == null)
				{
					continue;
				}

				foreach (CurveViewModel curveViewModel in curveContainer.Curves)
				{
					// Curves without a name get no inspector item.
					if (String.IsNullOrEmpty(curveViewModel.Name))
					{
						continue;
					}

					var extraDataItems = new Dictionary<string, object>();
					extraDataItems.Add("CdfChartViewModel", _viewModel);
					extraDataItems.Add("YAxisViewModel", yAxisviewModel);

					var pickItem = new PickInfo(curveViewModel)
					{
						ChartName = _viewModel.AssociatedAnalysis.Name,
						ObjectName = curveViewModel.Parent?.SeriesType + "_" + curveViewModel.Name,
						ImageSource = ImageUtility.GetAnalysisImage<CdfAnalysis>(),
						ExtraDataItems = { ["Analysis"] = _viewModel.AssociatedAnalysis }
					};

					foreach (var item in extraDataItems)
					{
						pickItem.ExtraDataItems[item.Key] = item.Value;
					}
					list.Add(new InspectorItem(curveViewModel.Parent?.SeriesType + "_" + curveViewModel.Name, pickItem));
				}
			}
		}

		/// <summary>
		/// Returns null when obj or analysis is null, and callers still add an InspectorItem
		/// holding that null. Extra items are copied after "Analysis" is set, so an extra with that
		/// key replaces it.
		/// </summary>
		public static PickInfo GetPickInfoFromSeriesViewModel(object obj, Analysis analysis, string objectName = null, Dictionary<string, object> extraItems = null)
		{
			if (obj == null || analysis == null)
			{
				return null;
			}

			var pickItem = new PickInfo(obj)
			{
				ChartName = analysis.Name,
				ObjectName = objectName,
				ImageSource = ImageUtility.GetAnalysisImage<CdfAnalysis>(),
				ExtraDataItems = { ["Analysis"] = analysis }
			};

			if (extraItems != null)
			{
				foreach (var item in extraItems)
				{
					pickItem.ExtraDataItems[item.Key] = item.Value;
				}
			}

			return pickItem;
		}

		protected override void CreateOfmType(OfmTypeBuilder<CdfAnalysis> typeBuilder)
		{
			// Registers CdfModel as an analysis property but hides it from both the properties
			// pane and the ribbon.
			typeBuilder.AddProperty(x => x.CdfModel).SetShowInPropertiesPane(false).SetShowInRibbon(false);
		}
	}
}
