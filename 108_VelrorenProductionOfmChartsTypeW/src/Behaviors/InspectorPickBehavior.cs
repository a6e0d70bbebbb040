/*
 * Lets clicks on type-well chart elements pick an object for the inspector service while the
 * interaction service is not active. Setting the IsEnabled attached property to true hooks mouse
 * handlers onto a data chart, dock legend, positionable items control or grid. Each handler checks
 * IsEnabled and the services' state again on every click, so turning the property off later
 * silences the handlers without removing them. A handler finds the clicked target from the
 * element's DataContext, a series view model, an axis tag or a list item. It then passes the
 * target to InspectProperty, which builds a PickInfo and hands it to SpectorService.Pick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Controls;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.TypeWell.ViewModel;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.DockLegend;

namespace Velroren.Production.Ofm.Charts.TypeWell.Behaviors
{
    /// <summary>
    /// Holds only static members; the behavior is applied by setting the IsEnabled attached
    /// property on an element, not by creating an instance.
    /// </summary>
    public class InspectorPickBehavior : DependencyObject
    {
        /// <summary>
        /// Defaults to false; its change callback is the only place handlers get hooked onto an
        /// element.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.RegisterAttached(
            "IsEnabled",
            typeof(bool),
            typeof(InspectorPickBehavior),
            new PropertyMetadata(false, IsEnabledChangedCallBack));

        /// <summary>
        /// A per-element marker that records that the handlers were added, so toggling IsEnabled
        /// from false to true again adds no second set.
        /// </summary>
        private static readonly DependencyProperty IsAttachedProperty = DependencyProperty.RegisterAttached(
            "IsAttached",
            typeof(bool),
            typeof(InspectorPickBehavior),
            new PropertyMetadata(false));

        /// <summary>
        /// Shared by every grid using this behavior and overwritten on each grid click, so it holds
        /// the dimension of the most recently clicked grid.
        /// </summary>
        private static IDimension dimension;
        private static ImageSource _analysisImage;
        /// <summary>
        /// Loaded on the first pick, then reused for every later PickInfo.
        /// </summary>
        private static ImageSource AnalysisImage => _analysisImage ?? (_analysisImage = ImageUtility.GetAnalysisImage<TypeWellAnalysis>());

        /// <summary>
        /// Fetched from OfmServices on each access, so handlers always see the current service
        /// instance.
        /// </summary>
        private static ISpectorService SpectorService => OfmServices.SpectorService;
        private static IInteractionService InteractionService => OfmServices.InteractionService;

        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabledProperty);
        }

        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabledProperty, value);
        }

        /// <summary>
        /// The handlers are attached once, the first time the value becomes true, and do nothing
        /// while it is false.
        /// </summary>
        private static void IsEnabledChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs et)
        {
            // Setting the property to false, or to true on an element already hooked, ends here;
            // handlers are never detached.
            if (!(bool)et.NewValue || (bool)d.GetValue(IsAttachedProperty))
            {
                return;
            }

            // The marker is set before any hooking, and it is set even when the element matches
            // none of the types below.
            d.SetValue(IsAttachedProperty, true);

            // The type tests are separate ifs, so an element that matches several types gets each
            // matching set of handlers.
            if (d is DockLegend.DockLegend dockLegend)
            {
                // The cast makes the compiler choose the FrameworkElement overload, which holds
                // the legend handler.
                ApplyInspection((FrameworkElement)dockLegend);
            }

            if (d is XamDataChart dataChart)
            {
                ApplyInspection(dataChart);
            }

            if (d is PositionableItemsControl pitemsControl)
            {
                // The cast chooses the ItemsControl overload rather than a more specific one.
                ApplyInspection((ItemsControl)pitemsControl);
            }

            if (d is Grid grid)
            {
                ApplyInspection(grid);
            }
        }

        /// <summary>
        /// The copy gets its own ExtraDataItems entries, written one key at a time, so later
        /// changes to either PickInfo's dictionary do not reach the other. A key already present on
        /// the new PickInfo is overwritten by the template's value.
        /// </summary>
        internal static PickInfo CreatePickInfoWithTemplateProperties(object pickedObject, PickInfo templatePickInfo)
        {
            var pickInfo = new PickInfo(pickedObject)
            {
                ObjectName = templatePickInfo.ObjectName,
                ChartName = templatePickInfo.ChartName,
                ImageSource = templatePickInfo.ImageSource
            };

            foreach (var extraDataItem in templatePickInfo.ExtraDataItems)
            {
                pickInfo.ExtraDataItems[extraDataItem.Key] = extraDataItem.Value;
            }

            return pickInfo;
        }

        /// <summary>
        /// Hooks two handlers: one for clicks on a series and one for any mouse-down on the chart,
        /// which tries series, then axis label panels, then the chart as a whole.
        /// </summary>
        private static void ApplyInspection(XamDataChart xmDataChart)
        {
            xmDataChart.SeriesMouseLeftButtonDown += (x, y) =>
            {
                // The pick is skipped when the behavior is off, the inspector is off, or
                // interaction mode is on; in interaction mode clicks are used for selection
                // instead.
                if (!GetIsEnabled(xmDataChart) || !SpectorService.IsActivated || InteractionService.IsActivated)
                {
                    return;
                }

                TypeCurveViewModel viewModel;
                YAxisViewModel yAxisViewModel = null;

                // For a scatter line series, the Y axis Tag is kept when it is a YAxisViewModel so
                // it can travel with the pick; for any other Tag it stays null.
                if (y.Series is ScatterLineSeries scatterLineSeries)
                {
                    yAxisViewModel = scatterLineSeries.YAxis.Tag as YAxisViewModel;
                    if (yAxisViewModel != null)
                    {
                        viewModel = scatterLineSeries.GetViewModel();
                    }
                    else
                    {
                        viewModel = scatterLineSeries.GetViewModel();
                        if (viewModel != null && !viewModel.AnalysisVariable.IsValid())
                        {
                            viewModel = scatterLineSeries.GetViewModel();
                        }
                    }
                }
                else
                {
                    viewModel = y.Series.GetViewModel();
                }

                // The event is marked handled even when there is nothing to inspect.
                if (y.Series == null || viewModel == null)
                {
                    y.Handled = true;
                    return;
                }

                var typePelriTecModel = xmDataChart.DataContext as TypePelriTecModel;

                if (y.Series != null && typePelriTecModel != null)
                {
                    // The model and the axis view model, which may be null, are passed on as extra
                    // data items under these keys.
                    var extraItems = new Dictionary<string, object>{ { "TypePelriTecModel", typePelriTecModel }, { "YAxisViewModel", yAxisViewModel } };
                    InspectProperty(viewModel, typePelriTecModel.AssociatedAnalysis, viewModel.Title, extraItems);
                }

                y.Handled = true;
            };

            xmDataChart.MouseDown += (x, ev) =>
            {
                if (!GetIsEnabled(xmDataChart) || !SpectorService.IsActivated || InteractionService.IsActivated)
                {
                    return;
                }

                var typePelriTecModel = xmDataChart.DataContext as TypePelriTecModel;
                if (typePelriTecModel == null)
                {
                    return;
                }

                // A series view model found through the sender is inspected first, and the method
                // ends there.
                if (x is ScatterLineSeries scatterLineSeries)
                {
                    var yAxisViewModel = scatterLineSeries.YAxis.Tag as YAxisViewModel;
                    TypeCurveViewModel vm;
                    if (yAxisViewModel != null)
                    {
                        vm = scatterLineSeries.GetViewModel();
                    }
                    else
                    {
                        vm = scatterLineSeries.GetViewModel();
                        if (vm != null && !vm.AnalysisVariable.IsValid())
                        {
                            vm = scatterLineSeries.GetViewModel();
                        }
                    }

                    if (vm != null)
                    {
                        var extraItems = new Dictionary<string, object>{ { "TypePelriTecModel", typePelriTecModel }, { "YAxisViewModel", yAxisViewModel } };
                        InspectProperty(vm, typePelriTecModel.AssociatedAnalysis, vm.Title, extraItems);
                        return;
                    }
                }

                var horizontalLabelPanel = xmDataChart.FindVisualChildren<HorizontalAxisLabelPanel>().ToList();
                foreach (var item in horizontalLabelPanel)
                {
                    var position = ev.GetPosition(item);
                    // The hit test adds a 5-pixel margin on every side of the panel. For a panel
                    // 100 wide and 20 high, X from -5 up to just under 105 and Y from -5 up to
                    // just under 25 count as a hit.
                    if (position.X + 5 >= 0 && position.X < item.ActualWidth + 5 && position.Y + 5 >= 0 && position.Y < item.ActualHeight + 5)
                    {
                        var extraItems = new Dictionary<string, object> { { "AnalysisDataOptions", typePelriTecModel} };
                        // The X axis pick carries the chart model under the key
                        // "AnalysisDataOptions".
                        InspectProperty(typePelriTecModel.XAxisViewModel, typePelriTecModel.AssociatedAnalysis, "X Axis", extraItems);
                        return;
                    }
                }

                var verticalLabelPanel = xmDataChart.FindVisualChildren<VerticalAxisLabelPanel>().ToList();
                // index is 1-based and only names the pick. yAxisIndex is the 0-based panel
                // position used to take the NumericYAxis at that position. For a hit on the second
                // panel, the title is "Y Axis 2" and the second numeric Y axis is used.
                var index = 0;
                foreach (var item in verticalLabelPanel)
                {
                    ++index;
                    var position = ev.GetPosition(item);
                    if (position.X + 5 >= 0 && position.X < item.ActualWidth + 5 && position.Y + 5 >= 0 && position.Y < item.ActualHeight + 5)
                    {
                        var yAxisIndex = verticalLabelPanel.IndexOf(item);
                        var axis = xmDataChart.Axes.OfType<NumericYAxis>().ElementAt(yAxisIndex);
                        if (axis != null)
                        {
                            // The axis Tag is inspected without extra items; if the Tag is null,
                            // InspectProperty does nothing.
                            InspectProperty(axis.Tag, typePelriTecModel.AssociatedAnalysis, $"Y Axis {index}");
                        }
                        // The handler stops at the first panel hit, whether or not an axis was
                        // found.
                        return;
                    }
                }

                // When no axis was hit, the click inspects the chart's tag if it has one, and
                // otherwise the type-pelritec model.
                InspectProperty(xmDataChart.Tag ?? typePelriTecModel, typePelriTecModel.AssociatedAnalysis);
            };
        }

        /// <summary>
        /// Picks the text, calculated-variable text and image boxes placed on the chart, found
        /// through the list item that contains the click.
        /// </summary>
        private static void ApplyInspection(ItemsControl positionalItemsControl)
        {
            positionalItemsControl.PreviewMouseDown += (s, e) =>
            {
                if (!GetIsEnabled(positionalItemsControl) || !OfmServices.SpectorService.IsActivated) return;
                if (InteractionService.IsActivated) return;
                var typePelriTecModel = positionalItemsControl.DataContext as TypePelriTecModel;
                if (typePelriTecModel == null) return;
                if (!(e.OriginalSource is DependencyObject)) return;
                // Resolves the ListBoxItem that contains the clicked element; clicks outside any
                // item, or on an empty item, end here.
                var item = ItemsControl.ContainerFromElement(s as ListBox, e.OriginalSource as DependencyObject) as ListBoxItem;
                if (item?.Content == null)
                {
                    return;
                }

                var model = item.Content;
                // Only these three content types are picked, each under a fixed display name; any
                // other content is ignored.
                if (model is ChartTextViewModel)
                {
                    InspectProperty(model, typePelriTecModel.AssociatedAnalysis, "Text Box");
                }
                else if (model is CalculatedVariableTextViewModel)
                {
                    InspectProperty(model, typePelriTecModel.AssociatedAnalysis, "Calculated Variable Text Box");
                }
                else if (model is ChartImageCollectionViewModel)
                {
                    InspectProperty(model, typePelriTecModel.AssociatedAnalysis, "Image Box");
                }
            };

            positionalItemsControl.ItemContainerGenerator.ItemsChanged += (s, e) =>
            {
                if (!OfmServices.SpectorService.IsActivated) return;
                if (!(positionalItemsControl.DataContext is TypePelriTecModel)) return;
            };
        }

        /// <summary>
        /// Inspects the model's legend view model when the legend is clicked.
        /// </summary>
        private static void ApplyInspection(FrameworkElement dockLegend)
        {
            dockLegend.PreviewMouseDown += (s, e) =>
            {
                if (!GetIsEnabled(dockLegend) || !OfmServices.SpectorService.IsActivated) return;
                if (InteractionService.IsActivated) return;
                var typePelriTecModel = dockLegend.DataContext as TypePelriTecModel;
                // A pick happens only when the element directly under the mouse is a ScrollViewer;
                // clicks on other elements inside the legend are ignored.
                var item = Mouse.DirectlyOver as ScrollViewer;
                if (item == null) return;
                var legendViewModel = typePelriTecModel?.LegendViewModel;
                if (legendViewModel == null) return;

                InspectProperty(legendViewModel, typePelriTecModel.AssociatedAnalysis, "Legend");
            };
        }

        private static void ApplyInspection(Grid grid)
        {
            grid.PreviewMouseDown += (s, e) =>
            {
                // This handler checks the inspector state but not interaction mode.
                if (!GetIsEnabled(grid) || !OfmServices.SpectorService.IsActivated) return;

                dimension = grid.DataContext as IDimension;
                if (dimension == null) return;
                // The dimension supplies its own analysis and display name, rather than taking
                // them from a chart model.
                InspectProperty(dimension, dimension.AssociatedAnalysis, dimension.DisplayName);
            };
        }

        /// <summary>
        /// Every pick in this class goes through here. Nothing is picked when the object or the
        /// analysis is null.
        /// </summary>
        private static void InspectProperty(object obj, Analysis analysis, string objectName = null, Dictionary<string, object> extraItems = null)
        {
            if (obj == null || analysis == null)
            {
                return;
            }

            var pickInfo = new PickInfo(obj) { ChartName = analysis.Name, ObjectName = objectName, ImageSource = AnalysisImage };
            // "Analysis" is written before the caller's extra items, so an extra item with that
            // key would replace it.
            pickInfo.ExtraDataItems["Analysis"] = analysis;
            if (extraItems != null)
            {
                foreach (var extraItem in extraItems)
                {
                    pickInfo.ExtraDataItems[extraItem.Key] = extraItem.Value;
                }
            }

            SpectorService.Pick(pickInfo);
        }
    }
}
