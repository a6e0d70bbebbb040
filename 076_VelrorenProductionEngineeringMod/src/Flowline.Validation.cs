namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using Velroren.Production.Engineering.Model.StandardDomain.Validators;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

	/// <summary>
	/// A class for Flowline-partial Validation
	/// </summary>
	public partial class Flowline
	{
		#region PROPERTIES

		/// <summary>
		/// Returns a value indicating if this domain object is a validation context (root) object
		/// </summary>
		/// <returns>returns a value indicating if this domain object is a validation context (root) object</returns>
		public override bool IsValidationContextItem()
		{
			return this.IsActive;
		}

		/// <summary>
		///  Returns a unique path this item belongs to. This is used to identify the Validation Scope items(QC Items) it belongs to.
		/// </summary>
		/// <returns>returns an absolute path</returns>
		internal override string GetValidationPath()
		{
			return FlowlineGroupValidationScopeProvider.GetFlowlineName(this);
		}

		/// <summary>
		/// Gets the outside diameter validation rule.
		/// </summary>
		/// <returns>ValidationRule of type Flowline</returns>
		public ValidationRule GetOutsideDiameterValidationRule()
		{
			return this.GetValidationRule(CoreResourceStrings.Validation_SpecialPropertyDisplayName_OuterDiameter, "Distance");
		}

		/// <summary>
		/// Gets the wall thickness validation rule.
		/// </summary>
		/// <returns>ValidationRule of type Flowline</returns>
		public ValidationRule GetWallThicknessValidationRule()
		{
			return this.GetValidationRule(CoreResourceStrings.Validation_SpecialPropertyDisplayName_WallThickness, "Tube_Wall_Thickness");
		}

		/// <summary>
		/// Gets the outer pipe outside diameter validation rule.
		/// </summary>
		/// <returns>ValidationRule of type Flowline</returns>
		public ValidationRule GetOuterPipeOutsideDiameterValidationRule()
		{
			return this.GetValidationRule(CoreResourceStrings.Validation_SpecialPropertyDisplayName_OuterPipeOutsideDiameter, "Distance");
		}

		/// <summary>
		/// Gets the outer pipe wall thickness validation rule.
		/// </summary>
		/// <returns>ValidationRule of type Flowline</returns>
		public ValidationRule GetOuterPipeWallThicknessValidationRule()
		{
			return this.GetValidationRule(CoreResourceStrings.Validation_SpecialPropertyDisplayName_OuterPipeWallThickness, "Tube_Wall_Thickness");
		}

		/// <summary>
		/// Gets the validation rule.
		/// </summary>
		/// <param name="propertyDisplayName">Display name of the property.</param>
		/// <param name="unitMeasurement">The unit measurement.</param>
		/// <returns>ValidationRule If Value</returns>
		public ValidationRule GetValidationRule(string propertyDisplayName, string unitMeasurement)
		{
			return new ValidationRule
			{
				DisplayPropertyName = propertyDisplayName,
				GreaterThanOrEqualTo = 2.54e-05,
				LessThanOrEqualTo = 2.54,
				GreaterThan = double.NaN,
				LessThan = double.NaN,
				Required = true,
				UnitMeasurement = unitMeasurement,
				NumberOfSignificantDigits = 10
			};
		}

		private bool Validate(double measuredDistance)
		{
			var validationRule = new ValidationRule()
			{
				GreaterThanOrEqualTo = -1e+14,
				LessThanOrEqualTo = 1e+14,
				Required = true,
				UnitMeasurement = "Distance"
			};

			ValidationMessageType messageType;
			return ValidationExtensions.ValidatePropertyWithRule(validationRule, measuredDistance, false, 15, out messageType);
		}

		/// <summary>
		/// Gets the type name used in validation messages.
		/// </summary>
		public string TypeNameForValidation
		{
			get
			{
				return "Flowline";
			}
		}

		/// <summary>
		/// Gets a value indicating whether the TPA validation applies.
		/// </summary>
		public bool ShouldCheckForTpaValidation
		{
			get
			{
				return !this.UseDefaultCorrelation;
			}
		}
		#endregion
	}
}
