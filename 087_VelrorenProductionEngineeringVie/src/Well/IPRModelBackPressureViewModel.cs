using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Represents the ViewModel for the <see cref="BackPressureCompletionModel"/> model.
    /// </summary>
    public class IPRModelBackPressureViewModel : IPRModelViewModel<BackPressureCompletionModel>
    {
        /// <summary>
        ///  Initializes a new instance of the <see cref="IPRModelBackPressureViewModel"/> class.
        /// </summary>
        /// <param name="model">IPR Model to be added to fluid link</param>
        /// <param name="link">Fluid link to Which IPR model needs to be Added</param>
        /// <param name="performCalculation">Specified whether calculations should be performed</param>
        public IPRModelBackPressureViewModel(BackPressureCompletionModel model, IFluidLinkViewModel link, bool performCalculation = true)
            : base(model, link, null, performCalculation)
        { }

        public double BackPressureSlopeN
        {
            get
            {
                return DataSource.SlopeN;
            }
            set
            {
                if (!DataHelper.AlmostEqual(DataSource.SlopeN, value))
                {
                    // C is converted to field units with the old slope before the slope changes,
                    // then back to SI with the new slope, so the field-unit constant stays the
                    // same while the SI value is recalculated.
                    double constantC = UnitsHelper.ConvertBackPressureConstantFromSiToField(DataSource.ConstantC, DataSource.SlopeN);
                    this.SetValue(nameof(DataSource.SlopeN), value);
                    double config = UnitsHelper.ConvertBackPressureConstantFromFieldToSI(constantC, BackPressureSlopeN);
                    this.SetValue(nameof(DataSource.ConstantC), config);
                    OnPropertyChanged(nameof(BackPressureSlopeN));
                    // ConstantC is raised by name because it changed as a side effect of the slope
                    // edit.
                    OnPropertyChanged(nameof(DataSource.ConstantC));
                }
            }
        }

        protected override bool UpdateCurveRequired(string property)
        {
            // Only the slope and constant change the back-pressure curve.
            return property == nameof(DataSource.SlopeN) || property == nameof(DataSource.ConstantC);
        }

        protected override string GetPropertyError(string propertyName)
        {
            switch (propertyName)
            {
                case nameof(DataSource.ConstantC):
                    return GetConstantCPropertyError();
                case nameof(BackPressureSlopeN):
                    // BackPressureSlopeN is a view-model name, so its error is looked up under the
                    // model property SlopeN.
                    return base.GetPropertyError(nameof(DataSource.SlopeN));
                default:
                    return base.GetPropertyError(propertyName);
            }
        }

        private string GetConstantCPropertyError()
        {
            // ValidateBackPressureConstant requires PropertyOwner as Model, Name as string.Empty & Verification Level as false.
            ValidationIssue validationIssueDetails = BackPressureCompletionModelValidator
                .ValidateBackPressureConstantIssue(this.Model as BackPressureCompletionModel, string.Empty, null, this.Model as BackPressureCompletionModel, false);
            if (validationIssueDetails == null)
            {
                return string.Empty;
            }

            // Formats the issue before its message is returned.
            ValidationIssueMessageHelper.FormatValidationMessage(validationIssueDetails);
            return validationIssueDetails.Message;
        }
    }
}
