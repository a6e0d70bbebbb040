/*
 * Builds inspector groups for a fit curve drawn on a bubble plot: info, options, style and label.
 * It applies only when the picked object is a CurveFitSeries and the pick's ExtraDataItems holds
 * the owning BubblePlotViewModel under that type's name. AddCustomItemsCore stores the pick and
 * resolves the X variable, the CurveFitViewModel (taken from the series Tag) and the Y variable
 * before adding groups. It also subscribes to the curve's PropertyChanged. When RegressionType
 * changes, a registered callback refreshes the pick's name and calls Update with the stored pick.
 * That lets the options group offer the inputs for the new regression type. Closing removes that
 * subscription and clears the held references.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.CurveFit;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.ScatterChart.ViewModels;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Charts.ScatterChart.InspectorGadgets
{
    public class ScatterChartFitCurveGadgetViewModel : BaseCurveGadgetViewModel
    {
        private const string LINE_COLOR_PROPERTY = "Line Color";
        private const string LINE_TYPE_PROPERTY = "Line Type";
        private const string LINE_THICKNESS_PROPERTY = "Line Thickness";
        private const string DEGREE_PROPERTY = "Degree";
        private const string LENGTH_PROPERTY = "Length";
        private const string NAME_PROPERTY = "Curve Name";
        private const string OPTIONS_GROUP = "Options";
        private const string FIT_TYPE_PROPERTY = "Regression Type";
        /// <summary>
        /// Key used to look up the owning BubblePlotViewModel in PickInfo.ExtraDataItems.
        /// </summary>
        private static readonly string BubblePlotViewModelTypeName = typeof(BubblePlotViewModel).Name;
        private TextBoxViewModel _curveNameTextBoxViewModel;

        private CurveFitViewModel CurveViewModel { get; set; }
        private ContainerVariableViewModel XVariableViewModel { get; set; }
        private ContainerVariableViewModel YVariableViewModel { get; set; }

        /// <summary>
        /// Kept from the last AddCustomItemsCore call so the deferred callback can refresh the same
        /// pick.
        /// </summary>
        private PickInfo PickInfo { get; set; }

        /// <summary>
        /// The setter moves the PropertyChanged subscription from the old text box to the new one,
        /// so at most one is hooked at a time. Assigning null only unhooks.
        /// </summary>
        private TextBoxViewModel CurveNameTextBoxViewModel
        {
            get => _curveNameTextBoxViewModel;
            set
            {
                if (_curveNameTextBoxViewModel != null)
                {
                    _curveNameTextBoxViewModel.PropertyChanged -= CurveNameTextBoxViewModelPropertyChanged;
                }
                _curveNameTextBoxViewModel = value;
                if (_curveNameTextBoxViewModel != null)
                {
                    _curveNameTextBoxViewModel.PropertyChanged += CurveNameTextBoxViewModelPropertyChanged;
                }
            }
        }

        private void CurveNameTextBoxViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// The checks short-circuit in order: picked type, key present, then stored value type. The
        /// indexer is only reached once ContainsKey has succeeded, and a null pickInfo stops at the
        /// first check.
        /// </summary>
        public static bool IsApplicable(PickInfo pickInfo)
        {
            return pickInfo?.PickedObject is CurveFitSeries && pickInfo.ExtraDataItems.ContainsKey(BubblePlotViewModelTypeName)
                   && pickInfo.ExtraDataItems[BubblePlotViewModelTypeName] is BubblePlotViewModel;
        }

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            PickInfo = pickInfo;
            // This direct cast relies on IsApplicable having held. A different value under the key
            // would throw here.
            var bubbleVm = ((BubblePlotViewModel)pickInfo.ExtraDataItems[BubblePlotViewModelTypeName]);
            var xAxisViewModel = bubbleVm.XAxisViewModel;
            // Without an X axis variable, no groups are added at all.
            if (xAxisViewModel?.VariableViewModel == null)
            {
                return;
            }

            XVariableViewModel = xAxisViewModel.VariableViewModel;

            var fitCurveSeries = pickInfo.PickedObject as CurveFitSeries;
            if (fitCurveSeries == null)
            {
                return;
            }

            // Unhooks the previous curve before replacing it. Without this, the handler would keep
            // firing for a curve from an earlier pick, or be attached twice when the same curve is
            // picked again.
            if (CurveViewModel != null)
            {
                CurveViewModel.PropertyChanged -= CurveViewModelOnPropertyChanged;
            }

            CurveViewModel = fitCurveSeries.Tag as CurveFitViewModel;
            if (CurveViewModel != null)
            {
                CurveViewModel.PropertyChanged += CurveViewModelOnPropertyChanged;
            }


            // Also returns when the series Tag is not a CurveFitViewModel.
            if (XVariableViewModel == null || CurveViewModel == null)
            {
                return;
            }

            CurveNameTextBoxViewModel = CurveViewModel.CurveName;
            // A null-or-whitespace curve name is filled from the regression's own name before it
            // is shown.
            if (string.IsNullOrWhiteSpace(CurveViewModel.CurveName.Text))
            {
                CurveViewModel.CurveName.Text = fitCurveSeries.Regression.Name;
            }

            // The pick's ObjectName is set to the curve name.
            pickInfo.ObjectName = CurveViewModel.CurveName.Text;
            // The Y variable is reached through the Y axis curve without null checks, unlike the X
            // variable.
            YVariableViewModel = bubbleVm.YAxisViewModel.Curve.VariableViewModel;

            allItems.Add(CreateFitInfoGroup(CurveNameTextBoxViewModel));
            allItems.Add(CreateOptionsGroup(CurveViewModel));
            allItems.Add(CreateStyleGroup(CurveViewModel));
            allItems.Add(GetLabelGroup(CurveViewModel));
        }

        private void CurveViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a RegressionType change triggers a refresh, because the options group depends
            // on it: MovingAverage adds Length and Polynomial adds Degree.
            if (e.PropertyName == nameof(CurveFitViewModel.RegressionType))
            {
                RegisterCallBack(() =>
                {
                    // CurveViewModel may be null when the callback runs, for example after
                    // Closing. In that case the name is not refreshed, but Update still runs with
                    // the stored PickInfo.
                    if (CurveViewModel != null)
                    {
                        PickInfo.ObjectName = CurveViewModel.CurveName.Text;
                    }
                    Update(PickInfo);
                });
            }
        }

        private GroupItem CreateFitInfoGroup(TextBoxViewModel titleTextBoxViewModel)
        {
            GroupItem infoGroup = new GroupItem("Info", "FitCurveInfo");

            // The save maps null to an empty string, so this item never writes a null name.
            var strItem = new BasicValueItem<string>(NAME_PROPERTY, titleTextBoxViewModel.Text)
            {
                Save = s => titleTextBoxViewModel.Text = s ?? string.Empty
            };
            infoGroup.Properties.Add(strItem);

            // The X and Y variable items are created without a Save delegate, unlike the name
            // item.
            var xVarItem = new BasicValueItem<string>("X Axis Variable", XVariableViewModel.VariableName);
            infoGroup.Properties.Add(xVarItem);

            var yVarItem = new BasicValueItem<string>("Y Axis Variable", YVariableViewModel.VariableName);
            infoGroup.Properties.Add(yVarItem);

            infoGroup.IsOpen = true;

            return infoGroup;
        }

        private GroupItem CreateOptionsGroup(CurveFitViewModel fitViewModel)
        {
            GroupItem optionsGroup = new GroupItem(OPTIONS_GROUP, "FitCurveOptions");

            // The selector offers every RegressionMethod name. RegressionType is held as a string
            // and compared with these names below.
            var fitTypes = System.Enum.GetNames(typeof(RegressionMethod)).ToList();
            var regressionTypeItem = new ValueItemWithSelectionList(FIT_TYPE_PROPERTY, fitViewModel.RegressionType,
                fitTypes, PresentationStyle.ListComboBox)
            {
                Save = s => fitViewModel.RegressionType = s
            };
            optionsGroup.Properties.Add(regressionTypeItem);

            // Only these two regression types get an extra input; every other type shows just the
            // selector.
            if (fitViewModel.RegressionType == RegressionMethod.MovingAverage.ToString())
            {
                CreateMovingAverageOptions(fitViewModel, optionsGroup);
            }
            if (fitViewModel.RegressionType == RegressionMethod.Polynomial.ToString())
            {
                CreatePolynomialDegreeOptions(fitViewModel, optionsGroup);
            }

            optionsGroup.IsOpen = true;

            return optionsGroup;
        }

        private void CreateMovingAverageOptions(CurveFitViewModel fitViewModel, GroupItem group)
        {
            // The maximum length is 20 when the point list is empty; otherwise it is the count
            // minus 2, floored at 0. For example, 12 points give 10, and 1 point gives Max(0, -1)
            // = 0.
            var maxLength = 20;
            if (fitViewModel.PointList.Count != 0)
            {
                maxLength = System.Math.Max(0, fitViewModel.PointList.Count - 2);
            }
            var lengthItem = new ValueItemWithRange<int>(LENGTH_PROPERTY, fitViewModel.MovingAverageLength, 0, maxLength)
            {
                Save = d => fitViewModel.MovingAverageLength = d
            };
            group.Properties.Add(lengthItem);
            
        }

        private void CreatePolynomialDegreeOptions(CurveFitViewModel fitViewModel, GroupItem group)
        {
            // The polynomial degree is limited to the range 1 to 9.
            var degreeItem = new ValueItemWithRange<int>(DEGREE_PROPERTY, fitViewModel.PolynomialDegree, 1, 9)
            {
                Save = s => fitViewModel.PolynomialDegree = s
            };
            group.Properties.Add(degreeItem);
        }

        private GroupItem CreateStyleGroup(CurveFitViewModel fitViewModel)
        {
            GroupItem styleGroup = new GroupItem("Style", "FitCurveStyle");

            var lineThicknessItem = new ValueItemWithRange<double>(LINE_THICKNESS_PROPERTY, fitViewModel.LineThickness, 1, 10)
            {
                Save = d => fitViewModel.LineThickness = d
            };
            styleGroup.Properties.Add(lineThicknessItem);

            // Null brushes fall back to black for display. A custom colour is saved by wrapping it
            // in a new SolidColorBrush.
            var defaultColor = fitViewModel.DefaultLineColor?.Color ?? Colors.Black;
            var customColor = fitViewModel.CustomLineColor?.Color ?? Colors.Black;
            var colorModel = new CompoundColorValueItem(LINE_COLOR_PROPERTY, defaultColor, customColor, fitViewModel.IsDefaultLineColor)
            {
                SaveCustomValue = c => fitViewModel.CustomLineColor = new SolidColorBrush(c),
                SaveDefaultFlag = c => fitViewModel.IsDefaultLineColor = c
            };
            styleGroup.Properties.Add(colorModel);

            // LineType is held as a string. It is parsed to OfmLineType with ParseEnum, using
            // OfmLineType.DashLine as the second argument, and written back with ToString.
            var lineType = new AllLineTypeValueItem("Line Type", fitViewModel.LineType.ParseEnum(OfmLineType.DashLine))
            {
                Save = lineType => fitViewModel.LineType = lineType.ToString()
            };
            styleGroup.Properties.Add(lineType);

            return styleGroup;
        }

        private GroupItem GetLabelGroup(CurveFitViewModel fitViewModel)
        {
            GroupItem labelGroup = new GroupItem("Label", "FitCurveLabel");

            var isNameVisibleItem = PropertyHelper.CreateYesNoList("Show Name", fitViewModel.IsNameVisible, PresentationStyle.Check);
            isNameVisibleItem.Save = s => fitViewModel.IsNameVisible = s.ToBoolean();
            labelGroup.Properties.Add(isNameVisibleItem);

            var isEquationVisibleItem = PropertyHelper.CreateYesNoList("Show Equation", fitViewModel.IsEquationVisible, PresentationStyle.Check);
            isEquationVisibleItem.Save = s => fitViewModel.IsEquationVisible = s.ToBoolean();
            labelGroup.Properties.Add(isEquationVisibleItem);

            var isR2VisibleItem = PropertyHelper.CreateYesNoList("Show R2", fitViewModel.IsR2Visible, PresentationStyle.Check);
            isR2VisibleItem.Save = s => fitViewModel.IsR2Visible = s.ToBoolean();
            labelGroup.Properties.Add(isR2VisibleItem);

            // Adds whatever text box items PropertyHelper builds for the label, in the order it
            // returns them.
            foreach (var item in PropertyHelper.CreateTextBoxItems(fitViewModel.Label, string.Empty))
            {
                labelGroup.Properties.Add(item);
            }

            // The font colour is stored as a Color value directly, unlike the line colour, which
            // is stored as a brush.
            var fontColorItem = new CompoundColorValueItem("Font Color", fitViewModel.DefaultColor, fitViewModel.CustomColor, fitViewModel.IsDefaultColor)
            {
                SaveCustomValue = c => fitViewModel.CustomColor = c,
                SaveDefaultFlag = b => fitViewModel.IsDefaultColor = b
            };
            labelGroup.Properties.Add(fontColorItem);

            return labelGroup;
        }

        /// <summary>
        /// Returns a fresh options group built from the current CurveViewModel, which must be
        /// non-null here because its RegressionType is read.
        /// </summary>
        internal override GroupItem RecreateStyleGroup()
        {
            return CreateOptionsGroup(CurveViewModel);
        }

        protected override void Closing()
        {
            // The base Closing runs first. Then the regression-type handler is removed and both
            // references are cleared, so a closed gadget no longer reacts to curve changes.
            // Setting CurveNameTextBoxViewModel to null unhooks the text box through its setter.
            base.Closing();

            if (CurveViewModel != null)
            {
                CurveViewModel.PropertyChanged -= CurveViewModelOnPropertyChanged;
            }

            CurveViewModel = null;
            CurveNameTextBoxViewModel = null;
        }
    }
}
