/*
 * Turns clicks on chart series into changes to the workspace's current entities, once enabled on a
 * XamDataChart through the attached IsEnabled property. Enabling subscribes mouse handlers on the
 * chart, guarded by a private attached flag stored on that chart. A left-button click is resolved
 * to the curve view model under the pointer. It is then routed either to an aggregate path, which
 * adds or removes the entities of every child curve of a container series, or to a line path,
 * which handles one curve's entity and its IsSelected flag. Both paths read the selection mode
 * from the shared interaction service.
 */
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Common.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Behaviors
{
    public class InteractionPickBehavior : DependencyObject
    {
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(InteractionPickBehavior), new PropertyMetadata(false, IsEnabledChangedCallBack));

        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabledProperty);
        }

        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabledProperty, value);
        }

        /// <summary>
        /// Per-chart marker that the handlers are already subscribed, so turning IsEnabled off and
        /// on again does not add duplicate handlers.
        /// </summary>
        private static readonly DependencyProperty HandlersAttachedProperty =
            DependencyProperty.RegisterAttached("HandlersAttached", typeof(bool), typeof(InteractionPickBehavior), new PropertyMetadata(false));

        /// <summary>
        /// Handlers are added once, the first time IsEnabled becomes true; clicks are ignored while
        /// IsEnabled is false.
        /// </summary>
        static void IsEnabledChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs et)
        {
            var chart = d as XamDataChart;
            if (chart is null || !(bool)et.NewValue || (bool)chart.GetValue(HandlersAttachedProperty))
            {
                return;
            }
            chart.SetValue(HandlersAttachedProperty, true);
            
            // Entering or leaving the chart asks the interaction view model, when one is found, to
            // re-evaluate whether interaction is active.
            chart.MouseEnter += (_,_) => GetInteractionViewModel(chart)?.RefreshIsInteractionActivated();

            chart.MouseLeave += (_, _) => GetInteractionViewModel(chart)?.RefreshIsInteractionActivated();
            
            chart.SeriesMouseLeftButtonDown += (s, e) =>
            {
                // IsEnabled is re-read on each click because the handlers stay subscribed after
                // the property is turned off.
                if(!DataChartControl.InteractionService.IsActivated || !GetIsEnabled(chart)) return;

                var multichartvm = chart.DataContext as IMultiChartViewModel;

                var vm = GetInteractionViewModel(chart);
                if(vm is null) return;

                // A locked interaction consumes the click: it is marked handled and no selection
                // changes.
                if (vm.IsLocked)
                {
                    e.Handled = true;
                    return;
                }

                var curveContainerSeries = e.Series as CurveContainerSeries;
                // May be null when a container series has no curve under the pointer; the
                // aggregate path still collects entities but skips the multiple selection toggle,
                // and the line path returns early.
                var curveViewModel = GetCurveViewModel(e, curveContainerSeries);

                if ((curveContainerSeries != null) && curveContainerSeries.IsAggregateSeries)
                {
                    AddAggregateEntitiesToCurrentEntities(curveContainerSeries, curveViewModel);
                }
                else
                {
                    AddLineEntitiesToCurrentEntities(chart, curveViewModel);
                }

                // Curve properties are refreshed for the Y axis whose Tag holds its view model;
                // series that are not container series skip this.
                if (curveContainerSeries != null && multichartvm != null)
                {
                    multichartvm.UpdateCurvesProperties(curveContainerSeries.YAxis.Tag as IYAxisViewModel);
                }
                
            };
        }

        /// <summary>
        /// Prefers the chart's own DataContext as the interaction view model and otherwise falls
        /// back to the Parent of a multi-chart view model; returns null when neither matches.
        /// </summary>
        private static IInteraction GetInteractionViewModel(XamDataChart chart)
        {
            if (chart.DataContext is not IInteraction vm)
            {
                vm = (chart.DataContext as IMultiChartViewModel)?.Parent as IInteraction;
            }

            return vm;
        }


        #region Interaction Selection

        private static ICurveViewModel GetCurveViewModel(DataChartMouseButtonEventArgs y, CurveContainerSeries curveContainerSeries)
        {
            ICurveViewModel curveViewModel;
            var point = y.GetPosition(y.Series);
            if (curveContainerSeries != null)
            {
                // Hit-tests the container's child curves at the click point, which is relative to
                // the clicked series.
                curveViewModel = curveContainerSeries.GetSeriesUnderMouse(point, false)?.GetViewModel();
            }
            else
            {
                curveViewModel = y.Series.GetViewModel();
            }

            return curveViewModel;
        }

        private static void AddAggregateEntitiesToCurrentEntities(CurveContainerSeries curveContainerSeries, ICurveViewModel curveViewModel)
        {
            // Entities come from every child curve, not only the clicked one, so the whole
            // aggregate is selected or deselected together; this path changes no curve's
            // IsSelected flag.
            var entities = new List<Entity>();
            //Store entities
            foreach (var series in curveContainerSeries.CurveSeries)
            {
                var curveVM = series.GetViewModel();
                entities.Add(curveVM.Entity);
            }

            // Single selection replaces the current entities; multiple selection toggles them
            // based on whether the clicked curve is already selected, and does nothing when no
            // curve was clicked.
            if (DataChartControl.InteractionService.IsSingleSelection)
            {
                DataChartControl.WorkspaceService.SetEntitiesToCurrentEntity(entities);
            }
            else if (DataChartControl.InteractionService.IsMultiSelection && curveViewModel != null)
            {
                // The direction comes from the clicked curve alone: if it is selected, all of the
                // aggregate's entities are removed, otherwise all are added.
                if (curveViewModel.IsSelected)
                {
                    DataChartControl.WorkspaceService.RemoveEntitiesFromCurrentEntity(entities);
                }
                else
                {
                    DataChartControl.WorkspaceService.AddEntitiesToCurrentEntity(entities);
                }
            }
        }

        private static void AddLineEntitiesToCurrentEntities(XamDataChart chart, ICurveViewModel curveViewModel)
        {
            if (curveViewModel is null || curveViewModel.Entity == null) return;
            var entity = curveViewModel.Entity;

            if (DataChartControl.InteractionService.IsSingleSelection)
            {
                //Reset all other series
                DataChartControl.WorkspaceService.SetCurrentEntity(entity);
                // Curves are matched by DisplayTitle rather than by reference, so every sibling
                // sharing the clicked title is selected and all others are cleared.
                foreach (var currentCurves in ((ICurveParent)curveViewModel).Parent.GetCurves())
                {
                    currentCurves.IsSelected = currentCurves.DisplayTitle == curveViewModel.DisplayTitle ? true : false;
                }
            }
            else if (DataChartControl.InteractionService.IsMultiSelection)
            {
                if (curveViewModel.IsSelected)
                {
                    DataChartControl.WorkspaceService.RemoveFromCurrentEntity(entity);

                    // Only the first sibling with the clicked title has its flag flipped; the loop
                    // stops there.
                    foreach (var currentCurves in ((ICurveParent)curveViewModel).Parent.GetCurves())
                    {
                        if (currentCurves.DisplayTitle != curveViewModel.DisplayTitle) continue;
                        currentCurves.IsSelected = false;
                        break;
                    }
                }
                else
                {
                    DataChartControl.WorkspaceService.AddToCurrentEntity(entity);

                    foreach (var currentCurves in ((ICurveParent)curveViewModel).Parent.GetCurves())
                    {
                        if (currentCurves.DisplayTitle != curveViewModel.DisplayTitle) continue;
                        currentCurves.IsSelected = true;
                        break;
                    }
                }

            }

            var multichartvm = chart.DataContext as IMultiChartViewModel;
            if (multichartvm is null)
                return;

            // Flags every Y axis curve to redraw its series so the new selection shows; this runs
            // even when the mode is neither single nor multiple selection.
            foreach (var viewModel in multichartvm.YAxes.OfType<IYAxisViewModel>())
            {
                viewModel.Curve.RefreshSeries = true;
            }
        }

        #endregion Interaction Selection
    }
}
