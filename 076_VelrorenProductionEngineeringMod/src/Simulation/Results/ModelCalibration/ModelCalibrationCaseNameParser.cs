/*
 * Rewrites calibration case names so that each carries labelled vertical ("VC=") and horizontal
 * ("TYPE=") flow-correlation markers, and reads the correlation name back out of such a label.
 * UpdateCorrelationType counts the "VC=" markers already in the name. When there is one,
 * AppendHCNameIfNotExist may add a second. The final count then decides whether markers are
 * relabelled or a new "VC=… TYPE=… " prefix is inserted after the standard case-name constants.
 * The correlation lists come from the IFlowCorrelationsContext passed in.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration
{
    public static class ModelCalibrationCaseNameParser
    {
        private const string HORIZONTAL_FLOW_PREFIX = "TYPE=";
        private const string VERTICAL_FLOW_PREFIX = "VC=";
        private const string INITIAL = "Initial ";
        private const string OPTIMIZED = "Optimized ";
        private const string UNCONVERGED = "UNCONVERGED ";
        public const string VC_EQUALS = "VC=";
        public const string HC_EQUALS = "HC=";

        /// <summary>
        /// Returns the whitespace-delimited token right after the first "VC=", or an empty string
        /// when no "VC=" occurs; for "Initial VC=Beggs TYPE=Dukler" this gives "Beggs", and a
        /// trailing "VC=" with nothing after it also yields an empty string.
        /// </summary>
        public static string GetVerticalFlowName([NotNull] string originalProfileName)
        {
            if (originalProfileName.IndexOf(VERTICAL_FLOW_PREFIX, StringComparison.InvariantCulture) < 0) return string.Empty;

            return
                originalProfileName.Substring(originalProfileName.IndexOf(VERTICAL_FLOW_PREFIX, StringComparison.InvariantCulture) + VERTICAL_FLOW_PREFIX.Length)
                    .Split()[0];
        }

        /// <summary>
        /// Same scan as GetVerticalFlowName but for "TYPE="; "Initial VC=Beggs TYPE=Dukler" gives
        /// "Dukler".
        /// </summary>
        public static string GetHorizontalFlowName([NotNull] string originalProfileName)
        {
            if (originalProfileName.IndexOf(HORIZONTAL_FLOW_PREFIX, StringComparison.InvariantCulture) < 0) return string.Empty;

            return
                originalProfileName.Substring(originalProfileName.IndexOf(HORIZONTAL_FLOW_PREFIX, StringComparison.InvariantCulture) + HORIZONTAL_FLOW_PREFIX.Length)
                    .Split()[0];
        }

        public static string UpdateCorrelationType([NotNull] IFlowCorrelationsContext operation, [NotNull] string originalName)
        {
            var caseName = originalName;

            // The escaped pattern matches "VC=" literally, and IgnoreCase lets "vc=" count too, so
            // every Replace below also normalises the marker's case.
            var vcEqualsRegex = SafeRegex.Create(Regex.Escape(VC_EQUALS), RegexOptions.IgnoreCase);

            var matchesVC = vcEqualsRegex.Matches(originalName);

            var matchesVCCount = matchesVC.Count;
            
            // A single marker may be expanded into two, so the matches are counted again on the
            // updated name below rather than reused.
            if (matchesVCCount == 1)
            {
                caseName = AppendHCNameIfNotExist(operation, caseName);
            }

            MatchCollection matchingResults = vcEqualsRegex.Matches(caseName);
            int resultsCount = matchingResults.Count;
            // With two markers, the name is relabelled by two replacements that each change only
            // the first match.
            if (resultsCount == 2)
            {
                caseName = vcEqualsRegex.Replace(caseName, VERTICAL_FLOW_PREFIX, 1);
                caseName = vcEqualsRegex.Replace(caseName, HORIZONTAL_FLOW_PREFIX, 1);
            }
            else if (resultsCount == 1)
            {
                // One marker is relabelled only when exactly one of the correlation lists is
                // non-empty; when both or neither have entries, the name is returned unchanged.
                if (operation.VerticalFlowCorrelationNames.Any() && !operation.HorizontalFlowCorrelationNames.Any())
                {
                    caseName = vcEqualsRegex.Replace(caseName, VERTICAL_FLOW_PREFIX, 1);
                }
                else if (operation.HorizontalFlowCorrelationNames.Any() && !operation.VerticalFlowCorrelationNames.Any())
                {
                    caseName = vcEqualsRegex.Replace(caseName, HORIZONTAL_FLOW_PREFIX, 1);
                }
            }
            else
            {
                // Zero markers, or more than two, fall through here: the prefix is built from the
                // first vertical and first horizontal names, e.g. lists ["A"] and ["B"] give "VC=A
                // TYPE=B ", or "" when both lists are empty.
                var builder = new StringBuilder();
                if (operation.VerticalFlowCorrelationNames.Any())
                {
                    var flowCorrelation = operation.VerticalFlowCorrelationNames.First();
                    builder.Append(VERTICAL_FLOW_PREFIX + flowCorrelation);
                }
                if (operation.HorizontalFlowCorrelationNames.Any())
                {
                    var flowCorrelation = operation.HorizontalFlowCorrelationNames.First();
                    if (builder.Length > 0)
                    {
                        builder.Append(' ');
                    }
                    builder.Append(HORIZONTAL_FLOW_PREFIX + flowCorrelation);
                }
                if (builder.Length > 0)
                {
                    builder.Append(' ');
                }
                var prefix = builder.ToString();
                // The prefix goes straight after each case-name constant found in the name, so a
                // name containing none of them is returned unchanged.
                caseName = caseName.Replace(ModelCalibrationOperation.ORIGINAL_CASE_NAME, ModelCalibrationOperation.ORIGINAL_CASE_NAME + prefix);
                caseName = caseName.Replace(ModelCalibrationOperation.INITIAL_CASE_NAME, ModelCalibrationOperation.INITIAL_CASE_NAME + prefix);
                caseName = caseName.Replace(ModelCalibrationOperation.OPTIMIZED_CASE_NAME, ModelCalibrationOperation.OPTIMIZED_CASE_NAME + prefix);
            }
            return caseName;
        }

        /// <summary>
        /// Finds the first "VC=" and looks for another after it; only when there is none is the
        /// text from that marker up to the next "HC=" taken as vcPart, e.g. "VC=A " in "Initial
        /// VC=A HC=B".
        /// </summary>
        private static string AppendHCNameIfNotExist(IFlowCorrelationsContext flowCorrelationOperation, string name)
        {
            var replacedOutputFlowInformationName = name;
            var secondOccurrenceVcIndex = replacedOutputFlowInformationName.IndexOf(VC_EQUALS, StringComparison.Ordinal);
            var thirdOccurrenceVcIndex = replacedOutputFlowInformationName.IndexOf(VC_EQUALS, secondOccurrenceVcIndex + VC_EQUALS.Length, StringComparison.Ordinal);
            if (thirdOccurrenceVcIndex < 0)
            {
                var hcIndexEnd = replacedOutputFlowInformationName.IndexOf(HC_EQUALS, secondOccurrenceVcIndex + VC_EQUALS.Length, StringComparison.Ordinal);
                var vcPart = replacedOutputFlowInformationName.Substring(secondOccurrenceVcIndex, hcIndexEnd - secondOccurrenceVcIndex);
                var newFlowName = string.Empty;
                // Each branch builds text containing "VC=" twice, so after the Replace the
                // caller's recount sees two markers; the branches are tried in this order, and if
                // none applies the name is left as it was.
                if (flowCorrelationOperation.VerticalFlowCorrelationNames.ToList().Count > 1 && flowCorrelationOperation.HorizontalFlowCorrelationNames.ToList().Count > 1)
                {
                    newFlowName = vcPart + HC_EQUALS + vcPart;
                }
                else if (flowCorrelationOperation.VerticalFlowCorrelationNames.ToList().Count == 1 && flowCorrelationOperation.HorizontalFlowCorrelationNames.ToList().Count > 0)
                {
                    newFlowName = VC_EQUALS + flowCorrelationOperation.VerticalFlowCorrelationNames.First() + HC_EQUALS + vcPart;
                }
                else if (flowCorrelationOperation.HorizontalFlowCorrelationNames.ToList().Count == 1 && flowCorrelationOperation.VerticalFlowCorrelationNames.ToList().Count > 0)
                {
                    newFlowName = vcPart +  ' ' + VC_EQUALS + flowCorrelationOperation.HorizontalFlowCorrelationNames.First();
                }

                if (!string.IsNullOrEmpty(newFlowName))
                    replacedOutputFlowInformationName = replacedOutputFlowInformationName.Replace(vcPart, newFlowName);
            }

            return replacedOutputFlowInformationName;
        }
    }
}
