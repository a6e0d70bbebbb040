/*
 * Attached behaviour for a XamDataChart in annotation mode. Clicking a curve adds an annotation
 * for its entity at the date picked on the chart's NumericXAxis, and moving the mouse shows a
 * cross cursor over curves that resolve to an entity name and category. IsEnabledChangedCallBack
 * subscribes MouseLeftButtonDown, MouseMove and MouseLeave once. The handlers take the graph view
 * model from the chart's DataContext or its multi-chart parent, and find the series under the
 * mouse with GetMouseOverSeries, which prefers highlighted series. IsQualifiedCurvePicked and
 * AddAnnotation both read the date through DateAxisCoordinateConverter.GetPickedDateValue. The
 * ICurveViewModel and CurveViewModel overloads run identical steps.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Converters;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Helpers;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Behaviors
{
	/// <summary>
	/// Owner type for the attached properties; all behaviour lives in static members.
	/// </summary>
	public class AnnotationPickBehavior : DependencyObject
	{
		internal static IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;
		internal static IInteractionService InteractionService => OfmServices.InteractionService;

		public static readonly DependencyProperty IsEnabledProperty =
			DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(AnnotationPickBehavior), new PropertyMetadata(false, IsEnabledChangedCallBack));
		public static bool GetIsEnabled(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsEnabledProperty);
		}
		public static void SetIsEnabled(DependencyObject obj, bool value)
		{
			obj.SetValue(IsEnabledProperty, value);
		}

		/// <summary>
		/// Per-chart marker so toggling IsEnabled off and on again does not add a second set of
		/// mouse handlers.
		/// </summary>
		private static readonly DependencyProperty HandlersAttachedProperty =
			DependencyProperty.RegisterAttached("HandlersAttached", typeof(bool), typeof(AnnotationPickBehavior), new PropertyMetadata(false));

		private static void IsEnabledChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs et)
		{
			// Handlers are attached once, the first time IsEnabled becomes true, and do nothing
			// while IsEnabled is false.
			var xmDataChart = d as XamDataChart;
			// Only XamDataChart targets get handlers; the property has no effect on other
			// elements.
			if (xmDataChart != null && (bool)et.NewValue && !(bool)xmDataChart.GetValue(HandlersAttachedProperty))
			{
				xmDataChart.SetValue(HandlersAttachedProperty, true);
				xmDataChart.MouseLeftButtonDown += (x, e) =>
				{
					/*
					 * Allow only in following cases:
					 * 1. Interaction service is not activated
					 * 2. IAnnotationServiceReceiver is available and annotations are visible with ModeAnnotationOn
					 * 3. AnnotationServiceProvider is available and AddEnabled = true
					 */
					if (InteractionService.IsActivated || !GetIsEnabled(xmDataChart))
					{
						return;
					}
					// A chart inside a multi-chart view takes the receiver from the multi-chart's
					// Parent when its own DataContext is not one.
					var graphViewModel = xmDataChart.DataContext as IAnnotationServiceReceiver ?? (xmDataChart.DataContext as IMultiChartViewModel)?.Parent as IAnnotationServiceReceiver;
					if (graphViewModel == null || graphViewModel.IsAnnotationsVisible != AnnotationDisplayState.ModeAnnotationOn ||
						graphViewModel.AnnotationServiceProvider == null || !graphViewModel.AnnotationServiceProvider.IsAddEnabled)
					{
						return;
					}

					// May be null when the chart has no NumericXAxis; IsQualifiedCurvePicked then
					// returns false.
					var dateTimeXAxis = GetDateTimeXAxis(xmDataChart);

					var dataSeries = GetMouseOverSeries(xmDataChart, e);
					if (dataSeries != null)
					{
						var curveViewModel = dataSeries.GetViewModel();
						if (IsQualifiedCurvePicked(dateTimeXAxis, curveViewModel, graphViewModel))
						{
							AddAnnotation(dateTimeXAxis, curveViewModel, graphViewModel);
						}

						// Set whenever a series was under the mouse, even if no annotation was
						// added, so the click stops routing further up the element tree.
						e.Handled = true;
					}
				};

				xmDataChart.MouseMove += (x, e) =>
				{
					if (InteractionService.IsActivated || !GetIsEnabled(xmDataChart))
					{
						return;
					}
					var graphViewModel = xmDataChart.DataContext as IAnnotationServiceReceiver ?? (xmDataChart.DataContext as IMultiChartViewModel)?.Parent as IAnnotationServiceReceiver;
					if (graphViewModel == null || graphViewModel.IsAnnotationsVisible != AnnotationDisplayState.ModeAnnotationOn ||
						(graphViewModel.AnnotationServiceProvider == null || !graphViewModel.AnnotationServiceProvider.IsAddEnabled))
					{
						// Unlike the click handler, a failed check here also clears a cross cursor
						// left from an earlier move.
						ResetCursor(xmDataChart);
						return;
					}
					var dataSeries = GetMouseOverSeries(xmDataChart, e);
					if (dataSeries != null)
					{
						string eName = null;
						string cName = null;
						// The hover check reads the view model straight from the series Tag and
						// needs only entity and category names. The picked date and axis type are
						// checked on click alone.
						GetEntityAndCategoryName(dataSeries.Tag as ICurveViewModel, ref eName, ref cName);
						if (string.IsNullOrEmpty(eName) || string.IsNullOrEmpty(cName))
						{
							ResetCursor(xmDataChart);
							return;
						}

						SetCrossCursor(xmDataChart);
					}
					else ResetCursor(xmDataChart);
				};

				xmDataChart.MouseLeave += (x, y) =>
				{
					ResetCursor(xmDataChart);
				};
			}
		}

		// Returns mouse cursor hover over series in the most top-z order
		// Note: curve series is nested in curve-containerSeries, chart's series child traversal is required
		private static Series GetMouseOverSeries(XamDataChart xmDataChart, MouseEventArgs e)
		{
			/*
			 * Check if mouse over series is affected by highlight
			 */
			foreach (var containerSeries in xmDataChart.Series.OfType<CurveContainerSeries>())
			{
				// Highlight wins over mouse position. An aggregate container that is highlighted
				// is returned itself; otherwise the first highlighted child curve is returned,
				// scanning containers in chart order.
				if (containerSeries.IsAggregateSeries && containerSeries.IsHighlighted)
				{
					return containerSeries;
				}

				foreach (var curveSeries in containerSeries.CurveSeries)
				{
					if (curveSeries.IsHighlighted)
					{
						return curveSeries;
					}
				}
			}

			// With nothing highlighted, the first container reporting IsMouseOver is used. An
			// aggregate container is returned whole; otherwise the container is asked for the
			// curve at the mouse position relative to itself.
			var mouseOverSeries = xmDataChart.Series.OfType<CurveContainerSeries>().FirstOrDefault(series => series.IsMouseOver);
			if (mouseOverSeries == null)
			{
				return null;
			}
			if (mouseOverSeries.IsAggregateSeries)
			{
				return mouseOverSeries;
			}
			// The as-cast yields null when the hit is not a CurveSeries, which the handlers treat
			// as no series.
			return mouseOverSeries.GetSeriesUnderMouse(e.GetPosition(mouseOverSeries)) as CurveSeries.CurveSeries;
		}

		/// <summary>
		/// Assigns only on change, since MouseMove calls this on every move.
		/// </summary>
		internal static void SetCrossCursor(XamDataChart xmDataChart)
		{
			if (xmDataChart.Cursor != Cursors.Cross)
			{
				xmDataChart.Cursor = Cursors.Cross;
			}
		}
		/// <summary>
		/// Clears only a cross cursor, so cursors set elsewhere stay as they are.
		/// </summary>
		internal static void ResetCursor(XamDataChart xmDataChart)
		{
			if (xmDataChart.Cursor == Cursors.Cross)
			{
				xmDataChart.Cursor = null;
			}
		}
		// Check if XAxis (date type) is picked and there is already curve selected
		internal static bool IsQualifiedCurvePicked(NumericXAxis xAxis, ICurveViewModel curveViewModel, IAnnotationServiceReceiver graphViewModel)
		{
			if (xAxis == null || curveViewModel == null || graphViewModel == null)
			{
				return false;
			}

			var annotationServiceProvider = graphViewModel.AnnotationServiceProvider;
			// Requires ModeAnnotationOn, which is stricter than a plain visible state.
			if (graphViewModel.IsAnnotationsVisible != AnnotationDisplayState.ModeAnnotationOn ||
				annotationServiceProvider == null ||
				!annotationServiceProvider.IsAddEnabled)
			{
				return false;
			}

			// A default DateTime from the converter is treated as no date picked.
			if (DateAxisCoordinateConverter.GetPickedDateValue(xAxis) == default(DateTime))
			{
				return false;
			}
			// The graph view model must also be an IXAxis whose date axis variable is date-typed.
			if (!(graphViewModel is IXAxis) || !((IXAxis)graphViewModel).XAxisDate.VariableViewModel.IsVariableTypeDate)
			{
				return false;
			}
			string eName = null;
			string cName = null;
			GetEntityAndCategoryName(curveViewModel, ref eName, ref cName);
			if (string.IsNullOrEmpty(eName) || string.IsNullOrEmpty(cName))
			{
				return false;
			}
			return true;
		}
		// Check if XAxis (date type) is picked and there is already curve selected
		internal static bool IsQualifiedCurvePicked(NumericXAxis xAxis, CurveViewModel curveViewModel, IAnnotationServiceReceiver graphViewModel)
		{
			// Same steps as the ICurveViewModel overload, chosen when the argument's static type
			// is CurveViewModel.
			if (xAxis == null || curveViewModel == null || graphViewModel == null)
			{
				return false;
			}

			var annotationServiceProvider = graphViewModel.AnnotationServiceProvider;
			if (graphViewModel.IsAnnotationsVisible != AnnotationDisplayState.ModeAnnotationOn ||
				annotationServiceProvider == null ||
				!annotationServiceProvider.IsAddEnabled)
			{
				return false;
			}

			if (DateAxisCoordinateConverter.GetPickedDateValue(xAxis) == default(DateTime))
			{
				return false;
			}
			if (!(graphViewModel is IXAxis) || !((IXAxis)graphViewModel).XAxisDate.VariableViewModel.IsVariableTypeDate)
			{
				return false;
			}
			string eName = null;
			string cName = null;
			GetEntityAndCategoryName(curveViewModel, ref eName, ref cName);
			if (string.IsNullOrEmpty(eName) || string.IsNullOrEmpty(cName))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Repeats the date, name and provider checks so the method stands on its own.
		/// </summary>
		internal static void AddAnnotation(NumericXAxis xAxis, ICurveViewModel curveViewModel, IAnnotationServiceReceiver graphViewModel)
		{
			// Reads the picked date from the axis again rather than taking it from the caller.
			var pickedDateTimeValue = DateAxisCoordinateConverter.GetPickedDateValue(xAxis);
			if (pickedDateTimeValue == default(DateTime))
			{
				return;
			}

			string entityName = null;
			string entityCategory = null;
			GetEntityAndCategoryName(curveViewModel, ref entityName, ref entityCategory);
			if (string.IsNullOrEmpty(entityName) || string.IsNullOrEmpty(entityCategory))
			{
				return;
			}

			var annotationServiceProvider = graphViewModel.AnnotationServiceProvider;
			if (annotationServiceProvider == null)
			{
				return;
			}

			try
			{
				// First configured type, priority and status are used; FirstOrDefault gives the
				// default value for an empty list.
				var firstAnnotationType = OfmServices.AnnotationServicesFacade.AnnotationTypes.FirstOrDefault();
				var firstPriority = OfmServices.AnnotationServicesFacade.AnnotationPriorities.FirstOrDefault();
				var firstStatus = OfmServices.AnnotationServicesFacade.AnnotationStatuses.FirstOrDefault();
				// The same picked date is passed for both trailing date arguments, and the text
				// fields are empty.
				annotationServiceProvider.AddAnnotation(
					entityName,
					entityCategory,
					firstAnnotationType,
					firstPriority,
					firstStatus,
					string.Empty,
					string.Empty,
					string.Empty,
					null, null, string.Empty,
					pickedDateTimeValue,
					pickedDateTimeValue);
			}
			catch (Exception ex)
			{
				// Errors surface as a message box and do not propagate into the click handler.
				MessageBox.Show(string.Format("Failed to add an annotation.\nError: {0}.", ex.Message),
					"Add annotation",
					MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		/// <summary>
		/// Prefers the curve's entity, then the workspace's current entity; with neither, the ref
		/// arguments are left as passed.
		/// </summary>
		internal static void GetEntityAndCategoryName(ICurveViewModel curveViewModel, ref string entityName, ref string entityCategory)
		{
			if (curveViewModel?.Entity == null)
			{
				var entity = WorkspaceService.GetCurrentEntity();
				if (entity == null)
				{
					return;
				}
				entityName = entity.Name;
				entityCategory = WorkspaceUtilities.GetCategoryName(entity);
			}
			else
			{
				entityName = curveViewModel.Entity.Name;
				entityCategory = WorkspaceUtilities.GetCategoryName(curveViewModel.Entity);
			}
		}
		/// <summary>
		/// Identical lookup for callers holding a CurveViewModel.
		/// </summary>
		internal static void GetEntityAndCategoryName(CurveViewModel curveViewModel, ref string entityName, ref string entityCategory)
		{
			if (curveViewModel?.Entity == null)
			{
				var entity = WorkspaceService.GetCurrentEntity();
				if (entity == null)
				{
					return;
				}
				entityName = entity.Name;
				entityCategory = WorkspaceUtilities.GetCategoryName(entity);
			}
			else
			{
				entityName = curveViewModel.Entity.Name;
				entityCategory = WorkspaceUtilities.GetCategoryName(curveViewModel.Entity);
			}
		}
		/// <summary>
		/// Returns the first NumericXAxis in the chart's Axes, or null if there is none.
		/// </summary>
		private static NumericXAxis GetDateTimeXAxis(XamDataChart dataChart)
		{
			return dataChart.Axes.FirstOrDefault(axis => axis is NumericXAxis) as NumericXAxis;
		}
	}
}
