/*
 * Checks a set of four risk-index limits (Negligible, Low, Moderate, High) and returns a list of
 * validation issues. GetIssues first checks each limit against a range rule. It then checks each
 * neighbouring pair of limits for ordering. The constructor's integrity type picks which bound
 * pairs and unit the rules carry, and which path segments issues are filed under. When that type
 * is Corrosion and the model has no corrosion model, no checks run at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    public class RiskLimitsValidationHelper
    {
        private readonly PipelineIntegrityType _pipelineIntegrityType;
        private readonly RiskIndexLimits _limits;
        private readonly Model _model;
        private const double MinRiskLimitMAOP = 25.000001;
        /// <summary>
        /// Filled by the constructor with one rule factory per name in _properties, so
        /// GetValidationRuleForPropertyName can turn a limit name into a freshly built rule.
        /// </summary>
        private readonly Dictionary<string, Func<ValidationRule>> _ruleFunctions = new Dictionary<string, Func<ValidationRule>>();
        /// <summary>
        /// Order matters: GetIssues pairs neighbours by index (0 with 1, 1 with 2, 2 with 3), so
        /// each entry must name a tier below the one after it.
        /// </summary>
        private readonly string[] _properties = new[] { "Negligible", "Low", "Moderate", "High" };

        /// <summary>
        /// Integrity types absent from this map and from _pipelineItemNameByKind leave GetPath with
        /// null segments, because TryGetValue sets the out value to null on a miss.
        /// </summary>
        private readonly Dictionary<PipelineIntegrityType, string> _averagePropertyPathByKind =
            new Dictionary<PipelineIntegrityType, string>
            {
                {PipelineIntegrityType.Erosion, ModelValidator.ErosionValidationPath},
                {PipelineIntegrityType.Corrosion, ModelValidator.CorrosionValidationPath},
                {PipelineIntegrityType.MAOP, ModelValidator.MAOPValidationPath}
            };

        private readonly Dictionary<PipelineIntegrityType, string> _pipelineItemNameByKind =
            new Dictionary<PipelineIntegrityType, string>
            {
                {PipelineIntegrityType.Erosion, CoreStrings.RiskLimitErosionLabel},
                {PipelineIntegrityType.Corrosion, CoreStrings.RiskLimitCorrosionLabel},
                {PipelineIntegrityType.MAOP, CoreStrings.RiskLimitMAOPLabel}
            };

        /// <summary>
        /// Each array is a {minimum, maximum} pair for one tier. The plain *Defaults pairs apply
        /// unless the integrity type is Corrosion, in which case the matching *MaopDefaults pair
        /// applies.
        /// </summary>
        private readonly double[] _erosionDefaults = new[] { 0.0001, 1.000000 };
        private readonly double[] _corrosionDefaults = new[] { 0.00011, 1.000000 };
        private readonly double[] _maopDefaults = new[] { 0.000111, 1.000000 };
        private readonly double[] _cuiDefaults = new[] { 0.0001111, 1.000000 };
        private readonly double[] _erosionMaopDefaults = new[] { 3.168753554945395E-15, 7.921884204238843E-10 };
        private readonly double[] _corrosionMaopDefaults = new[] { 3.4856289104399342999191694525651E-15, 7.921884204238843E-10 };
        private readonly double[] _maopMaopDefaults = new[] { 3.5173164459893884722018029311795E-15, 7.921884204238843E-10 };
        private readonly double[] _cuiMaopDefaults = new[] { 3.5204851995443335661344654076191E-15, 7.9218842042388434502897264541916E-10 };

        /// <summary>
        /// True only for Corrosion. This switches every bound property and UnitMeasurement to the
        /// second set, and lets GetIssues skip validation when the model has no corrosion model.
        /// </summary>
        private bool SupportsCorrosionRisk
        {
            get { return _pipelineIntegrityType == PipelineIntegrityType.Corrosion; }
        }

        /// <summary>
        /// The rule delegates are bound to this instance, so each rule reads the bound properties
        /// when it is built rather than when the helper is constructed.
        /// </summary>
        public RiskLimitsValidationHelper(Model model, RiskIndexLimits limits, PipelineIntegrityType pipelineIntegrityType)
        {
            _model = model;
            _limits = limits;
            _pipelineIntegrityType = pipelineIntegrityType;
            _ruleFunctions[_properties[0]] = GetNegligibleValidationRule;
            _ruleFunctions[_properties[1]] = GetLowValidationRule;
            _ruleFunctions[_properties[2]] = GetModerateValidationRule;
            _ruleFunctions[_properties[3]] = GetHighValidationRule;
        }

        public IEnumerable<ValidationIssue> GetIssues()
        {
            var issues = new List<ValidationIssue>();

            // Returning the empty list here means no range and no ordering checks run for a
            // Corrosion helper on a model without a corrosion model.
            if (SupportsCorrosionRisk && _model.CorrosionModel == CorrosionModel.None)
                return issues;

            foreach (var property in _properties)
            {
                issues.AddRange(GetLimitIssues(property));
            }

            // Three iterations compare the four tiers pairwise: Negligible/Low, Low/Moderate and
            // Moderate/High.
            for (var i = 0; i < 3; i++)
            {
                issues.AddRange(GetThresholdIssues(_properties[i], _properties[i+1]));
            }

            return issues;
        }


        /// <summary>
        /// Yields at most one issue: the result of the limits object's rule check for this
        /// property, after its message is formatted. The iterator is only run when GetIssues calls
        /// AddRange on it.
        /// </summary>
        private IEnumerable<ValidationIssue> GetLimitIssues(string propertyName)
        {
            var rule = GetValidationRuleForPropertyName(propertyName);
            if (rule == null)
                yield break;

            // The current limit value is read through GetDoubleValue and passed in together with
            // the rule and this property's path.
            var issue = _limits.ValidatePropertyWithRule(propertyName, rule, GetPath(propertyName), _model, true, GetDoubleValue(propertyName));
            if (issue != null)
            {
                issue.FormatValidationMessage();
                yield return issue;
            }
        }

        /// <summary>
        /// A name with no registered factory gives null, which both callers treat as "nothing to
        /// check". Every name in _properties is registered, so GetIssues never hits that case.
        /// </summary>
        private ValidationRule GetValidationRuleForPropertyName(string propertyName)
        {
            Func<ValidationRule> @delegate;
            _ruleFunctions.TryGetValue(propertyName, out @delegate);
            return @delegate != null ? @delegate() : null;
        }

        /// <summary>
        /// Flags property1 when its value is not strictly below property2, and attaches property1's
        /// path and rule to the issue.
        /// </summary>
        private IEnumerable<ValidationIssue> GetThresholdIssues(string property1, string property2)
        {
            var rule = GetValidationRuleForPropertyName(property1);
            if (rule == null)
                yield break;

            var value1 = GetDoubleValue(property1);
            var value2 = GetDoubleValue(property2);

            // A NaN on either side skips the comparison. For example, Low = 0.5 and Moderate = 0.3
            // gives 0.5 >= 0.3, so one error is filed on Low; equal values are also flagged.
            if (value1.IsNotNaN() && value2.IsNotNaN() && value1 >= value2)
            {
                var errorMessage = string.Concat(property1, " should greater than ", property2);
                var issue = new ValidationIssue(GetPath(property1), _model, property1, _limits, rule, ValidationMessageType.Others, errorMessage);
                issue.setValidationIssueLevel(ValidationIssueLevel.ValidationError);
                yield return issue;
            }
        }

        /// <summary>
        /// Minimum/Maximum bound the Negligible tier, and the Low-, Moderate- and High-prefixed
        /// pairs bound the tiers of the same names. Each pair reads index 0 and index 1 of its
        /// array.
        /// </summary>
        private double Minimum
        {
            get
            {
                if (!SupportsCorrosionRisk)
                    return _erosionDefaults[0];

                return _erosionMaopDefaults[0];
            }
        }

        private double LowMinimum
        {
            get
            {
                if (!SupportsCorrosionRisk)
                    return _corrosionDefaults[0];
                return _corrosionMaopDefaults[0];
            }
        }

        private double ModerateMinimum
        {
            get
            {
                if (!SupportsCorrosionRisk)
                    return _maopDefaults[0];

                return _maopMaopDefaults[0];
            }
        }

        private double HighMinimum
        {
            get
            {
                if (!SupportsCorrosionRisk)
                    return _cuiDefaults[0];

                return _cuiMaopDefaults[0];
            }
        }

        private double Maximum
        {
            get
            {
                if (!SupportsCorrosionRisk)
                    return _erosionDefaults[1];

                return _erosionMaopDefaults[1];
            }
        }

        private double LowMaximum
        {
            get
            {
                if (!SupportsCorrosionRisk)
                    return _corrosionDefaults[1];

                return _corrosionMaopDefaults[1];
            }
        }

        private double ModerateMaximum
        {
            get
            {
                if (!SupportsCorrosionRisk)
                    return _maopDefaults[1];

                return _maopMaopDefaults[1];
            }
        }

        private double HighMaximum
        {
            get
            {
                if (!SupportsCorrosionRisk)
                    return _cuiDefaults[1];

                return _cuiMaopDefaults[1];
            }
        }

        /// <summary>
        /// The unit text follows the same switch as the bounds.
        /// </summary>
        private string UnitMeasurement
        {
            get
            {
                if (!SupportsCorrosionRisk)
                    return "ft^2/lbm-hr, ft^2/bpd";

                return "psi";
            }
        }
        /// <summary>
        /// Only the inclusive bounds carry the range; the exclusive bounds are NaN. The Low,
        /// Moderate and High rules below share this shape and differ only in their display name and
        /// bound pair.
        /// </summary>
        public ValidationRule GetNegligibleValidationRule()
        {
            return new ValidationRule()
            {
                DisplayPropertyName = CoreStrings.RiskLimitNegligible,
                GreaterThanOrEqualTo = Minimum,
                LessThanOrEqualTo = Maximum,
                GreaterThan = double.NaN,
                LessThan = double.NaN,
                Required = true,
                UnitMeasurement = UnitMeasurement,
                NumberOfSignificantDigits = 10
            };
        }

        public ValidationRule GetLowValidationRule()
        {
            return new ValidationRule()
            {
                DisplayPropertyName = CoreStrings.RiskLimitLow,
                GreaterThanOrEqualTo = LowMinimum,
                LessThanOrEqualTo = LowMaximum,
                GreaterThan = double.NaN,
                LessThan = double.NaN,
                Required = true,
                UnitMeasurement = UnitMeasurement,
                NumberOfSignificantDigits = 10
            };
        }

        public ValidationRule GetModerateValidationRule()
        {
            return new ValidationRule()
            {
                DisplayPropertyName = CoreStrings.RiskLimitModerate,
                GreaterThanOrEqualTo = ModerateMinimum,
                LessThanOrEqualTo = ModerateMaximum,
                GreaterThan = double.NaN,
                LessThan = double.NaN,
                Required = true,
                UnitMeasurement = UnitMeasurement,
                NumberOfSignificantDigits = 10
            };
        }

        public ValidationRule GetHighValidationRule()
        {
            return new ValidationRule()
            {
                DisplayPropertyName = CoreStrings.RiskLimitHigh,
                GreaterThanOrEqualTo = HighMinimum,
                LessThanOrEqualTo = HighMaximum,
                GreaterThan = double.NaN,
                LessThan = double.NaN,
                Required = true,
                UnitMeasurement = UnitMeasurement,
                NumberOfSignificantDigits = 10
            };
        }

        private double GetDoubleValue(string propertyName)
        {
            return Convert.ToDouble(_limits[propertyName]);
        }

        /// <summary>
        /// Builds the issue path from three segments: the per-type validation path, the per-type
        /// label and the limit name.
        /// </summary>
        private string GetPath(string propertyName)
        {
            string averagePath;
            _averagePropertyPathByKind.TryGetValue(_pipelineIntegrityType, out averagePath);
            string pipelineItemPath;
            _pipelineItemNameByKind.TryGetValue(_pipelineIntegrityType, out pipelineItemPath);
            return ValidationPathHelper.GetPath(new List<string>() { averagePath, pipelineItemPath, propertyName });
        }
    }
}
