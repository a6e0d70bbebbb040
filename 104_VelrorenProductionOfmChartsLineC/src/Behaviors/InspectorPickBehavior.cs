/*
 * Attached behavior that, once IsEnabled is set true on a legend, a chart, an annotation items
 * control or a grid, hooks mouse-down handlers that turn a click into a PickInfo sent to the
 * inspector service. The changed callback hooks handlers only once per element, recorded in the
 * private IsAttached property. Each handler re-reads IsEnabled at click time, so turning it off
 * silences the handlers without removing them. Every handler resolves the clicked target to a view
 * model and passes it through InspectProperty. That method drops null targets or analyses and adds
 * the analysis, a cached line-analysis image and any extra items before calling Pick.
 */
namespace Velroren.Production.Ofm.Charts.LineChart.Behaviors
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Velroren.Production.Ofm.Api.PlugIn;
    using Velroren.Production.Ofm.Common.Utilities;
    using Velroren.Production.Ofm.Common.Inspection;
    using Velroren.Production.Ofm.Common;
    using Velroren.Production.Ofm.Common.Interfaces;
    using Velroren.Production.Ofm.DockLegend;
    using Velroren.Production.Ofm.Charts.LineChart.ViewModels;
    using Velroren.Production.Ofm.Charts.Common.Interfaces;
    using Velroren.Production.Ofm.Charts.CustomSeries.AnnotationSeries;
    using System.Linq;
    using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
    using Velroren.Production.Ofm.Charts.LineChart.Utilities;
    using Infragistics.Controls.Charts;
    using Velroren.Production.Ofm.Charts.Common.Controls;
    using Velroren.Production.Ofm.Charts.Common.Extensions;

    /// <summary>
    /// Companion for pick object and inspecting in the inpector control
    /// </summary>
    public class InspectorPickBehavior : DependencyObject
    {
        #region -- Fields --

        /// <summary>
        /// Is enable Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.RegisterAttached(
         "IsEnabled", typeof(bool), typeof(InspectorPickBehavior), new PropertyMetadata(false, IsEnabledChangedCallBack));

        /// <summary>
        /// Marks an element whose handlers are already hooked, so toggling IsEnabled false and then
        /// true again does not add a second set of handlers.
        /// </summary>
        private static readonly DependencyProperty IsAttachedProperty = DependencyProperty.RegisterAttached(
         "IsAttached", typeof(bool), typeof(InspectorPickBehavior), new PropertyMetadata(false));

        /// <summary>
        /// The dimension picked in a rect zone.
        /// </summary>
        private static IDimension dimension;

        /// <summary>
        /// Analysis image source for inspector.
        /// </summary>
        private static ImageSource _analysisImage;

        #endregion

        #region -- Methods --

        /// <summary>
        /// Gets the is enabled property.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>Is Enabled.</returns>
        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabledProperty);
        }

        /// <summary>
        /// Sets the is enabled property.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabledProperty, value);
        }

        /// <summary>
        /// Triggers when Is Enabled Changed and it calls specific control inspector function.
        /// </summary>
        /// <param name="d">The Dependency Object</param>
        /// <param name="et">The event Arguments</param>
        private static void IsEnabledChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs et)
        {
            // Handlers are added once, the first time IsEnabled becomes true, and do nothing while
            // it is false.
            if (!(bool)et.NewValue || (bool)d.GetValue(IsAttachedProperty))
            {
                return;
            }

            // The mark is set before the type checks, so an element of none of the four types is
            // also marked and later toggles do nothing for it.
            d.SetValue(IsAttachedProperty, true);

            DockLegend dockLegend = d as DockLegend;
            if (dockLegend != null)
            {
                ApplyInspection(dockLegend);
            }

            // Each cast is tested on its own rather than as an else-if chain, so an element that
            // is of more than one of these types gets every matching handler.
            Infragistics.Controls.Charts.XamDataChart xmDataChart = d as Infragistics.Controls.Charts.XamDataChart;
            if (xmDataChart != null)
            {
                ApplyInspection(xmDataChart);
            }

            PositionableItemsControl positionalItemsControl = d as PositionableItemsControl;
            if (positionalItemsControl != null)
            {
                ApplyInspection(positionalItemsControl);
            }

            Grid grid = d as Grid;
            if (grid != null)
            {
                ApplyInspection(grid);
            }
        }

        /// <summary>
        /// Apply inspection for chart area.
        /// </summary>
        /// <param name="xmDataChart">The Chart Object.</param>
        private static void ApplyInspection(Infragistics.Controls.Charts.XamDataChart xmDataChart)
        {
            // Picks on a series click, but only while the inspector service is activated and the
            // interaction service is not.
            xmDataChart.SeriesMouseLeftButtonDown += (s, e) =>
            {
                if (!GetIsEnabled(xmDataChart) || !SpectorService.IsActivated || OfmServices.InteractionService.IsActivated)
                {
                    return;
                }

                ICurveViewModel curveViewModel = null;
                IYAxisViewModel yAxis = null;
                // The position is taken relative to the clicked series so a container series can
                // find which of its child curves lies under the mouse.
                var point = e.GetPosition(e.Series);
                CurveContainerSeries curveContainerSeries = e.Series as CurveContainerSeries;
                if (curveContainerSeries != null)
                {
                    var series = curveContainerSeries.GetSeriesUnderMouse(point);
                    yAxis = curveContainerSeries.YAxis.Tag as IYAxisViewModel;
                    // When the container's Y axis carries an IYAxisViewModel tag and the container
                    // is not an aggregate, the curve under the mouse supplies the view model.
                    // Otherwise the container's own view model is tried first, falling back to the
                    // curve under the mouse when its ContainerVariable is not valid.
                    switch (yAxis != null && !curveContainerSeries.IsAggregateSeries)
                    {
                        case true:
                            curveViewModel = LineChartHelper.GetViewModel(series);
                            break;
                        case false:
                            curveViewModel = curveContainerSeries.GetViewModel();
                            if (curveViewModel != null && !curveViewModel.ContainerVariable.IsValid())
                            {
                                curveViewModel = LineChartHelper.GetViewModel(series);
                            }
                            break;
                    }
                }
                else
                {
                    // A series that is not a container is resolved directly, and yAxis stays null,
                    // so the "IYAxisViewModel" extra item is null for it.
                    curveViewModel = LineChartHelper.GetViewModel(e.Series);
                }

                var lineGraphViewModel = (xmDataChart.DataContext as LineGraphViewModel);

                if (e.Series != null && curveViewModel != null && lineGraphViewModel != null)
                {
                    var dictionary = new Dictionary<string, object>
                    {
                        { "LineGraphViewModel", lineGraphViewModel },
                        { "IYAxisViewModel", yAxis },
                    };

                    InspectProperty(curveViewModel, lineGraphViewModel.AssociatedAnalysis, curveViewModel.Name, dictionary);
                }

                // for annotation, need to send whole view model to inspector
                if (e.Series is OfmAnnotationSeries && lineGraphViewModel != null)
                {
                    // This check does not exclude the curve pick above, so when both apply Pick is
                    // called twice and the annotations pick comes last.
                    InspectProperty(lineGraphViewModel.AnnotationsViewModel, lineGraphViewModel.AssociatedAnalysis, "Annotations");
                }

                // Marks the click handled even when nothing was picked, though not when the guard
                // at the top returned early.
                e.Handled = true;
            };
            // Resolves clicks in a fixed order: highlighted curve, X axis label panels, Y axis
            // label panels, then a fallback to the chart. Each stage returns as soon as it picks
            // something.
            xmDataChart.MouseDown += (x, ev) =>
            {
                if (!GetIsEnabled(xmDataChart) || !SpectorService.IsActivated || OfmServices.InteractionService.IsActivated)
                {
                    return;
                }

                LineGraphViewModel lineGraphViewModel = xmDataChart.DataContext as LineGraphViewModel;
                if (lineGraphViewModel == null)
                {
                    return;
                }

                // Uses the curve's highlighted state rather than the mouse position to decide
                // which curve was clicked.
                CurveSeries curveSeries = GetHighlightedSeries(xmDataChart);
                if (curveSeries != null)
                {
                    var curveContainerSeries = curveSeries.ParentSeries;
                    var yAxis = curveSeries.YAxis.Tag as IYAxisViewModel;
                    ICurveViewModel curveViewModel = null;
                    // Same choice as in the series handler, except that the per-curve path reads
                    // the highlighted curve's own view model.
                    switch (yAxis != null && !curveContainerSeries.IsAggregateSeries)
                    {
                        case true:
                            curveViewModel = curveSeries.GetViewModel();
                            break;
                        case false:
                            // A missing container or container view model is tolerated here.
                            curveViewModel = curveContainerSeries?.GetViewModel();
                            if (curveViewModel != null && !curveViewModel.ContainerVariable.IsValid())
                            {
                                curveViewModel = curveSeries.GetViewModel();
                            }
                            break;
                    }

                    // If no view model resolves, control falls through to the axis checks instead
                    // of returning.
                    if (curveViewModel != null)
                    {
                        var yAxisViewModel = yAxis;
                        var dictionary = new Dictionary<string, object>
                        {
                            { "LineGraphViewModel", lineGraphViewModel },
                            { "IYAxisViewModel", yAxisViewModel },
                        };
                        InspectProperty(curveViewModel, lineGraphViewModel.AssociatedAnalysis, curveViewModel.Name, dictionary);
                        return;
                    }
                }

                foreach (HorizontalAxisLabelPanel panel in xmDataChart.FindVisualChildren<HorizontalAxisLabelPanel>().ToList())
                {
                    var point = ev.GetPosition(panel);
                    // Hit test with a 5-unit margin on every side: for a panel 100 wide, X from -5
                    // up to just under 105 counts as inside.
                    if (point.X + 5 >= 0 && point.X < panel.ActualWidth + 5 && point.Y + 5 >= 0 && point.Y < panel.ActualHeight + 5)
                    {
                        // The graph view model is passed a second time under the
                        // "AnalysisDataOptions" key for the X axis pick.
                        Dictionary<string, object> dictionary = new Dictionary<string, object>
                        {
                            { "AnalysisDataOptions", lineGraphViewModel }
                        };
                        InspectProperty(lineGraphViewModel.XAxis, lineGraphViewModel.AssociatedAnalysis, "X Axis", dictionary);
                        return;
                    }
                }

                var verticalAxisLabelPanels = xmDataChart.FindVisualChildren<VerticalAxisLabelPanel>().ToList();
                var i = 0;
                foreach (VerticalAxisLabelPanel panel in verticalAxisLabelPanels)
                {
                    i++;
                    var point = ev.GetPosition(panel);
                    if (point.X + 5 >= 0 && point.X < panel.ActualWidth + 5 && point.Y + 5 >= 0 && point.Y < panel.ActualHeight + 5)
                    {
                        // The hit panel's position in visual-tree order selects the NumericYAxis
                        // at the same position among the chart's axes, so both lists must be in
                        // the same order. The name uses the 1-based counter: the second panel
                        // gives index 1 and "Y Axis 2".
                        int axesIndex = verticalAxisLabelPanels.IndexOf(panel);
                        NumericYAxis axes = xmDataChart.Axes.OfType<NumericYAxis>().ElementAt(axesIndex);
                        if (axes != null)
                        {
                            // The axis Tag is what gets inspected; if the Tag is null,
                            // InspectProperty drops the pick.
                            InspectProperty(axes.Tag, lineGraphViewModel.AssociatedAnalysis, "Y Axis " + i);
                        }

                        return;
                    }
                }

                // Fallback when nothing more specific was hit: the chart's Tag if it is set,
                // otherwise the graph view model, with no object name.
                InspectProperty(xmDataChart.Tag ?? lineGraphViewModel, lineGraphViewModel.AssociatedAnalysis);
            };
        }

        /// <summary>
        /// Gets the highlighted series.
        /// </summary>
        /// <param name="xmDataChart">The Chart Object.</param>
        /// <returns>highlighted Series.</returns>
        private static CurveSeries GetHighlightedSeries(XamDataChart xmDataChart)
        {
            // Scans container series in chart order, then their curves, and returns the first
            // highlighted curve. It returns null when there are no containers or no curve is
            // highlighted.
            foreach (CurveContainerSeries contSeries in xmDataChart.Series.OfType<CurveContainerSeries>())
            {
                foreach (CurveSeries series in contSeries.CurveSeries)
                {
                    if (series.IsHighlighted)
                    {
                        return series;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Apply inspection for legend area.
        /// </summary>
        /// <param name="dockLegend">The Container object of the legend.</param>
        private static void ApplyInspection(DockLegend dockLegend)
        {
            dockLegend.PreviewMouseDown += (s, e) =>
            {
                // Unlike the chart and annotation handlers, this guard does not require the
                // inspector service to be activated, only the interaction service to be inactive.
                if (!GetIsEnabled(dockLegend) || OfmServices.InteractionService.IsActivated)
                {
                    return;
                }

                // Picks only when the element directly under the mouse is a ScrollViewer, so
                // clicks on any other child element of the legend pass through untouched.
                if (!(Mouse.DirectlyOver is ScrollViewer))
                {
                    return;
                }

                var lineGraphViewModel = dockLegend.DataContext as LineGraphViewModel;
                var legendViewModel = lineGraphViewModel?.LegendViewModel;
                // Both a non-graph DataContext and a graph without a legend view model end here
                // without a pick.
                if (legendViewModel == null)
                {
                    return;
                }

                InspectProperty(legendViewModel, lineGraphViewModel.AssociatedAnalysis, "Legend");
            };
        }

        /// <summary>
        /// Apply inspection for Annotation area.
        /// </summary>
        /// <param name="positionalItemsControl">The Container object of the Annotation.</param>
        private static void ApplyInspection(PositionableItemsControl positionalItemsControl)
        {
            positionalItemsControl.PreviewMouseDown += (s, e) =>
            {
                if (!GetIsEnabled(positionalItemsControl) || !SpectorService.IsActivated || OfmServices.InteractionService.IsActivated)
                {
                    return;
                }

                // The DataContext must be an IDimension; it supplies the analysis and its
                // DisplayName becomes the object name.
                var dataManager = positionalItemsControl.DataContext as IDimension;
                if (dataManager == null)
                {
                    return;
                }

                InspectProperty(dataManager, dataManager.AssociatedAnalysis, dataManager.DisplayName);
            };
        }

        /// <summary>
        /// Apply inspection for grid rect area.
        /// </summary>
        /// <param name="grid">The Container object of the Rect zone.</param>
        private static void ApplyInspection(Grid grid)
        {
            grid.PreviewMouseDown += (s, e) =>
            {
                // This guard checks only IsEnabled, not the state of either service.
                if (!GetIsEnabled(grid))
                {
                    return;
                }

                // Writes the shared static field on every grid click, setting it to null when the
                // DataContext is not an IDimension.
                dimension = grid.DataContext as IDimension;
                if (dimension == null)
                {
                    return;
                }

                InspectProperty(dimension, dimension.AssociatedAnalysis, dimension.DisplayName);
            };
        }

        /// <summary>
        /// Inspects the property with the inspector service for the selected object.
        /// </summary>
        /// <param name="obj">The Obj</param>
        /// <param name="analysis">The Analysis that is being inspected.</param>
        /// <param name="objectName">Name of the Selected Item to inspect.</param>
        /// <param name="extraItems">Extra Items apart from Analysis and IYaxis View model.</param>
        private static void InspectProperty(object obj, Analysis analysis, string objectName = null, Dictionary<string, object> extraItems = null)
        {
            // Both the target and its analysis are required; a missing one silently cancels the
            // pick.
            if (obj == null || analysis == null)
            {
                return;
            }

            PickInfo info = new PickInfo(obj) { ChartName = analysis.Name, ObjectName = objectName };
            info.ImageSource = AnalysisImage;
            // "Analysis" is written before the extra items, so an extra item keyed "Analysis"
            // would replace it.
            info.ExtraDataItems["Analysis"] = analysis;
            if (extraItems != null)
            {
                foreach (KeyValuePair<string, object> item in extraItems)
                {
                    // The indexer overwrites rather than adds, so repeated keys keep the last
                    // value instead of throwing.
                    info.ExtraDataItems[item.Key] = item.Value;
                }
            }

            SpectorService.Pick(info);
        }

        #endregion

        #region -- Properties --

        /// <summary>
        /// Gets the Analysis Image Source.
        /// </summary>
        private static ImageSource AnalysisImage
        {
            get
            {
                // Loaded on first use and then cached in the static field, so every chart and
                // element shares one image.
                return _analysisImage ?? (_analysisImage = ImageUtility.GetAnalysisImage<LineAnalysis>());
            }
        }

        /// <summary>
        /// Gets the Spector Service Object
        /// </summary>
        private static ISpectorService SpectorService
        {
            // Read from OfmServices on each access rather than cached, so the handlers always see
            // the current service.
            get { return OfmServices.SpectorService; }
        }

        /// <summary>
        /// Gets the Interaction Service Object
        /// </summary>
        private static IInteractionService InteractionService
        {
            get { return OfmServices.InteractionService; }
        }

        #endregion
    }
}
