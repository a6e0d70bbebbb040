/*
 * Validates system analysis operations by adding issues to the shared legacy issue dictionary
 * instead of returning them. The batch Validate opens a duration logger and a priming scope, then
 * runs the per-operation Validate for each item. That method builds an operation path and runs the
 * checks in turn: name, producer, TPA and flow correlation, calculated-variable properties,
 * min-max user variables, then sensitivity count and duplicates. The calculated-variable check
 * first builds a property list from the operation's calculation and flow-rate settings. It then
 * validates only those properties that have a rule in the supplied rule set.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
	public class SystemAnalysisOperationValidator : OperationGroupValidator<SystemAnalysisOperation>
	{
		/// <summary>
		/// Always returns ValidationIssue.None, so callers must read the results from
		/// legacyCruft.Issues, which the per-item checks fill in.
		/// </summary>
		public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
		{
			using (new DurationLogger(true))
			using (FacadeAccessor.StartPriming())
			{
				// Turns the sequence into a list once, so the loop walks a fixed list while the
				// logger and priming scopes are open.
				items = items.ToList();

				foreach (var item in items)
				{
					var systemAnalysisOperation = item.TargetObject as SystemAnalysisOperation;

					Validate(systemAnalysisOperation, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject,
						(ModelItem)item.RootObject);
				}

				return ValidationIssue.None;
			}
		}

		private void Validate(SystemAnalysisOperation systemAnalysisOperation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
		{
			string operationPath = OperationPath(path, CoreResourceStrings.Validation_SystemAnalysisOperation);
			ValidateNameIsNotEmpty(systemAnalysisOperation, issues, operationPath);
			ValidateProducer(systemAnalysisOperation, issues, rootItem, operationPath);
			OperationTpaValidator.ValidateTpaAndFlowCorrelation(systemAnalysisOperation, issues);

			// A Permuted sensitivity method gives 4 and any other method gives 10. The value is
			// passed to ValidateSensitivityCount below, so a change here changes the required
			// count for that method.
			int minNumberOfSensitivityVariables = systemAnalysisOperation.SensitivityMethod == SystemSensitivityMethod.Permuted ? 4 : 10;
			string calculatedVarPath = GetPath(operationPath, CoreResourceStrings.Validation_PT_CalculatedVariable);

			// Calculated variable
			var calcVariablePropertyList = new List<string>();
			// The list depends on the operation's settings. For example, CalculationVariableType
			// calcSystem with FlowRateType.LiquidFlowRate yields Ql, adds OutletP only if
			// NeedOutletPressure is true, and leaves out Delp.
			AddDefaultCalculatedVariableRule(systemAnalysisOperation, calcVariablePropertyList);
			AddFlowRateValidation(systemAnalysisOperation, calcVariablePropertyList);
			ValidateCalculatedVariable(systemAnalysisOperation, issues, rules, rootItem, calcVariablePropertyList, calculatedVarPath);

			// The path variable is reused and switched to the user-variables node, so min-max
			// issues appear there instead of under the calculated variable.
			calculatedVarPath = GetPath(operationPath, CoreResourceStrings.Validation_PT_CalculatedVariable_UserVariables);

			// Min-Max value validation
			MinMaxValueValidator.MinMaxValueValidation(systemAnalysisOperation, issues, rules, rootItem, calculatedVarPath);

			// Check if the minimum sensitivity variables are set correctly
			ValidateSensitivityCount(systemAnalysisOperation, minNumberOfSensitivityVariables, operationPath, issues);

			// Check if the sensitivity variables are not duplicate
			ValidateSensitivityDuplicates(systemAnalysisOperation, operationPath, issues);
		}

		protected override string SensitivityContext(int counter)
		{
			// Counter 0 is labelled as the X-axis sensitivity. Any other counter, for example 3,
			// is inserted into the numbered-variable format string.
			string sensitivityVar = counter == 0 ? CoreResourceStrings.XAxisSensitivity : string.Format(CoreResourceStrings.Variable_Number_sensitivity, counter);
			return sensitivityVar;
		}

		private static void ValidateProducer(SystemAnalysisOperation systemAnalysisOperation,
			ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues,
			ModelItem rootItem,
			string operationPath)
		{
			// A missing producer reports one issue and returns early, so the IsActive check below
			// never runs on a null producer. Each operation gets at most one producer issue.
			if (systemAnalysisOperation.Producer == null)
			{
				ValidationIssue validationIssue = new ValidationIssue(operationPath,
					rootItem,
					CoreResourceStrings.Validation_Operation_NoProducer,
					systemAnalysisOperation,
					rule: null,
					messageType: ValidationMessageType.Others,
					message: CoreResourceStrings.Validation_Operation_NoProducer);

				validationIssue.AddNewIssue(issues);
				return;
			}

			if (!systemAnalysisOperation.Producer.IsActive)
			{
				ValidationIssue validationIssue = new ValidationIssue(operationPath,
					rootItem,
					CoreResourceStrings.Validation_Operation_ProducerInactive,
					systemAnalysisOperation,
					rule: null,
					messageType: ValidationMessageType.Others,
					message: CoreResourceStrings.Validation_Operation_ProducerInactive);

				validationIssue.AddNewIssue(issues);
			}
		}

		private static void ValidateCalculatedVariable(SystemAnalysisOperation calculatedVarOperation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, ModelItem rootItem, List<string> propertyList, string path)
		{
			foreach (var property in propertyList)
			{
				// A property with no matching rule is skipped without an issue, so adding a name
				// to the list has no effect unless the rule set covers it.
				if (((IValidation)calculatedVarOperation).HasValidationRule(property, rules, out var rule) == false)
				{
					continue;
				}

				var validationPath = GetPath(path, rule, property);
				var validationIssue = ((IValidation)calculatedVarOperation).ValidatePropertyWithRule(property,
					rule,
					validationPath,
					rootItem,
					ignoreRequired: false);

				if (validationIssue != null)
				{
					// The key pairs the operation with itself and the property name. TryAdd leaves
					// any issue already stored under that key in place.
					ValidationIssueKey issueKey = new ValidationIssueKey(calculatedVarOperation, calculatedVarOperation, property);
					issues.TryAdd(issueKey, validationIssue);
				}
			}
		}

		private static void AddDefaultCalculatedVariableRule(SystemAnalysisOperation defaultCalcVariable, List<string> propertyList)
		{
			// Delp is validated for every calculation type except calcSystem. OutletP is added
			// independently, whenever the operation reports that it needs outlet pressure.
			if (defaultCalcVariable.CalculationVariableType != CalcVariableType.calcSystem)
			{
				propertyList.Add(CoreResourceStrings.Validation_PT_CalculatedVar_Delp);
			}
			if (defaultCalcVariable.NeedOutletPressure())
			{
				propertyList.Add(CoreResourceStrings.Validation_PT_CalculatedVar_OutletP);
			}
		}

		private static void AddFlowRateValidation(SystemAnalysisOperation flowRateVariable, List<string> propertyList)
		{
			// When flow rate is the calculated variable, no flow-rate input is validated.
			// Otherwise only the property that matches FlowRateType is added, and a FlowRateType
			// outside the three cases adds nothing.
			if (flowRateVariable.CalculationVariableType != CalcVariableType.calcFlowrate)
			{
				switch (flowRateVariable.FlowRateType)
				{
					case FlowRateType.GasFlowRate:
						propertyList.Add(CoreResourceStrings.Validation_PT_CalculatedVar_Qg);
						break;

					case FlowRateType.LiquidFlowRate:
						propertyList.Add(CoreResourceStrings.Validation_PT_CalculatedVar_Ql);
						break;

					case FlowRateType.MassFlowRate:
						propertyList.Add(CoreResourceStrings.Validation_PT_CalculatedVar_Qm);
						break;
				}
			}
		}
	}
}
