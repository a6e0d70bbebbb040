/*
 * Validates system performance operations by adding issues to the shared legacy dictionary, and
 * the batch Validate always returns ValidationIssue.None. The public static Validate runs VPC and
 * TPA checks inside its own priming scope. It then checks sensitivity count and duplicates, a
 * case-count limit for permuted sensitivity only, FCV sensitivity variables, and looped branches
 * on the well head.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
	public class SystemPerformanceOperationValidator : OperationGroupValidator<SystemPerformanceOperation>
	{
		public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
		{
			using (new DurationLogger(true))
			using (FacadeAccessor.StartPriming())
			{
                // Snapshot only
			    items = items.ToList();

				foreach (var item in items)
				{
					var systemPerformanceOperation = item.TargetObject as SystemPerformanceOperation;

					Validate(systemPerformanceOperation, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
				}

				return ValidationIssue.None;
			}
		}

		public static void Validate(SystemPerformanceOperation operation, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, string path, ModelItem rootItem)
		{
            using (FacadeAccessor.StartPriming())
            {
                OperationValidatorHelper.ValidateVpc(operation, issues);
                OperationTpaValidator.ValidateTpaAndFlowCorrelation(operation, issues);
            }

            // Passes the operation's own MaxSensitivityVariables as the count argument, whereas
            // the system analysis validator passes a fixed 4 or 10.
            ValidateSensitivityCount(operation, operation.MaxSensitivityVariables, path, issues);
			ValidateSensitivityDuplicates(operation, path, issues);

			if (operation.IsPermutedSensitivity)
			{
				ValidateSensitivityPermutation(operation, path, issues);
			}

			// Both FCV checks run for every operation. The second one also receives the rule set.
			FcvSensitivityValidationForAdvancedWells.ValidateFCVSensitivityVariables(operation, path, issues);
			FcvSensitivityValidationForAdvancedWells.ValidateFCVSelectedSensitivityVariables(operation, path, issues, rules);

			if (operation.WellHead.HasLoopedBranchIssue())
			{
				// The key combines the operation with the well head's name, and TryAdd keeps any
				// issue already stored under it. RedirectTo sends the issue to the well head
				// instead of the operation.
				var wellHeadValidationIssueKey = new ValidationIssueKey(operation, operation, operation.WellHead.Name);
				var wellHeadValidationIssue = new ValidationIssue(path, rootItem, operation.WellHead.Name, operation.WellHead, null, ValidationMessageType.Others, CoreResourceStrings.Validation_Well_Looped_Branches)
				{
					RedirectTo = operation.WellHead
				};

				issues.TryAdd(wellHeadValidationIssueKey, wellHeadValidationIssue);
			}
		}

		private static void ValidateSensitivityPermutation(SystemPerformanceOperation operation, string path, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues)
		{
			if (!ValidateSensitivityPermutationCount(operation, operation.MaxNumberOfCasesAllowed))
			{
				// The allowed maximum is formatted into the message; for example, a limit of 500
				// appears as 500 in the text.
				var message = string.Format(CoreResourceStrings.Validation_SimulationSensitivity_MaximumNumberOfCases, operation.MaxNumberOfCasesAllowed);
				var validationIssue = new ValidationIssue(GetPath(path, CoreResourceStrings.Validation_Sensitivitydata),
					operation,
					CoreResourceStrings.Validation_MaxPermutationReached,
					operation,
					rule: null,
					messageType: ValidationMessageType.Others,
					message: message);

				validationIssue.AddNewIssue(issues);
			}
		}

		/// <summary>
		/// The comparison is inclusive: with a maximum of 100, exactly 100 cases pass and 101 cases
		/// fail, which triggers the permutation issue.
		/// </summary>
		public static bool ValidateSensitivityPermutationCount(SystemPerformanceOperation operation, int maxNofCases) => operation.NumberOfCases() <= maxNofCases;
	}
}
