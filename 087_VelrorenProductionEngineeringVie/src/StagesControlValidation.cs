/*
 * Rejects a bound pump editor when any of its stage rows has a stage count that is not positive,
 * working as a WPF binding-group validation rule. Validate looks only at the first item of the
 * group. When that item is one of the two recognized editor models, its Stages collection goes to
 * ValidatePumpStages. That method walks the rows in order and stops at the first one that fails.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using ValidationRule = System.Windows.Controls.ValidationRule;

namespace Velroren.Production.Engineering.Views
{
    internal class StagesControlValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The rule expects to be attached to a BindingGroup, so value is cast directly; a
            // value of any other non-null type raises an InvalidCastException here instead of
            // reaching the checks.
            BindingGroup bindingGroup = (BindingGroup)value;
            // Only the group's first item is examined; a null, missing or empty group, or an
            // unrecognized first item, falls through to a valid result.
            if (bindingGroup != null && bindingGroup.Items != null && bindingGroup.Items.Count > 0)
            {
                if (bindingGroup.Items[0] is Catalog.ESPCatalogPumpEditorViewModel)
                {
                    Catalog.ESPCatalogPumpEditorViewModel espCatalogPumpEditorViewModel = bindingGroup.Items[0] as Catalog.ESPCatalogPumpEditorViewModel;
                    if (espCatalogPumpEditorViewModel != null)
                    {
                        var result = ValidatePumpStages(espCatalogPumpEditorViewModel.Stages);
                        return result;
                    }
                }
                if (bindingGroup.Items[0] is GenericPumpEditorModel)
                {
                    GenericPumpEditorModel genericPumpEditorModel = bindingGroup.Items[0] as GenericPumpEditorModel;
                    if (genericPumpEditorModel != null)
                    {
                        var result = ValidatePumpStages(genericPumpEditorModel.Stages);
                        return result;
                    }
                }
            }
            return new ValidationResult(true, "");
        }

        /// <summary>
        /// Being public and static, this can run without a binding group. A null collection counts
        /// as valid. The error message gets a 1-based row number: with stage counts 5, 0, 3 the
        /// loop stops at j = 1 and reports row 2.
        /// </summary>
        public static ValidationResult ValidatePumpStages(GridItemCollection<PumpStage> Stages)
        {
            if (Stages != null)
            {
                for (int j = 0; j < Stages.Count; j++)
                {
                    if (!ValidatePumpStageData(Stages[j]))
                    {
                        return new ValidationResult(false, string.Format(Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.DataPointInvalidErrMsg, j + 1));
                    }
                }
            }

            return new ValidationResult(true, "");
        }

        private static bool ValidatePumpStageData(PumpStage ps)
        {
            // Zero and negative stage counts are both rejected.
            if (ps.StagesNumber <= 0)
            {
                return false;
            }
            return true;
        }
    }
}
