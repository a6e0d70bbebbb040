/*
 * Validates a borehole's completions against its well head for WPF binding, reaching the data
 * through a weakly held view model. Validate reads the view model's DataSource and fails with the
 * null-completion message if the borehole or its well head is missing. Otherwise it passes the
 * well head to WellHeadValidator.ValidateCompletions, and any returned issue becomes a failed
 * result. Once the view model has been collected, every call reports success.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Controls;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using ValidationRule = System.Windows.Controls.ValidationRule;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Perform data validation on the borehole completions.
    /// </summary>
    /// <remarks>
    /// The only reason that this class doesn't validate the data directly is that the model has no reference to the
    /// well head, and so it can't perform the required tests.
    /// </remarks>
    public class BoreholeCompletionsValidation : ValidationRule
    {
        /// <summary>
        /// A weak reference lets the view model be garbage-collected while this rule still exists.
        /// </summary>
        private readonly WeakReference _viewModelReference;

        [SuppressMessage("ReSharper", "NotResolvedInText", Justification = "Generated version of this constructor will break if name changes.")]
        public BoreholeCompletionsValidation(BoreholeCompletionsViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }

            this._viewModelReference = new WeakReference(viewModel);
        }

        /// <summary>
        /// The bound value is not inspected; the result depends only on the view model's current
        /// borehole.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (this._viewModelReference.IsAlive)
            {
                var viewModel = (BoreholeCompletionsViewModel)this._viewModelReference.Target;
                var borehole = viewModel.DataSource;

                if (borehole == null)
                {
                    return new ValidationResult(
                        false,
                        CoreResourceStrings.Validation_Completion_Null);
                }

                var wellHead = borehole.WellHead;
                if (wellHead == null)
                {
                    return new ValidationResult(
                        false,
                        CoreResourceStrings.Validation_Completion_Null);
                }

                // A non-null issue means failure, and its Message becomes the error text.
                var validationIssue = WellHeadValidator.ValidateCompletions(wellHead, null, null);
                if (validationIssue != null)
                {
                    return new ValidationResult(false, validationIssue.Message);
                }
            }

            return new ValidationResult(true, null);
        }
    }
}
