/*
 * Base type for one keyword line: a main code supplied by the subclass, followed by sub-code
 * entries in the order they were appended. Subclasses call the protected AppendSubCodeKeyword
 * overloads, which store finished entry strings, and ToKeyword joins them behind the main code.
 * Optional extra lines, added through AddExtraLineBefore, are written above the main line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter
{
    internal abstract class MainCodeKeyword
    {
        /// <summary>
        /// Finished entry strings, either a bare key or key, Equal, value, kept in append order.
        /// The order here is the order in the output.
        /// </summary>
        private readonly List<string> subCodeKeywords = new List<string>();
        /// <summary>
        /// Lines written before the main line. Blank lines are never added.
        /// </summary>
        private readonly List<string> extraLinesBefore = new List<string>();

        /// <summary>
        /// Each subclass supplies the fixed first token of its line.
        /// </summary>
        protected abstract string GetMainCode();

        /// <summary>
        /// Stores the text as given, so a bare flag-style entry with no Equal can be added.
        /// </summary>
        protected void AppendSubCodeKeyword(string subCodeKeyword)
        {
            subCodeKeywords.Add(subCodeKeyword);
        }

        /// <summary>
        /// Builds key, Equal, value from the two strings, with the value inserted without quoting
        /// or escaping.
        /// </summary>
        protected void AppendSubCodeKeyword(string subCodeKey, string subCodeKeyword)
        {
            AppendSubCodeKeyword(String.Join(KeywordConstants.Equal, new[] { subCodeKey, subCodeKeyword }));
        }

        /// <summary>
        /// The numeric value is passed through EngineHelper.Format with a format value from the
        /// same call used by the int overload, and false as the last argument. The result then
        /// becomes key, Equal, formatted value.
        /// </summary>
        protected void AppendSubCodeKeyword(string subCodeKey, double value)
        {
            var formattedValue = JetBrains.Annotations.dh17u8.mf5ztghr("", 20919);

            formattedValue = EngineHelper.Format(formattedValue, value, false);

            AppendSubCodeKeyword(String.Join(KeywordConstants.Equal, new[] { subCodeKey, formattedValue }));
        }

        /// <summary>
        /// Same as the double overload, except that EngineHelper.Format is called without the
        /// boolean argument.
        /// </summary>
        protected void AppendSubCodeKeyword(string subCodeKey, int value)
        {
            string formattedValue = JetBrains.Annotations.dh17u8.mf5ztghr("", 20919);

            formattedValue = EngineHelper.Format(formattedValue, value);

            AppendSubCodeKeyword(String.Join(KeywordConstants.Equal, new[] { subCodeKey, formattedValue }));
        }

        /// <summary>
        /// Blank or whitespace-only input is dropped, so it cannot add empty lines above the
        /// keyword.
        /// </summary>
        public void AddExtraLineBefore(string line)
        {
            if (!line.IsEmptyOrWhiteSpace())
                extraLinesBefore.Add(line);
        }

        public string ToKeyword()
        {
            // With no extra lines the result is a single line: main code, MainCodeSeparator, then
            // the sub-codes joined by SubCodeSeparator.
            if (!extraLinesBefore.Any())
                return String.Join(KeywordConstants.MainCodeSeparator,
                    GetMainCode(), String.Join(KeywordConstants.SubCodeSeparator, subCodeKeywords));

            var lineBuilder = new StringBuilder();
            // AppendLine ends each extra line with Environment.NewLine, so the main line starts on
            // its own line after them.
            foreach (var lineBefore in extraLinesBefore)
                lineBuilder.AppendLine(lineBefore);

            // With extra lines present, the main code and sub-codes are joined by this call's
            // value rather than by MainCodeSeparator.
            var line = GetMainCode() + JetBrains.Annotations.dh17u8.mf5ztghr("", 30027) + String.Join(KeywordConstants.SubCodeSeparator, subCodeKeywords);
            // Append, not AppendLine, so the result ends at the last sub-code with no trailing
            // line break, the same as the single-line branch.
            lineBuilder.Append(line);

            return lineBuilder.ToString();
        }
    }
}
