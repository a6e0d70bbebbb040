/*
 * Lets presses on bubble points of a CDF chart change the workspace entity selection while an
 * interaction is active. The first time the attached IsEnabled becomes true on a XamDataChart,
 * handlers are wired once. Mouse enter and leave ask the chart view model to refresh its
 * interaction state. A series press looks up the matching scatter item and sets, adds or removes
 * its entity. Elements other than XamDataChart are ignored.
 */
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CdfChart.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using System.Linq;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.CdfChart.Behaviors
{
    public class InteractionPickBehavior : DependencyObject
    {
        #region Attached Dependency Properties

        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(InteractionPickBehavior),
                                                new PropertyMetadata(false, IsEnabledChangedCallBack));

        private static readonly DependencyProperty IsAttachedProperty =
            DependencyProperty.RegisterAttached("IsAttached", typeof(bool), typeof(InteractionPickBehavior),
                                                new PropertyMetadata(false));

        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool) obj.GetValue(IsEnabledProperty);
        }

        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabledProperty, value);
        }

        private static void IsEnabledChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs et)
        {
            XamDataChart chart = d as XamDataChart;
            // The IsAttached marker keeps repeated enables from wiring duplicate handlers.
            if (chart == null || !(bool)et.NewValue || (bool)chart.GetValue(IsAttachedProperty)) { return; }
            chart.SetValue(IsAttachedProperty, true);

            chart.MouseEnter += (x, y) =>
            {
                CdfChartViewModel viewModel = chart.DataContext as CdfChartViewModel;
                viewModel?.RefreshIsInteractionActivated();
            };

            chart.MouseLeave += (x, y) =>
            {
                CdfChartViewModel viewModel = chart.DataContext as CdfChartViewModel;
                viewModel?.RefreshIsInteractionActivated();
            };

            chart.SeriesMouseLeftButtonDown += (x, y) =>
            {
                // Runs only while an interaction is active, the case in which the inspector
                // behavior's series handler stays silent.
                if (!GetIsEnabled(chart) || !InteractionService.IsActivated)
                {
                    return;
                }

                var item = GetItemUnderPoint(chart, y.Item as BubblePoint);
                if (item != null && chart.DataContext is CdfChartViewModel)
                {
                    CdfChartViewModel viewModel = (CdfChartViewModel) chart.DataContext;
                    // A locked chart, or one with no curve containers on the primary Y axis,
                    // swallows the press without changing the selection.
                    if (viewModel.IsLocked || viewModel.PrimaryYAxis?.CurveContainers == null
                        || viewModel.PrimaryYAxis.CurveContainers.Any() == false)
                    {
                        y.Handled = true;
                        return;
                    }

                    Entity entity = item.Entity;

                    // Single selection replaces the current entity; multi selection toggles it,
                    // removing an already selected item's entity and adding it otherwise.
                    if (InteractionService.IsSingleSelection)
                    {
                        WorkspaceFacade.SetCurrentEntity(entity);
                    }
                    else if (InteractionService.IsMultiSelection)
                    {
                        if (item.IsSelected)
                        {
                            WorkspaceFacade.RemoveFromCurrentEntity(entity);
                        }
                        else
                        {
                            WorkspaceFacade.AddToCurrentEntity(entity);
                        }
                    }
                }

                // The press is marked handled even when no item matched.
                y.Handled = true;
                return;
            };
        }

        private static IInteractionService InteractionService => OfmServices.InteractionService;

        private static IWorkspaceFacade WorkspaceFacade => OfmServices.WorkspaceFacade;

        #endregion

        /// <summary>
        /// Matches the clicked point by exact equality of X and Y values, searching the primary Y
        /// axis curve containers in order and returning the first match. It returns null for a null
        /// point or no match. The view model comes from the chart's Tag, not its DataContext.
        /// </summary>
        private static ScatterSeriesItem GetItemUnderPoint(XamDataChart xamDataChart, BubblePoint point)
        {
            if (point == null)
            {
                return null;
            }

            foreach (var contVM in (xamDataChart.Tag as CdfChartViewModel).PrimaryYAxis.CurveContainers)
            {
                var curveContainer = contVM as CurveContainerViewModel;
                if (curveContainer != null)
                {
                    foreach (var curve in curveContainer.Curves)
                    {
                        var item = curve.CurveItems.FirstOrDefault(x => x.XValue == point.XValue && x.YValue == point.YValue);
                        if (item != null)
                        {
                            return item;
                        }
                    }
                }
            }

            return null;
        }
    }
}
