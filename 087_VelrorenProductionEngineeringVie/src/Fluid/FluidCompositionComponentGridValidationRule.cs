namespace Velroren.Production.Engineering.Views.Fluid
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Controls; 
    using Velroren.Production.Engineering.Model.StandardDomain;
    using ValidationRule = System.Windows.Controls.ValidationRule;

    /// <summary>
    /// This class represents a component data grid validation rule.
    /// </summary>
    public class FluidCompositionComponentGridValidationRule : ValidationRule
    {
        /// <summary>
        /// Held weakly so the rule, which the grid may keep, doesn't keep the view model alive.
        /// </summary>
        private readonly System.WeakReference _viewModelReference;

        /// <summary>
        /// Initializes a new instance of the <see cref="FluidCompositionComponentGridValidationRule" /> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <exception cref="System.ArgumentNullException">
        /// The viewModel is null.
        /// </exception>
        public FluidCompositionComponentGridValidationRule(FluidCompositionViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }

            this._viewModelReference = new WeakReference(viewModel);
        }

        /// <summary>
        /// This method should be overriden to provide custom validation logic.
        /// </summary>
        /// <param name="value"> The value to check.</param>
        /// <param name="cultureInfo"> The culture info.</param>
        /// <returns> A validation result.</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            ValidationResult result = new ValidationResult(true, string.Empty);

            // Target is null once the view model has been collected; the rule then passes.
            FluidCompositionViewModel viewModel = (FluidCompositionViewModel)this._viewModelReference.Target;

            // The cell's value isn't used; the rule checks the fluid's component list as a whole.
            if (viewModel != null && viewModel.ComponentDataList != null)
            {
                // An empty composition fails first; the in-use check is reached only when
                // components exist.
                if (!viewModel.DataSource.ComponentFractions.Any())
                {
                    return new ValidationResult(false, string.Format(CoreResourceStrings.Validation_AtLeastOneIsRequired, CoreResourceStrings.Component.ToLower()));
                }
                else if (!viewModel.DataSource.IsOneOrMoreComponentsBeingUsed())
                {
                    // Components exist but none is in use, so at least one must be greater than
                    // zero.
                    return new ValidationResult(false, string.Format(CoreResourceStrings.Validation_AtleastGreaterThan, 0));
                }
            }

            return result;
        }
    }
}
