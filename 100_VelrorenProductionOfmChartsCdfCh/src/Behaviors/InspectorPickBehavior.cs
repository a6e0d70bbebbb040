/*
 * Routes mouse presses on a CDF chart, its dock legend, its positioned text items and a dimension
 * grid to the inspector service, so the clicked object is shown for inspection. The first time the
 * attached IsEnabled property becomes true on an element, mouse handlers are wired onto it. Each
 * handler rechecks IsEnabled, so turning it off later silences the handlers rather than removing
 * them. Each handler resolves the clicked object and calls InspectProperty, which builds a
 * PickInfo tagged with the analysis and hands it to the inspector. The result is kept in one
 * static field shared by all attached elements; the text-item handler reads it to clear the
 * inspector when the picked text is removed.
 */
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Controls;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CdfChart.Utilities;
using Velroren.Production.Ofm.Charts.CdfChart.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineSeries;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.DockLegend;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.CdfChart.Behaviors
{
    /// <summary>
    /// Derives from DependencyObject only to host the attached properties; all state and handlers
    /// are static.
    /// </summary>
    public class InspectorPickBehavior : DependencyObject
    {
        #region Attached Dependency Properties

        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(InspectorPickBehavior),
                                                new PropertyMetadata(false, IsEnabledChangedCallBack));

        /// <summary>
        /// Private marker set once an element's handlers are wired, so turning IsEnabled off and on
        /// again does not attach a second set of handlers that would pick twice per press.
        /// </summary>
        private static readonly DependencyProperty IsAttachedProperty =
            DependencyProperty.RegisterAttached("IsAttached", typeof(bool), typeof(InspectorPickBehavior),
                                                new PropertyMetadata(false));

        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool) obj.GetValue(IsEnabledProperty);
        }

        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabledProperty, value);
        }

        /// <summary>
        /// Handlers are added once, the first time IsEnabled becomes true, and do nothing while it
        /// is false.
        /// </summary>
        private static void IsEnabledChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs et)
        {
            // Changes to false and changes on an already-wired element are ignored; an element
            // matching none of the four types below is still marked but gets no handlers.
            if (!(bool)et.NewValue || (bool)d.GetValue(IsAttachedProperty))
            {
                return;
            }

            d.SetValue(IsAttachedProperty, true);

            XamDataChart chart = d as XamDataChart;
            if (chart != null)
            {
                ApplyInspection(chart);
            }

            DockLegend.DockLegend dockLegend = d as DockLegend.DockLegend;
            if (dockLegend != null)
            {
                ApplyInspection(dockLegend);
            }

            PositionableItemsControl positionableItemsControl = d as PositionableItemsControl;
            if (positionableItemsControl != null)
            {
                ApplyInspection(positionableItemsControl);
            }

            Grid grid = d as Grid;
            if (grid != null)
            {
                ApplyInspection(grid);
            }

        }

        #endregion

        /// <summary>
        /// Last dimension resolved by the grid handler; it is static, so every attached grid writes
        /// the same field.
        /// </summary>
        private static IDimension dimension;
        /// <summary>
        /// Most recent pick from any attached element, or null after a pick that had no object or
        /// analysis.
        /// </summary>
        private static PickInfo lastPickInfo;

        /// <summary>
        /// Builds a PickInfo for another object, copying the template's names, image and every
        /// extra data item so it reads as belonging to the same chart; unlike InspectProperty it
        /// does not send the pick to the inspector.
        /// </summary>
        internal static PickInfo CreatePickInfoWithTemplateProperties(object pickedObject, PickInfo templatePickInfo)
        {
            var newPickInfo = new PickInfo(pickedObject)
            {
                ObjectName = templatePickInfo.ObjectName,
                ChartName = templatePickInfo.ChartName,
                ImageSource = templatePickInfo.ImageSource,
            };

            foreach (var item in templatePickInfo.ExtraDataItems)
            {
                newPickInfo.ExtraDataItems[item.Key] = item.Value;
            }

            return newPickInfo;
        }

        /// <summary>
        /// Wires two handlers on the chart: one for presses on a series, and one for any mouse
        /// press that checks highlighted curves, then axis label panels, then the chart itself.
        /// Both do nothing while the inspector is off or an interaction is active.
        /// </summary>
        private static void ApplyInspection(XamDataChart xmDataChart)
        {
            xmDataChart.SeriesMouseLeftButtonDown += (x, y) =>
            {
                if (!GetIsEnabled(xmDataChart) || !SpectorService.IsActivated || InteractionService.IsActivated)
                {
                    return;
                }

                CurveViewModel curveViewModel;
                YAxisViewModel yAxisViewModel = null;

                // The position relative to the series is used to find the curve sub-series under
                // the mouse.
                var positionRelativeToSeries = y.GetPosition(y.Series);
                var series = y.Series as OfmLineSeries;
                if (series != null)
                {
                    var underMouseSeries = series.GetSeriesUnderMouse(positionRelativeToSeries);

                    // On a YAxisViewModel axis with a non-aggregate series, the curve under the
                    // mouse is inspected; otherwise the whole series' curve is preferred, falling
                    // back to the curve under the mouse when its container variable is not valid.
                    yAxisViewModel = series.YAxis.Tag as YAxisViewModel;
                    if (yAxisViewModel != null && !series.IsAggregateSeries)
                    {
                        curveViewModel = CdfChartHelper.GetViewModel(underMouseSeries);
                    }
                    else
                    {
                        curveViewModel = series.GetViewModel();
                        if (curveViewModel != null && !curveViewModel.ContainerVariable.IsValid())
                        {
                            curveViewModel = CdfChartHelper.GetViewModel(underMouseSeries);
                        }
                    }
                }
                else
                {
                    // Other series types map straight to their view model, and yAxisViewModel
                    // stays null in the extra data.
                    curveViewModel = CdfChartHelper.GetViewModel(y.Series);
                }

                CdfChartViewModel viewModel = xmDataChart.DataContext as CdfChartViewModel;
                if (y.Series != null && curveViewModel != null && viewModel != null)
                {
                    var extraDataItems = new Dictionary<string, object>
                                             {
                                                 { "CdfChartViewModel", viewModel },
                                                 { "YAxisViewModel", yAxisViewModel }
                                             };

                    // The object name joins the parent's SeriesType and the curve name with an
                    // underscore, so a SeriesType of A and a curve named B give A_B.
                    lastPickInfo = InspectProperty(curveViewModel, viewModel.AssociatedAnalysis, curveViewModel.Parent.SeriesType + "_" + curveViewModel.Name, extraDataItems);
                }
            };

            xmDataChart.MouseDown += (x, ev) =>
            {
                if (!GetIsEnabled(xmDataChart) || !SpectorService.IsActivated || InteractionService.IsActivated)
                {
                    return;
                }

                CdfChartViewModel viewModel = xmDataChart.DataContext as CdfChartViewModel;
                if (viewModel == null)
                {
                    return;
                }

                // A highlighted curve takes precedence over axis panels and the chart background,
                // using the same curve choice as the series handler, starting from the highlighted
                // sub-series and its parent.
                var highlightedSeries = GetHighlightedSeries(xmDataChart);
                if (highlightedSeries != null)
                {
                    var parentSeries = highlightedSeries.ParentSeries;
                    var yAxisViewModel = highlightedSeries.YAxis.Tag as YAxisViewModel;

                    CurveViewModel curveViewModel;
                    if (yAxisViewModel != null && !parentSeries.IsAggregateSeries)
                    {
                        curveViewModel = highlightedSeries.GetViewModel();
                    }
                    else
                    {
                        curveViewModel = parentSeries?.GetViewModel();
                        if (curveViewModel != null && !curveViewModel.ContainerVariable.IsValid())
                        {
                            curveViewModel = highlightedSeries.GetViewModel();
                        }
                    }
                    if (curveViewModel != null)
                    {
                        var extraDataItems = new Dictionary<string, object>
                                             {
                                                 { "CdfChartViewModel", viewModel },
                                                 { "YAxisViewModel", yAxisViewModel }
                                             };
                        lastPickInfo = InspectProperty(curveViewModel, viewModel.AssociatedAnalysis, curveViewModel.Parent.SeriesType + "_" + curveViewModel.Name, extraDataItems);
                        // Returning here keeps the axis and chart fallbacks from overwriting the
                        // curve pick.
                        return;
                    }
                }

                // Axis panels accept presses up to 5 pixels outside each edge: for a panel 100
                // wide, X from -5 up to just under 105 counts as a hit.
                const double FuzzyValue = 5;
                foreach (var axisLabelPanel in xmDataChart.FindVisualChildren<HorizontalAxisLabelPanel>().ToList())
                {
                    var position = ev.GetPosition(axisLabelPanel);
                    if (position.X + FuzzyValue >= 0
                      && position.X < axisLabelPanel.ActualWidth + FuzzyValue
                      && position.Y + FuzzyValue >= 0
                      && position.Y < axisLabelPanel.ActualHeight + FuzzyValue)
                    {
                        // The X axis pick carries the chart view model under the key
                        // AnalysisDataOptions instead of CdfChartViewModel.
                        lastPickInfo = InspectProperty(viewModel.XAxis, viewModel.AssociatedAnalysis, "X Axis", new Dictionary<string, object>() { { "AnalysisDataOptions", viewModel } });
                        return;
                    }
                }

                var axisLabelPanels = xmDataChart.FindVisualChildren<VerticalAxisLabelPanel>().ToList();
                var count = 0;
                foreach (var axisLabelPanel in axisLabelPanels)
                {
                    // count is raised before the hit test, so the first vertical panel is named Y
                    // Axis 1, the second Y Axis 2.
                    ++count;
                    var position = ev.GetPosition(axisLabelPanel);
                    if (position.X + FuzzyValue >= 0
                        && position.X < axisLabelPanel.ActualWidth + FuzzyValue
                        && position.Y + FuzzyValue >= 0 && position.Y < axisLabelPanel.ActualHeight + FuzzyValue)
                    {
                        // The panel's position among the vertical label panels is used as the
                        // index of its NumericYAxis among the chart's axes, so both lists must be
                        // in the same order.
                        var index = axisLabelPanels.IndexOf(axisLabelPanel);
                        var yAxis = xmDataChart.Axes.OfType<NumericYAxis>().ElementAt(index);
                        if (yAxis != null)
                        {
                            lastPickInfo = InspectProperty(yAxis.Tag, viewModel.AssociatedAnalysis, "Y Axis " + count);
                        }

                        // Returns even when no axis is found, so a press on a vertical panel never
                        // falls through to the chart pick.
                        return;
                    }
                }

                // When no curve or axis was hit, the chart's Tag is inspected if set, else the
                // chart view model, with no object name.
                lastPickInfo = InspectProperty(xmDataChart.Tag ?? viewModel, viewModel.AssociatedAnalysis);
            };
        }

        /// <summary>
        /// Scans OfmLineSeries in chart order and their curve series in order, returning the first
        /// highlighted one; null sends the press on to the axis checks.
        /// </summary>
        private static OfmSeries GetHighlightedSeries(XamDataChart xmDataChart)
        {
            foreach (var series in xmDataChart.Series.OfType<OfmLineSeries>())
            {
                foreach (var curveSerie in series.CurveSeries)
                {
                    if (curveSerie.IsHighlighted)
                    {
                        return curveSerie;
                    }
                }

            }

            return null;
        }

        /// <summary>
        /// A press picks the text item under the mouse, and removing items clears the inspector if
        /// the picked text is gone. Unlike the chart handlers, the press handler does not check
        /// whether the inspector is on or an interaction is active.
        /// </summary>
        private static void ApplyInspection(PositionableItemsControl positionalItemsControl)
        {
            // Resets the shared last pick when wiring, which also drops a pick made on another
            // attached element.
            lastPickInfo = null;
            positionalItemsControl.PreviewMouseDown +=
                (s, e) =>
                {
                    CdfChartViewModel viewModel = positionalItemsControl.DataContext as CdfChartViewModel;

                    if (viewModel != null && GetIsEnabled(positionalItemsControl))
                    {
                        var source = e.OriginalSource as DependencyObject;
                        // Finds the item container holding the clicked element; a press outside
                        // any container picks the control itself (the sender) instead of a data
                        // item.
                        var container = source != null ? positionalItemsControl.ContainerFromElement(source) : null;
                        var pickedItem = container != null ? positionalItemsControl.ItemContainerGenerator.ItemFromContainer(container) : s;
                        lastPickInfo = InspectProperty(pickedItem, viewModel.AssociatedAnalysis, "Chart Text");
                    }
                };

            positionalItemsControl.ItemContainerGenerator.ItemsChanged +=
                (s, e) =>
                {
                    CdfChartViewModel viewModel = positionalItemsControl.DataContext as CdfChartViewModel;
                    // Only Remove notifications matter, and only when a pick is on record.
                    if (viewModel == null || lastPickInfo == null || e.Action
                        != NotifyCollectionChangedAction.Remove)
                    {
                        return;
                    }

                    // Only chart text and calculated-variable text picks are checked; picks of any
                    // other kind survive removals.
                    if (lastPickInfo.PickedObject is ChartTextViewModel)
                    {
                        var chartText = lastPickInfo.PickedObject as ChartTextViewModel;
                        // Cleared when no entry in the collection matches the picked item, so the
                        // inspector stops showing a deleted text.
                        if (viewModel.ChartTextCollectionViewModel.All(i => i != chartText))
                        {
                            SpectorService.Clear(lastPickInfo);
                            lastPickInfo = null;
                        }
                    }
                    else if (lastPickInfo.PickedObject is CalculatedVariableTextViewModel)
                    {
                        var calculatedVariableText = lastPickInfo.PickedObject as CalculatedVariableTextViewModel;
                        if (viewModel.CalculatedVariableTextCollectionViewModel.All(i => i != calculatedVariableText))
                        {
                            SpectorService.Clear(lastPickInfo);
                            lastPickInfo = null;
                        }
                    }
                };
        }

        /// <summary>
        /// Picks the legend view model only for presses whose direct target is a ScrollViewer, so
        /// presses on other legend content do not pick the legend. It checks for an active
        /// interaction but not whether the inspector is on.
        /// </summary>
        private static void ApplyInspection(DockLegend.DockLegend dockLegend)
        {
            lastPickInfo = null;
            dockLegend.PreviewMouseDown +=
                (s, e) =>
                {
                    if (!GetIsEnabled(dockLegend) || InteractionService.IsActivated)
                    {
                        return;
                    }

                    if (!(Mouse.DirectlyOver is ScrollViewer))
                    {
                        return;
                    }

                    CdfChartViewModel viewModel = dockLegend.DataContext as CdfChartViewModel;
                    LegendViewModel legendViewModel = viewModel?.LegendViewModel;
                    if (legendViewModel == null)
                    {
                        return;
                    }

                    lastPickInfo = InspectProperty(legendViewModel, viewModel.AssociatedAnalysis, "Legend");
                };
        }

        private static void ApplyInspection(Grid grid)
        {
            lastPickInfo = null;
            grid.PreviewMouseDown +=
                (s, e) =>
                {
                    if (!GetIsEnabled(grid))
                    {
                        return;
                    }

                    // Overwrites the shared dimension field on every press; a DataContext that is
                    // not an IDimension leaves it null and picks nothing.
                    dimension = grid.DataContext as IDimension;

                    if (dimension == null)
                    {
                        return;
                    }

                    // The pick is named by the dimension's display name and tagged with the
                    // dimension's own analysis.
                    lastPickInfo = InspectProperty(dimension, dimension.AssociatedAnalysis, dimension.DisplayName);
                };
        }

        /// <summary>
        /// Returns null without picking when there is no object or analysis, and callers store that
        /// null as the last pick. The Analysis entry is added first, so an extra item keyed
        /// Analysis replaces it.
        /// </summary>
        private static PickInfo InspectProperty(object obj,
                                                Analysis analysis,
                                                string objectName = null,
                                                Dictionary<string, object> extraItems = null)
        {
            if (obj == null || analysis == null)
            {
                return null;
            }

            PickInfo pickInfo = new PickInfo(obj)
                                    {
                                        ChartName = analysis.Name,
                                        ObjectName = objectName,
                                        ImageSource = AnalysisImage,
                                        ExtraDataItems = { { "Analysis", analysis } }
                                    };

            if (extraItems != null)
            {
                foreach (var item in extraItems)
                {
                    pickInfo.ExtraDataItems[item.Key] = item.Value;
                }
            }

            // Sends the pick to the inspector service before returning it for the caller to keep.
            SpectorService.Pick(pickInfo);
            return pickInfo;
        }

        private static ImageSource _analysisImage;

        /// <summary>
        /// Loaded on first use and cached for every later pick.
        /// </summary>
        private static ImageSource AnalysisImage => _analysisImage ?? (_analysisImage = ImageUtility.GetAnalysisImage<CdfAnalysis>());

        /// <summary>
        /// Both services are read from OfmServices on each access.
        /// </summary>
        private static ISpectorService SpectorService => OfmServices.SpectorService;

        private static IInteractionService InteractionService => OfmServices.InteractionService;
    }
}
