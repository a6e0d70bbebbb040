/*
 * Shows a popup describing whatever map item lies under the mouse on a geographic map, filling it
 * with rows for points, shape polylines or triangulation records. On each mouse move the handler
 * walks the series from last to first, takes the first visible series that returns an item at the
 * cursor, anchors the popup to it and sends the item to a handler chosen by its type. Each handler
 * shows or hides the popup according to the view model's IsVisibleToolTip flag. The shape and
 * triangle paths then write their title, column flags and rows into the shared SeriesInfo in
 * place, while the point path builds a fresh GeoSeriesInfo, stores it in SeriesInfo and makes it
 * the popup content. Leaving the map hides the popup and clears the info, and the static
 * UpdateBubbleSeriesTooltip refreshes an existing bubble row list in place by rebuilding the same
 * row names.
 */
using Infragistics.Controls.Charts;
using Infragistics.Controls.Maps;
using Velroren.Production.Ofm.Charts.Common.Behaviors;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Shape;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Utilities;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Mapping.Behaviors
{
    /// <summary>
    /// Popup, Content, IsMouseDown, ShowToolTip, HideToolTip, SetCanvasPosition and ClearSeriesInfo
    /// are used throughout but not declared in this class, so they come from the base behavior.
    /// </summary>
    public class CursorToolTipBehavior : CursorToolTipBehaviorBase
    {
        public TooltipInfo TooltipInfo;

        /// <summary>The rows the map's tooltip shows (the popup's content once a point is met).</summary>
        public new GeoSeriesInfo SeriesInfo { get; set; } = new GeoSeriesInfo();
        /// <summary>
        /// Used as the title, together with an empty row list, whenever an area series has
        /// CanAddVirtualEntity set; the hover then shows this instruction instead of data rows.
        /// </summary>
        private const string VirtualEntityTitle = "Click location in map to add virtual entity or click button in setup to turm off";

        /// <summary>
        /// Subscribes the two mouse handlers; OnDetachCore removes exactly these two, so any
        /// handler added here must also be removed there, or it keeps firing on a detached chart.
        /// </summary>
        protected override void OnAttachCore(SeriesViewer chart)
        {
            chart.MouseMove += ChartOnMouseMove;
            chart.MouseLeave += ChartOnMouseLeave;
        }

        /// <summary>
        /// Runs the hit test on every mouse move, so the popup follows the cursor and switches
        /// content as it crosses series.
        /// </summary>
        private void ChartOnMouseMove(object sender, MouseEventArgs e)
        {
            // While a mouse button is held, the popup is closed and no hit test runs, so dragging
            // over items never opens it.
            if (IsMouseDown)
            {
                Popup.IsOpen = false;
                return;
            }

            // Only a XamGeographicMap is handled; any other sender ends the handler without
            // touching the popup.
            var chart = sender as XamGeographicMap;
            if (chart == null)
            {
                return;
            }

            var mappingViewModel = chart.DataContext as MappingViewModel;
            // A non-null DrawMode on the map's view model means a drawing mode is active, and the
            // popup stays closed for as long as it is set.
            if (mappingViewModel?.DrawMode != null)
            {
                Popup.IsOpen = false;
                return;
            }
            
            // Resets the shared info before the new hit test; the mouse-leave handler calls the
            // same helper with true instead of false.
            ClearSeriesInfo(false);
            
            // Walking from the end of the collection tests the last series first, and the return
            // below means the first series that yields an item is the only one reported.
            var serieses = chart.Series.Reverse();
            foreach (var series in serieses)
            {
                // A series takes part only if its Tag holds a geo series view model and that model
                // is visible; untagged or hidden series are skipped.
                var geoSeries = series.Tag as IGeoSeriesViewModel;
                if (geoSeries == null || !geoSeries.IsVisible)
                {
                    continue;
                }

                // The cursor position relative to the series is converted to world coordinates
                // before asking the series for the item there; null means nothing under the cursor
                // on this series.
                object item = series.GetItem(series.ToWorldPosition(e.GetPosition(series)));
                if (item == null)
                {
                    continue;
                }
                // Some series return the visual element rather than the data; its DataContext,
                // when it is an Infragistics DataContext, carries the bound data object in Item,
                // and if either link is missing the item becomes null and the series is skipped.
                if (item is FrameworkElement)
                {
                    item = ((item as FrameworkElement).DataContext as Infragistics.Controls.Charts.DataContext)?.Item;
                }
                if (item == null)
                {
                    continue;
                }

                // Placement is relative to the series that was hit; the exact offset is set later
                // by SetCanvasPosition inside the handler that shows the popup.
                Popup.Placement = PlacementMode.Relative;
                Popup.PlacementTarget = series;
                AddCurveTooltip(series, item, e, chart);
                return;
            }
            
            // Reached only when no visible series had an item under the cursor.
            HideToolTip();
        }

        /// <summary>
        /// Hides the popup first and then clears the info, passing true where the mouse-move reset
        /// passes false.
        /// </summary>
        private void ChartOnMouseLeave(object sender, MouseEventArgs mouseEventArgs)
        {
            HideToolTip();
            ClearSeriesInfo(true);
        }

        protected override void OnDetachCore(SeriesViewer chart)
        {
            chart.MouseMove -= ChartOnMouseMove;
            chart.MouseLeave -= ChartOnMouseLeave;
        }

        /// <summary>
        /// The three type checks are independent ifs, so an item of any other type builds no rows
        /// and does not open or hide the popup; only the placement set by the caller has changed.
        /// </summary>
        internal void AddCurveTooltip(Series series, object item, MouseEventArgs e, XamGeographicMap xamGeographicMap)
        {
            if (item is GeoPoint)
            {
                ShowGeoPointTooltip(series, item, e, xamGeographicMap);
            }
            if (item is GeoPolyLine)
            {
                ShowShapefileTooltip(series, item, e, xamGeographicMap);
            }
            if (item is TriangulationSourcePointRecord)
            {
                ShowTriangleTooltip(series, item, e, xamGeographicMap);
            }
        }
        
        /// <summary>
        /// When tooltips are switched off, the popup is hidden but the rows are still rebuilt, so
        /// SeriesInfo always reflects the record last hovered; a missing map view model or a series
        /// not tagged with an area view model does nothing.
        /// </summary>
        private void ShowTriangleTooltip(Series series, object item, MouseEventArgs e, XamGeographicMap xamGeographicMap)
        {
            var mappingViewModel = xamGeographicMap.DataContext as MappingViewModel;
            if (mappingViewModel == null)
            {
                return;
            }
            var areaSeriesViewModel = series.Tag as GeoAreaSeriesViewModel;
            if (areaSeriesViewModel == null)
            {
                return;
            }

            var record = item as TriangulationSourcePointRecord;
            if (mappingViewModel.IsVisibleToolTip)
            {
                // The position is taken relative to the whole map, not the series, before the
                // popup is opened.
                SetCanvasPosition(e.GetPosition(xamGeographicMap), xamGeographicMap);

                ShowToolTip();
                // In virtual-entity mode only the fixed instruction title and an empty list are
                // shown; this title is set only here, while BuildTriangleTooltip sets it from the
                // variable name.
                if (areaSeriesViewModel.CanAddVirtualEntity )
                {
                    SeriesInfo.Title = VirtualEntityTitle;
                    SeriesInfo.InfoList = new ItemViewModelCollection<GeoTooltipItem>();
                    return;
                }
                SeriesInfo.InfoList = BuildTriangleTooltip(areaSeriesViewModel, record);
                return;
            }
            
            // This hidden path builds the rows even in virtual-entity mode, because the
            // CanAddVirtualEntity check is made only when tooltips are visible.
            HideToolTip();
            SeriesInfo.InfoList = BuildTriangleTooltip(areaSeriesViewModel, record);
        }

        /// <summary>
        /// Follows the same show-or-hide pattern as the triangle path but passes the visibility
        /// flag on, so the builder can also collapse the row table.
        /// </summary>
        private void ShowShapefileTooltip(Series series, object item, MouseEventArgs e, XamGeographicMap xamGeographicMap)
        {
            var mappingViewModel = xamGeographicMap.DataContext as MappingViewModel;
            if (mappingViewModel == null)
            {
                return;
            }

            var record = item as GeoPolyLine;
            if (mappingViewModel.IsVisibleToolTip)
            {
                SetCanvasPosition(e.GetPosition(xamGeographicMap), xamGeographicMap);

                ShowToolTip();
                BuildShapefileTooltip(series, record, true);
                return;
            }

            HideToolTip();
            BuildShapefileTooltip(series, record, false);
        }

        /// <summary>
        /// Looks for the first ItemsControl inside the popup content and switches its enclosing
        /// Border to match isVisible; when hidden it stops before building rows. If no ItemsControl
        /// exists yet, rows are built whatever the flag, and if one exists without a Border
        /// ancestor, nothing is built.
        /// </summary>
        private void BuildShapefileTooltip(Series series, GeoPolyLine record, bool isVisible)
        {
            var geoModel = Content.FindVisualChildren<ItemsControl>().FirstOrDefault();
            if (geoModel != null)
            {
                var border = geoModel.FindVisualAncestor<Border>();
                if (border == null)
                {
                    return;
                }
                border.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
                if (!isVisible)
                {
                    return;
                }
            }

            // The Tag is tested against three view model types one after another; if it matches
            // more than one of them, the last matching builder's list is the one kept.
            var boundedSeriesViewModel = series.Tag as GeoBoundedSeriesViewModel;
            if (boundedSeriesViewModel != null)
            {
                SeriesInfo.InfoList = BuildBubbleTooltip(record, boundedSeriesViewModel);
            }

            var deviationSeriesViewModel = series.Tag as GeoDeviationSeriesViewModel;
            if (deviationSeriesViewModel != null)
            {
                SeriesInfo.InfoList = BuildDeviationTooltip(record, deviationSeriesViewModel);

            }
            
            var areaSeriesViewModel = series.Tag as GeoAreaSeriesViewModel;
            if (areaSeriesViewModel != null)
            {
                // As in the triangle path, virtual-entity mode replaces the contour rows with the
                // instruction title and an empty list.
                if (areaSeriesViewModel.CanAddVirtualEntity)
                {
                    SeriesInfo.Title = VirtualEntityTitle;
                    SeriesInfo.InfoList = new ItemViewModelCollection<GeoTooltipItem>();
                    return;
                }
                SeriesInfo.InfoList = BuildContourGridTooltip(record, areaSeriesViewModel);
            }
        }

        /// <summary>
        /// Same pattern as the other two handlers: resolve the map view model, then either position
        /// and show the popup or hide it, and build the point table either way.
        /// </summary>
        private void ShowGeoPointTooltip(Series series, object item, MouseEventArgs e, XamGeographicMap xamGeographicMap)
        {
            var mappingViewModel = xamGeographicMap.DataContext as MappingViewModel;
            if (mappingViewModel == null)
            {
                return;
            }

            var geoPoint = item as GeoPoint;
            if (mappingViewModel.IsVisibleToolTip)
            {
                SetCanvasPosition(e.GetPosition(xamGeographicMap), xamGeographicMap);

                ShowToolTip();
                BuildGeoPointTooltip(series, geoPoint, true);
                return;
            }

            HideToolTip();
            BuildGeoPointTooltip(series, geoPoint, false);
        }

        /// <summary>
        /// Uses the same Border toggle as BuildShapefileTooltip. A bubble series with
        /// ShowAllTooltips set returns before any table is built, so SeriesInfo and the popup
        /// content keep their previous values.
        /// </summary>
        private void BuildGeoPointTooltip(Series series, GeoPoint geoPoint, bool isVisible)
        {
            var geoModel = Content.FindVisualChildren<ItemsControl>().FirstOrDefault();
            if (geoModel != null)
            {
                var border = geoModel.FindVisualAncestor<Border>();
                if (border == null)
                {
                    return;
                }
                border.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
                if (!isVisible)
                {
                    return;
                }
            }

            var bubbleSeriesViewModel = series.Tag as GeoBubbleSeriesViewModel;
            if (bubbleSeriesViewModel != null && bubbleSeriesViewModel.ShowAllTooltips)
            {
                return;
            }

            // Unlike the shape and triangle paths, which change the existing SeriesInfo in place,
            // this replaces SeriesInfo with a new instance and binds it as the popup content.
            SeriesInfo = BuildGeoPointTable(series.Tag as IGeoSeriesViewModel, geoPoint);
            Content.Content = SeriesInfo;
        }

        /// <summary>
        /// Starts from a table with a value column and no percent column; the entity column is on
        /// only for well symbol series. A default date leaves the title as the bare point name, and
        /// any other date is appended after a colon in the finest format GetDateFormat picks. The
        /// matching builder below may then change the column flags and the title, and if the series
        /// matches none of the three types, InfoList is left as the new instance has it.
        /// </summary>
        public GeoSeriesInfo BuildGeoPointTable(IGeoSeriesViewModel geoSeries, GeoPoint geoPoint)
        {
            var geoSeriesInfo = new GeoSeriesInfo
            {
                HasPercentColumn = false,
                HasValueColumn = true,
                HasEntityColumn = geoSeries is GeoWellSymbolSeriesViewModel
            };
            if (geoPoint.Date != default(DateTime))
            {
                geoSeriesInfo.Title = geoPoint.Name + ": " + geoPoint.Date.ToString(GetDateFormat(geoPoint.Date));
            }
            else
            {
                geoSeriesInfo.Title = geoPoint.Name;
            }

            var bubbleSeries = geoSeries as GeoBubbleSeriesViewModel;
            if (bubbleSeries != null)
            {
                geoSeriesInfo.InfoList = AddBubbleSeriesTooltip(bubbleSeries, geoPoint, geoSeriesInfo);
            }
            var wellSymbolViewModel = geoSeries as GeoWellSymbolSeriesViewModel;
            if (wellSymbolViewModel != null)
            {
                geoSeriesInfo.InfoList = BuildWellSymbolTooltip(wellSymbolViewModel, geoPoint, geoSeriesInfo);
            }

            var labelSeriesViewModel = geoSeries as GeoLabelSeriesViewModel;
            if (labelSeriesViewModel != null)
            {
                geoSeriesInfo.InfoList = BuildLabelTooltip(labelSeriesViewModel, geoPoint, geoSeriesInfo);
            }
            return geoSeriesInfo;
        }

        /// <summary>
        /// Overwrites the title with "Labels: " and the point's date, formatted even when the date
        /// is the default, and switches on the entity column.
        /// </summary>
        public ObservableCollection<GeoTooltipItem> BuildLabelTooltip(GeoLabelSeriesViewModel labelSeries, GeoPoint geoPoint, GeoSeriesInfo seriesInfo)
        {
            var list = new ObservableCollection<GeoTooltipItem>();
            seriesInfo.Title = "Labels: " + geoPoint.Date.ToString(GetDateFormat(geoPoint.Date));
            seriesInfo.HasEntityColumn = true;
            
            // Every label point at the hovered location, with coordinates compared through
            // MathUtility.IsEqual, adds its own rows, so points that overlap add all of their
            // labels to one table; invalid points are skipped.
            foreach (var item in labelSeries.PointList.Where(p => MathUtility.IsEqual(p.X, geoPoint.X) && MathUtility.IsEqual(p.Y, geoPoint.Y)))
            {
                if (item.IsNotValid())
                {
                    continue;
                }
                // Each segment's LabelType string is compared with enum names, and the first
                // branch that matches adds at most one row and moves on to the next segment.
                foreach (GeoLabelViewModel labelSegment in item.LabelSegments)
                {
                    // An alias row falls back to the entity name when the alias is null or empty.
                    if (labelSegment.LabelType == GeoLabelType.Alias.ToString())
                    {
                        var geoTooltipItem = new GeoTooltipItem
                        {
                            Name = "Alias",
                            Value = string.IsNullOrEmpty(labelSegment.Alias) ? labelSegment.EntityName : labelSegment.Alias,
                            Units = string.Empty,
                            Brush = new SolidColorBrush(labelSegment.LabelModel.LabelColor.ToColor()),
                            Shape = GeoShape.Square.ToString(),
                            EntityName = item.EntityName
                        };
                        list.Add(geoTooltipItem);
                        continue;
                    }
                    if (labelSegment.LabelType == GeoLabelType.EntityName.ToString())
                    {
                        var geoTooltipItem = new GeoTooltipItem
                        {
                            Name = "Entity Name", 
                            Value = labelSegment.EntityName, 
                            Units = string.Empty,
                            Brush = new SolidColorBrush(labelSegment.LabelModel.LabelColor.ToColor()), 
                            Shape = GeoShape.Square.ToString(),
                            EntityName = item.EntityName
                        };
                        list.Add(geoTooltipItem);
                        continue;
                    }
                    // A map label row falls back to the entity name in the same way.
                    if (labelSegment.LabelType == GeoLabelType.MapLabel.ToString())
                    {
                        var geoTooltipItem = new GeoTooltipItem
                        {
                            Name = "MapLabel",
                            Value = string.IsNullOrEmpty(labelSegment.MapLabel) ? labelSegment.EntityName : labelSegment.MapLabel,
                            Units = string.Empty,
                            Brush = new SolidColorBrush(labelSegment.LabelModel.LabelColor.ToColor()),
                            Shape = GeoShape.Square.ToString(),
                            EntityName = item.EntityName
                        };
                        list.Add(geoTooltipItem);
                        continue;
                    }
                    // A row is added only when the segment's model has a ContainerVariable and the
                    // series finds a serialized view model for it; otherwise control falls through
                    // to the equation check, which cannot match this type, so the segment adds
                    // nothing.
                    if (labelSegment.LabelType == GeoLabelType.VariableName.ToString())
                    {
                        if (labelSegment.LabelModel.ContainerVariable != null)
                        {
                            var sourceVariable = new ContainerVariableViewModel(labelSegment.LabelModel.ContainerVariable);
                            var variable = labelSeries.GetSerializedContainerVariableViewModel(sourceVariable);
                            if (variable != null)
                            {
                                // Units come only from a valid variable, and the literal text
                                // "None" is also turned into an empty string; non-numeric segments
                                // show their Text with no units.
                                var units = variable.IsValid() ? variable.DisplayUnitsWithMultiplierName : string.Empty;
                                if (units == "None")
                                {
                                    units = string.Empty;
                                }
                                var geoTooltipItem = new GeoTooltipItem
                                {
                                    Name = variable.CurveName,
                                    Value = labelSegment.IsNumeric ? labelSegment.Value.ToString(GeoLabelViewModel.GetLabelFormat(variable.ReportDecimals)) : labelSegment.Text,
                                    Units = labelSegment.IsNumeric ? units :string.Empty,
                                    Brush = new SolidColorBrush(variable.SeriesLineColor), 
                                    Shape = GeoShape.Square.ToString(), 
                                    EntityName = item.EntityName
                                };
                                // A NaN value is kept only if ShowNaNValues is on, and a zero only
                                // if ShowZeroValues is on; both tests use the numeric Value, so a
                                // text segment whose Value is zero is also dropped when zeros are
                                // hidden.
                                if ((labelSeries.ShowNaNValues || !double.IsNaN(labelSegment.Value)) && (labelSeries.ShowZeroValues || !MathUtility.IsEqual(0, labelSegment.Value)))
                                {
                                    list.Add(geoTooltipItem);
                                }
                                continue;
                            }
                        }
                    }
                    // Equation rows are formatted with two decimals instead of a variable's
                    // ReportDecimals and pass through the same NaN and zero filters, written here
                    // as nested ifs.
                    if (labelSegment.LabelType == GeoLabelType.EquationName.ToString() && labelSegment.LabelModel.LabelVariable != null)
                    {
                        var geoTooltipItem = new GeoTooltipItem
                        {
                            Name = labelSegment.Equation,
                            Value = labelSegment.IsNumeric ? labelSegment.Value.ToString(GeoLabelViewModel.GetLabelFormat(2)) : labelSegment.Text,
                            Units = string.Empty,
                            Brush = new SolidColorBrush(labelSegment.LabelModel.LabelColor.ToColor()),
                            Shape = GeoShape.Square.ToString(),
                            EntityName = item.EntityName
                        };
                        if (labelSeries.ShowNaNValues || !double.IsNaN(labelSegment.Value))
                        {
                            if (labelSeries.ShowZeroValues || !MathUtility.IsEqual(0, labelSegment.Value))
                            {
                                list.Add(geoTooltipItem);
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Builds one row for each variable segment of the bubble and then one for each enabled
        /// dimension. The percent is (value − min) × 100 / total, with total taken from
        /// Total(minValue): for a value of 30, a minimum of 10 and a total of 40, that is 20 × 100
        /// / 40 = 50, shown as "50%".
        /// </summary>
        public ObservableCollection<GeoTooltipItem> AddBubbleSeriesTooltip(GeoBubbleSeriesViewModel bubbleSeries, GeoPoint geoPoint, GeoSeriesInfo seriesInfo)
        {
            var list = new ObservableCollection<GeoTooltipItem>();

            var minValue = geoPoint.VariableSegments.MinValue();
            var total = geoPoint.VariableSegments.Total(minValue);
            
            foreach (var variableSegment in geoPoint.VariableSegments)
            {
                // The percent column is switched on inside the loop, so it stays at its previous
                // setting when the point has no segments.
                seriesInfo.HasPercentColumn = true;
                var sourceVariable = new ContainerVariableViewModel(variableSegment.Name);
                var units = bubbleSeries.GetSerializedContainerVariableViewModel(sourceVariable).DisplayUnitsWithMultiplierName;
                if (units == "None")
                {
                    units = string.Empty;
                }
                // A NaN segment shows "NaN"; a NaN or zero total gives an empty percent instead of
                // a division; otherwise the "0" format rounds to a whole number.
                var percent = variableSegment.IsNaN() ? "NaN" : double.IsNaN(total) || MathUtility.IsEqual(total, 0) ? string.Empty : ((variableSegment.Value - minValue) * 100 / total).ToString("0") + "%";
                // The name "ChartType: CurveName" is also the key UpdateBubbleSeriesTooltip uses
                // to find this row again, so both methods must build it the same way.
                var geoTooltipItem = new GeoTooltipItem
                {
                    Name = bubbleSeries.ChartType + ": " + sourceVariable.CurveName,
                    Value = variableSegment.Value.ToString("0.###"), 
                    Percent = percent, 
                    Units = units, 
                    Brush = new SolidColorBrush(variableSegment.Color),
                    Shape = GetItemShape(bubbleSeries, geoPoint)
                };
                list.Add(geoTooltipItem);
            }

            // Dimension rows appear in a fixed order (size, colour by entity, shape, colour by
            // variable), each only when enabled and when the chart type supports it, and all use
            // the point's fill as their brush.
            if (bubbleSeries.DimensionsViewModel != null)
            {
                if (bubbleSeries.DimensionsViewModel.IsSizeByVariableEnabled && bubbleSeries.ChartType.CanBeSized())
                {
                    var geoTooltipItem = new GeoTooltipItem
                    {
                        Name = "Size: " + bubbleSeries.DimensionsViewModel.SizeByVariable?.CurveName,
                        Value = geoPoint.SizeBy.ToString("0.###"),
                        Percent = string.Empty,
                        Units = bubbleSeries.DimensionsViewModel.SizeByVariable.Units,
                        Brush = new SolidColorBrush(geoPoint.Fill),
                        Shape = GetItemShape(bubbleSeries, geoPoint)
                    };
                    list.Add(geoTooltipItem);
                }
                if (bubbleSeries.DimensionsViewModel.IsColorByEntityEnabled && bubbleSeries.ChartType.CanBeColored())
                {
                    var geoTooltipItem = new GeoTooltipItem
                    {
                        Name = "Color: " + bubbleSeries.DimensionsViewModel.ColorByCategory?.CategoryValueName,
                        Value = geoPoint.ColorByCategory,
                        Percent = string.Empty,
                        Units = string.Empty,
                        Brush = new SolidColorBrush(geoPoint.Fill),
                        Shape = GetItemShape(bubbleSeries, geoPoint)
                    };
                    list.Add(geoTooltipItem);
                }
                if (bubbleSeries.DimensionsViewModel.IsShapeByEntityEnabled && bubbleSeries.ChartType.CanBeShaped())
                {
                    var geoTooltipItem = new GeoTooltipItem
                    {
                        Name = "Shape: " + bubbleSeries.DimensionsViewModel.ShapeByCategory?.CategoryValueName,
                        Value = geoPoint.ShapeByCategory,
                        Percent = string.Empty,
                        Units = string.Empty,
                        Brush = new SolidColorBrush(geoPoint.Fill),
                        Shape = GetItemShape(bubbleSeries, geoPoint)
                    };
                    list.Add(geoTooltipItem);
                }
                if (bubbleSeries.DimensionsViewModel.IsColorByVariableEnabled && bubbleSeries.ChartType.CanBeColored())
                {
                    var geoTooltipItem = new GeoTooltipItem
                    {
                        Name = "Color: " + bubbleSeries.DimensionsViewModel.ColorByVariable?.CurveName,
                        Value = geoPoint.ColorBy.ToString("0.###"),
                        Percent = string.Empty,
                        Units = bubbleSeries.DimensionsViewModel.ColorByVariable.Units,
                        Brush = new SolidColorBrush(geoPoint.Fill),
                        Shape = GetItemShape(bubbleSeries, geoPoint)
                    };
                    list.Add(geoTooltipItem);
                }
            }
            return list;
        }

        /// <summary>
        /// Updates rows already in list rather than building new ones: each row is found by the
        /// same name AddBubbleSeriesTooltip produced, rows not found are neither added nor removed,
        /// and rows not matched keep their values. Unlike the builder, the variable rows are
        /// recoloured here with the point's fill and not the segment colour.
        /// </summary>
        public static void UpdateBubbleSeriesTooltip(IGeoSeriesViewModel geoSeries, GeoPoint geoPoint, ObservableCollection<GeoTooltipItem> list, GeoSeriesInfo seriesInfo)
        {
            var bubbleSeries = geoSeries as GeoBubbleSeriesViewModel;
            if (bubbleSeries == null)
            {
                return;
            }

            var minValue = geoPoint.VariableSegments.MinValue();
            var total = geoPoint.VariableSegments.Total(minValue);

            foreach (var variableSegment in geoPoint.VariableSegments)
            {
                var sourceVariable = new ContainerVariableViewModel(variableSegment.Name);
                var variable = bubbleSeries.GetSerializedContainerVariableViewModel(sourceVariable);
                seriesInfo.HasPercentColumn = true;
                // Units are empty when the serialized variable is missing or its VariableName is
                // "None"; the display text "None" is cleared as well.
                var units = variable != null && !variable.VariableName.Equals("None") ? variable.DisplayUnitsWithMultiplierName : string.Empty;
                if (units == "None")
                {
                    units = string.Empty;
                }
                var percent = variableSegment.IsNaN() ? "NaN" : double.IsNaN(total) || MathUtility.IsEqual(total,0) ? string.Empty : ((variableSegment.Value - minValue) * 100 / total).ToString("0") + "%";
                // With no serialized variable the key ends right after "ChartType: ", so only a
                // row built with an empty curve name would match.
                var record = list.FirstOrDefault(x => x.Name == bubbleSeries.ChartType + ": " + variable?.CurveName);
                if (record != null)
                {
                    record.Value = variableSegment.Value.ToString("0.###"); 
                    record.Percent = percent; 
                    record.Units = units; 
                    record.Brush = new SolidColorBrush(geoPoint.Fill);
                    record.Shape = GetItemShape(bubbleSeries, geoPoint);
                }
            }
            if (bubbleSeries.DimensionsViewModel != null)
            {
                if (geoSeries.DimensionsViewModel.IsSizeByVariableEnabled && bubbleSeries.ChartType.CanBeSized())
                {
                    var record = list.FirstOrDefault(x => x.Name == "Size: " + geoSeries.DimensionsViewModel.SizeByVariable?.CurveName);
                    if (record != null)
                    {
                        record.Value = geoPoint.SizeBy.ToString("0.###");
                        record.Units = geoSeries.DimensionsViewModel.SizeByVariable.Units;
                        record.Brush = new SolidColorBrush(geoPoint.Fill);
                        record.Shape = GetItemShape(bubbleSeries, geoPoint);
                    }
                }

                if (geoSeries.DimensionsViewModel.IsColorByEntityEnabled && bubbleSeries.ChartType.CanBeColored())
                {
                    // Both colour rows share the "Color: " prefix; if a category name equals the
                    // colour variable's curve name, FirstOrDefault returns the first such row for
                    // both lookups.
                    var record = list.FirstOrDefault(x => x.Name == "Color: " + geoSeries.DimensionsViewModel.ColorByCategory?.CategoryValueName);
                    if (record != null)
                    {
                        record.Value = geoPoint.ColorByCategory;
                        record.Brush = new SolidColorBrush(geoPoint.Fill);
                        record.Shape = GetItemShape(bubbleSeries, geoPoint);
                    }
                }
                
                if (geoSeries.DimensionsViewModel.IsShapeByEntityEnabled && bubbleSeries.ChartType.CanBeShaped())
                {
                    var record = list.FirstOrDefault(x => x.Name == "Shape: " + geoSeries.DimensionsViewModel.ShapeByCategory?.CategoryValueName);
                    if (record != null)
                    {
                        record.Value = geoPoint.ShapeByCategory;
                        record.Shape = GetItemShape(bubbleSeries, geoPoint);
                        record.Brush = new SolidColorBrush(geoPoint.Fill);
                    }
                }
                
                if (geoSeries.DimensionsViewModel.IsColorByVariableEnabled && bubbleSeries.ChartType.CanBeColored())
                {
                    var record = list.FirstOrDefault(x => x.Name == "Color: " + geoSeries.DimensionsViewModel.ColorByVariable?.CurveName);
                    if (record != null)
                    {
                        record.Value = geoPoint.ColorBy.ToString("0.###");
                        record.Units = geoSeries.DimensionsViewModel.ColorByVariable.Units;
                        record.Brush = new SolidColorBrush(geoPoint.Fill);
                        record.Shape = GetItemShape(bubbleSeries, geoPoint);
                    }
                }
            }
        }

        /// <summary>
        /// Describes only the area series' first variable, as one grey pentagon row with the
        /// record's value to three decimals. With no variables it returns an empty list and leaves
        /// the title as it was; the column flags are set on SeriesInfo either way.
        /// </summary>
        private ObservableCollection<GeoTooltipItem> BuildTriangleTooltip(GeoAreaSeriesViewModel viewModel, TriangulationSourcePointRecord record)
        {
            SeriesInfo.HasPercentColumn = false;
            SeriesInfo.HasValueColumn = true;
            
            var list = new ObservableCollection<GeoTooltipItem>();
            var source = viewModel.Variables.FirstOrDefault();
            if (source == null)
            {
                return list;
            }

            SeriesInfo.Title = source.CurveName;
            
            var geoTooltipItem = new GeoTooltipItem
            {
                Name = source.CurveName,
                Brush = Brushes.Gray,
                Shape = "pentagon",
                Value = record.Value.ToString("0.###"),
                Units = source.DisplayUnitsWithMultiplierName,
            };
            list.Add(geoTooltipItem);
            return list;
        }

        /// <summary>
        /// Looks for the shape's value by matching EntityName against the polyline's OriginalTitle
        /// in every area container. The break leaves only the inner loop, so a match in a later
        /// container replaces an earlier one, and with no match the value stays NaN and prints as
        /// the culture's NaN text.
        /// </summary>
        private ObservableCollection<GeoTooltipItem> BuildBubbleTooltip(GeoPolyLine record, GeoBoundedSeriesViewModel boundedSeriesViewModel)
        {
            SeriesInfo.HasPercentColumn = false;
            SeriesInfo.HasValueColumn = true;
            SeriesInfo.Title = record.AreaViewModel.ContainerVariable.CurveName;
            var list = new ObservableCollection<GeoTooltipItem>();
            var oldValue = double.NaN;
            foreach (var areaContainer in boundedSeriesViewModel.AreaContainers)
            {
                // Each container is cast to AreaContainerViewModel, so the bounded series must
                // hold only that type in AreaContainers.
                foreach (var key in ((AreaContainerViewModel)areaContainer).GeoShapes)
                {
                    if (key.Key.EntityName == record.ShapeViewModel.OriginalTitle)
                    {
                        oldValue = key.Key.ColorBy;
                        break;
                    }
                }
            }
            var geoTooltipItem = new GeoTooltipItem
            {
                Name = record.ShapeViewModel.OriginalTitle,
                Brush = record.ShapeViewModel.ShapeColor.Brush,
                Shape = "pentagon",
                Value = oldValue.ToString("0.###"),
                Units = record.AreaViewModel.ContainerVariable.DisplayUnitsWithMultiplierName,
            };
            list.Add(geoTooltipItem);
            return list;
        }

        /// <summary>
        /// Adds a square row for each enabled dimension; unlike the bubble builder there are no
        /// chart-type capability checks. When no row results, including when there is no dimensions
        /// model, a single row with just the shape title is added, so the list is never empty.
        /// </summary>
        private ObservableCollection<GeoTooltipItem> BuildDeviationTooltip(GeoPolyLine record, GeoDeviationSeriesViewModel deviationSeries)
        {
            SeriesInfo.HasPercentColumn = false;
            SeriesInfo.HasValueColumn = true;
            var list = new ObservableCollection<GeoTooltipItem>();
            SeriesInfo.Title = record.ShapeViewModel.Title;

            if (deviationSeries.DimensionsViewModel != null)
            {
                if (deviationSeries.DimensionsViewModel.IsSizeByVariableEnabled)
                {
                    var geoTooltipItem = new GeoTooltipItem
                    {
                        Name = "Size: " + deviationSeries.DimensionsViewModel.SizeByVariable.CurveName,
                        Value = record.SizeByValue.ToString("0.###"),
                        Percent = string.Empty,
                        Units = deviationSeries.DimensionsViewModel.SizeByVariable.Units,
                        Brush = record.ShapeViewModel.BorderColor.Brush,
                        Shape = "square",
                    };
                    list.Add(geoTooltipItem);
                }

                if (deviationSeries.DimensionsViewModel.IsColorByEntityEnabled)
                {
                    var geoTooltipItem = new GeoTooltipItem
                    {
                        Name = "Color: " + deviationSeries.DimensionsViewModel.ColorByCategory.CategoryValueName,
                        Value = record.ColorByCategory,
                        Percent = string.Empty,
                        Units = string.Empty,
                        Brush = record.ShapeViewModel.BorderColor.Brush,
                        Shape = "square",
                    };
                    list.Add(geoTooltipItem);
                }

                if (deviationSeries.DimensionsViewModel.IsColorByVariableEnabled)
                {
                    var geoTooltipItem = new GeoTooltipItem
                    {
                        Name = "Color: " + deviationSeries.DimensionsViewModel.ColorByVariable.CurveName,
                        Value = record.ColorByValue.ToString("0.###"),
                        Percent = string.Empty,
                        Units = deviationSeries.DimensionsViewModel.ColorByVariable.Units,
                        Brush = record.ShapeViewModel.BorderColor.Brush,
                        Shape = "square",
                    };
                    list.Add(geoTooltipItem);
                }
            }
            if (list.Count == 0)
            {
                var geoTooltipItem = new GeoTooltipItem
                {
                    Name = record.ShapeViewModel.Title,
                    Brush = record.ShapeViewModel.BorderColor.Brush,
                    Shape = "square",
                };
                list.Add(geoTooltipItem);
            }
            return list;
        }

	    /// <summary>
	    /// Returns an empty list, leaving the title unchanged, when the shape has no variable or
	    /// its variable name counts as none for VariableHelper; otherwise adds a value-range row
	    /// and an area row.
	    /// </summary>
	    private ObservableCollection<GeoTooltipItem> BuildContourGridTooltip(GeoPolyLine record, GeoAreaSeriesViewModel areaSeriesViewModel)
        {
            SeriesInfo.HasPercentColumn = false;
            SeriesInfo.HasValueColumn = true;
            var list = new ObservableCollection<GeoTooltipItem>();
            
            if (record.ShapeViewModel.ContainerVariable == null)
            {
                return list;
            }
            if (VariableHelper.IsNone(record.ShapeViewModel.ContainerVariable.VariableName))
            {
                return list;
            }
            SeriesInfo.Title = record.ShapeViewModel.ContainerVariable.CurveName;

            var value = string.Empty;
            // The range is shown only when Value is not double.MinValue and MaxValue is not
            // double.MaxValue; for a band from 10 to 20 the text is "10 - 20", and either band
            // edge kept at that extreme leaves the value empty.
            if (MathUtility.IsNotEqual(record.ShapeViewModel.Value, double.MinValue) && MathUtility.IsNotEqual(record.ShapeViewModel.MaxValue, double.MaxValue))
            {
                var valueString = record.ShapeViewModel.Value.ToString("0.###");
                // A formatted number longer than 20 characters is blanked, so a huge value such as
                // 1e300, which "0.###" writes out digit by digit, leaves only its side of the
                // range empty, as in "10 - ".
                if (valueString.Length > 20)
                {
                    valueString = string.Empty;
                }
                var maxValueString = record.ShapeViewModel.MaxValue.ToString("0.###");
                if (maxValueString.Length > 20)
                {
                    maxValueString = string.Empty;
                }

                // With no braces, this condition governs only the next line; when both sides are
                // blank the value stays empty instead of " - ".
                if (!string.IsNullOrEmpty(valueString) || !string.IsNullOrEmpty(maxValueString))
                value = valueString + " - " + maxValueString;
            }

            var geoTooltipItem = new GeoTooltipItem
            {
                Name = record.ShapeViewModel.Title,
                Brush = record.ShapeViewModel.ShapeColor.Brush,
                Shape = "pentagon",
                Value = value,
                Units = $"{record.ShapeViewModel.ContainerVariable.DisplayUnitsWithMultiplierName}"
            };
            list.Add(geoTooltipItem);

            // The area comes from the polygon's points measured on the map's own view; Item1 is
            // printed with "G2", two significant digits, so 12345 appears as "1.2E+04", and null
            // units from Item2 become empty text.
            var mappingViewModel = areaSeriesViewModel.MappingViewModel;
            var geoMap = mappingViewModel.View.GeoMap;
		    var measureArea = ChartMeasureArea.GetPolygonArea(mappingViewModel, geoMap, record.Points, false);

			geoTooltipItem = new GeoTooltipItem
            {
				Name = "Area",
				Brush = record.ShapeViewModel.ShapeColor.Brush,
				Shape = "pentagon",
				Value = measureArea.Item1.ToString("G2"),
				Units = measureArea.Item2 ?? string.Empty
			};
			list.Add(geoTooltipItem);

			return list;
        }

        /// <summary>
        /// Turns off the value column and adds a row for each well symbol at the hovered location.
        /// Each row shows the entity's first completion for colour, link and display name, so each
        /// matching entity must have at least one completion, since First throws on an empty
        /// sequence.
        /// </summary>
        private ObservableCollection<GeoTooltipItem> BuildWellSymbolTooltip(GeoWellSymbolSeriesViewModel wellSymbolViewModel, GeoPoint geoPoint, GeoSeriesInfo seriesInfo)
        {
            var list = new ObservableCollection<GeoTooltipItem>();
            seriesInfo.HasValueColumn = false;

            foreach (var item in wellSymbolViewModel.PointList.Where(x => MathUtility.IsEqual(x.X, geoPoint.X) && MathUtility.IsEqual(x.Y, geoPoint.Y)))
            {
                var geoTooltipItem = new GeoTooltipItem
                {
                    Name = item.SymbolLabel,
                    Brush = new SolidColorBrush(item.Entity.Completions.First().SymbolColor.ToColor()),
                    Shape = wellSymbolViewModel.DefaultShape.ToString(),
                    Completion = item.Entity.Completions.First(),
                    Value = null,
                    Percent = null,
                    EntityName = item.Entity.Completions.First().DisplayName,
                };
                list.Add(geoTooltipItem);
            }
            return list;
        }

        /// <summary>
        /// A null series, or a point shape action other than Global, gives the point's own shape;
        /// under Global every row shows the series' default shape.
        /// </summary>
        private static string GetItemShape(GeoBubbleSeriesViewModel bubbleSeries, GeoPoint item)
        {
            return bubbleSeries == null || bubbleSeries.PointShapeAction != GeoPointAction.Global ? item.Shape.ToString() : bubbleSeries.DefaultShape.ToString();
        }

        /// <summary>
        /// Picks the format from the finest non-zero time component: a time of 2:30 PM with zero
        /// seconds and milliseconds gives "MMM-dd-yyyy h:mm tt", 12:05 AM still shows minutes even
        /// though the hour is zero, and midnight prints the date alone.
        /// </summary>
        private static string GetDateFormat(DateTime date)
        {
            if (date.Millisecond != 0)
            {
                return "MMM-dd-yyyy h:mm:ss.fff tt";
            }
            if (date.Second != 0)
            {
                return "MMM-dd-yyyy h:mm:ss tt";
            }
            if (date.Minute != 0)
            {
                return "MMM-dd-yyyy h:mm tt";
            }
            if (date.Hour != 0)
            {
                return "MMM-dd-yyyy h tt";
            }
            return "MMM-dd-yyyy";
        }
    }
}
