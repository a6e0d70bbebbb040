/*
 * Builds the inspector groups for one type-well curve, or for all curves of a chart at once, when
 * the pick carries a TypePelriTecModel in its extra data. AddCustomItemsCore stores the model, the
 * picked curve and any all-curves object in private properties. The style handlers,
 * RecreateStyleGroup and AddLineValues read those properties later, so AddCustomItemsCore must run
 * before them. For a single curve it adds info, style, Y-variable and X/Y value groups. For all
 * curves it merges their shared style settings into one CurveProperties, wraps it in a new
 * TypeCurveViewModel, and listens to its changes to copy each edited setting back onto every
 * curve.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.TypeWell.Model;
using Velroren.Production.Ofm.Charts.TypeWell.ViewModel;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.TypeWell.Inspector
{
    public class TypeWellCurveGadgetViewModel : BaseCurveGadgetViewModel
    {
        #region properties

        /// <summary>
        /// The curve whose properties the style and value groups edit. In the all-curves case it is
        /// the merged curve built in AddCustomItemsCore. Closing clears it.
        /// </summary>
        private TypeCurveViewModel CurrentCurveViewModel { get; set; }
        private TypePelriTecModel CurrentTypePelriTecModel { get; set; }
        /// <summary>
        /// Set only when the pick is an AllTypeWellCurvesViewModel.
        /// CurvePropertiesOnPropertyChanged pushes edits to its Curves.
        /// </summary>
        private AllTypeWellCurvesViewModel CurrentAllCurvesViewModel { get; set; }

        #endregion properties

        #region functions

        /// <summary>
        /// Both cases require the picked object's type and a TypePelriTecModel stored under the
        /// "TypePelriTecModel" extra-data key. Without it, AddCustomItemsCore's cast would fail.
        /// </summary>
        public static bool IsApplicable(PickInfo pickInfo)
        {
            // The null-conditional on pickInfo makes the first test false for a null pick, so the
            // && chain never reaches ExtraDataItems in that case.
            var curveApplicable = ((pickInfo?.PickedObject is TypeCurveViewModel) && (pickInfo.ExtraDataItems.ContainsKey("TypePelriTecModel")) &&
                                   pickInfo.ExtraDataItems["TypePelriTecModel"] is TypePelriTecModel);
            var allCurvesApplicable = ((pickInfo?.PickedObject is AllTypeWellCurvesViewModel) && (pickInfo.ExtraDataItems.ContainsKey("TypePelriTecModel")) &&
                                    pickInfo.ExtraDataItems["TypePelriTecModel"] is TypePelriTecModel);
            return curveApplicable || allCurvesApplicable;
        }

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            // The direct cast relies on IsApplicable having already confirmed the extra-data entry
            // and its type. Of the next two as-casts, the one matching the picked object's type
            // yields it, and the other yields null.
            CurrentTypePelriTecModel = (TypePelriTecModel)pickInfo.ExtraDataItems["TypePelriTecModel"];
            CurrentCurveViewModel = pickInfo.PickedObject as TypeCurveViewModel;
            CurrentAllCurvesViewModel = pickInfo.PickedObject as AllTypeWellCurvesViewModel;

            // Either link in this chain may be null. A null X variable ends both branches below
            // before any group is added.
            var xAxisVariable = CurrentTypePelriTecModel?.XAxisViewModel?.VariableViewModel;

            if (CurrentAllCurvesViewModel != null)
            {
                // Holds the merged style for all curves. Each setting takes the value shared by
                // every curve, or else a fallback chosen from the pick's object name.
                var viewModel = new CurveProperties();
                FillInCurveViewModelDefaults(CurrentAllCurvesViewModel, viewModel, pickInfo);

                // Wrapping the merged properties in a curve view model lets the same
                // CreateStyleGroup used for single curves drive the all-curves editor. The
                // PropertyChanged subscription is what carries each edit on to the individual
                // curves.
                CurrentCurveViewModel = new TypeCurveViewModel(null, null);
                CurrentCurveViewModel.UpdateModel(viewModel);
                CurrentCurveViewModel.Model.PropertyChanged += CurvePropertiesOnPropertyChanged;

                if (xAxisVariable == null || CurrentCurveViewModel == null || CurrentTypePelriTecModel.AnalysisVariable == null)
                {
                    return;
                }

                // This branch returns before the Y-variable and X/Y value groups, so the
                // all-curves inspector shows only info and style.
                allItems.Add(CreateLineInfoGroup(CurrentTypePelriTecModel, CurrentCurveViewModel, xAxisVariable, CurrentTypePelriTecModel.AnalysisVariable, "LineInfo"));
                allItems.Add(CreateStyleGroup(CurrentTypePelriTecModel, CurrentCurveViewModel, "LineStyle"));
                return;
            }
            else
            {
                if (xAxisVariable == null || CurrentCurveViewModel == null || CurrentTypePelriTecModel.AnalysisVariable == null)
                {
                    return;
                }

                allItems.Add(CreateLineInfoGroup(CurrentTypePelriTecModel, CurrentCurveViewModel, xAxisVariable, CurrentTypePelriTecModel.AnalysisVariable, "LineInfo"));
                allItems.Add(CreateStyleGroup(CurrentTypePelriTecModel, CurrentCurveViewModel, "LineStyle"));

                // The PropertyName check keeps a second group with the same name out of allItems
                // when one is already present.
                var variableGroup = CreateEnhancedVariableGroup(CurrentTypePelriTecModel, CurrentTypePelriTecModel.AnalysisVariable, "YVariable", false, " - YAxis", true);
                if (variableGroup != null && allItems.All(x => x.PropertyName != variableGroup.PropertyName))
                {
                    allItems.Add(variableGroup);
                }
            }

            // Reached only for a single picked curve. xAxisVariable is non-null here because the
            // branch above returned when it was null.
            allItems.Add(CreateXyPairGroup(CurrentCurveViewModel, xAxisVariable.IsVariableTypeDate));
        }

        /// <summary>
        /// Each case reads the merged curve's current value and writes it into every curve of
        /// CurrentAllCurvesViewModel. Property names not listed here are ignored.
        /// </summary>
        private void CurvePropertiesOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "CLineColor":
                    UpdateAllCurves(CurrentAllCurvesViewModel, CurrentCurveViewModel.LineColor.CustomColor, (curve, value) => curve.LineColor.CustomColor = value);
                    break;

                case "CLineType":
                    UpdateAllCurves(CurrentAllCurvesViewModel, CurrentCurveViewModel.LineType.CustomValue, (curve, value) => curve.LineType.CustomValue = value);
                    break;

                case "CMarkerType":
                    UpdateAllCurves(CurrentAllCurvesViewModel, CurrentCurveViewModel.MarkerType.CustomValue, (curve, value) => curve.MarkerType.CustomValue = value);
                    break;

                case "CLineThickness":
                    UpdateAllCurves(CurrentAllCurvesViewModel, CurrentCurveViewModel.LineThickness.CustomValue, (curve, value) => curve.LineThickness.CustomValue = value);
                    break;

                // Switching style mode sets the default flags on each curve's line type, thickness
                // and marker, and resets their custom values to the defaults. The reset happens
                // whether the new mode is Default or Custom, so Custom starts from the default
                // look. Line color is changed the same way, but only when ColorByCategory is none.
                case "IsDefaultCurveStyle":
                    UpdateAllCurves(CurrentAllCurvesViewModel, CurrentCurveViewModel.IsDefaultCurveStyle, delegate (TypeCurveViewModel curve, bool value)
                {
                    curve.IsDefaultCurveStyle = value;
                    curve.LineType.IsDefaultValue = value;
                    curve.LineType.CustomValue = curve.LineType.DefaultValue;
                    curve.LineThickness.IsDefaultValue = value;
                    curve.LineThickness.CustomValue = curve.LineThickness.DefaultValue;
                    curve.MarkerType.IsDefaultValue = value;
                    curve.MarkerType.CustomValue = curve.MarkerType.DefaultValue;
                    if (CurrentTypePelriTecModel != null && CurrentTypePelriTecModel.ColorByCategory.IsNone())
                    {
                        curve.LineColor.IsDefaultColor = value;
                        curve.LineColor.CustomColor = curve.LineColor.DefaultColor;
                    }
                });
                    break;
            }
        }

        /// <summary>
        /// Production curves get no line-type or marker editors, and get a color editor only when
        /// ColorByCategory is none. All other curve types always get color, line type and marker
        /// editors. Thickness is always offered, limited to the range 1 through 19.
        /// </summary>
        private GroupItem CreateStyleGroup(TypePelriTecModel typePelriTecModel, TypeCurveViewModel curveViewModel, string uniqueName)
        {
            var group = new GroupItem("Style", uniqueName);
            group.IsOpen = true;

            group.Properties.Add(CreateDefaultCustomList(typePelriTecModel, curveViewModel, PresentationStyle.RadioButton));
            if (curveViewModel.CurveType == TypeCurveType.Production)
            {
                if (typePelriTecModel.ColorByCategory.IsNone())
                {
                    var newLineColorModel = new HiddenCompoundColorValueItem("Line Color", curveViewModel.LineColor);
                    // Seeds the picker's recent colors with the curve's current color.
                    newLineColorModel.RecentColors.Add(curveViewModel.LineColor.Color);
                    group.Properties.Add(newLineColorModel);
                }
            }
            else
            {
                var newLineColorModel = new HiddenCompoundColorValueItem("Line Color", curveViewModel.LineColor);
                newLineColorModel.RecentColors.Add(curveViewModel.LineColor.Color);
                group.Properties.Add(newLineColorModel);
            }
            if (curveViewModel.CurveType != TypeCurveType.Production)
            {
                group.Properties.Add(new LineTypeValueItem("Line Type", curveViewModel.LineType));
            }
            group.Properties.Add(new ValueItemWithRange<double>("Line Thickness", curveViewModel.LineThickness, 1, 19));
            if (curveViewModel.CurveType != TypeCurveType.Production)
            {
                group.Properties.Add(new MarkerTypeValueItem("Marker Type", curveViewModel.MarkerType, null));
            }
            return group;
        }

        /// <summary>
        /// The radio list shows Default or Custom according to IsDefaultCurveStyle. Saving copies
        /// the choice into the default flags of line type, thickness and marker, and into the line
        /// color flag only when ColorByCategory is none. It then hands the curve to PersistCurve.
        /// </summary>
        public ValueItemWithSelectionList CreateDefaultCustomList(
        TypePelriTecModel typePelriTecModel,
        TypeCurveViewModel viewModel,
        PresentationStyle style)
        {

            var presentationValues = new List<string> { "Default", "Custom" };
            var presentation = viewModel.IsDefaultCurveStyle ? "Default" : "Custom";

            return new ValueItemWithSelectionList("Style Type", presentation, presentationValues, style)
            {
                Save = selected =>
                {
                    viewModel.IsDefaultCurveStyle = (selected == "Default");
                    if (typePelriTecModel.ColorByCategory.IsNone())
                    {
                        viewModel.LineColor.IsDefaultColor = viewModel.IsDefaultCurveStyle;
                    }
                    viewModel.LineType.IsDefaultValue = viewModel.IsDefaultCurveStyle;
                    viewModel.LineThickness.IsDefaultValue = viewModel.IsDefaultCurveStyle;
                    viewModel.MarkerType.IsDefaultValue = viewModel.IsDefaultCurveStyle;

                    typePelriTecModel.PersistCurve(viewModel);
                }
            };
        }

        /// <summary>
        /// For a date X variable, the row shows the description of the model's ElapsedTime option
        /// rather than the variable name. An ElapsedTime value outside the three listed cases adds
        /// no X row.
        /// </summary>
        protected GroupItem CreateLineInfoGroup(TypePelriTecModel typePelriTecModel, TypeCurveViewModel ViewModel, ContainerVariableViewModel xAnalysisVariable,
            ContainerVariableViewModel yAnalysisVariable, string uniqueName)
        {
            var group = new GroupItem("Ïnfo", uniqueName);
            group.IsOpen = true;

            if (xAnalysisVariable.IsDateVariable)
            {
                switch (typePelriTecModel.ElapsedTime)
                {
                    case ElapsedOptions.CommonTime:
                        group.Properties.Add(new BasicValueItem<string>("X Axis Variable", ElapsedOptions.CommonTime.GetDescription()));
                        break;

                    case ElapsedOptions.DaysOnProduction:
                        group.Properties.Add(new BasicValueItem<string>("X Axis Variable", ElapsedOptions.DaysOnProduction.GetDescription()));
                        break;

                    case ElapsedOptions.MonthsOnProduction:
                        group.Properties.Add(new BasicValueItem<string>("X Axis Variable", ElapsedOptions.MonthsOnProduction.GetDescription()));
                        break;
                }
            }
            else
            {
                group.Properties.Add(new BasicValueItem<string>("X Axis Variable", xAnalysisVariable.VariableName));
            }
            group.Properties.Add(new BasicValueItem<string>("Y Axis Variable", yAnalysisVariable.VariableName));
            group.Properties.Add(new BasicValueItem<string>("Curve Type", ViewModel.CurveType.ToString()));

            return group;
        }


        private GroupItem CreateXyPairGroup(TypeCurveViewModel curveViewModel, bool isXDateVariable)
        {
            var xyPairs = new List<KeyValuePair<string, string>>();

            AddLineValues(curveViewModel, isXDateVariable, xyPairs);
            return CreateXyPairGroup(xyPairs, "LineXYPairs");
        }

        /// <summary>
        /// Builds display strings for each point, skipping any point with a NaN Y. On non-date axes
        /// it also skips a NaN X, and on date axes it skips a date at DateTime.MinValue or
        /// MaxValue. Nothing is added when CurveItems is null.
        /// </summary>
        private void AddLineValues(TypeCurveViewModel curveViewModel, bool isXDateVariable,
            ICollection<KeyValuePair<string, string>> xyPairs)
        {
            if (curveViewModel.CurveItems == null)
            {
                return;
            }

            foreach (var item in curveViewModel.CurveItems)
            {
                if (double.IsNaN(item.YValue))
                {
                    continue;
                }

                // Numbers are formatted with the current UI culture, so the decimal separator
                // follows the user's display language.
                var yvalue = item.YValue.ToString(CultureInfo.CurrentUICulture);
                string xvalue;
                if (isXDateVariable)
                {
                    if (item.Date == DateTime.MinValue || item.Date == DateTime.MaxValue)
                    {
                        continue;
                    }
                    // With CommonTime the X text is the calendar date. Otherwise it is the elapsed
                    // time with at most two decimals, so 30.456 becomes 30.46 and 12 stays 12.
                    xvalue = (CurrentTypePelriTecModel.ElapsedTime == ElapsedOptions.CommonTime) ? item.Date.ToDisplayText(true) : item.ElapsedTime.ToString("0.##");
                }
                else
                {
                    if (Double.IsNaN(item.XValue))
                    {
                        continue;
                    }
                    xvalue = item.XValue.ToString(CultureInfo.CurrentUICulture);
                }
                xyPairs.Add(new KeyValuePair<string, string>(xvalue, yvalue));
            }
        }

        protected override void Closing()
        {
            base.Closing();
            // After closing, RecreateStyleGroup returns null because it checks this property.
            CurrentCurveViewModel = null;
        }

        internal override GroupItem RecreateStyleGroup()
        {
            return CurrentCurveViewModel != null ? CreateStyleGroup(CurrentTypePelriTecModel, CurrentCurveViewModel, "Style") : null;
        }

        /// <summary>
        /// The fallbacks start as circle markers, a solid line, gray and thickness 1, and the
        /// pick's ObjectName can change the marker and line type. All Type Well Curves uses
        /// triangles and dashes, and All Cumulative Curves uses a double line. Names not listed
        /// keep the starting values.
        /// </summary>
        private void FillInCurveViewModelDefaults(AllTypeWellCurvesViewModel curvesViewModel, CurveProperties curveViewModel, PickInfo pickInfo)
        {
            var pointType = OfmPointType.Circle.ToString();
            var lineType = OfmLineType.Solid.ToString();
            var curveColor = Colors.Gray;
            double curveThickness = 1;

            switch (pickInfo.ObjectName)
            {
                case "All Type Well Curves":
                    pointType = OfmPointType.Triangle.ToString();
                    lineType = OfmLineType.Dash.ToString();
                    curveColor = Colors.Gray;
                    curveThickness = 1;
                    break;

                case "All Arps Curves":
                    pointType = OfmPointType.Circle.ToString();
                    lineType = OfmLineType.Solid.ToString();
                    curveColor = Colors.Gray;
                    curveThickness = 1;
                    break;

                case "All Cumulative Curves":
                    pointType = OfmPointType.Circle.ToString();
                    lineType = OfmLineType.Double.ToString();
                    curveColor = Colors.Gray;
                    curveThickness = 1;
                    break;

                case "All Production Curves":
                    pointType = OfmPointType.Circle.ToString();
                    lineType = OfmLineType.Solid.ToString();
                    curveColor = Colors.Gray;
                    curveThickness = 1;
                    break;
            }

            // Line color is merged only when ColorByCategory is none. Otherwise the CLineColor
            // values in the new CurveProperties are left as constructed.
            if (CurrentTypePelriTecModel != null && CurrentTypePelriTecModel.ColorByCategory.IsNone())
            {
                curveViewModel.CLineColor.IsDefaultColor = GetCommonDefault(curvesViewModel, true, curve => curve.LineColor.IsDefaultColor);
                curveViewModel.CLineColor.CustomColor = GetCommonDefault(curvesViewModel, curveColor, curve => curve.LineColor.CustomColor).ToOfmColor();
                curveViewModel.CLineColor.DefaultColor = GetCommonDefault(curvesViewModel, curveColor, curve => curve.LineColor.DefaultColor).ToOfmColor();
            }

            curveViewModel.CLineType.DefaultValue = GetCommonDefault(curvesViewModel, lineType, curve => curve.LineType.DefaultValue);
            curveViewModel.CLineType.CustomValue = GetCommonDefault(curvesViewModel, lineType, curve => curve.LineType.CustomValue);

            // Math.Max keeps the thickness at least 1: a shared thickness of 0 becomes 1, and a
            // shared 3 stays 3.
            curveViewModel.CLineThickness.DefaultValue = Math.Max(1, GetCommonDefault(curvesViewModel, curveThickness, curve => curve.LineThickness.DefaultValue));
            curveViewModel.CLineThickness.CustomValue = Math.Max(1, GetCommonDefault(curvesViewModel, curveThickness, curve => curve.LineThickness.CustomValue));

            curveViewModel.CMarkerType.DefaultValue = GetCommonDefault(curvesViewModel, pointType, curve => curve.MarkerType.DefaultValue);
            curveViewModel.CMarkerType.CustomValue = GetCommonDefault(curvesViewModel, pointType, curve => curve.MarkerType.CustomValue);
        }

        /// <summary>
        /// Projects each curve through the selector, then reduces the results with
        /// GetDistinctValue.
        /// </summary>
        private static T GetCommonDefault<T>(AllTypeWellCurvesViewModel curvesViewModel, T defaultValue, Func<TypeCurveViewModel, T> action)
        {
            var list = curvesViewModel.Curves.Select(action).ToList();
            return GetDistinctValue(list, defaultValue);
        }

        /// <summary>
        /// Returns the single value shared by the whole list, or else the fallback. For example,
        /// thicknesses 2, 2, 2 give 2, while 1 and 3 give the fallback, as does an empty list.
        /// Distinct compares values with the type's default equality.
        /// </summary>
        private static T GetDistinctValue<T>(IReadOnlyCollection<T> list, T defaultValue)
        {
            if (list.Count == 0)
            {
                return defaultValue;
            }

            var distinctList = list.Distinct().ToList();

            return distinctList.Count != 1 ? defaultValue : (T)Convert.ChangeType(distinctList[0], typeof(T));
        }

        /// <summary>
        /// Applies the setter to each curve in turn. An empty Curves collection changes nothing.
        /// </summary>
        private static void UpdateAllCurves<T>(AllTypeWellCurvesViewModel curvesViewModel, T value, Action<TypeCurveViewModel, T> action)
        {
            foreach (var curveViewModel in curvesViewModel.Curves)
            {
                action(curveViewModel, value);
            }
        }

        #endregion functions
    }
}
