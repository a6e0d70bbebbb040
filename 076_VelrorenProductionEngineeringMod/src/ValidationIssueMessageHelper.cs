/*
 * Builds the text shown for a validation issue. The issue overload picks a prefix from the issue
 * level, then appends either the must-be-specified text or a range description made by the rule
 * overload. The rule overload checks which of the rule's four bounds are set (not NaN). When the
 * rule names a unit measurement, it converts those bounds to display units through a converter
 * taken from the service directory. It then formats one of six range strings. Issues of type
 * Others keep the message they already have.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public static class ValidationIssueMessageHelper
	{
		/// <summary>
		/// This method is used to format a default issue message if the issue has a ValidationMessageType definded.
		/// </summary>
		/// <param name="issue"></param>
		public static void FormatValidationMessage(this ValidationIssue issue)
		{
			// Others means the creator supplied the message, and the formatting below would
			// overwrite it.
			if (issue.MessageType == ValidationMessageType.Others)
			{
				return; //user has define the message, no formatting needed
			}

			// Message is reassigned here, so any earlier text is lost; both conditional errors and
			// warnings get the warning prefix, and every other level starts empty.
			switch (issue.Level)
			{
				case ValidationIssueLevel.ValidationErrorConditional:
					issue.Message = CoreResourceStrings.Validation_Warning;
					break;

				case ValidationIssueLevel.ValidationWarning:
					issue.Message = CoreResourceStrings.Validation_Warning;
					break;

				default:
					issue.Message = String.Empty;
					break;
			}

			// A missing value needs no range text, so this returns before the rule is read.
			if (issue.MessageType == ValidationMessageType.MustBeSpecified)
			{
				issue.Message += CoreResourceStrings.Validation_MustBeSpecified;
				return;
			}

			// Without a rule the message stays as the level prefix alone.
			if (issue.Rule == null)
			{
				return;
			}

			issue.Message += issue.Rule.FormatValidationMessage();
		}

		public static string FormatValidationMessage(this ValidationRule rule)
		{
			var message = String.Empty;
			// A null rule yields an empty string, so appending it to an issue message adds
			// nothing.
			if (rule == null)
			{
				return message;
			}

			object rangeFrom, rangeTo;
			var rangeUnit = String.Empty;

			IOceanUnitsConverterService unitConverter = null;
			// With no unit measurement the converter stays null, the bounds below are boxed raw
			// doubles and the unit symbol is empty.
			if (!string.IsNullOrWhiteSpace(rule.UnitMeasurement))
			{
				var oceanUnitConverter = ServiceDirectory.GetService<IOceanUnitsConverterServiceFactory>();
				unitConverter = oceanUnitConverter.GetOceanUnitsConverter(rule.UnitMeasurement);
				rangeUnit = unitConverter.DisplaySymbol;
			}

			// Branch order decides the text: both inclusive bounds first, then both exclusive,
			// then the two mixed pairs, then lower bounds alone. For example, GreaterThanOrEqualTo
			// 0 with LessThanOrEqualTo 100 takes this branch even if GreaterThan is also set.
			if (!Double.IsNaN(rule.GreaterThanOrEqualTo) && !Double.IsNaN(rule.LessThanOrEqualTo))
			{
				rangeFrom = unitConverter != null ? unitConverter.ConvertAndFormatLowerBoundary(rule.GreaterThanOrEqualTo) : (object)rule.GreaterThanOrEqualTo;
				rangeTo = unitConverter != null ? unitConverter.ConvertAndFormatUpperBoundary(rule.LessThanOrEqualTo) : (object)rule.LessThanOrEqualTo;
				message += String.Format(CoreResourceStrings.Validation_ValidRangeFromXtoY, rangeFrom, rangeTo, rangeUnit);
			}
			else if (!Double.IsNaN(rule.GreaterThan) && !Double.IsNaN(rule.LessThan))
			{
				rangeFrom = unitConverter != null ? unitConverter.ConvertAndFormatLowerBoundary(rule.GreaterThan) : (object)rule.GreaterThan;
				rangeTo = unitConverter != null ? unitConverter.ConvertAndFormatUpperBoundary(rule.LessThan) : (object)rule.LessThan;
				message += String.Format(CoreStrings.Validation_ValidRangeBetweenXandY, rangeFrom, rangeTo, rangeUnit);
			}
			else if (!Double.IsNaN(rule.GreaterThanOrEqualTo) && !Double.IsNaN(rule.LessThan))
			{
				rangeFrom = unitConverter != null ? unitConverter.ConvertAndFormatLowerBoundary(rule.GreaterThanOrEqualTo) : (object)rule.GreaterThanOrEqualTo;
				rangeTo = unitConverter != null ? unitConverter.ConvertAndFormatUpperBoundary(rule.LessThan) : (object)rule.LessThan;
				message += String.Format(CoreStrings.Validation_ValidRange_XInclusive_Y, rangeFrom, rangeTo, rangeUnit);
			}
			else if (!Double.IsNaN(rule.GreaterThan) && !Double.IsNaN(rule.LessThanOrEqualTo))
			{
				rangeFrom = unitConverter != null ? unitConverter.ConvertAndFormatLowerBoundary(rule.GreaterThan) : (object)rule.GreaterThan;
				rangeTo = unitConverter != null ? unitConverter.ConvertAndFormatUpperBoundary(rule.LessThanOrEqualTo) : (object)rule.LessThanOrEqualTo;
				message += String.Format(CoreStrings.Validation_ValidRange_X_InclusiveY, rangeFrom, rangeTo, rangeUnit);
			}
			else if (!Double.IsNaN(rule.GreaterThanOrEqualTo))
			{
				// Reached only when GreaterThanOrEqualTo is set and neither upper bound is, since
				// the earlier branches catch both pairings.
				rangeFrom = unitConverter != null ? unitConverter.ConvertAndFormatLowerBoundary(rule.GreaterThanOrEqualTo) : (object)rule.GreaterThanOrEqualTo;
				message += String.Format(CoreStrings.Validation_ValidRange_XInclusive, rangeFrom, rangeUnit);
			}
			else if (!Double.IsNaN(rule.GreaterThan) && Double.IsNaN(rule.LessThan) && Double.IsNaN(rule.LessThanOrEqualTo))
			{
				// Reached only when GreaterThan is the sole bound set, because any set
				// GreaterThanOrEqualTo would have taken the branch above.
				rangeFrom = unitConverter != null ? unitConverter.ConvertAndFormatLowerBoundary(rule.GreaterThan) : (object)rule.GreaterThan;
				message += String.Format(CoreStrings.Validation_ValidRange_XGreaterThanZero, rangeFrom, rangeUnit);
			}

			// If only upper bounds are set, no branch matches and the result is empty.
			return message;
		}

	}
}
