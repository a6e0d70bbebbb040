namespace Velroren.Production.Ofm.Charts.CdfChart.Inspector
{
    using Velroren.Production.Ofm.Api.PlugIn;
    using Velroren.Production.Ofm.Charts.CdfChart.ViewModels;
    using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
    using Velroren.Production.Ofm.Charts.Common.Interfaces;
    using Velroren.Production.Ofm.Charts.Common.Models;
    using Velroren.Production.Ofm.Charts.Common.ViewModels;
    using Velroren.Production.Ofm.Charts.CustomSeries.Common;
    using Velroren.Production.Ofm.Common;
    using Velroren.Production.Ofm.Common.Extensions;
    using Velroren.Production.Ofm.Common.Inspection;
    using Velroren.Production.Ofm.Common.Inspection.ViewModels;
    using Velroren.Production.Ofm.Common.Series;
    using Velroren.Production.Ofm.Common.Utilities;
    using Velroren.Production.Ofm.Common.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media;

    /// <summary>
    /// The quantitative inspector gadget view controller for all curves.
    /// </summary>
    public class CdfChartAllCurvesGadgetViewModel : BaseCurveGadgetViewModel
    {        
        /// <summary>
        /// The line color property identifier.
        /// </summary>
        protected const string LineColorProperty = "Line Color";
        /// <summary>
        /// The line type property identifier.
        /// </summary>
        protected const string LineTypeProperty = "Line Type";
        /// <summary>
        /// The line thickness property identifier
        /// </summary>
        protected const string LineThicknessProperty = "Line Thickness";
        /// <summary>
        /// The identifier of the property which identifies if the Line Marker should be shown.
        /// </summary>
        protected const string ShowMarkerProperty = "Show Marker";
        /// <summary>
        /// The marker fill color property identifier.
        /// </summary>
        protected const string MarkerFillColorProperty = "Marker Fill Color";
        /// <summary>
        /// The marker shape type property identifier.
        /// </summary>
        protected const string MarkerShapeProperty = "Marker Shape";
        /// <summary>
        /// The marker size property identifier.
        /// </summary>
        protected const string MarkerSizeProperty = "Marker Size";

        /// <summary>
        /// The current curve view model.
        /// </summary>
        /// <value>The current curve view model.</value>
        private CurveViewModel CurrentCurveViewModel { get; set; }

        /// <summary>
        /// The current line graph view model.
        /// </summary>
        /// <value>The current line graph view model.</value>
        private CdfChartViewModel CurrentCdfChartViewModel { get; set; }

        /// <summary>
        /// The current all curves view model.
        /// </summary>
        /// <value>The current all curves view model.</value>
        private AllCurvesViewModel CurrentAllCurvesViewModel { get; set; }

        /// <summary>
        /// The marker shape type value item that identifies which Shape Type value item is being configured.
        /// </summary>
        /// <value>The marker shape type value item.</value>
        private ShapeTypeValueItem MarkerShapeTypeValueItem { get; set; }

        /// <summary>
        /// Determines whether this instance is applicable to the specified PickInfo.
        /// </summary>
        /// <param name="pickInfo">
        /// The pick information.
        /// </param>
        /// <returns>
        /// <c>true</c> if is applicable; otherwise false.
        /// </returns>
        public static bool IsApplicable(PickInfo pickInfo)
        {
            // The extra data must carry the chart view model under this key. AddCustomItemsCore
            // indexes and casts that entry without checking it.
            return pickInfo?.PickedObject is AllCurvesViewModel &&
                pickInfo.ExtraDataItems.ContainsKey("CdfChartViewModel") &&
                    pickInfo.ExtraDataItems["CdfChartViewModel"] is CdfChartViewModel;
        }

        /// <summary>
        /// Internal implementation of the is applicable method.
        /// </summary>
        /// <param name="pickInfo">
        /// The pick information.
        /// </param>
        /// <returns>
        /// True if applicable; otherwise false.
        /// </returns>
        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        /// <summary>
        /// Internal implementation of the add custom items method.
        /// </summary>
        /// <param name="allItems">
        /// The all items.
        /// </param>
        /// <param name="pickInfo">
        /// The pick information.
        /// </param>
        /// <preliminary/>
        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            if (pickInfo == null)
            {
                return;
            }

            // The picked object is cast without a null check. This is acceptable only because
            // IsApplicable has already confirmed its type, and UpdateAllCurves and
            // GetCommonDefault rely on this property being set.
            var allCurvesViewModel = pickInfo.PickedObject as AllCurvesViewModel;
            this.CurrentAllCurvesViewModel = allCurvesViewModel;

            var lineGraphViewModel = (CdfChartViewModel)pickInfo.ExtraDataItems["CdfChartViewModel"];
            this.CurrentCdfChartViewModel = lineGraphViewModel;

            // The axis, container and curve built here exist only inside the inspector. They hold
            // the shared settings, and every Save handler copies its change onto the real curves.
            var yAxis = new YAxisViewModel(
                    CdfAnalysis.ViewModelFactory,
                    new OfmYAxis("Line"));

            var curveContainerViewModel = new CurveContainerViewModel(
                CdfAnalysis.ViewModelFactory,
                new OfmCurveContainer());

            var curveViewModel = new CurveViewModel(
                new OfmCurveBase(),
                curveContainerViewModel,
                null,
                null);

            // Line and Marker Colors
            this.FillInCurveViewModelDefaults(lineGraphViewModel, curveViewModel);

            // RecreateStyleGroup rebuilds the style pane from this curve, so it must be stored
            // before the groups are created.
            this.CurrentCurveViewModel = curveViewModel;
            var curves = new List<CurveViewModel>
            {
               curveViewModel
            };

            // The curve must be in the container before GetYContainerViewModel searches for it by
            // reference. Otherwise it returns null for a non-aggregate axis.
            curveContainerViewModel.Curves = curves;

            yAxis.CurveContainers.Add(curveContainerViewModel);

            var containerViewModel = this.GetYContainerViewModel(curveViewModel, yAxis);

            var dimensionsViewModel = containerViewModel.DimensionsViewModel;
            this.CurrentDimensionsViewModel = dimensionsViewModel;

            // Attach the line information to the curve view model.
            curveViewModel.SeriesType = this.GetAllCurvesSeriesType(lineGraphViewModel);
            // These shared values are set after the container is resolved so that the line info
            // group shows the chart's current state.
            curveViewModel.IsAreaChart = this.GetAllCurvesIsAreaChart(lineGraphViewModel);
            curveViewModel.Parent.ShowLabels = this.GetAllCurvesShowLabels(lineGraphViewModel);

            allItems.Add(
                this.CreateLineInfoGroup(
                    lineGraphViewModel,
                    curveViewModel,
                    curveViewModel.CategoryName,
                    "LineInfo",
                    yAxis.ChartType));

            // Create the style group using the curve to change the style of the curve
            allItems.Add(
                this.CreateStyleGroup(
                    lineGraphViewModel,
                    curveViewModel,
                    containerViewModel.DimensionsViewModel,
                    "LineStyle"));
        }

        /// <summary>
        /// Gets if all the curves in the chart should have their Is Area values to true.  Otherwise false if they should be false.
        /// </summary>
        /// <param name="lineGraphViewModel">
        /// The line Graph View Model.
        /// </param>
        /// <returns>
        /// True if area chart; otherwise false.
        /// </returns>
        private bool GetAllCurvesIsAreaChart(CdfChartViewModel lineGraphViewModel)
        {
            var isAreaChart = true;

            // The break only leaves the inner loop, so later containers are still scanned. The
            // result is true only if every curve on the primary axis is an area chart, and true
            // when there are no curves.
            foreach (CurveContainerViewModel containerViewModel in lineGraphViewModel.PrimaryYAxis.CurveContainers)
            {
                foreach (CurveViewModel curveViewModel in containerViewModel.Curves)
                {
                    if (curveViewModel.IsAreaChart == false)
                    {
                        isAreaChart = false;
                        break;
                    }
                }
            }

            return isAreaChart;
        }

        /// <summary>
        /// Gets if all the curves in the chart should have their Show Labels to true.  Otherwise false if they should be false.
        /// </summary>
        /// <param name="lineGraphViewModel">
        /// The line Graph View Model.
        /// </param>
        /// <returns>
        /// True if show labels; otherwise false.
        /// </returns>
        private bool GetAllCurvesShowLabels(CdfChartViewModel lineGraphViewModel)
        {
            var showLabels = true;

            // This follows the same rule as GetAllCurvesIsAreaChart. One curve whose parent hides
            // labels makes the shared value false, and no curves gives true.
            foreach (CurveContainerViewModel containerViewModel in lineGraphViewModel.PrimaryYAxis.CurveContainers)
            {
                foreach (CurveViewModel curveViewModel in containerViewModel.Curves)
                {
                    if (curveViewModel.Parent.ShowLabels == false)
                    {
                        showLabels = false;
                        break;
                    }
                }
            }

            return showLabels;
        }

        /// <summary>
        /// Gets the type of the curve series for all the curves in the chart.
        /// </summary>
        /// <param name="lineGraphViewModel">The line graph view model.</param>
        /// <returns>The curve series type.</returns>
        private string GetAllCurvesSeriesType(CdfChartViewModel lineGraphViewModel)
        {
            // Curves share "StepLine" only if every one uses it. Any other series type, not just
            // "Line", switches the shared value to "Line".
            var seriesType = "StepLine";

            foreach (CurveContainerViewModel containerViewModel in lineGraphViewModel.PrimaryYAxis.CurveContainers)
            {
                foreach (CurveViewModel curveViewModel in containerViewModel.Curves)
                {
                    if (curveViewModel.SeriesType != "StepLine")
                    {
                        seriesType = "Line";
                        break;
                    }
                }
            }

            return seriesType;
        }

        /// <summary>
        /// Creates the line information group item for the line information pane.
        /// </summary>
        /// <param name="lineGraphViewModel">
        /// The line Graph View Model.
        /// </param>
        /// <param name="curveViewModel">
        /// The curve View Model.
        /// </param>
        /// <param name="categoryName">
        /// Name of the category.
        /// </param>
        /// <param name="uniqueName">
        /// Name of the unique.
        /// </param>
        /// <param name="chartType">
        /// The chart Type.
        /// </param>
        /// <returns>
        /// The created line information group item.
        /// </returns>
        protected GroupItem CreateLineInfoGroup(
            CdfChartViewModel lineGraphViewModel,
            CurveViewModel curveViewModel,
            string categoryName,
            string uniqueName,
            string chartType)
        {
            var chartInfo = new GroupItem("Info", uniqueName) { IsOpen = true };

            if (curveViewModel != null && curveViewModel.Parent != null)
            {
                var stepLine = PropertyHelper.CreateYesNoList(
                    "Step Line",
                    curveViewModel.SeriesType == "StepLine",
                    PresentationStyle.ComboBox);

                // The local curve is updated first, and its value is then pushed to every curve in
                // scope. The chart recalculates once after all curves have changed.
                stepLine.Save = s =>
                    {
                        curveViewModel.SeriesType = s.ToBoolean() ? "StepLine" : "Line";
                        this.UpdateAllCurves(
                            lineGraphViewModel,
                            curveViewModel.SeriesType,
                            (curve, value) =>
                                {
                                    // This comparison skips assigning the series type to curves
                                    // that already hold it.
                                    if (curve.SeriesType != value)
                                    {
                                        curve.SeriesType = value;
                                    }
                                });

                        lineGraphViewModel.ReCalculateResultsInternal(false);
                    };

                chartInfo.Properties.Add(stepLine);

                var lineIsArea = PropertyHelper.CreateYesNoList(
                    "Fill Line",
                    curveViewModel.IsAreaChart,
                    PresentationStyle.ComboBox);

                lineIsArea.Save = s =>
                    {
                        curveViewModel.IsAreaChart = s.ToBoolean();
                        this.UpdateAllCurves(
                            lineGraphViewModel,
                            curveViewModel.IsAreaChart,
                            (curve, value) => curve.IsAreaChart = value);

                        lineGraphViewModel.ReCalculateResultsInternal(false);
                    };

                chartInfo.Properties.Add(lineIsArea);

                var showLabels = PropertyHelper.CreateYesNoList(
                    "Show Labels",
                    curveViewModel.Parent.ShowLabels,
                    PresentationStyle.ComboBox);

                showLabels.Save =
                    s =>
                        {
                            curveViewModel.Parent.ShowLabels = s.ToBoolean();
                            this.UpdateAllCurves(
                                lineGraphViewModel,
                                curveViewModel.Parent.ShowLabels,
                                (curve, value) => curve.Parent.ShowLabels = value);

                            lineGraphViewModel.ReCalculateResultsInternal(false);
                        };

                chartInfo.Properties.Add(showLabels);
            }

            return chartInfo;
        }

        /// <summary>
        /// Creates the style group item for the style pane for the given curve.
        /// </summary>
        /// <param name="lineGraphViewModel">
        /// The line Graph View Model.
        /// </param>
        /// <param name="curveViewModel">
        /// The curve this style group belongs to.
        /// </param>
        /// <param name="dimensionsViewModel">
        /// The Dimensions View Model.
        /// </param>
        /// <param name="uniqueName">
        /// Name of the unique.
        /// </param>
        /// <returns>
        /// The created style group item.
        /// </returns>
        private GroupItem CreateStyleGroup(CdfChartViewModel lineGraphViewModel, CurveViewModel curveViewModel, DimensionsViewModel dimensionsViewModel, string uniqueName)
        {
            var styleGroup = new GroupItem("Style", uniqueName) { IsOpen = true };

            var customList = this.CreateDefaultCustomList(lineGraphViewModel, curveViewModel, PresentationStyle.ComboBox);
            styleGroup.Properties.Add(customList);

            // The colour pickers are left out when the colour is locked, or when colour comes from
            // entity or variable dimensions. In those cases only the non-colour style items are
            // shown.
            if (curveViewModel.LockDefaultColor == false)
            {
                if (dimensionsViewModel.IsColorByEntityEnabled == false && dimensionsViewModel.IsColorByVariableEnabled == false)
                {
                    // A missing colour shows as black in the picker. This is only for display and
                    // does not change the curve.
                    var defaultColor = curveViewModel.DefaultColor?.Color ?? Colors.Black;
                    var customColor = curveViewModel.CustomColor?.ToColor() ?? Colors.Black;

                    // for simplicity the sub-item is a Compound Value Item itself
                    var lineColorSubItem = new HiddenCompoundColorValueItem(LineColorProperty, defaultColor, customColor, curveViewModel.IsDefaultColor)
                    {
                        SaveCustomValue = c =>
                            {
                                curveViewModel.CustomColor = c.ToOfmColor();
                                this.UpdateAllCurves(
                                    lineGraphViewModel,
                                    curveViewModel.CustomColor,
                                    (curve, value) => curve.CustomColor = value);

                                lineGraphViewModel.ReCalculateResultsInternal(false);
                            },
                        SaveDefaultFlag = c =>
                            {
                                curveViewModel.IsDefaultColor = c;
                                this.UpdateAllCurves(
                                    lineGraphViewModel,
                                    curveViewModel.IsDefaultColor,
                                    (curve, value) => curve.IsDefaultColor = value);

                                lineGraphViewModel.ReCalculateResultsInternal(false);
                            }
                    };

                    // The current default colour is offered as a recent colour, so the user can go
                    // back to it from the custom picker.
                    lineColorSubItem.RecentColors.Add(defaultColor);
                    styleGroup.Properties.Add(lineColorSubItem);
                }
            }

            // This item, and the thickness, shape and size items after it, are enabled only in
            // Custom mode, that is when IsDefaultColor is false.
            var lineTypeProperty = new LineTypeValueItem(!curveViewModel.IsDefaultColor, LineTypeProperty, curveViewModel.LineLineType.ParseEnum(OfmLineType.Solid))
            {
                Save = lineType =>
                    {
                        curveViewModel.LineLineType = lineType.ToString();
                        this.UpdateAllCurves(
                            lineGraphViewModel,
                            curveViewModel.LineLineType,
                            (curve, value) => curve.LineLineType = value);

                        // Turning the line off while no marker is set would leave the curves
                        // invisible, so a circle marker is chosen in that case.
                        if (curveViewModel.LinePointType == OfmPointType.NONE.ToString())
                        {
                            if (curveViewModel.LineLineType == OfmLineType.None.ToString())
                            {
                                // When the shape item exists, changing its selection is expected
                                // to run its own Save and apply the circle to all curves. Without
                                // it, the circle is written to the curves directly.
                                if (this.MarkerShapeTypeValueItem != null)
                                {
                                    this.MarkerShapeTypeValueItem.SelectedShapeType = OfmPointType.Circle;
                                }
                                else
                                {
                                    curveViewModel.LinePointType = OfmPointType.Circle.ToString();
                                    this.UpdateAllCurves(
                                        lineGraphViewModel,
                                        curveViewModel.LinePointType,
                                        (curve, value) => curve.LinePointType = value);
                                }
                            }
                        }

                        lineGraphViewModel.ReCalculateResultsInternal(false);
                    }
            };

            styleGroup.Properties.Add(lineTypeProperty);

            // The thickness is limited to the range 1 to 19.
            var lineThicknessProperty = new ValueItemWithRange<int>(
                LineThicknessProperty,
                curveViewModel.LineLineThickness,
                1,
                19,
                !curveViewModel.IsDefaultColor)
            {
                Save = d =>
                    {
                        curveViewModel.LineLineThickness = d;
                        this.UpdateAllCurves(
                            lineGraphViewModel,
                            curveViewModel.LineLineThickness,
                            (curve, value) => curve.LineLineThickness = value);
                        lineGraphViewModel.ReCalculateResultsInternal(false);
                    }
            };

            styleGroup.Properties.Add(lineThicknessProperty);

            if (curveViewModel.LockDefaultColor == false)
            {
                if (dimensionsViewModel.IsColorByEntityEnabled == false && dimensionsViewModel.IsColorByVariableEnabled == false)
                {
                    var defaultColor = curveViewModel.DefaultMarkerColor?.Color ?? Colors.Black;
                    var customColor = curveViewModel.CustomMarkerColor?.ToColor() ?? Colors.Black;
                    // The marker colour mode follows the line colour mode each time the group is
                    // built, so Default and Custom stay in step for both.
                    curveViewModel.IsDefaultMarkerColor = curveViewModel.IsDefaultColor;

                    // for simplicity the sub-item is a Compound Value Item itself
                    var markerColorSubItem = new HiddenCompoundColorValueItem(MarkerFillColorProperty, defaultColor, customColor, curveViewModel.IsDefaultMarkerColor)
                    {
                        SaveCustomValue = c =>
                        {
                            curveViewModel.CustomMarkerColor = c.ToOfmColor();
                            this.UpdateAllCurves(
                                lineGraphViewModel,
                                curveViewModel.CustomMarkerColor,
                                (curve, value) => curve.CustomMarkerColor = value);

                            lineGraphViewModel.ReCalculateResultsInternal(false);
                        },
                        SaveDefaultFlag = c =>
                            {
                                curveViewModel.IsDefaultMarkerColor = c;
                                this.UpdateAllCurves(
                                    lineGraphViewModel,
                                    curveViewModel.IsDefaultMarkerColor,
                                    (curve, value) => curve.IsDefaultMarkerColor = value);

                                lineGraphViewModel.ReCalculateResultsInternal(false);
                            }
                    };

                    markerColorSubItem.RecentColors.Add(defaultColor);
                    styleGroup.Properties.Add(markerColorSubItem);
                }
            }

            // Point Type
            if (dimensionsViewModel == null || dimensionsViewModel.IsShapeByEntityEnabled == false)
            {
                this.MarkerShapeTypeValueItem = new ShapeTypeValueItem(
                    MarkerShapeProperty,
                    curveViewModel.LinePointType.Parse(),
                    null,
                    !curveViewModel.IsDefaultColor)
                {
                    Save = pointType =>
                        {
                            // Both the active and custom point types are written, so the choice
                            // holds in either style mode.
                            curveViewModel.LinePointType = pointType.ToString();
                            this.UpdateAllCurves(
                                lineGraphViewModel,
                                curveViewModel.LinePointType,
                                (curve, value) => curve.LinePointType = value);

                            curveViewModel.CustomPointType = pointType.ToString();
                            this.UpdateAllCurves(
                                lineGraphViewModel,
                                curveViewModel.CustomPointType,
                                (curve, value) => curve.CustomPointType = value);

                            // This is the reverse of the line type guard. Removing the marker
                            // while the line is off sets a solid line, so the curves stay visible.
                            if (curveViewModel.LinePointType == OfmPointType.NONE.ToString())
                            {
                                if (curveViewModel.LineLineType == OfmLineType.None.ToString())
                                {
                                    lineTypeProperty.SelectedLineType = OfmLineType.Solid;
                                }
                            }

                            lineGraphViewModel.ReCalculateResultsInternal(false);
                        }
                };

                styleGroup.Properties.Add(this.MarkerShapeTypeValueItem);
            }
            else
            {
                // The reference is cleared so the line type handler does not update a shape item
                // that is no longer shown.
                this.MarkerShapeTypeValueItem = null;
            }

            // Point Size
            if (dimensionsViewModel == null || dimensionsViewModel.IsSizeByVariableEnabled == false)
            {
                // The marker size is limited to the range 1 to 48.
                var lineMarkerSize = new ValueItemWithRange<double>(MarkerSizeProperty, curveViewModel.LineMarkerSize, 1, 48, !curveViewModel.IsDefaultColor)
                {
                    Save = d =>
                        {
                            curveViewModel.LineMarkerSize = d;
                            this.UpdateAllCurves(
                                lineGraphViewModel,
                                curveViewModel.LineMarkerSize,
                                (curve, value) => curve.LineMarkerSize = value);
                            lineGraphViewModel.ReCalculateResultsInternal(false);
                        }
                };

                styleGroup.Properties.Add(lineMarkerSize);
            }

            return styleGroup;
        }

        /// <summary>
        /// Creates the default and custom list.
        /// </summary>
        /// <param name="lineGraphViewModel">
        /// The line Graph View Model.
        /// </param>
        /// <param name="curveViewModel">
        /// The curve View Model.
        /// </param>
        /// <param name="style">
        /// The style.
        /// </param>
        /// <returns>
        /// The created value item with selection.
        /// </returns>
        public ValueItemWithSelectionList CreateDefaultCustomList(
            CdfChartViewModel lineGraphViewModel,
            CurveViewModel curveViewModel,
            PresentationStyle style)
        {
            var values = new List<string> { "Default", "Custom" };
            var selectedItem = curveViewModel.IsDefaultColor ? "Default" : "Custom";
            return new ValueItemWithSelectionList("Style Type", selectedItem, values, style)
            {
                Save = d =>
                    {
                        // The pane is rebuilt after the mode changes, because which items are
                        // enabled depends on IsDefaultColor.
                        curveViewModel.IsDefaultColor = d == "Default";
                        this.UpdateAllCurves(
                            lineGraphViewModel,
                            curveViewModel.IsDefaultColor,
                            (curve, value) => curve.IsDefaultColor = value);

                        lineGraphViewModel.ReCalculateResultsInternal(false);

                        var styleGroup = this.RecreateStyleGroup();
                        // A null result means the colour is locked, and the existing pane is kept.
                        if (styleGroup != null)
                        {
                            this.ReplaceGroup(styleGroup);
                        }
                    }
            };
        }

        /// <summary>
        /// Gets the Y containerViewModel based on the curveViewModel.  If it's an aggregate chart type the first container is returned.
        /// </summary>
        /// <param name="curveViewModel">
        /// The curveViewModel.
        /// </param>
        /// <param name="yAxisViewModel">
        /// The Y Axis ViewModel.
        /// </param>
        /// <returns>
        /// The containerViewModel.
        /// </returns>
        private CurveContainerViewModel GetYContainerViewModel(CurveViewModel curveViewModel, YAxisViewModel yAxisViewModel)
        {
            // An aggregate axis has its curves merged, so the first container stands in for every
            // curve. This can be null when there are no containers.
            if (yAxisViewModel.ChartType.IsAggregateSeries())
            {
                return yAxisViewModel.CurveContainers.FirstOrDefault() as CurveContainerViewModel;
            }

            foreach (var curveContainerViewModel in yAxisViewModel.CurveContainers.OfType<CurveContainerViewModel>())
            {
                if (curveContainerViewModel.Curves.Any(c => ReferenceEquals(c, curveViewModel)))
                {
                    return curveContainerViewModel;
                }
            }

            return null;
        }

        /// <summary>
        /// Internal version of the Closing method.
        /// </summary>
        protected override void Closing()
        {
            base.Closing();
            // Clearing these references stops old handlers from reaching the previous pick's curve
            // and shape item. RecreateStyleGroup must not run after Closing, because it reads
            // CurrentCurveViewModel without a null check.
            this.CurrentCurveViewModel = null;
            this.MarkerShapeTypeValueItem = null;
        }

        /// <inheritdoc />
        internal override GroupItem RecreateStyleGroup()
        {
            if (this.CurrentCurveViewModel.LockDefaultColor)
            {
                return null;
            }

            return this.CreateStyleGroup(
                this.CurrentCdfChartViewModel,
                this.CurrentCurveViewModel,
                this.CurrentDimensionsViewModel,
                "LineStyle");
        }

        /// <summary>
        /// Updates all the curves in the given chart view model by calling the action passed in.
        /// </summary>
        /// <typeparam name="T">
        /// The generic data type.
        /// </typeparam>
        /// <param name="viewModel">
        /// The chart view model.
        /// </param>
        /// <param name="value">
        /// The value being changed.
        /// </param>
        /// <param name="action">
        /// The action calling into the view model.
        /// </param>
        private void UpdateAllCurves<T>(CdfChartViewModel viewModel, T value, Action<CurveViewModel, T> action)
        {
            // The write scope must match the read scope in GetCommonDefault. Otherwise an edit
            // made from an axis-only pick would restyle curves on other axes too.
            if (this.CurrentAllCurvesViewModel.AreAxisCurvesOnly)
            {
                UpdateAllYAxisViewModelCurves(this.CurrentAllCurvesViewModel.YAxisViewModel, value, action);
                return;
            }

            UpdateAllYAxisViewModelCurves(viewModel.PrimaryYAxis, value, action);
        }

        /// <summary>
        /// Updates all the curves in the given Y Axis view model by calling the action passed in.
        /// </summary>
        /// <typeparam name="T">
        /// The generic data type.
        /// </typeparam>
        /// <param name="yAxisViewModel">
        /// The Y Axis View Model.
        /// </param>
        /// <param name="value">
        /// The value being changed.
        /// </param>
        /// <param name="action">
        /// The action calling into the view model.
        /// </param>
        private static void UpdateAllYAxisViewModelCurves<T>(IYAxisViewModel yAxisViewModel, T value, Action<CurveViewModel, T> action)
        {
            // The casts in these foreach loops throw if a container or curve is not the concrete
            // view model type.
            foreach (CurveContainerViewModel containerViewModel in yAxisViewModel.CurveContainers)
            {
                foreach (CurveViewModel curveViewModel in containerViewModel.Curves)
                {
                    action(curveViewModel, value);
                }
            }
        }

        /// <summary>
        /// Fills in common properties from across multiple curves in this view controller context
        /// and assigns them ot the passed-in curve view model.
        /// </summary>
        /// <param name="lineGraphViewModel">
        /// The view model which supplies the data.
        /// </param>
        /// <param name="curveViewModel">
        /// The view model which supplies the data.
        /// </param>
        private void FillInCurveViewModelDefaults(CdfChartViewModel lineGraphViewModel, CurveViewModel curveViewModel)
        {
            // Line and Marker Colors
            curveViewModel.IsDefaultColor = this.GetCommonDefault(lineGraphViewModel, true, curve => curve.IsDefaultColor);
            curveViewModel.CustomColor = this.GetCommonDefault(lineGraphViewModel, Colors.Transparent.ToOfmColor(), curve => curve.CustomColor);
            curveViewModel.DefaultColor = this.GetCommonDefault(lineGraphViewModel, new SolidColorBrush(Colors.Transparent), curve => curve.DefaultColor);

            // Line Type
            curveViewModel.LineType = this.GetCommonDefault(lineGraphViewModel, OfmLineType.Solid.ToString(), curve => curve.LineType);
            curveViewModel.CustomLineType = this.GetCommonDefault(lineGraphViewModel, OfmLineType.Solid.ToString(), curve => curve.CustomLineType);

            // Line Thickness
            curveViewModel.LineThickness = this.GetCommonDefault(lineGraphViewModel, 1, curve => curve.LineThickness);
            curveViewModel.CustomThickness = this.GetCommonDefault(lineGraphViewModel, 1, curve => curve.CustomThickness);

            // Marker Fill Color
            curveViewModel.MarkerColor = this.GetCommonDefault(lineGraphViewModel, new SolidColorBrush(Colors.Transparent), curve => curve.MarkerColor);
            curveViewModel.CustomMarkerColor = this.GetCommonDefault(lineGraphViewModel, Colors.Transparent.ToOfmColor(), curve => curve.CustomMarkerColor);

            // Marker Shape
            curveViewModel.LinePointType = this.GetCommonDefault(lineGraphViewModel, OfmPointType.NONE.ToString(), curve => curve.LinePointType);
            curveViewModel.CustomPointType = this.GetCommonDefault(lineGraphViewModel, OfmPointType.NONE.ToString(), curve => curve.CustomPointType);

            // Marker Size
            curveViewModel.MarkerSize = this.GetCommonDefault(lineGraphViewModel, 4d, curve => curve.MarkerSize);
            curveViewModel.CustomMarkerSize = this.GetCommonDefault(lineGraphViewModel, 4d, curve => curve.CustomMarkerSize);
        }

        /// <summary>
        /// Gets the common default passed in.  The curve view model passed into the action is used to get the value.
        /// </summary>
        /// <typeparam name="T">The generic data type</typeparam>
        /// <param name="lineGraphViewModel">The line graph view model.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="action">The action that gets the common value.</param>
        /// <returns>The value.</returns>
        private T GetCommonDefault<T>(CdfChartViewModel lineGraphViewModel, T defaultValue, Func<CurveViewModel, T> action)
        {
            // When the pick is limited to one axis's curves, shared values are read from that axis
            // only. This matches the scope UpdateAllCurves writes to, so the starting settings
            // reflect exactly the curves an edit will change.
            if (this.CurrentAllCurvesViewModel.AreAxisCurvesOnly)
            {
                var yAxis = this.CurrentAllCurvesViewModel.YAxisViewModel;
                return this.GetYAxisDefault(yAxis, defaultValue, action);
            }

            return this.GetChartDefault(lineGraphViewModel, defaultValue, action);
        }

        /// <summary>
        /// Gets the chart default.
        /// </summary>
        /// <typeparam name="T">The Generic data type.</typeparam>
        /// <param name="viewModel">The view model.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="action">The action.</param>
        /// <returns>The data type.</returns>
        private T GetChartDefault<T>(CdfChartViewModel viewModel, T defaultValue, Func<CurveViewModel, T> action)
        {
            var yAxis = viewModel.PrimaryYAxis;
            // With no containers the axis reduces to the default directly. GetYAxisDefault would
            // return the same result through an empty list.
            if (yAxis.CurveContainers.Count == 0)
            {
                return defaultValue;
            }

            return this.GetYAxisDefault(yAxis, defaultValue, action);
        }

        /// <summary>
        /// Gets the Y axis default.
        /// </summary>
        /// <typeparam name="T">The Generic data type.</typeparam>
        /// <param name="yAxisViewModel">The Y Axis view model.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="action">The action.</param>
        /// <returns>The data type.</returns>
        private T GetYAxisDefault<T>(IYAxisViewModel yAxisViewModel, T defaultValue, Func<CurveViewModel, T> action)
        {
            var valueList = new List<T>();

            foreach (CurveContainerViewModel containerViewModel in yAxisViewModel.CurveContainers)
            {
                // Each container is first reduced to its own shared value, or to the default when
                // its curves differ. The axis then compares those results. So a container that
                // mixes values contributes the default, and if the other containers happen to hold
                // that same default, the axis reports it as shared.
                valueList.Add(this.GetCurveContainerDefault(containerViewModel, defaultValue, action));
            }

            return GetDistinctValue(valueList, defaultValue);
        }

        /// <summary>
        /// Gets the curve container default.
        /// </summary>
        /// <typeparam name="T">The Generic data type.</typeparam>
        /// <param name="containerViewModel">The container view model.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="action">The action.</param>
        /// <returns>The data type.</returns>
        private T GetCurveContainerDefault<T>(CurveContainerViewModel containerViewModel, T defaultValue, Func<CurveViewModel, T> action)
        {
            var valueList = new List<T>();

            foreach (var curveViewModel in containerViewModel.Curves)
            {
                valueList.Add(action(curveViewModel));
            }

            return GetDistinctValue(valueList, defaultValue);
        }

        /// <summary>
        /// Gets and returns the distinct value from the passed in list.
        /// </summary>
        /// <typeparam name="T">The generic data type.</typeparam>
        /// <param name="list">The list.</param>
        /// <param name="defaultValue">the default value.</param>
        /// <returns>The data type.</returns>
        private static T GetDistinctValue<T>(List<T> list, T defaultValue)
        {
            // An empty list, such as a container without curves or an axis without containers,
            // yields the default rather than failing on an index.
            if (list.Count == 0)
            {
                return defaultValue;
            }

            var distinctValues = list.Distinct().ToList();
            // Distinct uses default equality, so reference types such as brushes count as one
            // shared value only when every curve holds the same instance or the type overrides
            // Equals. One distinct value is returned; two or more fall back to the default. For
            // example, thicknesses 2, 2, 2 give 2, while 2, 3 give the default.
            return distinctValues.Count == 1 ? (T)Convert.ChangeType(distinctValues[0], typeof(T)) : defaultValue;
        }
    }
}
