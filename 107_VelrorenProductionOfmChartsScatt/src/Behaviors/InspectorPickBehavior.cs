/*
 * Routes mouse clicks on scatter-chart parts (points, curve-fit series, axis label panels, legend,
 * positioned text and variable items, dimension grids) to the Spector inspector as picks. Setting
 * IsEnabled to true on a DockLegend, XamDataChart, PositionableItemsControl or Grid wires that
 * element's handlers once; turning IsEnabled off only makes those handlers return early. Every
 * handler shares static state. lastPickInfo keeps the latest pick, so a chart refresh can re-pick
 * the matching point and a removed text or variable can clear the inspector. Curve highlighting
 * and Delete-key removal rely on lastPickedSeries and seriesSelected, which the series click sets
 * and the chart MouseDown handler reads and resets.
 */
namespace Velroren.Production.Ofm.Charts.ScatterChart.Behaviors
{
    using Api.PlugIn;
    using Common;
    using Common.Controls;
    using Common.Interfaces;
    using Common.ViewModels;
    using global::Infragistics.Controls.Charts;
    using ScatterChart.ViewModels;
    using ScatterChart.Views;
    using Velroren.Production.Ofm.Common;
    using Velroren.Production.Ofm.Common.Inspection;
    using Velroren.Production.Ofm.Common.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using CurveFit = Velroren.Production.Ofm.Charts.Common.CurveFit;
    using IInteractionService = Velroren.Production.Ofm.Common.Interfaces.IInteractionService;

    /// <summary>
    /// Attached behavior that passes clicked chart elements to the inspector (Spector) service.
    /// </summary>
    internal class InspectorPickBehavior
    {
        /// <summary>
        /// Series hit by the last series click. When it is a CurveFitSeries, it is the highlighted
        /// curve and the target of the Delete key. Because the field is static, all wired charts
        /// share it.
        /// </summary>
        private static object lastPickedSeries;
        /// <summary>
        /// Set by a series click and consumed by the chart's MouseDown handler. That handler keeps
        /// curve highlights only when this is true, then resets it to false.
        /// </summary>
        private static bool seriesSelected;
        private static IDimension dimension;
        /// <summary>
        /// Most recent pick sent to Spector, or null. Because it is static, a pick in one chart or
        /// legend replaces a pick made in any other wired element.
        /// </summary>
        private static PickInfo lastPickInfo;
        /// <summary>
        /// Filled lazily by AnalysisImage on first use.
        /// </summary>
        private static ImageSource _analysisImage;

        /// <summary>
        /// Identifies the IsEnabled attached property.
        /// </summary>
        /// <seealso cref="P:GetIsEnabled" />
        /// <seealso cref="P:SetIsEnabled" />
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.RegisterAttached("IsEnabled", typeof(bool),
            typeof(InspectorPickBehavior), new PropertyMetadata(false, IsEnabledChangedCallBack));

        /// <summary>
        /// Private marker that makes wiring happen once per element. Without it, turning IsEnabled
        /// off and on again would add duplicate handlers.
        /// </summary>
        private static readonly DependencyProperty IsAttachedProperty = DependencyProperty.RegisterAttached("IsAttached", typeof(bool),
            typeof(InspectorPickBehavior), new PropertyMetadata(false));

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

        /// <summary>
        /// Handlers are attached once, the first time IsEnabled becomes true, and do nothing while
        /// it is false.
        /// </summary>
        private static void IsEnabledChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs et)
        {
            // Ignores changes to false and elements already wired, so handlers are never removed
            // here.
            if (!(bool)et.NewValue || (bool)d.GetValue(IsAttachedProperty))
                return;

            // The marker is set before wiring, so an element that matches none of the types below
            // is still marked as attached.
            d.SetValue(IsAttachedProperty, true);

            // The type checks are independent, not else-if. An element matching more than one type
            // receives each matching set of handlers.
            var legend = d as DockLegend.DockLegend;
            if (legend != null)
                ApplyInspection(legend);

            var xamDataChart = d as XamDataChart;
            if (xamDataChart != null)
            {
                ApplyInspection(xamDataChart);
            }

            var positionalItemsControl = d as PositionableItemsControl;
            if (positionalItemsControl != null)
                ApplyInspection(positionalItemsControl);

            var grid = d as Grid;
            if (grid != null)
                ApplyInspection(grid);
        }

        /// <summary>
        /// Builds a pick for a new object that carries over the template's names, image and every
        /// extra data item, including the Analysis entry. A re-pick after refresh therefore keeps
        /// the same context.
        /// </summary>
        private static PickInfo CopyPickInfoFromTemplateProperties(object pickedObject, PickInfo templatePickInfo)
        {
            var pickInfo = new PickInfo(pickedObject) {ObjectName = templatePickInfo.ObjectName, ChartName = templatePickInfo.ChartName, ImageSource = templatePickInfo.ImageSource};
            foreach (var item in templatePickInfo.ExtraDataItems)
            {
                pickInfo.ExtraDataItems[item.Key] = item.Value;
            }

            return pickInfo;
        }

        /// <summary>
        /// Scans every series whose ItemsSource is a ScatterSeriesItemList and compares each item's
        /// ToString with name. If the chart is null, it returns null and firstItem is null.
        /// </summary>
        internal static ScatterSeriesItem GetScatterSeriesItem(XamDataChart xmDataChart, out ScatterSeriesItem firstItem, string name = null)
        {
            ScatterSeriesItem lookedForItem = null;
            firstItem = null;
            if (xmDataChart == null)
            {
                return firstItem;
            }

            foreach (Series series in ((SeriesViewer)xmDataChart).Series)
            {
                var itemList = series.ItemsSource as ScatterSeriesItemList;

                if (itemList != null)
                {
                    // break leaves only this inner loop, so later series are still scanned, and a
                    // match in a later series replaces an earlier one. Example: lists [A,B] and
                    // [C,A] with name A. The first A matches immediately, before firstItem is set.
                    // C then becomes firstItem, and the second A is returned.
                    foreach (ScatterSeriesItem scatterSeriesItem in itemList)
                    {
                        if (scatterSeriesItem.ToString() == name)
                        {
                            lookedForItem = scatterSeriesItem;
                            break;
                        }

                        if (firstItem == null)
                        {
                            firstItem = scatterSeriesItem;
                        }
                    }
                }
            }

            // A null or empty name asks for the first item; otherwise the result is the match or
            // null.
            return string.IsNullOrEmpty(name) ? firstItem : lookedForItem;
        }

        /// <summary>
        /// After a refresh, points may be new objects. This re-targets the stored point pick to the
        /// item with the same ToString text, or to the first item, so the inspector follows the
        /// chart.
        /// </summary>
        private static void SetPickInfoAfterChartRefresh(XamDataChart xmDataChart)
        {
            if (lastPickInfo == null)
            {
                return;
            }

            BubblePlotContainerViewModel plotContainerViewModel = GetBubblePlotContainerViewModel(xmDataChart);
            // If the chart no longer shows a bubble plot inside a container, the stored pick is
            // dropped without clearing Spector.
            if (!(xmDataChart.DataContext is BubblePlotViewModel) || plotContainerViewModel == null)
            {
                lastPickInfo = null;
                return;
            }

            lastPickInfo.ExtraDataItems.TryGetValue("Analysis", out object analysis);
            // A pick that belongs to a different analysis than the container's current one is left
            // stored and untouched.
            if (analysis != plotContainerViewModel.AssociatedAnalysis)
            {
                return;
            }

            PickInfo newPickInfo = null;

            // Exact type comparison: only picks whose object is exactly a ScatterSeriesItem are
            // re-targeted. Axis, curve, legend and chart picks return here unchanged.
            if (lastPickInfo.PickedObject.GetType() == typeof(ScatterSeriesItem))
            {
                var scatterSeriesItem = GetScatterSeriesItem(xmDataChart, out ScatterSeriesItem firstItem, lastPickInfo.PickedObject.ToString());
                // If an equal item is still found, the stored pick stays valid and nothing is
                // sent.
                if (Equals(lastPickInfo.PickedObject, scatterSeriesItem)) // unchanged!
                {
                    return;
                }

                if (scatterSeriesItem != null)
                {
                    newPickInfo = CopyPickInfoFromTemplateProperties(scatterSeriesItem, lastPickInfo);
                }
                else if (firstItem != null)
                {
                    newPickInfo = CopyPickInfoFromTemplateProperties(firstItem, lastPickInfo);
                }
            }
            else
            {
                return;
            }

            // No match and no items at all: the inspector is cleared and lastPickInfo becomes
            // null.
            if (newPickInfo == null)
            {
                SpectorService.Clear(lastPickInfo);
            }
            else
            {
                SpectorService.Pick(newPickInfo);
            }

            lastPickInfo = newPickInfo;
        }

        /// <summary>
        /// Resets shared pick state and wires refresh, series click, mouse down, key and
        /// series-collection handlers to this chart.
        /// </summary>
        private static void ApplyInspection(XamDataChart xmDataChart)
        {
            lastPickedSeries = null;
            lastPickInfo = null;

            // One invoker per chart. InvokeDelayed is given its own action below, so the action
            // passed here is not the one that runs on refresh.
            var SetPickInfoAfterRefreshInvoker = new DelayedActionInvoker(() =>
            {
                SetPickInfoAfterChartRefresh(xmDataChart);
            }); 

            xmDataChart.RefreshCompleted += (x, y) =>
            {
                // While Spector is off, the stored pick is forgotten so a later refresh does not
                // revive it.
                if (SpectorService.IsActivated == false)
                {
                    lastPickInfo = null;
                    return;
                }

                // without the delay we get sometimes here the old series in case of multiple charts (e.g. four plots)
                SetPickInfoAfterRefreshInvoker.InvokeDelayed(() =>
                {
                    SetPickInfoAfterChartRefresh(xmDataChart);
                });
            };

            xmDataChart.SeriesMouseLeftButtonDown += (x, y) =>
            {
                // IsEnabled is checked on each event because the handlers stay attached after it
                // turns false.
                if (!GetIsEnabled(xmDataChart))
                    return;

                // Highlight changes happen before the Spector check, so curves highlight even when
                // the inspector is off or interaction mode is on.
                seriesSelected = true;
                if (lastPickedSeries is CurveFit.CurveFitSeries lastPickedCurveFitSeries)
                    lastPickedCurveFitSeries.IsHighlighted = false;

                lastPickedSeries = y.Series;

                if (lastPickedSeries is CurveFit.CurveFitSeries currentPickedCurveFitSeries)
                    currentPickedCurveFitSeries.IsHighlighted = true;

                // Picking runs only while Spector is active and interaction mode is off. In
                // interaction mode, point clicks belong to InteractionPickBehavior.
                if (SpectorService.IsActivated == false || InteractionService.IsActivated)
                {
                    return;
                }

                BubblePlotContainerViewModel plotContainerViewModel = GetBubblePlotContainerViewModel(xmDataChart);
                if (y.Item is ScatterSeriesItem itemSeries &&
                    xmDataChart.DataContext is BubblePlotViewModel &&
                    plotContainerViewModel != null)
                {
                    ScatterSeriesItem scatterSeriesItem = y.Item as ScatterSeriesItem;
                    BubblePlotViewModel bubblePlotViewModel = (BubblePlotViewModel)xmDataChart.DataContext;

                    // The bubble plot view model travels to the Spector panels under the key
                    // "BubblePlotViewModel".
                    Dictionary<string, object> extraObject = new Dictionary<string, object>() { { typeof(BubblePlotViewModel).Name, bubblePlotViewModel } };

                    lastPickInfo = InspectProperty(scatterSeriesItem, plotContainerViewModel.AssociatedAnalysis, scatterSeriesItem.DisplayEntityName, extraObject);
                }

                // A click on a curve-fit series picks the curve, named by CurveName. If the point
                // check above also matched, this pick replaces that one in lastPickInfo.
                if (y.Series is CurveFit.CurveFitSeries curveFitSeries &&
                    xmDataChart.DataContext is BubblePlotViewModel &&
                    plotContainerViewModel != null)
                {
                    CurveFit.CurveFitSeries CurveFitSeriesObj = curveFitSeries;
                    BubblePlotViewModel bubblePlotViewModel = (BubblePlotViewModel)xmDataChart.DataContext;

                    Dictionary<string, object> extraObject = new Dictionary<string, object>() { { typeof(BubblePlotViewModel).Name, bubblePlotViewModel } };

                    lastPickInfo = InspectProperty(CurveFitSeriesObj, plotContainerViewModel.AssociatedAnalysis, CurveFitSeriesObj.CurveName, extraObject);
                }

                // Marked handled whenever the behavior is enabled, even when nothing was picked.
                y.Handled = true;
            };

            xmDataChart.MouseDown += (x, ev) =>
            {
                if (!GetIsEnabled(xmDataChart))
                    return;

                // If no series click preceded this mouse down, the click hit empty chart space, so
                // every curve loses its highlight and the remembered series is cleared.
                if (seriesSelected == false)
                {
                    lastPickedSeries = null;
                    foreach (Series series in ((SeriesViewer)xmDataChart).Series)
                    {
                        if (series is CurveFit.CurveFitSeries currentPickedCurveFitSeries)
                            currentPickedCurveFitSeries.IsHighlighted = false;
                    }
                }
                seriesSelected = false;

                if (SpectorService.IsActivated == false || InteractionService.IsActivated)
                {
                    return;
                }

                // Label panels are collected from the visual tree on every click. The X panels are
                // checked first, so X wins where X and Y panels overlap.
                var horiAxisLabelPanel = xmDataChart.FindVisualChildren<HorizontalAxisLabelPanel>().ToList();
                var plotContainerViewModel = GetBubblePlotContainerViewModel(xmDataChart);
                var plotViewModel = xmDataChart.DataContext as BubblePlotViewModel;
                if (plotContainerViewModel == null || plotViewModel == null)
                {
                    return;
                }

                // if the user selected the X-Axis label panel, always show the X-Axis as SpectorPanel input
                foreach (var panel in horiAxisLabelPanel)
                {
                    var p = ev.GetPosition(panel);

                    // Hit test with a 5-pixel margin on each side. Example: for a panel 100 wide,
                    // X values from -5 up to just under 105 count as inside.
                    if (p.X + 5 >= 0 && p.X < panel.ActualWidth + 5 && p.Y + 5 >= 0 && p.Y < panel.ActualHeight + 5)
                    {
                        // found it
                        lastPickInfo = InspectProperty(plotViewModel.XAxisViewModel, plotContainerViewModel.AssociatedAnalysis, "X Axis");
                        return;
                    }
                }

                // Y axes are matched by position: the n-th VerticalAxisLabelPanel found in the
                // visual tree maps to the n-th NumericYAxis in Axes.
                var vertAxisLabelPanel = xmDataChart.FindVisualChildren<VerticalAxisLabelPanel>().ToList();
                foreach (var panel in vertAxisLabelPanel)
                {
                    var p = ev.GetPosition(panel);

                    if (p.X + 5 >= 0 && p.X < panel.ActualWidth + 5 && p.Y + 5 >= 0 && p.Y < panel.ActualHeight + 5)
                    {
                        // found it
                        var tagIndex = vertAxisLabelPanel.IndexOf(panel);
                        var xAxis = xmDataChart.Axes.OfType<NumericYAxis>().ElementAt(tagIndex);
                        if (xAxis != null)
                            lastPickInfo = InspectProperty(xAxis.Tag, plotContainerViewModel.AssociatedAnalysis, "Y Axis");
                        return;
                    }
                }

                // neither the X nor the Y axis was clicked, so the chart itself is inspected.
                lastPickInfo = InspectProperty(xmDataChart.Tag ?? plotViewModel, plotContainerViewModel.AssociatedAnalysis);
            };

            // Delete removes only a curve remembered from a series click. The removal goes through
            // RemoveFitCurveCommand with the curve's Tag, and then the curve is forgotten and
            // unhighlighted.
            xmDataChart.PreviewKeyDown += (x, y) =>
            {
                if (lastPickedSeries is CurveFit.CurveFitSeries mouseActiveCurveFitSeries)
                    if (y.Key == Key.Delete)
                    {
                        CurveFit.CurveFitSeries CurveFitSeriesObj = mouseActiveCurveFitSeries;

                        var plotViewModel = (BubblePlotViewModel)xmDataChart.DataContext;
                        plotViewModel.YAxisViewModel.RemoveFitCurveCommand.Execute(CurveFitSeriesObj.Tag);

                        y.Handled = true;
                        lastPickedSeries = null;
                        mouseActiveCurveFitSeries.IsHighlighted = false;
                    }
            };

            // Any change to the series collection drops the highlight and the remembered series,
            // because it may have been removed or replaced.
            xmDataChart.Series.CollectionChanged += (x, y) =>
            {
                if (lastPickedSeries is CurveFit.CurveFitSeries mouseActiveCurveFitSeries)
                    mouseActiveCurveFitSeries.IsHighlighted = false;
                lastPickedSeries = null;
            };
        }

        private static void ApplyInspection(DockLegend.DockLegend dockLegend)
        {
            lastPickInfo = null;
            dockLegend.PreviewMouseDown += (s, e) =>
            {
                // Unlike the chart handlers, this one does not check SpectorService.IsActivated,
                // so a legend click still sends a pick while the inspector is off.
                if (!GetIsEnabled(dockLegend) || InteractionService.IsActivated)
                {
                    return;
                }

                // Picks only when the element directly under the mouse is the ScrollViewer itself,
                // not an element inside it.
                if (!(Mouse.DirectlyOver is ScrollViewer))
                {
                    return;
                }

                // found it
                var viewModel = dockLegend.DataContext as BubblePlotViewModel;
                LegendViewModel legendViewModel = viewModel?.LegendViewModel;
                if (legendViewModel == null)
                {
                    return;
                }

                // The legend is picked together with the analysis of the legend's own view model,
                // not a container's analysis.
                lastPickInfo = InspectProperty(legendViewModel, viewModel.AssociatedAnalysis, "Legend");
            };
        }

        private static void ApplyInspection(PositionableItemsControl positionalItemsControl)
        {
            lastPickInfo = null;

            // Text and variable items are told apart by the view model behind the clicked
            // TextBlock or Border. Text is checked first, and the first matching case wins.
            positionalItemsControl.PreviewMouseDown += (s, e) =>
            {
                var scatterChartBubblePlot = positionalItemsControl.DataContext as BubblePlotViewModel;
                if (scatterChartBubblePlot == null || !GetIsEnabled(positionalItemsControl))
                {
                    return;
                }

                // text/variable pick
                var source = e.OriginalSource;
                var viewModel = positionalItemsControl.DataContext as BubblePlotViewModel;
                if (viewModel == null)
                {
                    return;
                }

                if (source is TextBlock tb && tb.DataContext is IPositionableItem && tb.DataContext is ChartTextViewModel)
                {
                    lastPickInfo = InspectProperty(tb.DataContext, viewModel.AssociatedAnalysis, "Text");
                    return;
                }

                if (source is Border border && border.DataContext is IPositionableItem && border.DataContext is ChartTextViewModel)
                {
                    lastPickInfo = InspectProperty(border.DataContext, viewModel.AssociatedAnalysis, "Text");
                    return;
                }

                if (source is TextBlock tbv && tbv.DataContext is IPositionableItem && tbv.DataContext is CalculatedVariableTextViewModel &&
                    positionalItemsControl.DataContext is BubblePlotViewModel)
                {
                    lastPickInfo = InspectProperty(tbv.DataContext, viewModel.AssociatedAnalysis, "Variable");
                    return;
                }

                if (source is Border borderv && borderv.DataContext is IPositionableItem && borderv.DataContext is CalculatedVariableTextViewModel &&
                    positionalItemsControl.DataContext is BubblePlotViewModel)
                {
                    lastPickInfo = InspectProperty(borderv.DataContext, viewModel.AssociatedAnalysis, "Variable");
                }
            };

// ReSharper disable once AssignNullToNotNullAttribute
            positionalItemsControl.ItemContainerGenerator.ItemsChanged += (s, e) =>
            {
                // Acts only on removals while a pick is stored. If the picked text or variable is
                // no longer in its collection, checked by reference, the inspector is cleared.
                if (!(positionalItemsControl.DataContext is BubblePlotViewModel) || lastPickInfo == null || e.Action != NotifyCollectionChangedAction.Remove)
                {
                    return;
                }

                if (lastPickInfo.PickedObject is ChartTextViewModel)
                {
                    // text pick
                    if (((BubblePlotViewModel)positionalItemsControl.DataContext).ChartTextCollectionViewModel.All(i => i != lastPickInfo.PickedObject))
                    {
                        SpectorService.Clear(lastPickInfo);
                        lastPickInfo = null;
                    }
                }
                else if (lastPickInfo.PickedObject is CalculatedVariableTextViewModel)
                {
                    if (((BubblePlotViewModel)positionalItemsControl.DataContext).CalculatedVariableTextCollectionViewModel.All(i => i != lastPickInfo.PickedObject))
                    {
                        SpectorService.Clear(lastPickInfo);
                        lastPickInfo = null;
                    }
                }
            };
        }

        private static void ApplyInspection(Grid grid)
        {
            lastPickInfo = null;
            grid.PreviewMouseDown += (s, e) =>
                {
                    if (!GetIsEnabled(grid))
                        return;

                    // The clicked grid's dimension is also kept in the shared static field.
                    dimension = grid.DataContext as IDimension;
                    if (dimension == null)
                    {
                        return;
                    }

                    // The dimension's DisplayName becomes the object name. A null
                    // AssociatedAnalysis makes this return null and clears lastPickInfo.
                    lastPickInfo = InspectProperty(dimension, dimension.AssociatedAnalysis, dimension.DisplayName);
                };
        }

        /// <summary>
        /// Fill out and show SpectorPanel data. Called also if Clicked onto Chart not onto an active/role object.
        /// So, PickedObject will be always displayed.
        /// </summary>
        /// <param name="obj">finally PickInfo.PickedObject - will be shown in PropertyGrid</param>
        /// <param name="analysis">ChartAnalysis Info</param>
        /// <param name="objectName">optional Name or description, for example ScatterSeriesItem.DisplayEntityName</param>
        /// <param name="extraItems">optional other things you want to bring over to the Spector panels, such as other model classes</param>
        /// <returns>The pick info that was passed to the Spector service, or null if there is nothing to inspect.</returns>
        private static PickInfo InspectProperty(object obj, Analysis analysis, string objectName = null, Dictionary<string, object> extraItems = null)
        {
            // Nothing is sent for a null object or analysis. Callers store the null result, which
            // forgets the previous pick without clearing Spector.
            if (obj == null || analysis == null)
            {
                return null;
            }

            // The "Analysis" entry is what SetPickInfoAfterChartRefresh compares with the
            // container's analysis. Caller extras are applied afterwards, so they can overwrite
            // it.
            var pickInfo = new PickInfo(obj) {ChartName = analysis.Name, ObjectName = objectName, ImageSource = AnalysisImage, ExtraDataItems = {["Analysis"] = analysis}};

            if (extraItems != null)
            {
                foreach (var item in extraItems)
                {
                    pickInfo.ExtraDataItems[item.Key] = item.Value;
                }
            }

            // Sent regardless of whether Spector is active; callers that care check IsActivated
            // first.
            SpectorService.Pick(pickInfo);
            return pickInfo;
        }

        /// <summary>
        /// Return the bubble plot container.
        /// </summary>
        /// <param name="dependencyObject">Dependency Object.</param>
        /// <returns>Bubble Plot container or null if can't be found.</returns>
        internal static BubblePlotContainerViewModel GetBubblePlotContainerViewModel(DependencyObject dependencyObject)
        {
            // Uses the nearest BubblePlotContainerView ancestor in the visual tree; returns null
            // when there is none or its DataContext has another type.
            return dependencyObject.FindVisualAncestor<BubblePlotContainerView>()?.DataContext as BubblePlotContainerViewModel;
        }

        /// <summary>
        /// The image is loaded on first use and reused for all later picks.
        /// </summary>
        private static ImageSource AnalysisImage => _analysisImage ?? (_analysisImage = ImageUtility.GetAnalysisImage<ScatterChartAnalysis>());

        /// <summary>
        /// Resolved from OfmServices on each access rather than cached.
        /// </summary>
        private static ISpectorService SpectorService => OfmServices.SpectorService;

        private static IInteractionService InteractionService => OfmServices.InteractionService;
    }
}
