/*
 * Checks the parameter lines of LAS header text held by the parent validator, recording a pass or
 * fail, an error message and an offending line for each of seventeen numbered child actions
 * (501–517). EvaluateActions first reads the version and delimiter from the version section. It
 * then gathers the lines of every non-data section, parses them into RawParameter objects and runs
 * the checks in a fixed order; a normalised version of exactly "3" adds the format, association
 * and array-channel checks. All checks share the ValidationActions dictionary through SetErrors
 * and SetStatusAndRaiseEvent, so a failure stored earlier in a run can stop a later check from
 * running or from overwriting it. The static IsLegal* methods hold the character rules and can be
 * called without an instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Child actions are keyed by their numeric id in ValidationActions, and every check looks its
    /// id up there before reading or writing anything.
    /// </summary>
    internal class ParameterValidationActions : GroupValidationAction
    {
        public ParameterValidationActions(int actionId, int CategoryId, string description, LasValidator parent)
            : base(actionId, CategoryId, description, parent)
        {
            // Registering the children here means each check below finds its id; a check whose id
            // is not registered returns true without running.
            this.AddChildValidationActions();
        }

        /// <summary>
        /// Returns false at the first structural problem that stops evaluation (no parent, no
        /// metadata, no parseable version line, no parameter lines); otherwise returns false if any
        /// child check failed.
        /// </summary>
        protected internal override bool Evaluate()
        {
            return this.EvaluateActions();
        }

        private void AddChildValidationActions()
        {
            // The second argument is the category id stored on each child: 501–505, 510, 511 and
            // 512 use 5, 506–509 use 7, and 513–517 use 6.
            this.AddActionToGroup(501, 5, ActionDescriptions.LegalMnemonic);
            this.AddActionToGroup(502, 5, ActionDescriptions.LegalUnit);
            this.AddActionToGroup(503, 5, ActionDescriptions.LegalValue);
            this.AddActionToGroup(504, 5, ActionDescriptions.LegalDescription);
            this.AddActionToGroup(505, 5, ActionDescriptions.TabCharactersUsedOntheLine);
            this.AddActionToGroup(506, 7, ActionDescriptions.DelimiterAndFormatting);
            this.AddActionToGroup(507, 7, ActionDescriptions.LegalAssociatedMnemonics);
            this.AddActionToGroup(508, 7, ActionDescriptions.AssociatedMnemonicsPresent);
            this.AddActionToGroup(509, 7, ActionDescriptions.NoCircularAssociations);
            this.AddActionToGroup(510, 5, ActionDescriptions.LegalLineType);
            this.AddActionToGroup(513, 6, ActionDescriptions.ArrayChannelsIndexPresent);
            this.AddActionToGroup(514, 6, ActionDescriptions.ArrayChannelsIndexesAre1ToN);
            this.AddActionToGroup(515, 6, ActionDescriptions.ArrayChannelsGrouped);
            this.AddActionToGroup(516, 6, ActionDescriptions.ArrayChannelsFormatSpacingSame);
            this.AddActionToGroup(517, 6, ActionDescriptions.ArrayChannelGroupHaveSameUnits);
            this.AddActionToGroup(512, 5, ActionDescriptions.UseOfFormatsAndFormatDelimiters);
            this.AddActionToGroup(511, 5, ActionDescriptions.LegalDataTypeFormat);
        }

        private void AddActionToGroup(int actionId, int categoryId, string description)
        {
            // A duplicate id is ignored, so the first registration of an id keeps its category and
            // description.
            if (!this.ValidationActions.ContainsKey(actionId))
            {
                this.ValidationActions.Add(
                    actionId,
                    new GenericValidationAction(actionId, categoryId, description));
            }
        }

        /// <summary>
        /// Runs every child check in a fixed order and combines their results; a check still runs
        /// after an earlier one has failed, so one evaluation can report several failed actions,
        /// each with only its first offending line.
        /// </summary>
        private bool EvaluateActions()
        {
            bool status = true;
            // errorDataLine is filled later with the first unparseable line; version and delimeter
            // start empty and are filled from the version section.
            string errorDataLine = string.Empty;
            string version = errorDataLine;
            string delimeter = errorDataLine;
            // Parent supplies the metadata text and receives the completion events; without it, or
            // with empty metadata, evaluation stops before any child action gets a status.
            if (this.Parent == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(this.Parent.MetaData))
            {
                return false;
            }

            // Get the version information..
            IList sectionInfo = ValidationHelper.GetParameterLines(
                this.Parent.MetaData, new string[] { SR.V, SR.VERSION }, SR.Tilde, false);
            // Both lookups search only the lines of the version section; if the DLM lookup yields
            // null or empty, the space default below applies.
            string versionLine = ValidationHelper.GetParameterLine(SR.VERS, sectionInfo, true);
            string delimeterLine = ValidationHelper.GetParameterLine(SR.DLM, sectionInfo, true);
            // Without a parseable VERS line the version-dependent rules cannot be chosen, so
            // evaluation stops with false and no child action gets a status.
            RawParameter info = ValidationHelper.GetParameterInfo(versionLine);
            if (info == null)
            {
                return false;
            }

            version = info.Value;

            double res;
            // The version is normalised through a double so equal numbers compare equal as text:
            // 2.0 becomes "2", 3.00 becomes "3" and 1.20 becomes "1.2", matching the literal
            // comparisons in IsLegalMnemonic, IsLegalUnit and the version-3 branch.
            // AllowDecimalPoint alone rejects signs, exponents and surrounding white space.
            if (Double.TryParse(version, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out res))
            {
                version = res.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                // An unparseable version becomes empty; the character checks then apply their
                // stricter non-1.2/2 rules, and the version-3 checks are skipped.
                version = string.Empty;
            }
            
            if (!string.IsNullOrEmpty(delimeterLine))
            {
                info = ValidationHelper.GetParameterInfo(delimeterLine);
                // A DLM line that cannot be parsed leaves the delimiter empty, so it falls back to
                // a space as well.
                if (info == null)
                {
                    delimeter = string.Empty;
                }
                else
                {
                    delimeter = info.Value;
                }
            }

            if (string.IsNullOrEmpty(delimeter))
            {
                delimeter = " ";
            }

            // The resulting char is passed as a string to the version-3 delimiter and association
            // checks.
            char delimiter = ValidationHelper.GetDelimiter(delimeter);

            List<string> channelSections = null;
            // The returned array holds the cleaned, upper-cased names of the non-data sections;
            // channelSections receives "Curve", "C" and text found after a SR.VerticalBar in
            // section headers.
            string[] parameterSectionArray = GetParameterSections(this.Parent.MetaData, SR.Tilde, out channelSections);
            // Unlike the version lookup, this call passes true and the channel section list;
            // sectionInfo now holds the lines every later check scans.
            sectionInfo = ValidationHelper.GetParameterLines(
                this.Parent.MetaData, parameterSectionArray, SR.Tilde, true, channelSections);
            // With no lines to check, evaluation stops with false before any child action gets a
            // status.
            if (sectionInfo.Count <= 0)
            {
                return false;
            }

            Dictionary<string, string>
                mnemonicUnitValueDescStatus;

            // Each non-comment line is parsed once: parsed results feed the per-parameter checks,
            // the first line that could not be parsed comes back in errorDataLine, and the first
            // line failing each of four parse-level tests comes back in the dictionary keyed by
            // action description.
            IList<RawParameter> parameters =
                GetRawParameters(ref sectionInfo, out errorDataLine, out mnemonicUnitValueDescStatus);

            // Parse-level failures are recorded first and mark 501–504 failed because
            // IsLegalMnemonic and its siblings read that stored status: a false there makes them
            // skip their own loop and return false, so the parse-level message is kept and the
            // overall status still drops.
            if (mnemonicUnitValueDescStatus.Count > 0)
            {
                if (this.ValidationActions.ContainsKey(501) &&
                    mnemonicUnitValueDescStatus.ContainsKey(ActionDescriptions.LegalMnemonic))
                {
                    // SetErrors comes before SetStatusAndRaiseEvent so the message and line are
                    // already stored when the completion event is raised.
                    this.SetErrors(
                        501,
                        string.Format(CultureInfo.InvariantCulture, SR.IllegalMnemonic),
                        mnemonicUnitValueDescStatus[ActionDescriptions.LegalMnemonic]);

                    this.SetStatusAndRaiseEvent(501, false);
                }

                if (this.ValidationActions.ContainsKey(502) &&
                    mnemonicUnitValueDescStatus.ContainsKey(ActionDescriptions.LegalUnit))
                {
                    this.SetErrors(
                        502,
                        string.Format(CultureInfo.InvariantCulture, SR.IllegalUnit),
                        mnemonicUnitValueDescStatus[ActionDescriptions.LegalUnit]);

                    this.SetStatusAndRaiseEvent(502, false);
                }

                if (this.ValidationActions.ContainsKey(503) &&
                    mnemonicUnitValueDescStatus.ContainsKey(ActionDescriptions.LegalValue))
                {
                    this.SetErrors(
                        503,
                        string.Format(CultureInfo.InvariantCulture, SR.IllegalValue),
                        mnemonicUnitValueDescStatus[ActionDescriptions.LegalValue]);

                    this.SetStatusAndRaiseEvent(503, false);
                }

                if (this.ValidationActions.ContainsKey(504) &&
                    mnemonicUnitValueDescStatus.ContainsKey(ActionDescriptions.LegalDescription))
                {
                    this.SetErrors(
                        504,
                        string.Format(CultureInfo.InvariantCulture, SR.IllegalDescription),
                        mnemonicUnitValueDescStatus[ActionDescriptions.LegalDescription]);

                    this.SetStatusAndRaiseEvent(504, false);
                }
            }

            // IsLegalLineType runs before the per-parameter checks; it may write messages for
            // 501–504 as well as 510, but it sets a status only for 510.
            if (!this.IsLegalLineType(sectionInfo, version))
            {
                status = false;
            }

            if (!this.IsLegalMnemonic(ref parameters, version))
            {
                status = false;
            }

            if (!this.IsLegalUnit(ref parameters, version))
            {
                status = false;
            }

            if (!this.IsLegalValue(ref parameters))
            {
                status = false;
            }

            if (!this.IsLegalDescription(ref parameters))
            {
                status = false;
            }

            // An unparseable line forces overall failure; updateValidationsForJunkData then
            // re-marks 501–504 as passed and files the line under 510, so such a line is reported
            // as unreadable data rather than as an illegal mnemonic, unit, value or description.
            if (!string.IsNullOrEmpty(errorDataLine))
            {
                status = false;
                this.updateValidationsForJunkData(errorDataLine);
            }
            
            // The remaining checks apply only when the normalised version is exactly "3"; for
            // other versions 505–509 and 511–517 get no status from this run.
            if (version.Equals("3"))
            {
                //check if the format and delimiters are correct in the case of structured data
                if (!this.IsFormatAndDelimitersCorrect(sectionInfo, delimiter.ToString()))
                {
                    status = false;
                }

                if (!this.IsLegalFormat(sectionInfo))
                {
                    status = false;
                }

                if (!this.IsAssociationFormattingCorrect(sectionInfo))
                {
                    status = false;
                }
                // Collect array mnemonics (array channels)
                Dictionary<string, string> arrayChannels = GetArrayChannels(parameterSectionArray, false, false, false);

                if (!IsArrayChannelsIndexPresent(arrayChannels, sectionInfo))
                {
                    status = false;
                }

                if (!AreChannelsIndexedSequentially(arrayChannels, sectionInfo))
                {
                    status = false;
                }

                if (!AreArrayChannelsGrouped(arrayChannels, sectionInfo))
                {
                    status = false;
                }

                // The unit and format checks build their own maps from the section names, since
                // they need name-plus-unit and name-plus-format entries instead of bare names.
                if (!AreArrayChannelsUnitsSame(parameterSectionArray, sectionInfo))
                {
                    status = false;
                }

                if (!AreArrayChannelsFormatConsistent(parameterSectionArray, sectionInfo))
                {
                    status = false;
                }

                if (!this.IsTabUsedInLine(sectionInfo))
                {
                    status = false;
                }

                if (!this.AreAssociationsLegal(sectionInfo, version, delimiter.ToString()))
                {
                    status = false;
                }

                if (!this.AreAssociatedMnemonicsPresent(ref parameters, sectionInfo, delimiter.ToString()))
                {
                    status = false;
                }

                // AreAssociationsCircular returns true when a cycle is found, so its test here is
                // not negated like the others.
                if (this.AreAssociationsCircular(sectionInfo, delimiter.ToString()))
                {
                    status = false;
                }
            }

            return status;
        }

        /// <summary>
        /// Each step is guarded by ContainsKey, so an unregistered action is left untouched; every
        /// action marked here also raises the parent's completion event.
        /// </summary>
        private void updateValidationsForJunkData(string errorDataLine)
        {
            if (this.ValidationActions.ContainsKey(501))
            {
                this.SetStatusAndRaiseEvent(501, true);
            }

            if (this.ValidationActions.ContainsKey(502))
            {
                this.SetStatusAndRaiseEvent(502, true);
            }

            if (this.ValidationActions.ContainsKey(503))
            {
                this.SetStatusAndRaiseEvent(503, true);
            }

            if (this.ValidationActions.ContainsKey(504))
            {
                this.SetStatusAndRaiseEvent(504, true);
            }

            // The offending line goes through SetErrors, which reduces it with GetActualDataLine
            // before storing it as 510's error data.
            if (this.ValidationActions.ContainsKey(510))
            {
                this.SetErrors(
                    510, SR.EncounteredUnreadableData, errorDataLine);

                this.SetStatusAndRaiseEvent(
                    510, false);
            }
        }

        /// <summary>
        /// Checks each parsed parameter's Name against the static rules for the file version and
        /// records only the first failure. A status already stored for 501 wins: if it is false
        /// from the parse-level step, the loop is skipped, no event is raised again and false is
        /// returned. Unregistered 501 gives true.
        /// </summary>
        private bool IsLegalMnemonic(ref IList<RawParameter> parameters, string version)
        {
            bool status = true;

            if (this.ValidationActions.ContainsKey(501))
            {
                // A status with no value counts as passed, so the loop runs on a fresh action.
                status = this.ValidationActions[501].Status.HasValue ? this.ValidationActions[501].Status.Value : true;

                if (status)
                {
                    int index = 0;
                    if (parameters.Count > 0)
                    {
                        // break leaves index on the failing parameter, which the message and error
                        // line below rely on; when nothing fails, index ends at Count but is
                        // unused because status stays true.
                        for (index = 0; index < parameters.Count; index++)
                        {
                            if (!IsLegalMnemonic(parameters[index].Name, version))
                            {
                                status = false;
                                break;
                            }
                        }
                    }

                    if (!status)
                    {
                        this.SetErrors(
                            501,
                            string.Format(CultureInfo.InvariantCulture, SR.NotLegalMnemonic, parameters[index].Name),
                            parameters[index].ParameterDataLine);
                    }

                    // Status is set and the event raised whether the check passed or failed; an
                    // empty parameter list passes.
                    this.SetStatusAndRaiseEvent(501, status);
                }
            }
            
            return status;
        }

        /// <summary>
        /// Same pattern as the mnemonic check, applied under 502 to each parameter's Unit with the
        /// version-specific unit rules.
        /// </summary>
        private bool IsLegalUnit(ref IList<RawParameter> parameters, string version)
        {
            bool status = true;

            if (this.ValidationActions.ContainsKey(502))
            {
                status = this.ValidationActions[502].Status.HasValue ? this.ValidationActions[502].Status.Value : true;

                if (status)
                {
                    int index = 0;
                    if (parameters.Count > 0)
                    {
                        for (index = 0; index < parameters.Count; index++)
                        {
                            if (!IsLegalUnit(parameters[index].Unit, version))
                            {
                                status = false;
                                break;
                            }
                        }
                    }

                    if (!status)
                    {
                        this.SetErrors(
                            502,
                            string.Format(CultureInfo.InvariantCulture, SR.NotLegalUnit, parameters[index].Unit),
                            parameters[index].ParameterDataLine);
                    }

                    this.SetStatusAndRaiseEvent(502, status);
                }
            }
            
            return status;
        }

        /// <summary>
        /// Same pattern under 503, except that channel parameters are skipped, so only non-channel
        /// values must avoid the characters IsLegalValue rejects.
        /// </summary>
        private bool IsLegalValue(ref IList<RawParameter> parameters)
        {
            bool status = true;

            if (this.ValidationActions.ContainsKey(503))
            {
                status = this.ValidationActions[503].Status.HasValue ? this.ValidationActions[503].Status.Value : true;

                if (status)
                {
                    int index = 0;
                    if (parameters.Count > 0)
                    {
                        for (index = 0; index < parameters.Count; index++)
                        {
                            // IsLegalLineType, by contrast, tests the Value of every line, channel
                            // or not.
                            if (!parameters[index].IsChannel && !IsLegalValue(parameters[index].Value))
                            {
                                status = false;
                                break;
                            }
                        }
                    }

                    if (!status)
                    {
                        this.SetErrors(
                            503,
                            string.Format(CultureInfo.InvariantCulture, SR.NotLegalValue, parameters[index].Value),
                            parameters[index].ParameterDataLine);
                    }

                    this.SetStatusAndRaiseEvent(503, status);
                }
            }
            
            return status;
        }

        /// <summary>
        /// Same pattern under 504 for each Description; the description rule does not depend on the
        /// version.
        /// </summary>
        private bool IsLegalDescription(ref IList<RawParameter> parameters)
        {
            bool status = true;

            if (this.ValidationActions.ContainsKey(504))
            {
                status = this.ValidationActions[504].Status.HasValue ? this.ValidationActions[504].Status.Value : true;

                if (status)
                {
                    int index = 0;
                    if (parameters.Count > 0)
                    {
                        for (index = 0; index < parameters.Count; index++)
                        {
                            if (!IsLegalDescription(parameters[index].Description))
                            {
                                status = false;
                                break;
                            }
                        }
                    }

                    if (!status)
                    {
                        this.SetErrors(
                            504,
                            string.Format(CultureInfo.InvariantCulture, SR.NotLegalDescription, parameters[index].Description),
                            parameters[index].ParameterDataLine);
                    }

                    this.SetStatusAndRaiseEvent(504, status);
                }
            }
            
            return status;
        }

        /// <summary>
        /// Fails 505 at the first line that contains a tab and whose upper-cased text contains
        /// SR.CREA; lines without SR.CREA may hold tabs without failing. The status is set even
        /// when sectionInfo is empty, in which case 505 passes.
        /// </summary>
        private bool IsTabUsedInLine(IList sectionInfo)
        {
            bool status = true;
            if (this.ValidationActions.ContainsKey(505))
            {
                if (sectionInfo.Count > 0)
                {
                    for (int index = 0; index < sectionInfo.Count; index++)
                    {
                        // Only the SR.CREA test is case-insensitive; the tab test looks at the raw
                        // line.
                        if (sectionInfo[index].ToString().ToUpper(CultureInfo.InvariantCulture).Contains(SR.CREA) && sectionInfo[index].ToString().Contains("\t"))
                        {
                            status = false;
                            this.SetErrors(505, SR.TabUsedInLine, sectionInfo[index].ToString());
                            break;
                        }
                    }
                }

                this.SetStatusAndRaiseEvent(505, status);
            }
            return status;
        }

        /// <summary>
        /// Fails 510 at the first non-blank line, not starting with SR.HASH or SR.Tilde after
        /// trimming, that has a malformed layout, cannot be parsed, or holds an illegal mnemonic,
        /// unit, value or description. For the last four causes the message is also written to
        /// 501–504, whose statuses are settled later by the per-parameter checks.
        /// </summary>
        private bool IsLegalLineType(IList sectionInfo, string version)
        {
            bool status = true;

            if (this.ValidationActions.ContainsKey(510))
            {
                for (int index = 0; index < sectionInfo.Count; index++)
                {
                    if (!sectionInfo[index].ToString().Trim().Equals(string.Empty) &&
                        (sectionInfo[index].ToString().Trim().IndexOf(SR.HASH) != 0) &&
                        (sectionInfo[index].ToString().Trim().IndexOf(SR.Tilde) != 0))
                    {
                        // Positions come from the untrimmed line. It fails if it starts with
                        // SR.DotChar or the colon character, or if the first colon is not at least
                        // two places after the first dot: dot at 4 and colon at 5 gives 5 >= 5 and
                        // fails, colon at 6 passes. No colon makes the right side -1, so the line
                        // always fails; no dot makes the left side 0, so any later colon passes.
                        if (sectionInfo[index].ToString().IndexOf(SR.DotChar) == 0 ||
                            sectionInfo[index].ToString().IndexOf(SR.Colon[0]) == 0 ||
                            sectionInfo[index].ToString().IndexOf(SR.DotChar) + 1 >= sectionInfo[index].ToString().IndexOf(SR.Colon[0]))
                        {
                            status = false;
                            this.SetErrors(510, SR.NotLegalParameter, sectionInfo[index].ToString());
                            break;
                        }

                        RawParameter info = ValidationHelper.GetParameterInfo(sectionInfo[index].ToString());
                        if (info == null)
                        {
                            status = false;
                            this.SetErrors(510, SR.NotLegalParameter, sectionInfo[index].ToString());
                            break;
                        }

                        // FullName is tested here, whereas the per-parameter mnemonic check tests
                        // Name.
                        if (!IsLegalMnemonic(info.FullName, version))
                        {
                            status = false;
                            this.SetErrors(501, string.Format(CultureInfo.InvariantCulture, SR.NotLegalMnemonic, info.FullName), sectionInfo[index].ToString());
                            this.SetErrors(510, string.Format(CultureInfo.InvariantCulture, SR.NotLegalMnemonic, info.FullName), sectionInfo[index].ToString());
                            break;
                        }

                        if (!IsLegalUnit(info.Unit, version))
                        {
                            status = false;
                            this.SetErrors(502, string.Format(CultureInfo.InvariantCulture, SR.NotLegalUnit, info.Unit), sectionInfo[index].ToString());
                            this.SetErrors(510, string.Format(CultureInfo.InvariantCulture, SR.NotLegalUnit, info.Unit), sectionInfo[index].ToString());
                            break;
                        }

                        // Channel lines are not skipped here, unlike in IsLegalValue(ref
                        // parameters).
                        if (!IsLegalValue(info.Value))
                        {
                            status = false;
                            this.SetErrors(503, string.Format(CultureInfo.InvariantCulture, SR.NotLegalValue, info.Value), sectionInfo[index].ToString());
                            this.SetErrors(510, string.Format(CultureInfo.InvariantCulture, SR.NotLegalValue, info.Value), sectionInfo[index].ToString());
                            break;
                        }

                        if (!IsLegalDescription(info.Description))
                        {
                            status = false;
                            this.SetErrors(504, string.Format(CultureInfo.InvariantCulture, SR.NotLegalDescription, info.Description), sectionInfo[index].ToString());
                            this.SetErrors(510, string.Format(CultureInfo.InvariantCulture, SR.NotLegalDescription, info.Description), sectionInfo[index].ToString());
                            break;
                        }
                    }
                }

                // Set once after the loop, so 510 passes when no line was rejected, including when
                // sectionInfo holds only blank and comment lines.
                this.SetStatusAndRaiseEvent(510, status);
            }
            return status;
        }

        /// <summary>
        /// The whole check is skipped when 506 already carries an error message, keeping that
        /// message and raising no event; otherwise the first line failing the static test sets the
        /// message, and 506 gets a status.
        /// </summary>
        private bool IsAssociationFormattingCorrect(IList sectionInfo)
        {
            bool status = true;
            if (this.ValidationActions.ContainsKey(506) && string.IsNullOrEmpty(this.ValidationActions[506].ErrorMessage))
            {
                for (int index = 0; index < sectionInfo.Count; index++)
                {
                    if (!IsAssociationFormattingCorrect(sectionInfo[index].ToString()))
                    {
                        status = false;
                        this.SetErrors(506, SR.NotLegalAssociationFormating, sectionInfo[index].ToString());
                        break;
                    }
                }

                this.SetStatusAndRaiseEvent(506, status);
            }

            return status;
        }

        /// <summary>
        /// Only lines containing SR.VerticalBar are tested: the first bar must lie after the last
        /// SR.Colon, and after the last SR.OpenBrace or the last SR.ClosedBrace. A bar at 12 with
        /// the last colon at 20 fails; a bar at 30 with the last colon at 20 and braces at 25 and
        /// 28 passes. A missing brace gives -1, so it cannot fail the brace half.
        /// </summary>
        private static bool IsAssociationFormattingCorrect(string line)
        {
            bool result = true;
            if (line.Contains(SR.VerticalBar))
            {
                int firstvertical = line.IndexOf(SR.VerticalBar);
                int lastIndexOfColon = line.LastIndexOf(SR.Colon);
                int lastOpenCurlyBrace = line.LastIndexOf(SR.OpenBrace);
                int lastClosedCurlyBrace = line.LastIndexOf(SR.ClosedBrace);

                if (firstvertical < lastIndexOfColon || (firstvertical < lastOpenCurlyBrace && firstvertical < lastClosedCurlyBrace))
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Every name listed in any association must equal, after trimming and case-sensitively,
        /// the FullName of some parsed parameter; the first missing name fails 508 and stops both
        /// loops. The missing name itself, not its line, is passed as the error line. A file
        /// without associations passes.
        /// </summary>
        private bool AreAssociatedMnemonicsPresent(ref IList<RawParameter> parameterMnemonics, IList sectionInfo, string delimiter)
        {
            bool status = true;

            if (this.ValidationActions.ContainsKey(508))
            {
                IList associatedMnemnonics = GetAllAssociatedMnemonics(sectionInfo, delimiter);
                if (associatedMnemnonics.Count > 0)
                {
                    for (int index = 0; index < associatedMnemnonics.Count; index++)
                    {
                        IList mnemonics = (IList)associatedMnemnonics[index];

                        for (int mnemonicIndex = 0; mnemonicIndex < mnemonics.Count; mnemonicIndex++)
                        {
                            bool isMnemonicExists = false;
                            // A linear search over all parameters for each associated name, so the
                            // cost grows with both counts.
                            foreach (RawParameter parameter in parameterMnemonics)
                            {
                                if (parameter.FullName.Equals(mnemonics[mnemonicIndex].ToString().Trim()))
                                {
                                    isMnemonicExists = true;
                                    break;
                                }
                            }

                            if (!isMnemonicExists)
                            {
                                status = false;
                                this.SetErrors(
                                    508,
                                    string.Format(CultureInfo.InvariantCulture, SR.NoAssociationMnemonic, mnemonics[mnemonicIndex].ToString().Trim()),
                                    mnemonics[mnemonicIndex].ToString().Trim());
                                break;
                            }
                        }

                        if (!status)
                        {
                            break;
                        }
                    }
                }

                this.SetStatusAndRaiseEvent(508, status);
            }
            
            return status;
        }

        /// <summary>
        /// Fails 507 at the first line whose associated names break the mnemonic rules for the
        /// version; from EvaluateActions this runs only for version "3".
        /// </summary>
        private bool AreAssociationsLegal(IList sectionInfo, string version, string delimiter)
        {
            bool status = true;

            if (this.ValidationActions.ContainsKey(507))
            {
                for (int index = 0; index < sectionInfo.Count; index++)
                {
                    if (!IsAssociatedMnemonicLegal(sectionInfo[index].ToString(), version, delimiter))
                    {
                        status = false;
                        this.SetErrors(
                            507,
                            SR.IllegalAssociations,
                            sectionInfo[index].ToString());
                        break;
                    }
                }

                this.SetStatusAndRaiseEvent(507, status);
            }

            return status;
        }

        /// <summary>
        /// Lines whose SR.VerticalBar is absent or at position 0 pass. Otherwise GetAssociation
        /// splits out the associated names using the delimiter, and any name failing
        /// IsLegalMnemonic for the version makes the line illegal; the loop continues after a
        /// failure, but the result cannot return to true.
        /// </summary>
        private static bool IsAssociatedMnemonicLegal(string line, string version, string delimiter)
        {
            bool status = true;
            string mnemonic = string.Empty;

            if (line.IndexOf(SR.VerticalBar) > 0)
            {
                string associes = line.Split(new char[] { SR.VerticalBar.ToCharArray()[0] })[1];
                if ((delimiter.Equals(" ") && associes.IndexOf(",") == 0 && associes.IndexOf("\t") == 0)
                    || (delimiter.Equals(",") && associes.IndexOf(" ") == 0 && associes.IndexOf("\t") == 0)
                    || (delimiter.Equals("\t") && associes.IndexOf(",") == 0 && associes.IndexOf(" ") == 0))
                {
                    return false;
                }

                IList arrayAssociation = ValidationHelper.GetAssociation(line, out mnemonic, delimiter, false);

                if (mnemonic.IndexOf(SR.Dot) > 0)
                {
                    mnemonic = mnemonic.Substring(0, mnemonic.IndexOf(SR.Dot)).Trim();
                }

                if (arrayAssociation != null && arrayAssociation.Count > 0)
                {
                    foreach (string mnmonic in arrayAssociation)
                    {
                        if (!IsLegalMnemonic(mnmonic, version))
                        {
                            status = false;
                        }
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// Builds a map from each parameter's FullName to its associated names, then asks
        /// IsCircular, for each associated name that is also a mnemonic in sectionInfo, whether
        /// following associations leads back; the first hit stops the search. Returns true on a
        /// cycle and stores the opposite as 509's status. errorMnemonic holds the key being tested
        /// when the loops stop.
        /// </summary>
        private bool AreAssociationsCircular(IList sectionInfo, string delimiter)
        {
            bool isCircular = false;
            if (this.ValidationActions.ContainsKey(509))
            {
                IList mnemonics = ValidationHelper.GetMnemonics(sectionInfo);

                //all associations are stored in all association dictionary for the search purpose
                Dictionary<string, IList> allAssociations = new Dictionary<string, IList>();
                allAssociations = GetAllMnemonicsAssociations(sectionInfo, delimiter);
                string errorMnemonic = string.Empty;

                foreach (KeyValuePair<string, IList> association in allAssociations)
                {
                    // Get the first one in the list and regard it as the base mnemonic
                    // to compare every time.
                    errorMnemonic = association.Key;
                    foreach (string mnemonic in association.Value)
                    {
                        string baseMnemonic = mnemonic;
                        // mnemonics.Contains uses IList equality, so the name must match a
                        // GetMnemonics entry exactly. Example: the map {A: [B], B: [A]} tests key
                        // A with name B; IsCircular(A, B, "") finds B's first association A equal
                        // to the base and reports a cycle.
                        if (mnemonics.Contains(mnemonic) && IsCircular(ref errorMnemonic, baseMnemonic, string.Empty, ref mnemonics, ref allAssociations))
                        {
                            isCircular = true;
                            break;
                        }
                    }

                    if (isCircular)
                    {
                        break;
                    }
                }

                this.SetErrors(509, String.Format(CultureInfo.InvariantCulture, SR.HasCircularAssociation, errorMnemonic), ValidationHelper.GetParameterLine(errorMnemonic, sectionInfo, true));
                this.SetStatusAndRaiseEvent(509, !isCircular);
            }
            return isCircular;
        }

        /// <summary>
        /// Follows association links from mnemonic, holding the base (the key whose list started
        /// the walk) and the parent (the mnemonic one step back). A link counts as a cycle when the
        /// associated name matches the base, the current mnemonic or the parent, ignoring case
        /// under the invariant culture. An unknown mnemonic, or one with no entry in
        /// allAssociations, ends the walk with false.
        /// </summary>
        private bool IsCircular(ref string baseMnemonic, string mnemonic, string parentMnemonic, ref IList mnemonics, ref Dictionary<string, IList> allAssociations)
        {
            if (mnemonics.Contains(mnemonic))
            {
                IList assocMnemonics = GetAssociations(mnemonic, ref allAssociations);
                if (assocMnemonics == null)
                {
                    return false;
                }

                // Each branch of the loop body returns, so only the first associated name of each
                // mnemonic is followed; later names in the same list are not visited.
                foreach (string assocMnemonic in assocMnemonics)
                {
                    if (String.Compare(baseMnemonic, assocMnemonic, true, CultureInfo.InvariantCulture).Equals(0) ||
                        String.Compare(mnemonic, assocMnemonic, true, CultureInfo.InvariantCulture).Equals(0) ||
                        String.Compare(parentMnemonic, assocMnemonic, true, CultureInfo.InvariantCulture).Equals(0))
                    {
                        return true;
                    }
                    // Recursing passes the current mnemonic as the parent, so a two-step loop such
                    // as B→C, C→B is caught by the parent test even when neither is the base.
                    if (!IsCircular(ref baseMnemonic, assocMnemonic, mnemonic, ref mnemonics, ref allAssociations))
                    {
                        // Reached only when the deeper walk found no cycle; assocMnemonic has
                        // already failed the case-insensitive match with baseMnemonic, so this
                        // returns false.
                        return assocMnemonic.Equals(baseMnemonic);
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the stored list for mnemonic, or null when it has no entry; the dictionary's
        /// default comparer makes the lookup case-sensitive.
        /// </summary>
        private static IList GetAssociations(string mnemonic, ref Dictionary<string, IList> allAssociations)
        {
            if (allAssociations.ContainsKey(mnemonic))
            {
                return allAssociations[mnemonic];
            }

            return null;
        }

        /// <summary>
        /// Maps each line's parameter FullName to the names GetAssociation finds after its
        /// SR.VerticalBar; only lines with a bar after position 0 and a non-empty association list
        /// are stored. A line that cannot be parsed is stored under the empty key.
        /// </summary>
        private static Dictionary<string, IList> GetAllMnemonicsAssociations(IList sectionInfo, string delimiter)
        {
            Dictionary<string, IList> associations = new Dictionary<string, IList>();
            for (int index = 0; index < sectionInfo.Count; index++)
            {
                string mnemonic = string.Empty;
                if (sectionInfo[index].ToString().IndexOf(SR.VerticalBar) > 0)
                {
                    string associes = sectionInfo[index].ToString().Split(new char[] { SR.VerticalBar.ToCharArray()[0] })[1];

                    string key = string.Empty;

                    RawParameter parameter = ValidationHelper.GetParameterInfo(sectionInfo[index].ToString());
                    if (parameter != null)
                    {
                        key = parameter.FullName;
                    }

                    if (delimiter.Equals(" ") && associes.IndexOf(",") == 0 && associes.IndexOf("\t") == 0)
                    {
                        continue;
                    }
                    if (delimiter.Equals(",") && associes.IndexOf(" ") == 0 && associes.IndexOf("\t") == 0)
                    {
                        continue;
                    }
                    if (delimiter.Equals("\t") && associes.IndexOf(",") == 0 && associes.IndexOf(" ") == 0)
                    {
                        continue;
                    }

                    IList arrayAssociation = ValidationHelper.GetAssociation(sectionInfo[index].ToString(), out mnemonic, delimiter, false);

                    if (mnemonic.IndexOf(SR.Dot) > 0)
                    {
                        mnemonic = mnemonic.Substring(0, mnemonic.IndexOf(SR.Dot)).Trim();
                    }

                    // ContainsKey keeps the first list for a repeated name instead of letting Add
                    // throw on the duplicate key.
                    if (arrayAssociation != null && arrayAssociation.Count > 0 && !associations.ContainsKey(key))
                    {
                        associations.Add(key, arrayAssociation);
                    }
                }
            }
            return associations;
        }

        /// <summary>
        /// Skipped when 512 already carries a message; otherwise the first failing line fails 512.
        /// Every line in sectionInfo is tested, and the static test fails any line without
        /// SR.Colon.
        /// </summary>
        private bool IsFormatAndDelimitersCorrect(IList sectionInfo, string delimiter)
        {
            bool status = true;
            if (this.ValidationActions.ContainsKey(512) && string.IsNullOrEmpty(this.ValidationActions[512].ErrorMessage))
            {
                for (int index = 0; index < sectionInfo.Count; index++)
                {
                    if (!IsFormatAndDelimitersCorrect(sectionInfo[index].ToString(),delimiter))
                    {
                        status = false;
                        this.SetErrors(512, String.Format(CultureInfo.InvariantCulture, SR.IncorrectDelimiter), sectionInfo[index].ToString());
                        break;
                    }
                }
                this.SetStatusAndRaiseEvent(512, status);
            }
            return status;
        }

        /// <summary>
        /// For a line that parses to a non-channel parameter with a data type, the value must match
        /// that type under the file delimiter via ValidationHelper.IsDataInCorrectFormat. Then
        /// braces are checked: none may appear before the last SR.Colon, and any after it must
        /// include both kinds, with the last SR.OpenBrace before the last SR.ClosedBrace.
        /// </summary>
        private static bool IsFormatAndDelimitersCorrect(string line, string delimiter)
        {
            bool result = true;
            if (line.Contains(SR.Colon))
            {
                string curveData = string.Empty;
                // check if any thing comes after delimiter in format and then 
                //get the data (for example in associations:
                //BH_INT_MTD_PROCESSING.3|MTD_ALGORITHM_README_INDEX:  {S 9}:1:acquisition algorithm:2:quality comment:3:filtering algorithm:0:data checking:4:horizontal positioning method:5:data treatment:6:geographic datum                            :-1:not calibrated:
                string dataType = ValidationHelper.GetParameterInfo(line) == null ? string.Empty : ValidationHelper.GetParameterInfo(line).DataType;
                // Each property read calls GetParameterInfo again, so the line is parsed several
                // times; a null result leaves dataType empty and skips the value checks.
                if (!string.IsNullOrEmpty(dataType))
                {
                    string value = ValidationHelper.GetParameterInfo(line).Value;

                    if (!ValidationHelper.GetParameterInfo(line).IsChannel)
                    {
                        // A data type starting with "A" is examined only when it contains ';'; one
                        // without ';' passes this part.
                        if (dataType.Substring(0, 1).Equals("A"))
                        {
                            if (dataType.Contains(";"))
                            {
                                //check delimiters between format specifications in a single standard line data

                                foreach (string sectionLength in dataType.Split(';'))
                                {
                                    // Every ';'-separated piece must be non-empty: "AF5;;I3" has
                                    // an empty middle piece and fails, as does a trailing ';'.
                                    if (sectionLength.Length <= 0)
                                    {
                                        result = false;
                                    }
                                }
                                
                                //check format of the data (for example in associations:
                                //BH_INT_MTD_PROCESSING.3|MTD_ALGORITHM_README_INDEX:  {S 9}:1:acquisition algorithm:2:quality comment:3:filtering algorithm:0:data checking:4:horizontal positioning method:5:data treatment:6:geographic datum                            :-1:not calibrated:)
                                string formatData = dataType.Split(';')[0];


                                // Only the first piece is matched against the value, and only when
                                // its second character is a known format letter: "AF10.2;I3" tests
                                // the value against "F10.2".
                                if (formatData.Length >= 2)
                                {
                                    if (formatData.Substring(1, 1).IndexOfAny(new char[] { 'F', 'I', 'S', 'E', 'D', 'M', 'Y', 'm', 'h', '°' }) == 0)
                                    {
                                        if (!ValidationHelper.IsDataInCorrectFormat(value, (formatData.Substring(1, formatData.Length - 1)), delimiter))
                                        {
                                            result = false;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Any other data type is matched against the whole value, and a
                            // mismatch ends the check at once with false.
                            if (!ValidationHelper.IsDataInCorrectFormat(value, dataType,delimiter))
                            {
                                return false;
                            }
                            // When the data type contains SR.Colon after its first character, the
                            // line is cut at its first SR.OpenBrace, so a colon inside the braced
                            // format is not taken as the last colon below.
                            if (dataType.IndexOf(SR.Colon) > 0)//if it is a datatype like (00:00:0000)
                            {
                                line = line.Split(new char[] { SR.OpenBrace.ToCharArray()[0] })[0];
                            }
                        }
                    }
                }

                // descStart is the last SR.Colon in the line, which may have been shortened above;
                // nothing before it may contain '{' or '}'.
                int descStart = line.LastIndexOf(SR.Colon);
                if (line.Substring(0, descStart).IndexOf("{") >= 0
                    || line.Substring(0, descStart).IndexOf("}") >= 0)
                {
                    return false;
                }

                int descEnd;
                // If a SR.VerticalBar follows the first colon, the text checked runs from after
                // the last colon to the last bar; otherwise it runs to the end of the line.
                if (line.Contains(SR.VerticalBar) && line.IndexOf(SR.VerticalBar) > line.IndexOf(SR.Colon))
                {
                    descEnd = line.LastIndexOf(SR.VerticalBar);
                    curveData = line.Substring(descStart + 1, descEnd - descStart - 1);
                }
                else
                {
                    curveData = line.Substring(descStart + 1, line.Length - descStart - 1);
                }

                if (curveData.Contains("{") || curveData.Contains("}"))
                {
                    // Example: a last SR.OpenBrace at 6 and last SR.ClosedBrace at 5 fails because
                    // 6 > 5; a lone brace of either kind fails on the -1 of the other.
                    int valueStart = curveData.LastIndexOf(SR.OpenBrace);
                    int valueEnd = curveData.LastIndexOf(SR.ClosedBrace);
                    if (valueStart < 0)
                    {
                        return false;
                    }
                    if (valueEnd < 0)
                    {
                        return false;
                    }
                    if (valueStart > valueEnd)
                    {
                        return false;
                    }
                }
            }
            else
            {
                // A line with no SR.Colon at all fails this check.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Applies the same skip-if-already-failed rule as 506 and 512 to action 511, using the
        /// static IsLegalFormat; the first failing line is recorded.
        /// </summary>
        private bool IsLegalFormat(IList sectionInfo)
        {
            bool status = true;
            if (this.ValidationActions.ContainsKey(511) && string.IsNullOrEmpty(this.ValidationActions[511].ErrorMessage))
            {
                for (int index = 0; index < sectionInfo.Count; index++)
                {
                    if (!IsLegalFormat(sectionInfo[index].ToString()))
                    {
                        status = false;
                        this.SetErrors(511, SR.IncorrectFormat, sectionInfo[index].ToString());
                        break;
                    }
                }
                this.SetStatusAndRaiseEvent(511, status);
            }
            return status;
        }

        /// <summary>
        /// Checks the format text ValidationHelper.GetFormat extracts from the line; a line with no
        /// format passes. A format with a space after its first character continues only when it
        /// starts with D, M, Y, m, h, s or H; any other first letter, such as "F 10", fails. "A"
        /// formats are then checked piece by piece, and others go to IsFormatLegal whole.
        /// </summary>
        private static bool IsLegalFormat(string line)
        {
            bool status = true;

            string fomat = ValidationHelper.GetFormat(line);
            if (string.IsNullOrEmpty(fomat))
            {
                return true;
            }

            if (fomat.IndexOf(" ") > 0)
            {
                switch (fomat.Substring(0, 1))
                {
                    case "D":
                        {
                            break;
                        }
                    case "M":
                        {
                            break;
                        }
                    case "Y":
                        {
                            break;
                        }
                    case "m":
                        {
                            break;
                        }
                    case "h":
                        {
                            break;
                        }
                    case "s":
                        {
                            break;
                        }
                    case "H":
                        {
                            break;
                        }
                    case "F":
                        {
                            return false;
                        }
                    case "E":
                        {
                            return false;
                        }
                    case "I":
                        {
                            return false;
                        }
                    case "S":
                        {
                            return false;
                        }
                    case "A":
                        {
                            return false;
                        }

                    default:
                        {
                            return false;
                        }
                }
            }

            // A bare "A" passes, and an "A" format without ';' is not checked further. With ';',
            // every piece must be non-empty and the first piece needs at least two characters;
            // after the "A", it goes to IsFormatLegal when its second character is a known format
            // letter, so "AI5;F10.2" checks "I5".
            if (fomat.Substring(0, 1).Equals("A"))
            {
                if (fomat.Length != 1)
                {
                    if (fomat.Contains(";"))
                    {
                        foreach (string sectionLength in fomat.Split(';'))
                        {
                            if (sectionLength.Length <= 0)
                            {
                               status = false;
                            }
                        }

                        string formatData = fomat.Split(';')[0];
                        if(formatData.Length >= 2)
                        {
                            if (formatData.Substring(1, 1).IndexOfAny(new char[] { 'F', 'I', 'S', 'E', 'D', 'M', 'Y', 'm', 'h', '°' }) == 0)
                            {

                                if (!IsFormatLegal(formatData.Substring(1, formatData.Length - 1)))
                                {
                                    status = false;
                                   
                                }
                            }
                        }
                        else
                        {
                            status = false;
                        }
                    }
                }
            }
            else if (fomat.Substring(0, 1).IndexOfAny(new char[] { 'F', 'I', 'S', 'E', 'D', 'M', 'Y', 'm', 'h', 'H', 'M', '°' }) == 0)
            {

                // A format starting with one of these letters is checked whole, for example
                // "F10.2". 's' passes the space test above but is not in this list, so a format
                // starting with 's' fails at the final else.
                if (!IsFormatLegal(fomat))
                {
                    status = false;
                 
                }
            }
            else
            {
                status = false;
                
            }
            return status;
        }

        /// <summary>
        /// Delegates to ValidationHelper.IdenticalIndexedNameChecks with check kind 1 on the
        /// name-only map; on failure the helper's errorMnemonic sets both the message and, through
        /// GetParameterLine, the offending line. With no array channels 513 passes.
        /// </summary>
        private bool IsArrayChannelsIndexPresent(Dictionary<string, string> arrayChannels, IList sectionInfo)
        {
            bool status = true;

            if (this.ValidationActions.ContainsKey(513))
            {
                if (arrayChannels.Count > 0)
                {
                    string errorMnemonic = string.Empty;
                    if (!ValidationHelper.IdenticalIndexedNameChecks(arrayChannels, 1, false, false, false, out errorMnemonic))
                    {
                        status = false;
                        string errorDataLine
                            = ValidationHelper.GetParameterLine(errorMnemonic, sectionInfo, true);

                        this.SetErrors(
                            513,
                            string.Format(CultureInfo.InvariantCulture, SR.ArrayChannelsIndexNotPresent, errorMnemonic),
                            errorDataLine);
                    }
                }

                this.SetStatusAndRaiseEvent(513, status);
            }

            return status;
        }

        /// <summary>
        /// Runs the same helper with kind 3 and the second flag set, recording the result under
        /// 515; with no array channels the helper is not called and 515 passes.
        /// </summary>
        private bool AreArrayChannelsGrouped(Dictionary<string, string> arrayChannels, IList sectionInfo)
        {
            bool status = true;
            string errorMnemonic = string.Empty;

            // Check array channels are grouped together.
            if (this.ValidationActions.ContainsKey(515))
            {
                if (status)
                {
                    if (arrayChannels.Count > 0)
                    {
                        status = ValidationHelper.IdenticalIndexedNameChecks(
                            arrayChannels,
                            3,
                            true,
                            false,
                            false,
                            out errorMnemonic);
                    }

                    if (!status)
                    {
                        string errorDataLine
                            = ValidationHelper.GetParameterLine(errorMnemonic, sectionInfo, true);

                        this.SetErrors(
                            515,
                            string.Format(CultureInfo.InvariantCulture, SR.ArrayChannelsNotGrouped, errorMnemonic),
                            errorDataLine);
                    }

                    this.SetStatusAndRaiseEvent(515, status);
                }
            }

            return status;
        }

        /// <summary>
        /// Runs kind 2 of the same helper on the name-only map and records the result under 514;
        /// the error line is the section line found for the mnemonic the helper reports.
        /// </summary>
        private bool AreChannelsIndexedSequentially(Dictionary<string, string> arrayChannels, IList sectionInfo)
        {
            bool status = true;

            // Check array channels having sequential index that are 1 to N.
            if (this.ValidationActions.ContainsKey(514))
            {
                if (arrayChannels.Count > 0)
                {
                    string errorMnemonic = string.Empty;
                    if (!ValidationHelper.IdenticalIndexedNameChecks(arrayChannels, 2, false, false, false, out errorMnemonic))
                    {
                        status = false;
                        string errorDataLine
                            = ValidationHelper.GetParameterLine(errorMnemonic, sectionInfo, true);

                        this.SetErrors(
                            514,
                            string.Format(CultureInfo.InvariantCulture, SR.ChannelsNotIndexedSequentially, errorMnemonic),
                            errorDataLine);
                    }
                }

                this.SetStatusAndRaiseEvent(514, status);
            }

            return status;
        }

        /// <summary>
        /// Builds a map whose values are mnemonic + SR.Colon + unit and runs helper kind 4 with the
        /// second and fifth flags set, recording under 517. Array lines that cannot be parsed are
        /// left out of this map.
        /// </summary>
        private bool AreArrayChannelsUnitsSame(string[] parameterSections, IList sectionInfo)
        {
            bool status = true;

            // Check array channels of a group have the same units.
            if (this.ValidationActions.ContainsKey(517))
            {
                string errorMnemonic = string.Empty;
                Dictionary<string, string> arrayChannels = GetArrayChannels(
                    parameterSections, false, true, false);

                if (arrayChannels.Count > 0)
                {
                    status = ValidationHelper.IdenticalIndexedNameChecks(
                        arrayChannels,
                        4,
                        true,
                        false,
                        true,
                        out errorMnemonic);
                }

                if (!status)
                {
                    string errorDataLine
                        = ValidationHelper.GetParameterLine(errorMnemonic, sectionInfo, true);

                    this.SetErrors(
                        517,
                        string.Format(CultureInfo.InvariantCulture, SR.ArrayChannelUnitsNotSame, errorMnemonic),
                        errorDataLine);
                }

                this.SetStatusAndRaiseEvent(517, status);
            }

            return status;
        }

        /// <summary>
        /// Same as the unit check, but the values are mnemonic + SR.Colon + data type with '}'
        /// removed, and helper kind 5 records under 516.
        /// </summary>
        private bool AreArrayChannelsFormatConsistent(string[] parameterSections, IList sectionInfo)
        {
            bool status = true;

            if (this.ValidationActions.ContainsKey(516))
            {
                Dictionary<string, string> arrayChannels = GetArrayChannels(
                    parameterSections, false, false, true);

                string errorMnemonic = string.Empty;
                if (arrayChannels.Count > 0)
                {
                    status = ValidationHelper.IdenticalIndexedNameChecks(
                        arrayChannels,
                        5,
                        true,
                        false,
                        true,
                        out errorMnemonic);
                }

                if (!status)
                {
                    string errorDataLine = ValidationHelper.GetParameterLine(errorMnemonic, sectionInfo, true);

                    this.SetErrors(
                        516,
                        string.Format(CultureInfo.InvariantCulture, SR.ArrayChannelFormatsInconsistent, errorMnemonic),
                        errorDataLine);
                }

                this.SetStatusAndRaiseEvent(516, status);
            }

            return status;
        }

        #region Private Static functions

        /// <summary>
        /// Parses every line that is non-empty and does not start, after trimming, with SR.Tilde or
        /// SR.HASH. The four flags go to GetParameterInfo by ref and are read after each call; a
        /// false flag for a category not yet recorded stores the line under that action's
        /// description and resets the flag. Null results are dropped.
        /// </summary>
        private static IList<RawParameter> GetRawParameters(
            ref IList sectionInfo,
            out string errorDataLine,
            out Dictionary<string, string> mnemonicUnitValueDescStatus)
        {
            errorDataLine = string.Empty;
            bool mStatus, uStatus, vStatus, dStatus;
            Dictionary<string, string>
                status = new Dictionary<string, string>();

            // All flags start true, so a category counts as failed only after the parser clears
            // it.
            mStatus = uStatus = vStatus = dStatus = true;

            IList<RawParameter> parameters = new List<RawParameter>();
            for (int index = 0; index < sectionInfo.Count; index++)
            {
                if (!string.IsNullOrEmpty(sectionInfo[index].ToString()) &&
                    !sectionInfo[index].ToString().Trim().StartsWith(SR.Tilde) &&
                    !sectionInfo[index].ToString().Trim().StartsWith(SR.HASH))
                {
                    RawParameter info = ValidationHelper.GetParameterInfo(sectionInfo[index].ToString(), 
                        ref mStatus, ref uStatus, ref vStatus, ref dStatus);

                    // Once a category has a stored line, later failures in it are not stored, so
                    // the dictionary holds at most four entries, each holding the first failing
                    // line of its category.
                    if (!mStatus && !status.ContainsKey(ActionDescriptions.LegalMnemonic))
                    {
                        status.Add(ActionDescriptions.LegalMnemonic, sectionInfo[index].ToString());
                        mStatus = true;
                    }

                    if (!uStatus && !status.ContainsKey(ActionDescriptions.LegalUnit))
                    {
                        status.Add(ActionDescriptions.LegalUnit, sectionInfo[index].ToString());
                        uStatus = true;
                    }

                    if (!vStatus && !status.ContainsKey(ActionDescriptions.LegalValue))
                    {
                        status.Add(ActionDescriptions.LegalValue, sectionInfo[index].ToString());
                        vStatus = true;
                    }

                    if (!dStatus && !status.ContainsKey(ActionDescriptions.LegalDescription))
                    {
                        status.Add(ActionDescriptions.LegalDescription, sectionInfo[index].ToString());
                        dStatus = true;
                    }

                    if (info != null)
                    {
                        parameters.Add(info);
                    }
                    else
                    {
                        // Only the first unparseable line is kept; later ones are dropped
                        // silently.
                        if (string.IsNullOrEmpty(errorDataLine))
                        {
                            errorDataLine = sectionInfo[index].ToString();
                        }
                    }
                }
            }

            mnemonicUnitValueDescStatus = status;
            return parameters;
        }

        /// <summary>
        /// Turns each section header into a name, the text before the first SR.SPACE or the whole
        /// header, with '~' removed and upper-cased. Names containing SR._DATA, or equal to SR.A or
        /// SR.ASCII, are left out. Joining with SR.Comma and splitting with RemoveEmptyEntries
        /// drops empty names. channelSections gains each new text found after a header's
        /// SR.VerticalBar.
        /// </summary>
        private static string[] GetParameterSections(string metaData, string token, out List<string> channelSections)
        {
            IList sectionInfo = ValidationHelper.GetSectionHeaderLines(metaData, token);

            channelSections = new List<string>();
            StringBuilder sectionNames = new StringBuilder();

            channelSections.Add("Curve");
            channelSections.Add("C");

            for (int index = 0; index < sectionInfo.Count; index++)
            {
                int startIndex = sectionInfo[index].ToString().IndexOf(SR.VerticalBar);
                if (startIndex > 0)
                {
                    // The text after the bar is trimmed; if it has SR.SPACE after its first
                    // character, only the part from that SR.SPACE onward, untrimmed, is kept.
                    string channelLine = sectionInfo[index].ToString().Substring(startIndex + 1).Trim();
                    int endIndex = channelLine.IndexOf(SR.SPACE);
                    if(endIndex > 0)
                    {
                        channelLine = channelLine.Substring(endIndex);
                    }

                    if (!channelSections.Contains(channelLine))
                    {
                        channelSections.Add(channelLine);
                    }
                }

                int i = sectionInfo[index].ToString().IndexOf(SR.SPACE);
                if (i >= 0)
                {
                    // Entries of the list returned by GetSectionHeaderLines are overwritten in
                    // place with the cleaned name.
                    sectionInfo[index]
                        = sectionInfo[index].ToString().Substring(0, i).Trim().Replace("~", string.Empty).ToUpper(CultureInfo.InvariantCulture);
                }
                else
                {
                    sectionInfo[index] = sectionInfo[index].ToString().ToUpper(CultureInfo.InvariantCulture).Replace("~", string.Empty);
                }
                                
                // The filters test the already upper-cased name, so they ignore the header's
                // original case.
                if (!sectionInfo[index].ToString().ToUpper(CultureInfo.InvariantCulture).Contains(SR._DATA)
                    && !sectionInfo[index].ToString().ToUpper(CultureInfo.InvariantCulture).Equals(SR.A)
                    && !sectionInfo[index].ToString().ToUpper(CultureInfo.InvariantCulture).Equals(SR.ASCII))
                {
                    sectionNames.Append(sectionInfo[index] + SR.Comma);
                }
            }

            return sectionNames.ToString().Split(
                (new string[] { SR.Comma }), StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Scans the lines of each section whose upper-cased name equals SR.CURVE or SR.C, or
        /// contains SR._DEFINITION, collecting array-channel entries keyed by the running count as
        /// text ("0", "1", ...), which keeps keys unique and in order. The first true flag chooses
        /// the value: whole line, mnemonic + SR.Colon + unit, or mnemonic + SR.Colon + data type
        /// without '}'. With no flag set, the bare mnemonic is stored.
        /// </summary>
        private Dictionary<string, string> GetArrayChannels(string[] channels, bool isReadFullLine, bool readUnits, bool readFormat)
        {
            Dictionary<string, string> unitArrayChannels = new Dictionary<string, string>();
            IList mnemonicLines = new ArrayList();
            for (int index = 0; index < channels.Length; index++)
            {
                if (channels[index].ToUpper(CultureInfo.InvariantCulture).Equals(SR.CURVE)
                    || channels[index].ToUpper(CultureInfo.InvariantCulture).Equals(SR.C)
                    || channels[index].ToUpper(CultureInfo.InvariantCulture).Contains(SR._DEFINITION))
                {
                    mnemonicLines.Clear();
                    bool isArrayChannelExist = false;
                    mnemonicLines = ValidationHelper.GetParameterLines(this.Parent.MetaData, new string[] { channels[index] }, SR.Tilde, false);
                    // A matching section with no lines stops the whole scan, so later sections in
                    // channels are not read.
                    if (mnemonicLines.Count <= 0)
                    {
                        break;
                    }

                    for (int mnemonicIndex = 0; mnemonicIndex < mnemonicLines.Count; mnemonicIndex++)
                    {
                        int indexOpen = mnemonicLines[mnemonicIndex].ToString().IndexOf(SR.OpenBracket);
                        int indexClose = mnemonicLines[mnemonicIndex].ToString().IndexOf(SR.ClosedBracket);

                        // A line is an array channel when both SR.OpenBracket and SR.ClosedBracket
                        // come before its first SR.Dot, or it contains "{A" after position 0.
                        // isArrayChannelExist is not reset within a section, so after one array
                        // line every later line there is collected. A line without SR.Dot cannot
                        // pass the bracket test.
                        if (isArrayChannelExist || (indexOpen != -1 && indexOpen < mnemonicLines[mnemonicIndex].ToString().IndexOf(SR.Dot) 
                            && indexClose != -1 && indexClose < mnemonicLines[mnemonicIndex].ToString().IndexOf(SR.Dot))
                            || mnemonicLines[mnemonicIndex].ToString().IndexOf("{A") > 0)
                        {
                            isArrayChannelExist = true;
                            string mner = string.Empty;
                            int indexOfDot = mnemonicLines[mnemonicIndex].ToString().IndexOf(SR.Dot);

                            // Without SR.Dot the mnemonic stays empty.
                            if (indexOfDot >= 0)
                            {
                                mner = mnemonicLines[mnemonicIndex].ToString().Substring(0, indexOfDot).Trim();
                            }

                            RawParameter parameter = ValidationHelper.GetParameterInfo(mnemonicLines[mnemonicIndex].ToString());
                            if (isReadFullLine)
                            {
                                unitArrayChannels.Add(
                                    unitArrayChannels.Count.ToString(CultureInfo.InvariantCulture),
                                    mnemonicLines[mnemonicIndex].ToString());
                            }
                            else if (readUnits)
                            {
                                // Lines that cannot be parsed are skipped in unit and format modes
                                // but kept in the other two.
                                if (parameter != null)
                                {
                                    unitArrayChannels.Add(
                                        unitArrayChannels.Count.ToString(CultureInfo.InvariantCulture),
                                        mner + SR.Colon + parameter.Unit);
                                }
                            }
                            else if (readFormat)
                            {
                                if (parameter != null)
                                {
                                    unitArrayChannels.Add(
                                        unitArrayChannels.Count.ToString(CultureInfo.InvariantCulture),
                                        mner + SR.Colon + parameter.DataType.Replace("}", string.Empty));
                                }
                            }
                            else
                            {
                                unitArrayChannels.Add(unitArrayChannels.Count.ToString(CultureInfo.InvariantCulture), mner);
                            }
                        }
                    }
                }
            }

            return unitArrayChannels;
        }

        /// <summary>
        /// Versions "1.2" and "2" forbid only '.', space and ':' in the trimmed name, so outer
        /// white space is allowed but an inner space fails. Every other version string, including
        /// "3" and the empty string left by an unreadable version, also forbids ',', ';', tab, '|',
        /// '{' and '}', and sends names holding '[' or ']' through the bracket rules.
        /// </summary>
        public static bool IsLegalMnemonic(string mnemonic, string version)
        {
            bool result = true;

            if (version.Equals("1.2") || version.Equals("2"))
            {
                if (mnemonic.Trim().IndexOfAny(new char[] { '.', ' ', ':' }) >= 0)
                {
                    result = false;
                }
            }
            else
            {
                if (mnemonic.Trim().IndexOfAny(new char[] { '.', ' ', ',', ':' , ';', '\t', '|', '{', '}' }) >= 0)
                {
                    result = false;
                }
                else if (mnemonic.Trim().IndexOfAny(new char[] { '[', ']' }) >= 0)
                {
                    int start = mnemonic.IndexOf(SR.OpenBracket, 0);
                    int end = mnemonic.IndexOf(SR.ClosedBracket, start + 1);
                    // Fails when either bracket is missing or sits at position 0; end is searched
                    // from start + 1, so the closing bracket must follow the opening one.
                    if (start == 0 || end == 0 || start == -1 || end == -1)
                    {
                        result = false;
                    }
                    else if (start == 1 && end != mnemonic.Length)
                    {
                        // end is an index and so is always below Length; a name whose opening
                        // bracket is at position 1 therefore always fails here.
                        result = false;
                    }
                    else
                    {
                        // The bracket text must be an integer, and the name must end right after
                        // ']'. "AMP[3]" gives tailLength = 6 − 5 = 1 and passes; "AMP[3]X" gives 2 and
                        // fails.
                        string number = mnemonic.Substring(start + 1, end - start - 1);
                        Int32 tailLength = mnemonic.Length - end;

                        // The bracket text goes to ValidationHelper.IsInteger; the name passes
                        // only if that succeeds and tailLength is at most 1.
                        if (ValidationHelper.IsInteger(number, string.Empty))
                        {
                            if (tailLength > 1)
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The unit is not trimmed, so a leading or trailing space fails in every version. Versions
        /// "1.2" and "2" forbid space and ':', and all others also forbid tab, ';', '|', '{' and
        /// '}'. An empty unit passes.
        /// </summary>
        public static bool IsLegalUnit(string unit, string version)
        {
            bool result = true;

            if (version.Equals("1.2") || version.Equals("2"))
            {
                if (unit.IndexOfAny(new char[] { ' ', ':' }) >= 0)
                {
                    result = false;
                }
            }
            else
            {
                if (unit.IndexOfAny(new char[] { ' ', ':', '\t', ';', '|', '{', '}' }) >= 0)
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// The same rule holds for every version: a value containing ';', '|', '{' or '}' is
        /// illegal, while ':' and spaces are allowed.
        /// </summary>
        public static bool IsLegalValue(string value)
        {
            if (value.IndexOfAny(new char[] { ';', '|', '{', '}' }) >= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Whatever the version, a description may not contain ':', tab, ';', '|', '{' or '}';
        /// spaces are allowed.
        /// </summary>
        public static bool IsLegalDescription(string description)
        {
            if (description.IndexOfAny(new char[] { ':', '\t', ';', '|', '{', '}' }) >= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates one format code by its first letter: F, S and I, and E have numeric rules, and
        /// anything else is treated as a degree format or a date/time pattern. Only FormatException
        /// is caught and turned into false.
        /// </summary>
        private static bool IsFormatLegal(string format)
        {
            try
            {
                switch (format.Substring(0, 1))
                {
                    case "F":
                        {
                            //29.2 
                            if (format.IndexOf(".") >= 0 && format.IndexOf(".") != 1 && format.IndexOf(".") != format.Length && format.Length > 0)
                            {
                                // Width is the text between 'F' and '.', precision the text after
                                // it; both must be integers and width must exceed precision.
                                // "F10.2" gives 10 − 2 = 8 and passes, "F2.2" gives 0 and fails,
                                // "F10." fails on the empty precision. With '.' right after 'F',
                                // ".2" is parsed below as a width and fails.
                                string total = format.Substring(1, format.IndexOf('.') - 1);
                                string precision = format.Substring(format.IndexOf('.') + 1, format.Length - format.IndexOf('.') - 1);
                                int totalValue = 0;
                                int precisionValue = 0;
                                if (!int.TryParse(total, out totalValue) || !int.TryParse(precision, out precisionValue))
                                {
                                    return false;
                                }
                                else
                                {
                                    if ((totalValue - precisionValue) <= 0)
                                    {
                                        return false;
                                    }
                                }
                            }
                            else if (format.Length == 1)
                            {
                                  // A bare "F" carries no width and passes.
                                  return true;
                            }
                            else
                            {
                                //{F5}
                                int total = 0;
                                // Without '.', everything after 'F' must parse as an int, so "F5"
                                // passes and "Fx" fails.
                                string data = format.Substring(1, format.Length - 1);

                                if (!int.TryParse(data, out total))
                                {
                                    return false;
                                }
                            }
                            break;
                        }
                    case "S":
                    case "I":
                        {
                            if (format.IndexOf(".") >= 0 || format.Length <= 0)
                            {
                                return false;
                            }
                            //{I5}
                            string totalRaw = string.Empty;
                            if (format.Trim().Length <= 1)
                            {
                                return true;

                            }
                            totalRaw = format.Substring(1, format.Length - 1);

                            int total = 0;
                            if (!int.TryParse(totalRaw, out total))
                            {
                                return false;
                            }
                            else
                            {
                                if (total <= 0)
                                {
                                    return false;
                                }
                            }
                            break;
                        }

                    case "E":
                        {
                            //{E10.4+3}
                            if (format.Length < 2)
                            {
                                // E formats need a second 'E' after the first character to split
                                // width from exponent; '+' signs are removed, and each non-empty
                                // side must parse as a decimal under the current culture. "E10E+3"
                                // gives width "10" and exponent "3" and passes; "E10" has no
                                // second 'E' and fails.
                                return false;
                            }

                            if (format.IndexOf("E") >= 0)
                            {
                                if (format.IndexOf("E") != 0)
                                {
                                    return false;
                                }
                                string total = format.Substring(1, format.Length - 1);
                                if (total.IndexOf('E') < 0)
                                {
                                    return false;
                                }

                                string width = total.Split('E')[0].Replace("+", string.Empty);
                                string precision = total.Split('E')[1].Replace("+", string.Empty);

                                if (!string.IsNullOrEmpty(width))
                                {
                                    decimal i = 0;
                                    if (!decimal.TryParse(width, out i))
                                    {
                                        return false;
                                    }
                                }
                                if (!string.IsNullOrEmpty(precision))
                                {
                                    decimal i = 0;
                                    if (!decimal.TryParse(precision, out i))
                                    {
                                        return false;
                                    }
                                }

                                return true;
                            }

                            return false;
                        }
                    default:
                        {
                            //{DD:MM:YYYY hh:mm:ss} or {MM/DD/YYYY}
                            if (format.IndexOf('°') == 1)
                            {
                                // A '°' as the second character marks a degree format, which must
                                // equal SR.DEGREE + SR.CMIN + SR.CAMBLE exactly.
                                if (!format.Equals(SR.DEGREE  + SR.CMIN + SR.CAMBLE))
                                {
                                    return false;
                                }

                                break;
                            }
                            // Other first letters pass unless the format contains D, M, Y, m or h,
                            // in which case the date/time rules decide; "H" alone, for example,
                            // passes.
                            if (format.IndexOfAny(new char[] { 'D', 'M', 'Y', 'm', 'h' }) >= 0)
                            {
                                if (!IsDateTimeFormatLegal(format))
                                {
                                    return false;
                                }
                            }
                            break;
                        }
                }
            }
            catch (FormatException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies shape rules chosen by which date letters (D, M, Y) and time letters (h, m, s)
        /// appear, then formats the current time with the pattern and parses the text back. M
        /// counts months and m minutes, so case matters throughout.
        /// </summary>
        private static bool IsDateTimeFormatLegal(string format)
        {
            char[] formatArray = format.ToCharArray();
            int daysCount = 0, monthsCount = 0, yearsCount = 0, secCount = 0, MinCount = 0, HoursCount = 0;

            //to check DD:MM:YYYY T hh:mm:ss where T can be no space or any number of spaces.. T is usually a space
            if (format.Trim().IndexOf(' ') >= 0)
            {
                // At most one space is allowed inside the trimmed format: "DD/MM/YYYY hh:mm"
                // passes this test, while "DD MM YYYY hh" fails on its second space.
                if (format.Trim().Substring(format.Trim().IndexOf(' ') + 1, format.Trim().Length - format.Trim().IndexOf(' ') - 1).IndexOf(' ') >= 0)
                {
                    return false;
                }
            }

            //YYYY-MM-DD hh:mm:ss or MM/DD/YYYY hh:mm:ss
            if (format.IndexOfAny(new char[] { 'D', 'M', 'Y' }) >= 0 && format.IndexOfAny(new char[] { 'm', 'h', 's' }) >= 0)
            {
                // Date-and-time patterns need a space between the parts, none of H, S, d or y, at
                // least 8 characters, a '/' or the first character of SR.HYPHEN, and the run
                // "YYYY".
                if (format.IndexOf(' ') < 0)
                {
                    return false;
                }
                if (format.IndexOfAny(new char[] { 'H', 'S', 'd', 'y' }) >= 0)
                {
                    return false;
                }

                if (format.Length < 8)
                {
                    return false;
                }
                if (format.IndexOfAny(new char[] { '/', SR.HYPHEN.ToCharArray()[0] }) < 0)
                {
                    return false;
                }
                if (!format.Contains("YYYY"))
                {
                    return false;
                }

                for (int index = 0; index < formatArray.Length; index++)
                {
                    if (formatArray[index].Equals('D'))
                    {
                        daysCount = daysCount + 1;
                    }
                    if (formatArray[index].Equals('M'))
                    {
                        monthsCount = monthsCount + 1;
                    }
                    if (formatArray[index].Equals('Y'))
                    {
                        yearsCount = yearsCount + 1;
                    }
                    if (formatArray[index].Equals('h'))
                    {
                        HoursCount = HoursCount + 1;
                    }
                    if (formatArray[index].Equals('m'))
                    {
                        MinCount = MinCount + 1;
                    }
                    if (formatArray[index].Equals('s'))
                    {
                        secCount = secCount + 1;
                    }
                }
                // Limits: D 1–2, M 1–4, Y at most 4 (with "YYYY" required, exactly one run of
                // four), h exactly 2, m and s at most 2. "MM/DD/YYYY hh:mm:ss" counts 2, 2, 4, 2,
                // 2, 2 and passes; "MM/DD/YYYY h:mm" fails on its single h.
                if (daysCount > 2 || monthsCount > 4 || daysCount < 1 || monthsCount < 1 || yearsCount > 4 || MinCount > 2 || HoursCount > 2 || secCount > 2 || HoursCount < 2)
                {
                    return false;
                }
            }

            //hh:mm:ss
            else if (format.IndexOfAny(new char[] { 'D', 'M', 'Y' }) < 0 && format.IndexOfAny(new char[] { 'm', 'h', 's' }) >= 0)
            {
                // Time-only patterns forbid M, H and S, must be 3 to 8 characters long and need
                // exactly two h: "hh:mm:ss" passes, "mm:ss" fails for lack of h.
                if (format.IndexOfAny(new char[] { 'M', 'H', 'S' }) >= 0)
                {
                    return false;
                }

                if (format.Length < 3 || format.Length > 8)
                {
                    return false;
                }

                for (int index = 0; index < formatArray.Length; index++)
                {
                    if (formatArray[index].Equals('h'))
                    {
                        HoursCount = HoursCount + 1;
                    }
                    if (formatArray[index].Equals('m'))
                    {
                        MinCount = MinCount + 1;
                    }
                    if (formatArray[index].Equals('s'))
                    {
                        secCount = secCount + 1;
                    }
                }

                if (MinCount > 2 || HoursCount > 2 || secCount > 2 || HoursCount < 2)
                {
                    return false;
                }
            }

            //DD:MMMM:YYYY hh:mm:ss (OR) MM/DD/YYYY hh:mm:ss (OR) YYYY-MM-DD hh:mm:ss
            else if (format.IndexOfAny(new char[] { 'D', 'M', 'Y' }) >= 0 && format.IndexOfAny(new char[] { 'm', 'h', 's' }) < 0)
            {
                // Date-only patterns forbid spaces and every time letter, need '/' or SR.HYPHEN's
                // first character and "YYYY", and keep the same day, month and year limits, so
                // "MM/DD/YYYY" passes.
                if (format.IndexOf(' ') >= 0)
                {
                    return false;
                }
                if (format.IndexOfAny(new char[] { 'h', 'm', 's', 'H', 'S', 'd', 'y' }) >= 0)
                {
                    return false;
                }
                if (format.IndexOfAny(new char[] { '/', SR.HYPHEN.ToCharArray()[0] }) < 0)
                {
                    return false;
                }

                if (!format.Contains("YYYY"))
                {
                    return false;
                }

                for (int index = 0; index < formatArray.Length; index++)
                {
                    if (formatArray[index].Equals('D'))
                    {
                        daysCount = daysCount + 1;
                    }
                    if (formatArray[index].Equals('M'))
                    {
                        monthsCount = monthsCount + 1;
                    }
                    if (formatArray[index].Equals('Y'))
                    {
                        yearsCount = yearsCount + 1;
                    }
                }

                if (daysCount > 2 || monthsCount > 4|| daysCount < 1 || monthsCount < 1 || yearsCount > 4 )
                {
                    return false;
                }
            }

            try
            {
                // The SR replacements turn the pattern into the .NET custom date and time format
                // string used for the round trip.
                format = format.Replace(SR.CapsYYYY, SR.SmallYYYY).Replace(SR.CapsYY, SR.SmallYY).Replace(SR.CapsDD, SR.SmallDD).Replace(SR.CapsD, SR.SmallD).Replace(SR.ColonCapsMM, SR.ColonSmallMM).Replace(SR.CapsSS, SR.Smallss).Replace(SR.Smallhh, SR.CapsH);

                CultureInfo enUs = CultureInfo.InvariantCulture;
                // Formats DateTime.Now with the converted pattern and parses the text back with it
                // under the invariant culture; a FormatException from either call marks the
                // pattern illegal, and other exception types are not caught here.
                DateTime.ParseExact(DateTime.Now.ToString(format, CultureInfo.InvariantCulture), format, enUs);
            }
            catch (FormatException)
            {
                return false;
            }

            return true;
        }

        private static IList GetAllAssociatedMnemonics(IList sectionInfo, string delimiter)
        {
            // Collects one IList per line of sectionInfo for which GetAssociation returns a list;
            // lines for which it returns null add nothing.
            IList allAssociatedMnemonics = new ArrayList();
            for (int index = 0; index < sectionInfo.Count; index++)
            {
                string mnemonic = string.Empty;
                IList arrayAssociation = ValidationHelper.GetAssociation(sectionInfo[index].ToString(), out mnemonic, delimiter, false);
                if (arrayAssociation != null)
                {
                    allAssociatedMnemonics.Add(arrayAssociation);
                }
            }
            return allAssociatedMnemonics;
        }

        /// <summary>
        /// Stores the status on the child action, then notifies Parent; unregistered ids are
        /// ignored. Parent is non-null here because EvaluateActions returns before any check when
        /// it is null. The cast relies on the stored action being the GenericValidationAction that
        /// AddActionToGroup creates.
        /// </summary>
        private void SetStatusAndRaiseEvent(int actionId, bool status)
        {
            if (!this.ValidationActions.ContainsKey(actionId))
            {
                return;
            }
            ((GenericValidationAction)this.ValidationActions[actionId]).SetStatus(status);
            this.Parent.RaiseActionCompleteEvent(this.ValidationActions[actionId]);
        }

        /// <summary>
        /// Records a message and offending line for a child action without changing its status. An
        /// empty message keeps the existing one, and an empty result from GetActualDataLine keeps
        /// the existing error data, so a later call with text overwrites an earlier one. Because
        /// 506, 511 and 512 skip their checks once a message is set, what is written here also
        /// decides whether they run.
        /// </summary>
        private void SetErrors(int actionId, string errorMessage, string errorLine)
        {
            if (!this.ValidationActions.ContainsKey(actionId))
            {
                return;
            }

            if (!string.IsNullOrEmpty(errorMessage))
            {
                this.ValidationActions[actionId].ErrorMessage = errorMessage;
            }

            errorLine = ValidationHelper.GetActualDataLine(errorLine);

            if (!string.IsNullOrEmpty(errorLine))
            {
                this.ValidationActions[actionId].ErrorData = errorLine;
            }
        }

        #endregion
    }
}
