namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
	using System;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.Linq;
	using Infrastructure;
	using Infrastructure.Basics;
	using Infrastructure.Toolkit.Common;
	using Properties;

	/// <summary>
	/// Represents a class to validate single point calibration
	/// </summary>
	public class SinglePointCalibrationValidator : GroupValidator<SinglePointCalibration>
	{
		/// <summary>
		/// This method validates items
		/// </summary>
		/// <param name="items">Validation items</param>
		/// <param name="legacyCruft">Validation output</param>
		/// <returns>Validation issue collection</returns>
		public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
		{
			using (new DurationLogger(true))
			using (FacadeAccessor.StartPriming())
			{
				items = items.ToList();

				foreach (var item in items)
				{
					var calibrationDetail = item.TargetObject as SinglePointCalibration;
					Validate(calibrationDetail, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
				}
			}

			return ValidationIssue.None;
		}

		/// <summary>
		/// Validate all properties to single point calibration
		/// </summary>
		/// <param name="singlePointCalibration">Single point calibration</param>
		/// <param name="issues">Validation issue collection</param>
		/// <param name="rules">Validation rule collection</param>
		/// <param name="path">Path to current object</param>
		/// <param name="rootItem">Root item of this group validator</param>
		public static void Validate(SinglePointCalibration singlePointCalibration, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
		{
			if (singlePointCalibration.IsSinglePointCalibration)
			{
				return;
			}

			string validationPath = GetPath(path, CoreResourceStrings.Validation_FluidTestData);
			////Validate TestTemperature is required.
			if (singlePointCalibration.ValidTemperatureRequired && DataHelper.IsNaN(singlePointCalibration.TestTemperature))
			{
				string propertyPath = GetPath(validationPath, CoreResourceStrings.Validation_FluidTestData_TestTemperature);
				var validationRule = GetValidationRuleForTestTemperature(singlePointCalibration, rules);
				var validationResult = singlePointCalibration.ValidatePropertyWithRule(
					CurrentProperty.Name<SinglePointCalibration>(p => p.TestTemperature),
					validationRule,
					propertyPath,
					rootItem);
				if (validationResult == null)
				{
					return;
				}

				var issueKey = new ValidationIssueKey(validationResult.RootItem, validationResult.PropertyOwner, validationResult.Property);
				issues.TryAdd(issueKey, validationResult);
			}
			else
			{
				ValidationExtensions.ValidatePropertyList(singlePointCalibration, issues, rules, validationPath, rootItem, new List<string> { CurrentProperty.Name<SinglePointCalibration>(p => p.TestTemperature) });
			}

			validationPath = ValidationPathHelper.GetPath(path, CoreResourceStrings.Validation_CalibrationFactor);
			ValidateCalibrationFactorData(singlePointCalibration, validationPath, issues, rules, rootItem);

			#region Check Oil FVF and OIL viscosity test data count
			var OFVFValidationPath = GetPath(path, CoreStrings.CalibrationTypeDescription_OFVF);
			var OFVFValidationIssue = CheckMinimumFVFValuesProvided(singlePointCalibration, OFVFValidationPath, rootItem);
			if (OFVFValidationIssue != null)
			{
				var issueKey = new ValidationIssueKey(OFVFValidationIssue.RootItem, OFVFValidationIssue.PropertyOwner, OFVFValidationIssue.Property);
				issues.TryAdd(issueKey, OFVFValidationIssue);
			}

			var oilViscosityValidationPath = GetPath(path, CoreStrings.CalibrationOilViscosityLabel);
			var oilViscosityValidationIssue = CheckMinimumOilViscosityValuesProvided(singlePointCalibration, oilViscosityValidationPath, rootItem);
			if (oilViscosityValidationIssue != null)
			{
				var issueKey = new ValidationIssueKey(oilViscosityValidationIssue.RootItem, oilViscosityValidationIssue.PropertyOwner, oilViscosityValidationIssue.Property);
				issues.TryAdd(issueKey, oilViscosityValidationIssue);
			}
			#endregion
		}

		/// <summary>
		/// Get the ValidationRule for an single point test data object.
		/// </summary>
		/// <param name="singlePointCalibration">Single point calibration.</param>
		/// <param name="rules">Validation rule collection.</param>
		/// <returns>ValidationRule.</returns>
		private static ValidationRule GetValidationRuleForTestTemperature(SinglePointCalibration singlePointCalibration, Dictionary<ValidationRuleKey, ValidationRule> rules)
		{
			if (ValidationExtensions.HasValidationRule(singlePointCalibration.GetType(), CurrentProperty.Name<SinglePointCalibration>(p => p.TestTemperature), rules, out var rule))
			{
				return new ValidationRule(rule)
				{
					Required = true,
				};
			}

			var validationRule = new ValidationRule
			{
				Required = true,
				DisplayPropertyName = CurrentProperty.Name<SinglePointCalibration>(p => p.TestTemperature),
				GreaterThanOrEqualTo = 273.15,  // 0 degC
				LessThanOrEqualTo = 810.9279,  // 537.778 degC
				NumberOfSignificantDigits = 10,
				UnitMeasurement = AppConstants.TemperatureUnitK,
			};

			return validationRule;
		}

		#region Private methods
		/// <summary>
		/// This method validates Calibration factor properties.
		/// </summary>
		/// <param name="singlePointCalibration">Single point calibration.</param>
		/// <param name="validationPath">path to current object</param>
		/// <param name="issues">Validation issue collection</param>
		/// <param name="rules">Validation rule collection.</param>
		/// <param name="rootItem">Root item of this group validator.</param>
		private static void ValidateCalibrationFactorData(ISinglePointCalibration singlePointCalibration, string validationPath, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, ModelItem rootItem)
		{
			// GOR Calibration Factor
			ValidateCalibrationFactorData(singlePointCalibration.GorCalibrationFactorData, CoreStrings.CalibrationGorLabel, validationPath, issues, rules, rootItem);

			// "Oil FVF Calibration above bubble point
			ValidateCalibrationFactorData(singlePointCalibration.OilFvfAboveBpCalibrationFactorData, CoreStrings.CalibrationOilFvfAboveLabel, validationPath, issues, rules, rootItem);

			// "Oil FVF Calibration at or below bubble point
			ValidateCalibrationFactorData(singlePointCalibration.OilFvfAtOrBelowBpCalibrationFactorData, CoreStrings.CalibrationOilFvfAtOrBelowLabel, validationPath, issues, rules, rootItem);

			// "Oil Viscosity Calibration above bubble point
			ValidateCalibrationFactorData(singlePointCalibration.OilViscosityAboveBpCalibrationFactorData, CoreStrings.CalibrationOilViscosityAboveLabel, validationPath, issues, rules, rootItem);

			// "Oil viscosity Calibration at or below bubble point
			ValidateCalibrationFactorData(singlePointCalibration.OilViscosityAtOrBelowBpCalibrationFactorData, CoreStrings.CalibrationOilViscosityAtOrBelowLabel, validationPath, issues, rules, rootItem);

			// "Gas Z Calibration Factor
			ValidateCalibrationFactorData(singlePointCalibration.GasZCalibrationFactorData, CoreStrings.CalibrationGasZFactorLabel, validationPath, issues, rules, rootItem);

			// "Gas Viscosity Calibration
			ValidateCalibrationFactorData(singlePointCalibration.GasViscosityCalibrationFactorData, CoreStrings.CalibrationGasViscosityLabel, validationPath, issues, rules, rootItem);
		}

		/// <summary>
		/// This method validates the properties of the calibration factor data.
		/// </summary>
		/// <param name="calibrationFactorData">The correlation validation model.</param>
		/// <param name="propertyLabel">The property path.</param>
		/// <param name="validationPath">path to current object.</param>
		/// <param name="issues">collection of validation issues.</param>
		/// <param name="rules">Validation rules.</param>
		/// <param name="rootItem">Root item of this group validator.</param>
		private static void ValidateCalibrationFactorData(CalibrationFactorData calibrationFactorData, string propertyLabel, string validationPath, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, ModelItem rootItem)
		{
			validationPath = GetPath(validationPath, propertyLabel);
			ValidationExtensions.ValidateByRule(calibrationFactorData, issues, rules, validationPath, rootItem, null);
		}

		/// <summary>
		/// Check for minimum oil FVF data points.
		/// </summary>
		/// <param name="singlePointCalibration">Single point calibration.</param>
		/// <param name="validationPath">Path to Test dataPoints.</param>
		/// <param name="rootItem">Root item.</param>
		/// <returns>Validation issue.</returns>
		public static ValidationIssue CheckMinimumFVFValuesProvided(SinglePointCalibration singlePointCalibration, string validationPath, ModelItem rootItem)
		{
			// minimum two OilFVF points should be provided.
			if (singlePointCalibration.UseOilDensity)
			{
				return null;
			}

			int totalOfvfValue = singlePointCalibration.TestDataPoints.Count(TestDataPoint => TestDataPoint.OFVF.IsNotNaN());
			if (totalOfvfValue == 1)
			{
				var validationIssue = new ValidationIssue(
					validationPath,
					rootItem,
					CurrentProperty.Name<SinglePointCalibration>(p => p.TestDataPoints),
					singlePointCalibration,
					null,
					ValidationMessageType.Others,
					CoreResourceStrings.Validation_Minimum_two_OilFVF);
				return validationIssue;
			}

			return null;
		}

		/// <summary>
		/// Check for oil viscosity where count is 1 or 2 as minimum three OIL viscosity test data are required.
		/// </summary>
		/// <param name="singlePointCalibration">Single point calibration.</param>
		/// <param name="validationPath">Path to Test dataPoints.</param>
		/// <param name="rootItem">Root item.</param>
		/// <returns>Validation issue.</returns>
		public static ValidationIssue CheckMinimumOilViscosityValuesProvided(SinglePointCalibration singlePointCalibration, string validationPath, ModelItem rootItem)
		{
			int totalOlValue = singlePointCalibration.TestDataPoints.Count(TestDataPoint => TestDataPoint.OilViscosity.IsNotNaN());
			if (totalOlValue > 0 && totalOlValue < 3)
			{
				var validationIssue = new ValidationIssue(
					validationPath,
					rootItem,
					CurrentProperty.Name<SinglePointCalibration>(p => p.TestDataPoints),
					singlePointCalibration,
					null,
					ValidationMessageType.Others,
					CoreResourceStrings.Validation_Minimum_Three_Oil_Viscosity);
				return validationIssue;
			}

			return null;
		}
		#endregion
	}
}
