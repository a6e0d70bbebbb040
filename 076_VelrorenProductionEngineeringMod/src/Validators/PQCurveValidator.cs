/*
 * Validates batches of PQ curves and writes every issue into the shared dictionary held by the
 * legacy object rather than returning it. For each curve it extends the caller's path with a
 * PQ-data segment and flags a row count below 2 or above 30. It then checks the flow-rate column
 * selected by FlowRateType, and the pressure column, against the rule found on the first row. Each
 * column check applies that rule row by row and stores only the first failing row.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
	public class PQCurveValidator : GroupValidator<PQCurve>
	{
		public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
		{
			using (new DurationLogger())
			{
				// The items are evaluated once into a list before the loop runs.
				items = items.ToList();

				foreach (ValidationItem item in items)
				{
					var pqCurve = item.TargetObject as PQCurve;

					// RootObject is null if the root node is not applicable for validation (checked by callers)
					Validate(pqCurve, legacyCruft.Issues, legacyCruft.Rules, item.PathToTargetObject, (ModelItem)item.RootObject);
				}
			}

			// To preserve legacy behavior, note that we return here an empty issue collection as opposed to null as may be expected
			return ValidationIssue.None;
		}

		#region Validation (private)
		/// <summary>
		/// The base path is the caller's path, a separator and the PQ-data label; column checks
		/// later add a further separator and a column label.
		/// </summary>
		private static void Validate(PQCurve pqCurve, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules,
			string path, ModelItem rootItem)
		{
			StringBuilder validationPath = new StringBuilder();
			validationPath.Append(path);

			validationPath.Append(CoreResourceStrings.Validation_PathSeparator);
			validationPath.Append(CoreResourceStrings.Validation_Source_PQdata);
			string basePath = validationPath.ToString();

			// A null list ends validation silently. An empty list still gets the below-two PQList
			// issue but skips the column checks guarded by Count > 0; for example, 1 row gives the
			// PQList issue and its columns are still checked.
			if (pqCurve.PQList == null)
				return;

			if (pqCurve.PQList.Count < 2)
			{
				var issue = new ValidationIssue(basePath, rootItem, @"PQList",
					pqCurve, null, ValidationMessageType.Others,
					CoreResourceStrings.Validation_Source_PQdata_PQAtLeastTwoRows);

				var key = new ValidationIssueKey(rootItem, pqCurve, @"PQList");

				// TryAdd keeps the first issue stored under a key, so a repeat issue for the same
				// root, curve and property is dropped.
				issues.TryAdd(key, issue);
			}
			else if (pqCurve.PQList.Count > 30)
			{
				// The over-30 issue is keyed on Count rather than PQList, so the two row-count
				// keys never collide; 31 rows gives a Count issue and the column checks still run.
				var issue = new ValidationIssue(basePath, rootItem, @"Count",
					pqCurve, null, ValidationMessageType.Others,
					CoreResourceStrings.Validation_Source_PQdata_PQNoMoreThan30Rows);
				var key = new ValidationIssueKey(rootItem, pqCurve, @"Count");
				issues.TryAdd(key, issue);
			}

			validationPath.Append(CoreResourceStrings.Validation_PathSeparator);
			basePath = validationPath.ToString();

			if (pqCurve.PQList.Count > 0)
			{
				string path3;
				// A FlowRateType outside the three listed cases skips the flow-rate check, but the
				// pressure column is still checked below.
				switch (pqCurve.FlowRateType)
				{
					case FlowRateType.GasFlowRate:
						path3 = basePath + CoreResourceStrings.Validation_Source_PQdata_GasFlowrate;
						ValidateFlowRate(pqCurve, issues, rules, rootItem, @"GasFlowRateM3PerSecAtStdCond", path3);
						break;
					case FlowRateType.LiquidFlowRate:
						path3 = basePath + CoreResourceStrings.Validation_Source_PQdata_LiquidFlowrate;
						ValidateFlowRate(pqCurve, issues, rules, rootItem, @"LiquidFlowRateM3PerSec", path3);
						break;
					case FlowRateType.MassFlowRate:
						path3 = basePath + CoreResourceStrings.Validation_Source_PQdata_MassFlowrate;
						ValidateFlowRate(pqCurve, issues, rules, rootItem, @"MassFlowRateKgPerSec", path3);
						break;
				}

				path3 = basePath + CoreResourceStrings.Validation_Source_PQdata_Pressure;
				ValidateFlowRate(pqCurve, issues, rules, rootItem, @"PressurePa", path3);
			}
		}

		private static void ValidateFlowRate(PQCurve pqCurve, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues, Dictionary<ValidationRuleKey, ValidationRule> rules, ModelItem rootItem, string propertyName, string path)
		{
			// The rule is looked up on the first row only and then applied to every row, so all
			// rows are judged by the first row's rule; a first row with no rule means no checks.
			PQData data = pqCurve.PQList.FirstOrDefault();
			if (data != null)
			{
				data.HasValidationRule(propertyName, rules, out ValidationRule validationRule);

				//Validate rules (if prop. is GE..) only for 1st rows Values of PQ prop.
				if (validationRule != null)
				{
					foreach (PQData item in pqCurve.PQList)
					{
						var issue = item.ValidatePropertyWithRule(propertyName, validationRule, path, rootItem);

						if (issue != null)
						{
							// The key uses the curve, not the row, as owner, so at most one issue
							// per column is stored for each curve.
							var key = new ValidationIssueKey(rootItem, pqCurve, propertyName);
							issues.TryAdd(key, issue);

							// This will cause issue to execute once: breaking on first PQ Row
							return;
						}
					}
				}
			}
		}
		#endregion
	}
}
