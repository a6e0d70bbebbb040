/*
 * Validates a perforation's inflow test points as a row group. When the bound item is a
 * perforation view model with an IPR model, it picks how many rows to check from the IPR model
 * type. It then runs ValidateTestData against the perforation's fluid link. A row fails when it is
 * defined but shows zero flow for the calculation basis while its bottom-hole flowing pressure
 * differs from reservoir pressure.
 */
using System.Globalization;
using System.Windows.Controls;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using ValidationRule = System.Windows.Controls.ValidationRule;

namespace Velroren.Production.Engineering.Views.Well
{
    internal class TestPointControlValidation: ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var bindingGroup = (System.Windows.Data.BindingGroup) value;

            // Only the first item of the binding group is inspected; an empty group, or an item
            // that is not a perforation, passes.
            if (bindingGroup != null && bindingGroup.Items != null && bindingGroup.Items.Count > 0)
            {
                var item = bindingGroup.Items[0];
                if (item is PerforationViewModel)
                {
                    var pvm = (PerforationViewModel)item;
                    var iprModel = pvm.IPRModelViewModel;

                    if (iprModel == null)
                    {
                        return new ValidationResult(true, string.Empty);
                    }

                    var fluidLinkVm = pvm.FluidSourceViewModel;

                    // A fluid source that is not a FluidLink gives null, which the check passes.
                    var fluidLink = fluidLinkVm.CurrentFluidSource as FluidLink;

                    // The IPR calculation basis decides whether the gas or the liquid rate is
                    // checked.
                    var isGasFlow = iprModel.IPRCalculationBasis == IPRCalculationBasis.Gas;
                    var pressure = iprModel.FluidLinkViewModel.Pressure;
                    switch (pvm.IPRModelType)
                    {
                        // Well PI checks only the first row, the other listed models check up to
                        // thirty rows, and any other model type passes unchecked.
                        case IPRModelType.WellPI:
                            return ValidateTestData(pvm.TestPoints, fluidLink, pressure, isGasFlow, maxNumOfPoints: 1);
                        case IPRModelType.VogelEquation:
                        case IPRModelType.FetkovitchEquation:
                        case IPRModelType.CompositeModel:
                        case IPRModelType.JonesEquation:
                            return ValidateTestData(pvm.TestPoints, fluidLink, pressure, isGasFlow, maxNumOfPoints: 30);
                        default:
                            break;
                    }

                }
            }
            return new ValidationResult(true, string.Empty);
        }

        /// <summary>
        /// Returns at the first failing row; a null collection or fluid link passes. Example: with
        /// reservoir pressure 3000, a defined gas row with rate 0 at 2500 is invalid, while rate 0
        /// at 3000 passes because zero flow at reservoir pressure is consistent.
        /// </summary>
        public static ValidationResult ValidateTestData(GridItemCollection<ViewModelGridItem<CompletionTestPoint>> testPoints, FluidLink fluidLink, double formationPressure, bool isGasFlow, int maxNumOfPoints = 30)
        {
            if (testPoints != null && fluidLink != null)
            {
                for (var i = 0; i < testPoints.Count && i < maxNumOfPoints; i++)
                {
                    CompletionTestPoint testPoint = testPoints[i].Data;

                    // Rows not defined for this basis, fluid link and formation pressure are
                    // skipped, even with a zero rate.
                    if (testPoint.IsDefined(isGasFlow, fluidLink, formationPressure, true))
                    {
                        if (isGasFlow)
                        {
                            if (testPoint.GasFlowRate == 0 && !DataHelper.AlmostEqual(fluidLink.ReservoirPressure, testPoint.BottomHoleFlowingPressure))
                            {
                                return new ValidationResult(false, CoreStrings.Validation_InvalidRows);
                            }
                        }
                        else
                        {
                            if (testPoint.LiquidFlowRate == 0 && !DataHelper.AlmostEqual(fluidLink.ReservoirPressure, testPoint.BottomHoleFlowingPressure))
                            {
                                return new ValidationResult(false, CoreStrings.Validation_InvalidRows);
                            }
                        }
                    }
                }
            }

            return new ValidationResult(true, string.Empty);
        }
    }
}
