/*
 * Shows a hover tooltip for bar-chart series: once attached to a chart it listens to series
 * mouse-move and mouse-leave, places the inherited Popup at the cursor relative to the hovered
 * series, and fills the inherited SeriesInfo with TooltipInfo rows. On each move the series info
 * is cleared, and then AddCurveTooltip picks one of two paths. For stacked and fragment series
 * with the Multiple option, BuildMultiTooltip adds or refreshes one row per split-by entity and
 * prunes rows this move did not produce. Otherwise SetBorderVisibility builds a single row through
 * BuildTooltipItem. The builders share the TooltipInfo field, which each build overwrites, and a
 * static colour cache that every instance shares.
 */
using Velroren.Production.Ofm.Charts.Common.Behaviors;
using Infragistics.Controls.Charts;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.BarSeries;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.BarChart.ViewModels;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.BarChart.Utilities;
using static Velroren.Production.Ofm.Common.OfmServices;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using System.Collections.Generic;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Api;

namespace Velroren.Production.Ofm.Charts.BarChart.Behaviors
{
    /// <summary>
    /// Relies on the base class for Popup, Content, SeriesInfo, IsMouseDown and the show, hide and
    /// clear helpers. This class only decides when the tooltip shows and which rows go into
    /// SeriesInfo.
    /// </summary>
    public class CursorToolTipBehavior : CursorToolTipBehaviorBase
    {
        /// <summary>
        /// Store entity color, as series color changes after every move event, but it shouldn't change the tooltip.
        /// </summary>
        private static readonly Dictionary<string, Brush> EntityColorDictionary = new Dictionary<string, Brush>();

        /// <summary>
        /// The tooltip info built for the current item.
        /// </summary>
        internal TooltipInfo TooltipInfo;
        /// <summary>
        /// Gets or sets the FragmentInfo.
        /// </summary>
        private TooltipInfo FragmentInfo { get; set; }

        protected override void OnAttachCore(Infragistics.Controls.Charts.SeriesViewer chart)
        {
            // The same handlers are removed in OnDetachCore, so a detached behaviour no longer
            // reacts to this chart.
            chart.SeriesMouseMove += Chart_SeriesMouseMove;
            chart.SeriesMouseLeave += Chart_SeriesMouseLeave;
        }

        protected override void OnDetachCore(Infragistics.Controls.Charts.SeriesViewer chart)
        {
            chart.SeriesMouseMove -= Chart_SeriesMouseMove;
            chart.SeriesMouseLeave -= Chart_SeriesMouseLeave;
        }

        private void Chart_SeriesMouseMove(object sender, ChartMouseEventArgs e)
        {
            // A move with the button held closes the popup and builds nothing, so dragging on the
            // chart shows no tooltip.
            if (IsMouseDown)
            {
                Popup.IsOpen = false;
                return;
            }
            var chart = sender as XamDataChart;
            if (chart == null)
            {
                return;
            }
            var series = e.Series;
            if (series == null || e.Item == null)
            {
                return;
            }
            // Placement is set before the view-model check, so it changes even when no tooltip is
            // built afterwards.
            Popup.Placement = PlacementMode.Relative;
            Popup.PlacementTarget = series;

            var vm = chart.DataContext as BarChartViewModel;
            if (vm == null)
            {
                return;
            }
            // The clear is called with true for every option other than Multiple. The Multiple
            // path prunes its own stale rows in BuildMultiTooltip.
            ClearSeriesInfo(vm.SelectedToolTipOption != ToolTipOptions.Multiple.ToString());
            AddCurveTooltip(e, chart);
        }

        private void Chart_SeriesMouseLeave(object sender, ChartMouseEventArgs e)
        {
            var chart = (sender as XamDataChart);
            var vm = chart?.DataContext as BarChartViewModel;
            if (vm == null)
            {
                return;
            }
            HideToolTip();
            ClearSeriesInfo(vm.SelectedToolTipOption != ToolTipOptions.Multiple.ToString());
        }

        internal void AddCurveTooltip(ChartMouseEventArgs e, XamDataChart xamDataChart)
        {
            object item = e.Item;

            if (item == null)
            {
                return;
            }

            var vm = xamDataChart.DataContext as BarChartViewModel;
            if (vm == null)
            {
                return;
            }

            // These four titles are reset on every call. Only the builders below set CategoryTitle
            // again; the size, fill and shape titles stay empty on every path here.
            SeriesInfo.SizeTitle = string.Empty;
            SeriesInfo.FillTitle = string.Empty;
            SeriesInfo.ShapeTitle = string.Empty;
            SeriesInfo.CategoryTitle = string.Empty;
            // The Multiple path needs both a supported series type and the Multiple option, and it
            // ignores IsVisibleToolTip. Anything else falls through to the single-row path, which
            // honours that flag.
            if (CanSupportMultipleTooltips(e.Series))
            {
                if (vm.SelectedToolTipOption == ToolTipOptions.Multiple.ToString())
                {
                    SetCanvasPosition(e.GetPosition(xamDataChart));
                    ShowToolTip();
                    BuildMultiTooltip(e, item, true);
                    return;
                }
            }

            if (vm.IsVisibleToolTip)
            {
                SetCanvasPosition(e.GetPosition(xamDataChart));
                ShowToolTip();
                SetBorderVisibility(e.Series, item, true);
            }
            else
            {
                // With tooltips off, the popup is hidden and the border collapsed, and no row is
                // built when that border is found.
                HideToolTip();
                SetBorderVisibility(e.Series, item, false);
            }
        }

        /// <summary>
        /// Nine series types qualify: the stacked column series, four fragment kinds, and the
        /// stacked line, area, spline-area and spline series. Any other series, null included,
        /// yields false.
        /// </summary>
        private bool CanSupportMultipleTooltips(Series series)
        {
            if (series is OfmStackedColumnSeries)
            {
                return true;
            }

            if (series is LineFragment)
            {
                return true;
            }

            if (series is AreaFragment)
            {
                return true;
            }

            if (series is SplineFragment)
            {
                return true;
            }

            if (series is SplineAreaFragment)
            {
                return true;
            }

            if (series is StackedLineSeries)
            {
                return true;
            }

            if (series is StackedAreaSeries)
            {
                return true;
            }

            if (series is StackedSplineAreaSeries)
            {
                return true;
            }

            if (series is StackedSplineSeries)
            {
                return true;
            }

            return false;
        }


        private void BuildMultiTooltip(ChartMouseEventArgs e, object item, bool isVisible)
        {
            // The row border is the first Border above the first ItemsControl in Content. If
            // Content holds no ItemsControl, the flag is ignored and rows are built anyway; if
            // there is no Border above it, nothing is built.
            if (Content.FindVisualChildren<ItemsControl>().FirstOrDefault() is ItemsControl itemsControl)
            {
                var border = itemsControl.FindVisualAncestor<Border>();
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

            SeriesInfo.Title = string.Empty;

            // Snapshot of the rows shown before this move. UpdateSeriesItem strikes each refreshed
            // row from it, so whatever is left was not produced by this move and is removed.
            // Example: rows A and B are shown and this move yields only A, so A is refreshed in
            // place and B is removed; a new row C would be added and kept.
            List<TooltipInfo> infoList = SeriesInfo.InfoList.ToList();
            BuildMultiTooltipItems(e, item, infoList);

            foreach (TooltipInfo info in infoList)
            {
                SeriesInfo.InfoList.Remove(info);
            }
        }

        private void BuildMultiTooltipItems(ChartMouseEventArgs e, object item, List<TooltipInfo> infoList)
        {
            // A hidden series adds no rows, so the caller prunes all of its old rows.
            if (!e.Series.IsVisible)
            {
                return;
            }

            // A fragment series may carry no curve in its Tag; then the curve of the series held
            // in its ParentSeries property is used.
            CurveViewModel curve = e.Series.Tag as CurveViewModel;
            if (curve == null)
            {
                Series parentSeries = ChartHelper.GetPropertyValue(e.Series, "ParentSeries") as Series;

                curve = parentSeries?.Tag as CurveViewModel;
            }

            if (curve == null)
            {
                return;
            }

            YAxisViewModel yAxisViewModel = e.Series.GetYAxisViewModel();
            if (yAxisViewModel == null)
            {
                return;
            }

            // The container is the first curve container on the series' Y axis that holds this
            // curve, and its split-by category decides the branch below. Without a container, the
            // split name is empty.
            CurveContainerViewModel container = yAxisViewModel.CurveContainers.OfType<CurveContainerViewModel>().FirstOrDefault(x => x.Curves.Contains(curve));
            string splitByName = container?.SplitByCategory?.CategoryValueName ?? string.Empty;

            PropertyBag propertyBag = null;
            // A bar item is matched to its bag in the series' ItemsSource by display entity name,
            // and the first match wins. A hovered PropertyBag replaces that match.
            BarSeriesItem barItem = item as BarSeriesItem;
            if (barItem != null)
            {
                string entity = barItem.DisplayEntityName;
                foreach (PropertyBag i in e.Series.ItemsSource.OfType<PropertyBag>())
                {
                    if (i.Property["DisplayEntity"] as string == entity)
                    {
                        propertyBag = i;
                        break;
                    }
                }
            }

            PropertyBag argPropertyBag = item as PropertyBag;
            if (argPropertyBag != null)
            {
                propertyBag = argPropertyBag;
            }

            if (propertyBag != null)
            {
                // With split-by "None", only a bar item gives a row, for its own entity and Y
                // value; a bare PropertyBag gives none. An empty split name goes to the other
                // branch, which stops when there is no split-by category.
                if (splitByName == "None")
                {
                    if (barItem != null)
                    {
                        var identifier = barItem.EntityIdentifier;
                        double yValue = barItem.YValue;
                        var info = BuildPropertyBagItemTooltipItem(e.Series, propertyBag, container, identifier, yValue);
                        UpdateSeriesItem(info, true, infoList);
                    }
                }
                else
                {
                    if (container?.SplitByCategory == null)
                    {
                        return;
                    }
                    // The bag's second Property element is taken as the parent entity. Its related
                    // entities in the split-by category, looked up in the current filter, decide
                    // which curve items get a row.
                    var parentEntityIdentifier = propertyBag.Property.ElementAt(1) as EntityIdentifier;
                    var parentEntity = WorkspaceFacade.GetEntityFromName(WorkspaceFacade.GetCurrentFilter(), parentEntityIdentifier.EntityName, parentEntityIdentifier.CategoryValueName);
                    var splitBy = WorkspaceFacade.GetRelatedEntities(parentEntity, container.SplitByCategory.CategoryType, container.SplitByCategory.CategoryValueName, true);
                    if (splitBy == null)
                    {
                        return;
                    }
                    // Each curve item is cast to ScatterSeriesItem. It gets a row when its
                    // colour-by entity is a related entity and its colour-by value is a number.
                    // Example: with related Z1 and Z2, items Z1 = 5, Z2 = NaN and Z3 = 7 give one
                    // row, Z1 with 5.
                    foreach (ScatterSeriesItem scatterItem in curve.CurveItems)
                    {
                        var identifier = scatterItem.ColorByEntityIdentifier;
                        if (identifier != null && splitBy.Any(x => x.Name == identifier.EntityName))
                        {
                            double value = scatterItem.ColorByValue;
                            if (!double.IsNaN(value))
                            {
                                var info = BuildPropertyBagItemTooltipItem(e.Series, propertyBag, container, identifier, value);
                                UpdateSeriesItem(info, true, infoList);
                            }
                        }
                    }
                }
            }
        }

        private TooltipInfo BuildPropertyBagItemTooltipItem(Series series, PropertyBag item, CurveContainerViewModel container,
            EntityIdentifier identifier, double value)
        {
            if (!series.IsVisible)
            {
                return null;
            }
            // When FragmentInfo is set, its curve name serves as both curve name and split-by
            // label and its outline as the brush. Otherwise the series title, the identifier's
            // display name and the series outline are used.
            string curveName = FragmentInfo == null ? series.Title.ToString() : FragmentInfo.CurveName;
            string entity = item.Property["DisplayEntity"] as string;
            string splitBy = FragmentInfo == null ? identifier.DisplayName : FragmentInfo.CurveName;

            Brush brush = FragmentInfo == null ? series.Outline: FragmentInfo.Outline;
            // A value member path is derived only for fragment series.
            string valueMemberPath = series is FragmentBase || series is SplineFragmentBase ? (GetValueMemberPath(series)).GetPropertyBagName() : null;

            Brush yBrush;
            // The row colour comes from the workspace entity and is cached under
            // "EntityName|CategoryValueName", so later moves reuse the first brush for that pair.
            // The dictionary is static and shared by all instances, and no code here removes
            // entries.
            if (!EntityColorDictionary.TryGetValue(identifier.EntityName + "|" + identifier.CategoryValueName, out yBrush ))
            {
                var currentFilter = WorkspaceFacade.GetCurrentFilter();
                var workspaceEntity = WorkspaceFacade.GetEntityFromName(currentFilter, identifier.EntityName, identifier.CategoryValueName);
                yBrush = new SolidColorBrush(WorkspaceFacade.EntityColor(workspaceEntity).ToColor());
                EntityColorDictionary.Add(identifier.EntityName + "|" + identifier.CategoryValueName, yBrush);
            }

            TooltipInfo = new TooltipInfo(series)
            {
                CurveName = curveName,
                Entity = entity,
                SplitBy = splitBy,
                YUnit = GetYUnit(),
                YBrush = yBrush,
                Outline = brush,
                ValueMemberPath = valueMemberPath,
                YValue = value,
            };

            // Restores the title that BuildMultiTooltip cleared before building rows.
            SeriesInfo.Title = series.Title.ToString();
            // CategoryTitle names the container's split-by category only when the identifier has a
            // display name.
            if (container != null && !string.IsNullOrEmpty(identifier.DisplayName))
            {
                SeriesInfo.CategoryTitle = container.SplitByCategory.CategoryValueName;
            }
            else
            {
                SeriesInfo.CategoryTitle = string.Empty;
            }

            return TooltipInfo;
        }

        /// <summary>
        /// Rows are matched by SplitBy. Each matching row takes this item's entity, curve name and
        /// fill, shape, size, X and Y values, but keeps its own brushes, unit and value member
        /// path. It is struck from infoList so the caller keeps it. A new row is added only when
        /// nothing matched.
        /// </summary>
        public void UpdateSeriesItem(TooltipInfo item, bool isMultipleTooltip, List<TooltipInfo> infoList)
        {
            bool skipUpdate = false;
            // Equals here is the static object method, so two null SplitBy values match. From
            // BuildMultiTooltip, infoList is a copy, so removing from it leaves this query over
            // SeriesInfo.InfoList valid.
            foreach (int index in SeriesInfo.InfoList.Where(curr => Equals(curr.SplitBy, item.SplitBy)).Select(curr => SeriesInfo.InfoList.IndexOf(curr)))
            {
                skipUpdate = true;
                TooltipInfo tooltipContext = SeriesInfo.InfoList[index];
                tooltipContext.Entity = item.Entity;
                tooltipContext.CurveName = item.CurveName;
                tooltipContext.FillUnit = item.FillUnit;
                tooltipContext.FillValue = item.FillValue;
                tooltipContext.ShapeValue = item.ShapeValue;
                tooltipContext.SizeUnit = item.SizeUnit;
                tooltipContext.SizeValue = item.SizeValue;
                tooltipContext.XValue = item.XValue;
                tooltipContext.YValue = item.YValue;
                infoList.Remove(tooltipContext);
            }

            if (skipUpdate)
            {
                return;
            }

            SeriesInfo.InfoList.Add(item);
        }

        private void SetBorderVisibility(Series series, object item, bool isVisible)
        {
            if (Content.FindVisualChildren<ItemsControl>().FirstOrDefault() is ItemsControl itemsControl)
            {
                var border = itemsControl.FindVisualAncestor<Border>();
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

            // One row is built for the hovered item and handed to SeriesInfo. When the row is null
            // (hidden series or unknown item), the title stays empty and nothing is added.
            SeriesInfo.Title = string.Empty;
            TooltipInfo = BuildTooltipItem(series, item);
            if (TooltipInfo == null)
            {
                return;
            }
            SeriesInfo.UpdateSeriesItem(TooltipInfo, false);
        }

        /// <summary>
        /// Every value comes from the bar item itself, including its brush and outline.
        /// CategoryTitle names the split-by category only when the bar has a split-by name.
        /// </summary>
        private TooltipInfo BuildBarSeriesItemTooltipItem(Series series, BarSeriesItem item, CurveContainerViewModel container)
        {
            if (!series.IsVisible)
            {
                return null;
            }

            TooltipInfo = new TooltipInfo(series)
            {
                CurveName = series.Title.ToString(),
                Entity = item.DisplayEntityName,
                SplitBy = item.SplitByName,
                XValue = item.XValue,
                YValue = item.YValue,
                YUnit = GetYUnit(),
                YBrush = item.YBrush,
                Outline = item.Outline,
            };

            SeriesInfo.Title = series.Title.ToString();
            if (container != null && !string.IsNullOrEmpty(item.SplitByName))
            {
                SeriesInfo.CategoryTitle = container.SplitByCategory.CategoryValueName;
            }
            else
            {
                SeriesInfo.CategoryTitle = string.Empty;
            }

            return TooltipInfo;
        }

        /// <summary>
        /// Reads the Y value from the bag under the curve's Name followed by its Id, so Name "Rate"
        /// with Id 3 gives the key "Rate3". When FragmentInfo is set, the key is the bag name of
        /// its value member path instead.
        /// </summary>
        private TooltipInfo BuildPropertyBagItemTooltipItem(Series series, PropertyBag item, CurveContainerViewModel container,
            CurveViewModel curve, string splitBy)
        {
            if (!series.IsVisible)
            {
                return null;
            }
            var curveName = FragmentInfo == null ? series.Title.ToString() : FragmentInfo.CurveName;
            var entity = item.Property["DisplayEntity"] as string;
            var splitByName = FragmentInfo == null ? splitBy : FragmentInfo.CurveName;
            var brush = FragmentInfo == null ? series.Brush : FragmentInfo.YBrush;
            var outline = FragmentInfo == null ? series.Outline : FragmentInfo.Outline;
            var valueMemberPath = series is FragmentBase || series is SplineFragmentBase ? (GetValueMemberPath(series)).GetPropertyBagName() : null;
            var name = FragmentInfo == null ? curve.Name + curve.Id : FragmentInfo.ValueMemberPath.GetPropertyBagName();
            TooltipInfo = new TooltipInfo(series)
            {
                CurveName = curveName,
                Entity = entity,
                SplitBy = splitByName,
                YUnit = GetYUnit(),
                YBrush = brush,
                Outline = outline,
                ValueMemberPath = valueMemberPath,
            };

            // A null entry leaves YValue unset. Otherwise the stored value is unboxed directly, so
            // it must be a boxed double.
            var value = item.Property[name];
            if (value != null)
            {
                TooltipInfo.YValue = (double)value;
            }

            SeriesInfo.Title = series.Title.ToString();
            // Unlike the bar overload, CategoryTitle here is the split name passed in, not read
            // from the container.
            if (container != null && !string.IsNullOrEmpty(splitBy))
            {
                SeriesInfo.CategoryTitle = splitBy;
            }
            else
            {
                SeriesInfo.CategoryTitle = string.Empty;
            }

            return TooltipInfo;
        }

        /// <summary>
        /// The row of the hovered item: a bar item's own values, or the curve's value in the
        /// hovered property bag. The curve is the series' (or, for a fragment, its parent series')
        /// and the container the one of the series' Y axis that holds it.
        /// </summary>
        private TooltipInfo BuildTooltipItem(Series series, object item)
        {
            // As in BuildMultiTooltipItems, a fragment series falls back to the curve of its
            // ParentSeries.
            var curve = series.Tag as CurveViewModel ?? (ChartHelper.GetPropertyValue(series, "ParentSeries") as Series)?.Tag as CurveViewModel;
            var container = series.GetYAxisViewModel()?.CurveContainers.OfType<CurveContainerViewModel>().FirstOrDefault(x => x.Curves.Contains(curve));
            // Bar items are built even when no curve was found. A PropertyBag needs a curve, and
            // any other item gives null.
            if (item is BarSeriesItem barItem)
            {
                return BuildBarSeriesItemTooltipItem(series, barItem, container);
            }

            return item is PropertyBag bag && curve != null
                ? BuildPropertyBagItemTooltipItem(series, bag, container, curve, container?.SplitByCategory?.CategoryValueName ?? string.Empty)
                : null;
        }

        /// <summary>
        /// Called only for fragment series. The stacked column check comes first, so such a series
        /// always yields an empty path.
        /// </summary>
        private string GetValueMemberPath(Series series)
        {
            if (series is OfmStackedColumnSeries)
            {
                return string.Empty;
            }

            if (series is HorizontalAnchoredCategorySeries bar)
            {
                return bar.ValueMemberPath;
            }

            return string.Empty;
        }

        /// <summary>
        /// Every row built here gets an empty Y unit.
        /// </summary>
        private string GetYUnit()
        {
            return string.Empty;
        }
    }
}
