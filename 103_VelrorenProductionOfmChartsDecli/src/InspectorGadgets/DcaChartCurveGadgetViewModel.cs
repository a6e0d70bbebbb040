/*
 * Builds the inspector property groups for a picked decline-curve chart curve. IsApplicable
 * accepts a pick only when it holds a ChartCurveViewModel and has a DcaViewModel under the
 * "GraphViewModelBase" extra-data key. AddCustomItemsCore caches the curve, that DcaViewModel and
 * the curve's DcaCurveContainer parent in private properties, then adds info, style and XY-pair
 * groups according to the curve's series type. Each editor writes back through a lambda that
 * updates the curve's style or label values and sets RefreshSeries; the label and style-type
 * editors also persist the curve through the DcaViewModel. RecreateStyleGroup rebuilds the style
 * group from the cached state, and Closing clears that state.
 */
namespace Velroren.Production.Ofm.Charts.DeclineCurves.InspectorGadgets
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Media;

    using Velroren.Production.Ofm.Api.Dca;
    using Velroren.Production.Ofm.Charts.Common;
    using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
    using Velroren.Production.Ofm.Charts.Common.Interfaces;
    using Velroren.Production.Ofm.Charts.Common.ViewModels;
    using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
    using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
    using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
    using Velroren.Production.Ofm.Common.Extensions;
    using Velroren.Production.Ofm.Common.Inspection;
    using Velroren.Production.Ofm.Common.Inspection.ViewModels;
    using Velroren.Production.Ofm.Common.Series;
    using Velroren.Production.Ofm.Common.Utilities;

    /// <summary>
    /// Inspector gadget for one curve at a time; the three cached properties below hold state
    /// between AddCustomItemsCore and later calls to RecreateStyleGroup or Closing.
    /// </summary>
    public class DcaChartCurveGadgetViewModel : BaseCurveGadgetViewModel
    {
        /// <summary>
        /// Also read directly by CreateStyleGroup and CreateInfoGroup, not only through their
        /// parameters, so it must be assigned before either of them runs.
        /// </summary>
        private ChartCurveViewModel CurveViewModel { get; set; }
        private DcaViewModel DcaViewModel { get; set; }
        /// <summary>
        /// Null when the curve's parent is not a DcaCurveContainer, because it is assigned with an
        /// as-cast.
        /// </summary>
        private DcaCurveContainer Container { get; set; }

        /// <summary>
        /// All three conditions must hold. A null pickInfo gives false through the
        /// null-conditional, and ContainsKey runs before the indexer so a missing key yields false
        /// instead of KeyNotFoundException.
        /// </summary>
        public static bool IsApplicable(PickInfo pickInfo)
        {
            return pickInfo?.PickedObject is ChartCurveViewModel
                   && pickInfo.ExtraDataItems.ContainsKey("GraphViewModelBase")
                && pickInfo.ExtraDataItems["GraphViewModelBase"] is DcaViewModel;
        }

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }
        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            // The as-cast yields null for any other picked type, and the method then adds nothing.
            this.CurveViewModel = ((object)pickInfo.PickedObject) as ChartCurveViewModel;
            if (this.CurveViewModel == null)
            {
                return;
            }

            // The indexer is used without a key check, so this relies on the pick having passed
            // IsApplicable.
            this.DcaViewModel = pickInfo.ExtraDataItems["GraphViewModelBase"] as DcaViewModel;
            this.Container = ((Curve)this.CurveViewModel)?.Parent as DcaCurveContainer;

            // Limit curves (high or low) get a reduced set of editors. Example: LimitHigh gives
            // info and style groups; ForecastResult gives only a style group; any other type gives
            // info, style and XY-pair groups.
            bool limit = this.CurveViewModel.CurveSeriesType == CurveSeriesType.LimitHigh
                         || this.CurveViewModel.CurveSeriesType == CurveSeriesType.LimitLow;

            if (this.CurveViewModel.CurveSeriesType != CurveSeriesType.ForecastResult)
            {
                // Limit curves still get the read-only info rows, but isLimit suppresses the label
                // toggles.
                allItems.Add(this.CreateInfoGroup(this.DcaViewModel, this.Container, this.CurveViewModel, "ForecastLineInfo", limit));
            }

            // The unique name differs for limit curves, so their style group is distinct from the
            // forecast-line style group.
            allItems.Add(this.CreateStyleGroup(this.DcaViewModel, this.CurveViewModel, limit ? "LimitLineStyle" : "ForecastLineStyle", limit));

            // Limit curves stop here and never get an XY-pair listing.
            if (limit)
            {
                return;
            }

            if (this.CurveViewModel.CurveSeriesType != CurveSeriesType.ForecastResult)
            {
                // A chronological Arps axis makes the X column show dates; otherwise it shows
                // numeric X values. Container is dereferenced here, so it must not be null.
                allItems.Add(CreateXyPairGroup(this.CurveViewModel, this.Container.XAxisType == ArpsAnalysisType.Chronological, "ForecastXYPairs"));
            }
        }

        /// <summary>
        /// Limit groups open expanded. With a null curve the group is returned empty.
        /// </summary>
        private GroupItem CreateStyleGroup(IPersistCurve persistViewModel, ICurveViewModel curveViewModel, string uniqueName, bool isLimit)
        {
            var styleGroup = new GroupItem(DefaultControlLabels.Style, uniqueName);
            if (isLimit)
            {
                styleGroup.IsOpen = true;
            }

            if (curveViewModel == null)
            {
                return styleGroup;
            }

            // Default/Custom
            styleGroup.Properties.Add(this.CreateDefaultCustomList(persistViewModel, curveViewModel, PresentationStyle.Combo));

            // Line color, type and thickness editors are left out for ForecastResult curves, which
            // still get marker editors. This test reads the cached property, not the
            // curveViewModel parameter.
            if (CurveViewModel.CurveSeriesType != CurveSeriesType.ForecastResult)
            {
                // Line Color
                var lineColor = new HiddenCompoundColorValueItem(DefaultControlLabels.LineColor, curveViewModel.LineColor)
                                    {
                                        SaveCustomValue = (c) =>
                                            {
                                                // The default flag is cleared before the custom
                                                // color is stored, so the picked color counts as
                                                // custom; RefreshSeries is set last, after the value
                                                // change.
                                                curveViewModel.LineColor.IsDefaultColor = false;
                                                curveViewModel.LineColor.CustomColor = c;
                                                curveViewModel.RefreshSeries = true;
                                            }
                                    };
                // Seeds the recent-colors list with the color currently in effect.
                lineColor.RecentColors.Add(curveViewModel.LineColor.Color);
                styleGroup.Properties.Add(lineColor);

                // Line Type
                styleGroup.Properties.Add(
                    new LineTypeValueItem(DefaultControlLabels.LineType, curveViewModel.LineType)
                        {
                            Save = (l) =>
                                {
                                    // Stores the enum name as the custom value; unlike the other
                                    // editors here it leaves the IsDefaultValue flag as it is.
                                    curveViewModel.LineType.CustomValue = l.ToString();
                                    curveViewModel.RefreshSeries = true;
                                }
                        });

                // Line Thickness Type
                styleGroup.Properties.Add(new ValueItemWithRange<double>(DefaultControlLabels.LineThickness, curveViewModel.LineThickness, 1.0d, 19d)
                {
                    Save = (d) =>
                    {
                        curveViewModel.LineThickness.IsDefaultValue = false;
                        curveViewModel.LineThickness.CustomValue = d;
                        curveViewModel.RefreshSeries = true;
                    }
                });
            }

            // The four marker editors below are added only for non-limit curves.
            if (!isLimit)
            {
                // Marker Fill Color
                var markerColor = new HiddenCompoundColorValueItem(DefaultControlLabels.MarkerFillColor, curveViewModel.MarkerColor)
                                      {
                                          SaveCustomValue = (c) =>
                                              {
                                                  curveViewModel.MarkerColor.IsDefaultColor = false;
                                                  curveViewModel.MarkerColor.CustomColor = c;
                                                  curveViewModel.RefreshSeries = true;
                                              }
                                      };
                markerColor.RecentColors.Add(curveViewModel.MarkerColor.Color);
                styleGroup.Properties.Add(markerColor);
            }

            if (!isLimit)
            {
                // Marker Border Color
                var markerBorder = new HiddenCompoundColorValueItem(DefaultControlLabels.MarkerBorderColor, curveViewModel.MarkerBorderColor)
                                       {
                                           SaveCustomValue = (c) =>
                                               {
                                                   curveViewModel.MarkerBorderColor.IsDefaultColor = false;
                                                   curveViewModel.MarkerBorderColor.CustomColor = c;
                                                   curveViewModel.RefreshSeries = true;
                                               }
                                       };
                markerBorder.RecentColors.Add(curveViewModel.MarkerBorderColor.Color);
                styleGroup.Properties.Add(markerBorder);
            }

            if (!isLimit)
            {
                // Marker Type
                styleGroup.Properties.Add(
                    new ShapeTypeValueItem(DefaultControlLabels.MarkerShape, curveViewModel.MarkerType, curveViewModel.MarkerType.Value.Parse(), null)
                    {
                        Save = (pointType) =>
                            {
                                curveViewModel.MarkerType.IsDefaultValue = false;
                                curveViewModel.MarkerType.CustomValue = pointType.ToString();
                                // Value is read after the custom value is set, so this compares
                                // against the new selection whenever the custom value is in
                                // effect.
                                if (curveViewModel.MarkerType.Value == OfmPointType.None.ToString())
                                {
                                    // Switching to None - if the line type is currently None, then change that line type to Solid
                                    if (curveViewModel.LineType.Value == OfmLineType.None.ToString())
                                    {
                                        // Only the line type's default value changes here; its
                                        // custom value and default flag stay as they are.
                                        curveViewModel.LineType.DefaultValue = OfmLineType.Solid.ToString();
                                    }
                                }

                                curveViewModel.RefreshSeries = true;
                            }
                    });
            }

            if (!isLimit)
            {
                // Marker Size
                styleGroup.Properties.Add(new ValueItemWithRange<double>(DefaultControlLabels.MarkerSize, curveViewModel.MarkerSize, 1.0d, 19d)
                    {
                        Save = (d) =>
                            {
                                curveViewModel.MarkerSize.IsDefaultValue = false;
                                curveViewModel.MarkerSize.CustomValue = d;
                                curveViewModel.RefreshSeries = true;
                            }
                    });
            }


            return styleGroup;
        }

        /// <summary>
        /// The five read-only rows dereference the container, its template and the template's
        /// selected plan, so none of them may be null. The entity name comes from the static
        /// WorkspaceService.
        /// </summary>
        protected GroupItem CreateInfoGroup(IPersistCurve persistViewModel, DcaCurveContainer container, ChartCurveViewModel viewModel, string uniqueName, bool isLimit)
        {
            var infoGroup = new GroupItem(DefaultControlLabels.Info, uniqueName)
                            {
                                IsOpen = true
                            };

            infoGroup.Properties.Add(new BasicValueItem<string>(DefaultControlLabels.CaseProperty, container.ForecastCase.DisplayName));
            infoGroup.Properties.Add(new BasicValueItem<string>(DefaultControlLabels.PhaseProperty, container.ForecastPhase.Name));
            infoGroup.Properties.Add(new BasicValueItem<string>(DefaultControlLabels.EntityProperty, DeclineCurvesAnalysis.WorkspaceService.GetEntityDisplayName(container.Entity)));
            infoGroup.Properties.Add(new BasicValueItem<string>(DefaultControlLabels.TemplateProperty, container.Template.DisplayName));
            infoGroup.Properties.Add(new BasicValueItem<string>(DefaultControlLabels.AlgorithmTypeProperty, container.Template.SelectedPlan.ForecastTypeOption.ToString()));

            if (!isLimit)
            {
                // For non-limit curves a curve that is not IPersistableCurve makes the method
                // return null rather than the partly built group.
                var persistableViewModel = viewModel as IPersistableCurve;
                if (persistableViewModel == null)
                {
                    return null;
                }

                var propLibsShowLabels = PropertyHelper.CreateYesNoList(DefaultControlLabels.ShowLabels, this.CurveViewModel.ShowLabels);
                // Each toggle updates the cached curve first, then persists, so the stored curve
                // already carries the new flag. RefreshSeries is set last.
                propLibsShowLabels.Save = (s) =>
                                          {
                                              CurveViewModel.ShowLabels = s.ToBoolean();
                                              persistViewModel.PersistCurve(persistableViewModel);
                                              this.CurveViewModel.RefreshSeries = true;
                                          };
                infoGroup.Properties.Add(propLibsShowLabels);
                // The "Use Dynamic Labels" row is bound to SpaceLabels.
                var propLibsShowDynLabels = PropertyHelper.CreateYesNoList("Use Dynamic Labels", this.CurveViewModel.SpaceLabels);

                propLibsShowDynLabels.Save = (s) =>
                                          {
                                              CurveViewModel.SpaceLabels = s.ToBoolean();
                                              persistViewModel.PersistCurve(persistableViewModel);
                                              this.CurveViewModel.RefreshSeries = true;
                                          };
                infoGroup.Properties.Add(propLibsShowDynLabels);
            }

            return infoGroup;
        }

        /// <summary>
        /// Offers Default and Custom. It returns null when the curve is not IPersistableCurve,
        /// because the saved choice has to be stored on that interface.
        /// </summary>
        public ValueItemWithSelectionList CreateDefaultCustomList(IPersistCurve persistViewModel, ICurveViewModel curveViewModel, PresentationStyle style)
        {
            var list = new List<string> { DefaultControlLabels.Default, DefaultControlLabels.Custom };

            var persistableViewModel = curveViewModel as IPersistableCurve;
            if (persistableViewModel == null)
            {
                return null;
            }

            // Default flag is a misnomer. True default values use the preset appearance choice from Settings dialog.
            // So the curve styles are "custom" from this perspective.
            // If the Default flag is true, then the Custom setting shows highlighted.
            var defaultCustomValueItemValue = persistableViewModel.IsDefaultCurveStyle ? DefaultControlLabels.Default : DefaultControlLabels.Custom;

            return new ValueItemWithSelectionList(DefaultControlLabels.StyleType, defaultCustomValueItemValue, list, style)
                   {
                       Save = (d) =>
                           {
                               // One flag drives all seven style properties. Example: choosing
                               // Custom sets IsDefaultCurveStyle to false and clears every
                               // IsDefault flag, so the stored custom values take effect. The
                               // curve is then persisted and refreshed.
                               persistableViewModel.IsDefaultCurveStyle = d == DefaultControlLabels.Default;
                               curveViewModel.LineColor.IsDefaultColor = persistableViewModel.IsDefaultCurveStyle;
                               curveViewModel.LineType.IsDefaultValue = persistableViewModel.IsDefaultCurveStyle;
                               curveViewModel.LineThickness.IsDefaultValue = persistableViewModel.IsDefaultCurveStyle;
                               curveViewModel.MarkerType.IsDefaultValue = persistableViewModel.IsDefaultCurveStyle;
                               curveViewModel.MarkerSize.IsDefaultValue = persistableViewModel.IsDefaultCurveStyle;
                               curveViewModel.MarkerColor.IsDefaultColor = persistableViewModel.IsDefaultCurveStyle;
                               curveViewModel.MarkerBorderColor.IsDefaultColor = persistableViewModel.IsDefaultCurveStyle;
                               persistViewModel.PersistCurve(persistableViewModel);
                               curveViewModel.RefreshSeries = true;
                           }
                   };
        }

        /// <summary>
        /// Collects display strings from the curve's items, then hands them to the overload that
        /// takes a pair list to build the group.
        /// </summary>
        private GroupItem CreateXyPairGroup(ICurveViewModel curveViewModel, bool isXDateVariable, string uniqueName)
        {
            var xyPairs = new List<KeyValuePair<string, string>>();

            AddLineValues(curveViewModel, isXDateVariable, xyPairs);

            return this.CreateXyPairGroup(xyPairs, uniqueName);
        }

        /// <summary>
        /// Appends one (x, y) text pair per usable item and leaves the list unchanged when
        /// CurveItems is null. Each item is cast to ScatterSeriesItem by the foreach.
        /// </summary>
        private static void AddLineValues(ICurveViewModel curveViewModel, bool isXDateVariable, List<KeyValuePair<string, string>> xyPairs)
        {
            if (curveViewModel.CurveItems == null)
            {
                return;
            }

            // Works for both ForecastResult Series and Limits (historic & future)
            foreach (ScatterSeriesItem series in curveViewModel.CurveItems)
            {
                // Items without a Y value are skipped in both modes.
                if (double.IsNaN(series.YValue))
                {
                    continue;
                }

                // Formatted with the current UI culture, so 1234.5 shows as "1234,5" under a
                // culture with a comma decimal separator.
                string yVal = series.YValue.ToString(CultureInfo.CurrentUICulture);

                string xVal;
                if (isXDateVariable)
                {
                    // In date mode, items whose date is DateTime.MinValue or DateTime.MaxValue are
                    // skipped.
                    if (series.Date == DateTime.MinValue || series.Date == DateTime.MaxValue)
                    {
                        continue;
                    }

                    xVal = ValueConverters.ToDisplayText(series.Date, true);
                }
                else
                {
                    // In numeric mode, a NaN X skips the item. The date is not checked here.
                    if (double.IsNaN(series.XValue))
                    {
                        continue;
                    }

                    xVal = series.XValue.ToString(CultureInfo.CurrentUICulture);
                }

                xyPairs.Add(new KeyValuePair<string, string>(xVal, yVal));
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "To be revisited in future releases.")]
        protected override void Closing()
        {
            // The base cleanup runs first, then the cached references are dropped; after this
            // RecreateStyleGroup returns null.
            base.Closing();
            this.DcaViewModel = null;
            this.CurveViewModel = null;
            this.Container = null;
        }

        internal override GroupItem RecreateStyleGroup()
        {
            // Returns null when no curve is cached, for example after Closing or when
            // AddCustomItemsCore returned early.
            if (this.CurveViewModel == null || Container == null || DcaViewModel == null)
            {
                return null;
            }

            var limit = this.CurveViewModel.CurveSeriesType == CurveSeriesType.LimitHigh
                        || this.CurveViewModel.CurveSeriesType == CurveSeriesType.LimitLow;

            // The unique name is "ForecastLineStyle" whether or not the curve is a limit.
            return this.CreateStyleGroup(this.DcaViewModel, this.CurveViewModel, "ForecastLineStyle", limit);
        }
    }
}
