namespace Velroren.Production.Ofm.Charts.ScatterChart.Behaviors
{
    using Common;
    using Common.ViewModels;
    using global::Infragistics.Controls.Charts;
    using ScatterChart.ViewModels;
    using Velroren.Production.Ofm.Common;
    using Velroren.Production.Ofm.Common.Interfaces;
    using System.Windows;

    /// <summary>
    /// Attached behavior that changes the current entity in response to a click on a scatter point.
    /// </summary>
    public class InteractionPickBehavior : DependencyObject
    {
        /// <summary>
        /// Identifies the IsEnabled attached property.
        /// </summary>
        /// <seealso cref="P:GetIsEnabled" />
        /// <seealso cref="P:SetIsEnabled" />
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.RegisterAttached("IsEnabled", typeof(bool),
            typeof(InteractionPickBehavior), new PropertyMetadata(false, IsEnabledChangedCallBack));

        /// <summary>
        /// Gets a value that indicates whether this attached behavior is enabled.
        /// </summary>
        /// <param name="obj">The object to which the property is attached.</param>
        /// <returns>A value that indicates whether this attached behavior is enabled.</returns>
        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabledProperty);
        }

        /// <summary>
        /// Sets a value that indicates whether this attached behavior is enabled.
        /// </summary>
        /// <param name="obj">The object to which the property is attached.</param>
        /// <param name="value">A value that indicates whether this attached behavior is enabled.</param>
        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabledProperty, value);
        }

        private static readonly DependencyProperty PickHandlerProperty = DependencyProperty.RegisterAttached("PickHandler", typeof(DataChartMouseButtonEventHandler),
            typeof(InteractionPickBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Any previous handler is removed on every IsEnabled change, and a new one is added only when
        /// IsEnabled becomes true. Only XamDataChart targets are wired.
        /// </summary>
        private static void IsEnabledChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs et)
        {
            var xamDataChart = d as XamDataChart;
            if (xamDataChart == null)
            {
                return;
            }

            var previousHandler = xamDataChart.GetValue(PickHandlerProperty) as DataChartMouseButtonEventHandler;
            if (previousHandler != null)
            {
                xamDataChart.SeriesMouseLeftButtonDown -= previousHandler;
                xamDataChart.ClearValue(PickHandlerProperty);
            }

            if (!(bool)et.NewValue)
            {
                return;
            }

            DataChartMouseButtonEventHandler handler = (x, y) =>
            {
                // Runs only in selection mode. The inspector behavior skips series clicks in that
                // mode, so the two do not both act on one click.
                if (!InteractionService.IsActivated)
                {
                    return;
                }

                if (y.Item is ScatterSeriesItem itemSeries &&
                    xamDataChart.DataContext is BubblePlotViewModel)
                {
                    var scatterSeriesItem = (ScatterSeriesItem)y.Item;

                    var plotViewModel = (BubblePlotViewModel)xamDataChart.DataContext;
                    // A locked plot, or one without a Y axis curve, swallows the click so that no
                    // entity change happens.
                    if (plotViewModel.IsLocked || plotViewModel.YAxisViewModel == null || plotViewModel.YAxisViewModel.Curve == null)
                    {
                        y.Handled = true;
                        return;
                    }

                    var scatterCurveViewModel = plotViewModel.YAxisViewModel.Curve;
                    Api.Entity baseEntity = WorkspaceFacade.GetCurrentFilter();
                    // The entity is resolved by name within the current filter and the curve's
                    // split-by category, not taken from the item directly.
                    Api.Entity entity = WorkspaceFacade.GetEntityFromName(baseEntity, scatterSeriesItem.Entity.Name, scatterCurveViewModel.SplitByCategoryName);

                    if (InteractionService.IsSingleSelection)
                    {
                        WorkspaceFacade.SetCurrentEntity(entity);
                    }
                    else if (InteractionService.IsMultiSelection)
                    {
                        // In multi-selection, the point's current IsSelected decides the action: a
                        // selected point is removed, an unselected one is added.
                        if (scatterSeriesItem.IsSelected)
                        {
                            WorkspaceFacade.RemoveFromCurrentEntity(entity);
                        }
                        else
                        {
                            WorkspaceFacade.AddToCurrentEntity(entity);
                        }
                    }
                }
            };
            xamDataChart.SetValue(PickHandlerProperty, handler);
            xamDataChart.SeriesMouseLeftButtonDown += handler;
        }

        private static IInteractionService InteractionService => OfmServices.InteractionService;

        private static IWorkspaceFacade WorkspaceFacade => OfmServices.WorkspaceFacade;
    }
}
