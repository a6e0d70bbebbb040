/*
 * Static extension helpers for the type-well charts: they find the view model behind a series,
 * size and color Y-axis labels, gather X-axis scales, spread default zoom to peer charts,
 * auto-size grid columns and copy entity models into an OfmList. The axis and zoom helpers walk up
 * the visual tree to a MultiViewPortControl and scan its LocalDockControls. Each dock that is an
 * ISyncView with a matching SyncChannel is treated as a peer. The extent and zoom paths skip docks
 * whose channel is null or "None". No call order is needed between the helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

using Infragistics.Controls.Charts;
using Infragistics.Windows.DataPresenter;

using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.TypeWell.Model;
using Velroren.Production.Ofm.Charts.TypeWell.View;
using Velroren.Production.Ofm.Charts.TypeWell.ViewModel;
using Velroren.Production.Ofm.Charts.ViewPort;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.TypeWell
{
    public static class TypeWellExtensions
    {
        #region TypeCurve ViewModel

        /// <summary>
        /// This method returns corresponding view model associated with Series
        /// </summary>
        /// <param name="series">The series.</param>
        /// <returns></returns>
        public static TypeCurveViewModel GetViewModel(this Series series)
        {
            // Both branches read Tag as a TypeCurveViewModel, so a null series or a Tag of another
            // type yields null.
            var slSeries = series as ScatterLineSeries;
            return slSeries != null
                       ? slSeries.Tag as TypeCurveViewModel
                       : series?.Tag as TypeCurveViewModel;
        }

        #endregion

        #region Axis

        /// <summary>
        /// Gets the extent of the axis.
        /// If axis is on the Y side, then synchronize extent of the axes in the same channel
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="labelSettings">The label settings.</param>
        /// <param name="titleSettings">The title settings.</param>
        /// <returns></returns>
        public static double GetChartAxisExtent(this StraightNumericAxisBase axis, AxisLabelSettings labelSettings, TitleSettings titleSettings)
        {
            // An axis without an AxisViewModelBase tag gets extent 0 and is left out of
            // synchronization.
            var axisViewModelBase = (((FrameworkElement)axis).Tag as AxisViewModelBase);
            if (axisViewModelBase == null)
            {
                return 0.0;
            }

            // This is the fallback result whenever no multi-view host, TypePelriTec or view model
            // is found.
            var extent = ChartHelper.GetAxisExtent(axis, axisViewModelBase.Label, axisViewModelBase.Title);

            // Without a multi-view host, a TypePelriTec ancestor or its view model, the axis keeps
            // only its own extent and no peer label settings are touched.
            var multiViewPortControl = WPFUtility.FindVisualAncestor<MultiViewPortControl>(axis);
            if (multiViewPortControl == null)
            {
                return extent;
            }

            // Find its parent TypePelriTec and get corresponding ViewModel.
            var shpViewPort = WPFUtility.FindVisualAncestor<TypePelriTec>(axis);
            if (shpViewPort == null)
            {
                return extent;
            }

            if (shpViewPort.ViewModel == null)
            {
                return extent;
            }

            var axisLabelSettingsList = new List<AxisLabelSettings>();
            // Each dock that has a real sync channel is a candidate whose NumericYAxis extents may
            // widen this axis's extent.
            foreach (var dockControl in multiViewPortControl.LocalDockControls)
            {
                var syncAxes = dockControl as ISyncView;
                if (syncAxes != null && syncAxes.SyncChannel != null && syncAxes.SyncChannel != "None")   // If docs are synchronizing
                {
                    // Get the viewmodel of current shpViewport.
                    var viewModel = shpViewPort.ViewModel as TypePelriTecModel;
                    // If the host's view model is not a TypePelriTecModel, every synchronizing
                    // dock counts as being in the same channel.
                    if (viewModel == null || syncAxes.SyncChannel == viewModel.SyncChannel)   // If docs are in the same channel
                    {
                        if (syncAxes.SyncChart != null)
                        {
                            var axes = syncAxes.SyncChart.Axes.OfType<NumericYAxis>().ToList();
                            foreach (var yAxis in axes)
                            {
                                var yAxisViewModel = (yAxis.Tag as YAxisViewModel);
                                // This axis's own view model is skipped, since its extent is
                                // already the starting value.
                                if (yAxisViewModel != null && yAxisViewModel != axisViewModelBase)
                                {
                                    var maxExtent = ChartHelper.GetAxisExtent(yAxis, yAxisViewModel.Label, yAxisViewModel.Title);
                                    // Example: own extent 40 and peer extents 55 and 48 give 55.
                                    extent = Math.Max(extent, maxExtent);
                                    axisLabelSettingsList.Add(yAxis.LabelSettings);
                                }
                            }
                        }
                    }
                }
            }

            // The extent is written back only after the scan, so every peer receives the final
            // maximum, not a partial one. The axis's own label settings are set only through its
            // return value.
            foreach( var setting in axisLabelSettingsList)
            {
                if( setting != null )
                {
                    setting.Extent = extent;
                }
            }

            return extent;
        }

        /// <summary>
        /// Gets the synchronized x axis scales.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="syncChannel">The sync channel.</param>
        /// <returns></returns>
        public static List<AxisScaleViewModel> GetSynchronizedXAxisScales(this FrameworkElement element, string syncChannel)
        {
            // With no multi-view host the result is an empty list, never null.
            var results = new List<AxisScaleViewModel>();

            // First find Multi ViewPortControl
            var multiViewPortControl = WPFUtility.FindVisualAncestor<MultiViewPortControl>(element);
            if (multiViewPortControl == null)
            {
                return results;
            }

            // Now iterate all controls
            foreach (IDockControl iDockControl in multiViewPortControl.LocalDockControls)
            {
                var syncChartAxes = iDockControl as ISyncView;
                // A peer is included only when its channel equals syncChannel exactly, so a null
                // syncChannel matches nothing. This path does not exclude "None".
                if (syncChartAxes != null && syncChartAxes.SyncChannel != null && syncChartAxes.SyncChannel == syncChannel)
                {
                    results.Add(syncChartAxes.SyncAxisScale);
                }
            }

            return results;
        }

        /// <summary>
        /// Lets get the Label brush from associated series properties
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="defaultColor">default color.</param>
        /// <returns></returns>
        public static Brush GetLabelBrush(this StraightNumericAxisBase axis, Color defaultColor)
        {
            var yAxis = axis as NumericYAxis;
            // Axes that are not NumericYAxis, or that are not yet attached to a series viewer, get
            // a new brush of the default color.
            if (yAxis?.SeriesViewer == null)
            {
                return new SolidColorBrush(defaultColor);
            }

            var yAxisViewModel = (((FrameworkElement)yAxis).Tag as AxisViewModelBase);

            // We need to get the color from the first serie that is ScatterLine
            var yAxisScatterLineSeries = yAxis.SeriesViewer.Series.OfType<ScatterLineSeries>().Where(scatterLineSeries => Equals(scatterLineSeries.YAxis, axis)).ToList();

            // Only the first ScatterSeries in the viewer is checked, and its brush wins only when
            // it is bound to this axis.
            var yAxisScatterSeries = yAxis.SeriesViewer.Series.OfType<ScatterSeries>().FirstOrDefault();

            if ((yAxisScatterSeries != null) && Equals(yAxisScatterSeries.YAxis, axis))
            {
                // A solid scatter brush's color is recorded as the axis view model's DefaultColor.
                // The brush itself is returned even when it is not solid.
                var solidColorBrush = yAxisScatterSeries.Brush as SolidColorBrush;
                if (solidColorBrush != null)
                {
                    if (yAxisViewModel != null)
                    {
                        if (yAxisViewModel.DefaultColor != solidColorBrush.Color)
                        {
                            yAxisViewModel.DefaultColor = solidColorBrush.Color;
                        }
                    }
                }

                return yAxisScatterSeries.Brush;
            }

            // No scatter-line series on this axis means there is no color to inherit.
            if (!yAxisScatterLineSeries.Any())
            {
                return new SolidColorBrush(defaultColor);
            }

            var firstSeries = (yAxisScatterLineSeries.First().Brush as SolidColorBrush);
            // A non-solid brush on the first scatter-line series falls back to the default color.
            if (firstSeries == null)
            {
                return new SolidColorBrush(defaultColor);
            }

            var firstSeriesColor = firstSeries.Color;

            // A user-chosen custom color takes precedence over the series colors, but only once a
            // solid scatter-line brush exists.
            if (yAxisViewModel != null && !yAxisViewModel.IsDefaultColor)
            {
                return new SolidColorBrush(yAxisViewModel.CustomColor);
            }

            // All those series are part of one axes. So only then set the color to be main color
            var setMainAxisColor = yAxisScatterLineSeries.Select(s => s.Brush).OfType<SolidColorBrush>().All(solidColorBrush => solidColorBrush.Color == firstSeriesColor);
            if (yAxisViewModel == null)
            {
                return setMainAxisColor ? firstSeries : new SolidColorBrush(defaultColor);
            }

            var mainAxisColor = setMainAxisColor ? firstSeries.Color : defaultColor;
            // DefaultColor is written only when it differs from the chosen color.
            if (yAxisViewModel.DefaultColor != mainAxisColor)
            {
                yAxisViewModel.DefaultColor = setMainAxisColor ? firstSeries.Color : defaultColor;
            }

            return setMainAxisColor ? (Brush)firstSeries : new SolidColorBrush(defaultColor);
        }

        /// <summary>
        /// Synchronizes among the docs that are in same channel
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="syncChannel">The sync channel.</param>
        public static void SynchronizeDefaultZoom(this FrameworkElement element, string syncChannel)
        {
            // First find Multi ViewPortControl
            var multiViewPortControl = WPFUtility.FindVisualAncestor<MultiViewPortControl>(element);
            if (multiViewPortControl == null)
            {
                return;
            }

            // Now iterate all controls
            foreach (var iDockControl in multiViewPortControl.LocalDockControls)
            {
                var syncChartAxes = iDockControl as ISyncView;
                // The dock that is the element itself always re-zooms, whatever its channel.
                if (Equals(syncChartAxes, element))
                {
                    if (syncChartAxes != null)
                    {
                        syncChartAxes.SyncDefaultZoom();
                    }
                }
                else if (syncChartAxes != null &&
                         syncChartAxes.SyncChannel != null &&
                         syncChartAxes.SyncChannel != "None" &&
                         syncChartAxes.SyncChannel == syncChannel)
                {
                    syncChartAxes.SyncDefaultZoom();
                }
            }
        }

        #endregion

        #region Grid

        /// <summary>
        /// Triggers autofit column by column
        /// </summary>
        /// <param name="grid">The grid.</param>
        public static void AutoSizeGridFields(this XamDataGrid grid)
        {
            // Auto-sizing is queued on the calling thread's dispatcher at Input priority rather
            // than run inline, so it happens after the current work on that dispatcher.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => AutoSizeGrid(grid)),
                                                     DispatcherPriority.Input);
        }

        private static void AutoSizeGrid(XamDataGrid grid)
        {
            foreach (var fieldLayout in grid.FieldLayouts)
            {
                foreach (var field in fieldLayout.Fields)
                {
                    // Null fields are skipped. Each remaining field in every layout is sized
                    // separately.
                    field?.PerformAutoSize();
                }
            }
        }

        #endregion

        #region Converters

        public static OfmList<TypeWellEntityModel> ToOfmList(
            this Dictionary<string, TypeWellEntityModel>.ValueCollection collection)
        {
            // Values are copied in the order the value collection enumerates them, and an empty
            // collection gives an empty list.
            OfmList<TypeWellEntityModel> results = new OfmList<TypeWellEntityModel>();
            foreach (TypeWellEntityModel TypeWellEntityModel in collection)
            {
                results.Add(TypeWellEntityModel);
            }

            return results;
        }

        #endregion
    }
}
