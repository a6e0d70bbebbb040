using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text;
using System.Windows.Controls;
using ValidationRule = System.Windows.Controls.ValidationRule;
using Properties = Velroren.Production.Engineering.Model.StandardDomain.Properties;


namespace Velroren.Production.Engineering.Views.Flowline
{
    using Flowline = Velroren.Production.Engineering.Model.StandardDomain.Flowline;
    /// <summary>
    /// Verify the view model can have a potential warning or error for the deviation survey
    /// </summary>
    public class FlowlineRiserDeviationSurveyValidation : ValidationRule
    {
        /// <summary>
        /// Held weakly so this rule, which WPF keeps inside a binding, does not keep the view model
        /// alive after its view is gone.
        /// </summary>
        WeakReference _viewModelReference;

        public FlowlineRiserDeviationSurveyValidation(FlowlineRiserViewModel viewModel)
        {
            _viewModelReference = new WeakReference(viewModel);
        }


        /// <summary>
        /// Verify the view model can have a potential warning or error for the deviation survey
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Get the view model
            FlowlineRiserViewModel viewModel = null;
            // The target is null once the view model has been collected; the rule then has nothing
            // to check and reports valid.
            if (_viewModelReference != null) viewModel = (FlowlineRiserViewModel)_viewModelReference.Target;
            if (viewModel == null)
            {
                return new ValidationResult(true, String.Empty);
            }

            // If the DataSource is null, do not validate
            Flowline flowline = viewModel.DataSource;
            // A live view model without a flowline is reported as invalid, unlike a collected one.
            if (viewModel.DataSource == null)
            {
                return new ValidationResult(false, Properties.CoreStrings.Validation_NullDataSource);
            }

            // Validate the relation
            StringBuilder resultBuilder = new StringBuilder();

            List<ValidationIssue> issues = FlowlineValidator.ValidateRelationForDeviationSurvey(flowline);
            if (issues.Any() == false)
            {
                return new ValidationResult(true, null);
            }

            // Concatenate issue message and create a unique validation result
            int nIssueIndex = 0;
            // Every message but the last is followed by a newline, so the joined text never ends
            // in one. Issues A, B, C give "A\nB\nC".
            for (; nIssueIndex < issues.Count - 1; nIssueIndex++)
            {
                resultBuilder.Append(issues[nIssueIndex].Message);
                resultBuilder.Append(Environment.NewLine);
            }
            resultBuilder.Append(issues[nIssueIndex].Message);
            
            // Return the validation result
            String sValidationMessage = resultBuilder.ToString();
            // An issue list whose messages add up to empty text still counts as valid.
            if (!sValidationMessage.Equals(String.Empty))
            {
                return new ValidationResult(false, sValidationMessage);
            }

            return new ValidationResult(true, null);
        }

    }
}
