/*
 * Attached behaviour for a legend item's Border. When enabled, clicking a legend entry adds an
 * annotation for that curve's entity, and hovering shows a cross cursor if an annotation could be
 * added. The date used is 95% of the way along the chart's first NumericXAxis range.
 * IsEnabledChangedCallBack wires MouseLeftButtonDown, MouseEnter and MouseLeave once. The click
 * and enter handlers find the curve view model and chart container, compute the date and run
 * IsQualifiedCurvePicked, then call AddAnnotation or set the cursor. Entity name and category come
 * from the curve's entity, or else from the workspace's current entity.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Interfaces;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Helpers;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Behaviors
{
	/// <summary>
	/// Owner type for the attached properties; all behaviour lives in static members.
	/// </summary>
	public class AnnotationLegendPickBehavior : DependencyObject
	{
		/// <summary>
		/// Resolved from OfmServices on every access rather than cached.
		/// </summary>
		internal static IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;
		internal static IInteractionService InteractionService => OfmServices.InteractionService;

		public static readonly DependencyProperty IsEnabledProperty =
			DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(AnnotationLegendPickBehavior), new PropertyMetadata(false, IsEnabledChangedCallBack));
		public static bool GetIsEnabled(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsEnabledProperty);
		}
		public static void SetIsEnabled(DependencyObject obj, bool value)
		{
			obj.SetValue(IsEnabledProperty, value);
		}

		/// <summary>
		/// Marker stored on the Border so a later false-to-true change of IsEnabled does not
		/// subscribe the handlers again, which would run each handler twice per event.
		/// </summary>
		private static readonly DependencyProperty HandlersAttachedProperty =
			DependencyProperty.RegisterAttached("HandlersAttached", typeof(bool), typeof(AnnotationLegendPickBehavior), new PropertyMetadata(false));

		private static void IsEnabledChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs et)
		{
			var border = d as Border;
			// Targets that are not a Border are ignored.
			if (border == null || !(bool)et.NewValue || (bool)border.GetValue(HandlersAttachedProperty))
			{
				return;
			}
			border.SetValue(HandlersAttachedProperty, true);
			// Handlers are attached once, the first time IsEnabled becomes true, and do nothing
			// while IsEnabled is false.
			border.MouseLeftButtonDown += (x, y) =>
			{
				if (InteractionService.IsActivated || !GetIsEnabled(border))
				{
					return;
				}

				var border1 = x as Border;
				// A legend entry's DataContext is a LegendItemInfo, and its parent series' Tag
				// carries the curve view model.
				var curveViewModel = (border1?.DataContext as LegendItemInfo)?.ParentSeries?.Tag as ICurveViewModel;
				if (curveViewModel == null)
				{
					return;
				}
				// Walks up the visual tree from the legend entry to the chart container that owns
				// the legend.
				var container = border1.FindVisualAncestor<IDataChartContainer>();
				var dateTimeXAxis = container?.ChartControl.XmDataChart.Axes.FirstOrDefault(axis => axis is NumericXAxis) as NumericXAxis;
				if (dateTimeXAxis == null)
				{
					return;
				}
				// For example, an axis from 40000 to 40100 gives 40000 + 100 * 0.95 = 40095, later
				// read as an OLE Automation date; a NaN bound makes the result NaN.
				var valueX = (dateTimeXAxis.MaximumValue - dateTimeXAxis.MinimumValue) * 0.95 + dateTimeXAxis.MinimumValue;
				if (double.IsNaN(valueX))
				{
					ResetCursor(border);
					return;
				}
				var tag = dateTimeXAxis.Tag as XAxisViewModel;
				// The handler stops only when the axis's variable is known and not a date; a
				// missing tag or VariableViewModel still lets it go on.
				if (tag?.VariableViewModel != null && !tag.VariableViewModel.IsVariableTypeDate)
				{
					return;
				}
				if (IsQualifiedCurvePicked(DateTime.FromOADate(valueX), curveViewModel, container?.DataContext as IAnnotationServiceReceiver))
				{
					AddAnnotation(DateTime.FromOADate(valueX), curveViewModel, container?.DataContext as IAnnotationServiceReceiver);
				}
			};

			border.MouseEnter += (x, y) =>
			{
				if (InteractionService.IsActivated || !GetIsEnabled(border))
				{
					return;
				}

				var border1 = x as Border;
				var curveViewModel = (border1?.DataContext as LegendItemInfo)?.ParentSeries?.Tag as ICurveViewModel;
				if (curveViewModel == null)
				{
					return;
				}
				var container = border1.FindVisualAncestor<IDataChartContainer>();
				var dateTimeXAxis = container?.ChartControl.XmDataChart.Axes.FirstOrDefault(axis => axis is NumericXAxis) as NumericXAxis;
				if (dateTimeXAxis == null)
				{
					return;
				}
				var valueX = (dateTimeXAxis.MaximumValue - dateTimeXAxis.MinimumValue) * 0.95 + dateTimeXAxis.MinimumValue;
				if (double.IsNaN(valueX))
				{
					ResetCursor(border);
					return;
				}
				var tag = dateTimeXAxis.Tag as XAxisViewModel;
				if (tag?.VariableViewModel != null && !tag.VariableViewModel.IsVariableTypeDate)
				{
					return;
				}
				try
				{
					// container cannot be null here, because a non-null axis was read through it.
					if (IsQualifiedCurvePicked(DateTime.FromOADate(valueX), curveViewModel, container.DataContext as IAnnotationServiceReceiver))
					{
						border.Cursor = Cursors.Cross;
					}
					else
					{
						ResetCursor(border);
					}
				}
				catch (Exception)
				{
				}
			};

			border.MouseLeave += (x, y) =>
			{
				// Runs whether or not IsEnabled is set, so a cross cursor never outlives the
				// hover.
				ResetCursor(border);
			};
		}

		/// <summary>
		/// Clears the cursor only if it is the cross, leaving any other cursor untouched; null lets
		/// the inherited cursor apply.
		/// </summary>
		internal static void ResetCursor(Border border)
		{
			if (border.Cursor == Cursors.Cross)
			{
				border.Cursor = null;
			}
		}
		internal static bool IsQualifiedCurvePicked(DateTime lastDate, ICurveViewModel curveViewModel, IAnnotationServiceReceiver graphViewModel)
		{
			if (curveViewModel == null || graphViewModel == null)
			{
				return false;
			}

			var annotationServiceProvider = graphViewModel.AnnotationServiceProvider;
			// Any display state other than None passes here, so legend picks work whenever
			// annotations are shown at all.
			if (graphViewModel.IsAnnotationsVisible == AnnotationDisplayState.None ||
				annotationServiceProvider == null ||
				!annotationServiceProvider.IsAddEnabled)
			{
				return false;
			}

			if (lastDate == default(DateTime))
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

		/// <summary>
		/// Repeats the date, name and provider checks so it can be called without
		/// IsQualifiedCurvePicked.
		/// </summary>
		internal static void AddAnnotation(DateTime lastDate, ICurveViewModel curveViewModel, IAnnotationServiceReceiver graphViewModel)
		{
			var pickedDateTimeValue = lastDate;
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
				// Uses the first configured type, priority and status; FirstOrDefault yields the
				// default value if a list is empty.
				var firstAnnotationType = OfmServices.AnnotationServicesFacade.AnnotationTypes.FirstOrDefault();
				var firstPriority = OfmServices.AnnotationServicesFacade.AnnotationPriorities.FirstOrDefault();
				var firstStatus = OfmServices.AnnotationServicesFacade.AnnotationStatuses.FirstOrDefault();
				// Text fields are left empty, and the same date is passed for both trailing date
				// arguments.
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
				// Failures are reported in a message box rather than propagated into the mouse
				// handler.
				MessageBox.Show(string.Format("Failed to add an annotation.\nError: {0}.", ex.Message),
					"Add annotation",
					MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		/// <summary>
		/// Prefers the curve's own entity and falls back to the workspace's current entity. With
		/// neither, the ref arguments keep their incoming values, which callers pass as null.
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
	}
}
