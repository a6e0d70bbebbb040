/*
 * A WPF binding-group rule that checks a compositional fluid's cation or anion salinity analysis,
 * chosen by the ion type string, and reports the validator's message as the error.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using ValidationRule = System.Windows.Controls.ValidationRule;

namespace Velroren.Production.Engineering.Views.Fluid
{
	public class SalinityAnalysisIonsValidationRule : ValidationRule
	{
		/// <summary>
		/// A weak reference, so the rule, held by a data grid's binding group, does not keep the
		/// view model alive.
		/// </summary>
		private readonly WeakReference _viewModelReference;
		private readonly string _ionType;
		public SalinityAnalysisIonsValidationRule(SaltAnalysisViewModel viewModel, string ionType)
		{
			if (viewModel == null)
			{
				throw new ArgumentNullException(nameof(viewModel));
			}
			this._viewModelReference = new WeakReference(viewModel);
			this._ionType = ionType;
		}

		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			var valid = new ValidationResult(true, string.Empty);
			// Once the view model has been collected, or when no workspace is ready, the rule
			// passes instead of reporting an error.
			if (!this._viewModelReference.IsAlive)
			{
				return valid;
			}

			var workspace = ProductionWorkspace.CurrentWorkspace;
			if (workspace == null || !workspace.IsReady)
			{
				return valid;
			}

			var fluid =  ((SaltAnalysisViewModel)this._viewModelReference.Target).DataSource;
			if (fluid != null)
			{
				var compositionalFluid = fluid;

				string message = null;
				if (!CompositionalFluidValidator.CanValidateSalinityAnalysis(compositionalFluid))
				{
					return valid;
				}

				// An ion type that matches neither Cations nor Anions leaves message null, so the
				// result is valid.
				if (this._ionType == CoreStrings.Cations)
				{
					message = CompositionalFluidValidator.ValidateCations(compositionalFluid, false);
				}
				if (this._ionType == CoreStrings.Anions)
				{
					message = CompositionalFluidValidator.ValidateAnions(compositionalFluid, false);
				}

				if (!string.IsNullOrEmpty(message))
				{
					return new ValidationResult(false, message);
				}
			}

			return valid;
		}
	}
}
