/*
 * A WPF validation rule that holds its survey view model weakly and, on each call, checks that
 * view model's data source instead of the value passed in. Checks run in order: a missing data
 * source, then measurement issues, then, for survey types other than vertical deviation, whether
 * survey rows exist on the borehole's well head. The first failing check supplies the error
 * message.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using System;
using System.Linq;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// implements a ValidationRule for the borehole deviation survey
    /// </summary>
    public class BoreholeDeviationSurveyValidation : System.Windows.Controls.ValidationRule
    {
        /// <summary>
        /// Held weakly, so this rule does not stop the view model from being garbage collected.
        /// </summary>
        private readonly WeakReference _viewModelReference;

        public BoreholeDeviationSurveyValidation(BoreholeDeviationSurveysViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException(nameof(viewModel));
            }

            _viewModelReference = new WeakReference(viewModel);
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // Once the view model is collected, all checks are skipped.
            if (_viewModelReference.IsAlive)
            {
                var viewModel = (BoreholeDeviationSurveysViewModel)_viewModelReference.Target;
                var dataSource = viewModel.DataSource;
                if(dataSource == null)
                {
                    return new ValidationResult(false, CoreResourceStrings.Validation_DeviationSurvey_Null);
                }
               
                var measurementIssue = WellTrajectoryValidator.ValidateMeasurements(dataSource, null, null);
                if (measurementIssue != null)
                {
                    return new ValidationResult(false, measurementIssue.Message);
                }

                // Vertical deviation surveys skip the row-existence check.
                if(dataSource.SurveyType != DeviationSurveyType.VerticalDeviation)
                {
                    var rowIssues = WellHeadValidator.ValidateDeviationSurveyRowsExist(viewModel.Borehole.WellHead, null, null, null);
                    if (rowIssues != null && rowIssues.Any())
                    {
                        // Several row issues become one message, one issue per line.
                        var message = string.Join(Environment.NewLine, rowIssues.Select(x => x.Message));
                        return new ValidationResult(false, message);
                    }
                }
            }

            // Reached when every check passes or the view model is gone.
            return new ValidationResult(true, null);
        }
    }
}
