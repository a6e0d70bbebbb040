using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using ValidationRule = System.Windows.Controls.ValidationRule;
using Properties = Velroren.Production.Engineering.Model.StandardDomain.Properties;


namespace Velroren.Production.Engineering.Views.Flowline
{
    /// <summary>
    /// Verify the view model can have a potential warning or error for the Geothermal survey
    /// </summary>
    public class FlowlineRiserGeothermalSurveyValidation : ValidationRule
    {
        /// <summary>
        /// Typed as the base ViewModel but later cast to FlowlineRiserViewModel; any other type
        /// passed here makes that cast throw.
        /// </summary>
        ViewModel _viewModel;

        /// <summary>
        /// Verify the view model can have a potential warning or error for the Geothermal survey
        /// </summary>
        public FlowlineRiserGeothermalSurveyValidation(ViewModel ViewModel)
        {
            // Null is allowed; the view model is then taken from the binding group on the first
            // validation and kept for later calls.
            _viewModel = ViewModel;
        }

        /// <summary>
        /// Verify the view model can have a potential warning or error for the Geothermal survey
        /// </summary>
        public FlowlineRiserGeothermalSurveyValidation() : this(null)
        {
        }

        /// <summary>
        /// Verify the view model can have a potential warning or error for the Geothermal survey
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            BindingGroup bindingGroup = value as BindingGroup;

            if (_viewModel == null)
            {
                // Without a view model the only way to reach one is through a BindingGroup, so a
                // plain value fails here.
                if (bindingGroup == null || bindingGroup.Items == null)
                {
                    return new ValidationResult(false, Properties.CoreStrings.Validation_NullBindingGroup);
                }

                // Get the FlowlineRiserViewModel
                if (bindingGroup.Items.Count >= 1)
                {
                    // Only the first bound item is used; an item of another type leaves the field
                    // null.
                    _viewModel = bindingGroup.Items[0] as FlowlineRiserViewModel;
                }
            }

            // When a view model was passed in, the binding group is never checked for null, so a
            // plain value reaching this line throws.
            if (_viewModel == null && bindingGroup.Items.Count >= 1)
            {
                return new ValidationResult(false, Properties.CoreStrings.Validation_NullViewModel);
            }
   
            // An empty binding group with no view model falls through and reports valid.
            if (bindingGroup.Items.Count >= 1 && _viewModel != null)
            {
                FlowlineRiserViewModel viewModel = (FlowlineRiserViewModel)_viewModel;            

                Velroren.Production.Engineering.Model.StandardDomain.Flowline flowline = viewModel.DataSource;

                // Validate the relation
                List<ValidationIssue> issues = FlowlineValidator.ValidateRelationForGeothermalSurvey(flowline);
                // Both a null list and an empty list mean no problems.
                if (issues == null || !issues.Any())
                {
                    return new ValidationResult(true, null);
                }

                // Concatenate issue message
                String sValidationMessage = String.Join(Environment.NewLine, issues.Select(x => x.Message));

                // Set the error message
                if (!sValidationMessage.Equals(String.Empty))
                {
                    // Messages are joined with newlines into one result because a ValidationResult
                    // carries a single error content.
                    return new ValidationResult(false, sValidationMessage);
                }
            }
            return new ValidationResult(true, null);
        }

    }
}
