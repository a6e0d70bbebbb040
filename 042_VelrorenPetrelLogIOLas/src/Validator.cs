/*
 * Validates the version and well sections of log header metadata and gathers pass or fail
 * outcomes. ValidationResult holds a collection of validation actions and counts as successful
 * unless an action has an explicit false status. VersionValidationActions and
 * WellSectionValidationActions each register child actions keyed by numeric id when constructed.
 * On Evaluate, each reads its parent's MetaData, pulls the lines and mnemonics of its section,
 * parses the VERS value and runs a fixed sequence of checks. Each check writes error text onto its
 * child action, then sets that action's status and raises a completion event through the parent,
 * returning the combined pass flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// This class represents the result of validation
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        /// Defines the validationActions field
        /// </summary>
        private readonly ICollection<ValidationAction> m_ValidationActions;
        /// <summary>
        /// Initializes a new ValidationResult instance
        /// </summary>
        public ValidationResult()
        {
            // Starts empty, so a fresh result reports success until actions with a false status
            // are added.
            m_ValidationActions = new Collection<ValidationAction>();
        }
        /// <summary>
        /// Returns a collection of validationActions
        /// </summary>
        /// <value>
        /// Collection of validationActions.
        /// </value>
        public ICollection<ValidationAction> ValidationActions
        {
            // Hands out the same collection instance the result holds, so callers fill it by
            // adding to what this getter returns.
            get { return m_ValidationActions; }
        }
        /// <summary>
        /// Gets a value indicating whether validation was successfull.
        /// </summary>
        /// <value>
        /// <c>true</c> if validation was successfull <see langword="false"/> otherwise
        /// </value>
        public bool IsSuccessful
        {
            get
            {
                // Defaults to success, so an empty collection counts as a successful validation.
                bool result = true;
                if (ValidationActions != null)
                {
                    foreach (ValidationAction validationAction in ValidationActions)
                    {
                        // Status is a nullable bool; only an explicit false fails the result, and
                        // a null status (an action with no outcome set) is ignored. Example:
                        // statuses true, null, true give success, while true, false give failure
                        // and the loop stops at the false.
                        if (validationAction.Status != null && (bool)!validationAction.Status)
                        {
                            result = false;
                            break;
                        }
                    }
                }
                return result;
            }
        }
    }
    /// <summary>
    /// Runs the version-section checks as child actions 201 to 210, all in category 3, and reports
    /// each outcome through the parent validator.
    /// </summary>
    internal class VersionValidationActions : GroupValidationAction
    {
        /// <summary>
        /// Children must exist before Evaluate runs, because every check below first looks up its
        /// id and skips itself when the id is not registered.
        /// </summary>
        public VersionValidationActions(int actionId, int CategoryId, string description, LasValidator parent)
            : base(actionId, CategoryId, description, parent)
        {
            // Add child validationactions here.
            AddChildValidationActions();
        }
        protected internal override bool Evaluate()
        {
            return EvaluateActions();
        }
        /// <summary>
        /// Method to add child validation actions
        /// </summary>
        private void AddChildValidationActions()
        {
            // Add VERS validation action
            AddActionToGroup(201, 3, ActionDescriptions.VersPresent);
            // Add WRAP validation action
            AddActionToGroup(202, 3, ActionDescriptions.WrapPresent);
            // Add VERS and WRAP first parameters validation action
            AddActionToGroup(203, 3, ActionDescriptions.VersWrapFirstParams);
            // Add only one VERS and WRAP are there validation action
            AddActionToGroup(204, 3, ActionDescriptions.OneVersWrapPresent);
            // Add VERS value validation action
            AddActionToGroup(209, 3, ActionDescriptions.VersValue);
            // Add WRAP value validation action
            AddActionToGroup(210, 3, ActionDescriptions.WrapValue);
            // Add DLM present
            AddActionToGroup(205, 3, ActionDescriptions.DlmPresent);
            // Add DLM is space, comma or tab
            AddActionToGroup(206, 3, ActionDescriptions.DlmIsSpaceCommaOrTab);
            // Add DLM after VERS and WRAP validation action
            AddActionToGroup(207, 3, ActionDescriptions.DlmAfterVersWrap);
            // Add only one DLM is there validation action
            AddActionToGroup(208, 3, ActionDescriptions.OneDlmPresent);
        }
        /// <summary>
        /// Method to initialise and add validation action to group of validactions
        /// </summary>
        /// <param name="actionId">The id of validation action</param>
        /// <param name="categoryId">category Id</param>
        /// <param name="description">Description of validation action</param>
        private void AddActionToGroup(int actionId, int categoryId, string description)
        {
            // A repeated id is ignored, so the first registration for an id is kept.
            if (!ValidationActions.ContainsKey(actionId))
            {
                ValidationActions.Add(actionId, new GenericValidationAction(actionId, categoryId, description));
            }
        }
        /// <summary>
        /// Runs every check in turn without stopping at the first failure, so each registered
        /// action gets a status and a completion event; the return value is true only if all checks
        /// returned true. The order of calls here, not the order actions were registered, fixes the
        /// order in which events are raised.
        /// </summary>
        private bool EvaluateActions()
        {
            bool result = true;
            //Get Metadata info
            IList versionSectionInfo = new ArrayList();
            // Without a parent there is no metadata to read and no target for completion events,
            // so the group fails and no child gets a status.
            if (Parent == null)
            {
                return false;
            }
            string meta = Parent.MetaData;
            if (!String.IsNullOrEmpty(meta))
            {
                // Gathers the raw lines of the section headed by either SR.V or SR.VERSION, so
                // both spellings of the section name are accepted.
                versionSectionInfo = ValidationHelper.GetParameterLines(meta, new string[] { SR.V, SR.VERSION }, SR.Tilde, false);
            }
            // An empty or missing version section ends evaluation here as a failure, before any
            // child action receives a status or raises an event.
            if (versionSectionInfo.Count <= 0)
            {
                return false;
            }
            // The mnemonic list keeps the section's parameter order, which the position checks for
            // VERS, WRAP and DLM rely on.
            IList versMnemonics = ValidationHelper.GetMnemonics(versionSectionInfo);
            if (versMnemonics.Count <= 0)
            {
                return false;
            }

            // Check for Vers presence
            if (!IsVersPresent(versMnemonics))
            {
                result = false;
            }
            // Check for Wrap presence
            if (!IsWrapPresent(versMnemonics))
            {
                result = false;
            }
            // Check Vers and Wrap are first two parameters
            if (!IsVersWrapFirstParams(versMnemonics))
            {
                result = false;
            }
            // Check Vers and Wrap are parameters duplicated
            if (!VersWrapHasDuplicates(versMnemonics))
            {
                // Despite its name, this returns true when VERS and WRAP each appear once and
                // false when either is duplicated or missing.
                result = false;
            }

            // Get Version value

            string version = string.Empty;
            try
            {
                // Normalises the VERS value through a double so equivalent spellings compare as
                // one string: "2.0" becomes "2", "3.00" becomes "3" and "1.20" becomes "1.2". Text
                // that is not a number throws FormatException and leaves version empty, which
                // skips the DLM checks and makes the version value check report a missing value.
                version = Convert.ToDouble(ValidationHelper.GetParamValue(meta, SR.Tilde, new string[] { SR.V, SR.VERSION }, SR.VERS), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
            }

            // Check for Dlm presence
            if (!IsDlmPresent(versMnemonics, version))
            {
                result = false;
            }
            // Check for Dlm has duplicates
            if (!DlbHasDuplicates(versMnemonics, version))
            {
                result = false;
            }
            // Check for Dlm after Vers and Wrap
            if (!IsDlmAfterVersWrap(versMnemonics, version))
            {
                result = false;
            }
            // Check for valid version value
            if (!IsValidVersValue(version, versionSectionInfo))
            {
                result = false;
            }
            // Check for valid Dlm value
            if (!IsDlmValueValid(versMnemonics, version, versionSectionInfo))
            {
                result = false;
            }
            // Check for valid Wrap value
            if (!IsWrapValidValue(version, versMnemonics, versionSectionInfo))
            {
                result = false;
            }

            return result;
        }
        /// <summary>
        /// Method to check whether Vers is present
        /// </summary>
        private bool IsVersPresent(IList versMnemonics)
        {
            // Starts true, so when action 201 is not registered the check passes silently.
            bool result = true;
            if (ValidationActions.ContainsKey(201))
            {
                // IList.Contains on strings uses ordinary string equality, so the mnemonic must
                // match SR.VERS exactly, including case.
                if (!versMnemonics.Contains(SR.VERS))
                {
                    result = false;
                    SetErrors(201, string.Format(CultureInfo.InvariantCulture, SR.MissingMnemonic, SR.VERS, SR.VERSION), string.Empty);
                }
                // Error text is set before the status so that anything handling the completion
                // event already sees the message on the action.
                SetStatusAndRaiseEvent(201, result);
            }
            return result;
        }
        /// <summary>
        /// Method to check whether Wrap is present
        /// </summary>
        private bool IsWrapPresent(IList versMnemonics)
        {
            bool result = true;
            if (ValidationActions.ContainsKey(202))
            {
                if (!versMnemonics.Contains(SR.WRAP))
                {
                    result = false;
                    SetErrors(202, string.Format(CultureInfo.InvariantCulture, SR.MissingMnemonic, SR.WRAP, SR.VERSION), string.Empty);
                }
                SetStatusAndRaiseEvent(202, result);
            }
            return result;
        }
        /// <summary>
        /// Method to check whether Vers and Wrap are first two parameters
        /// </summary>
        private bool IsVersWrapFirstParams(IList versMnemonics)
        {
            bool result = true;
            if (ValidationActions.ContainsKey(203))
            {
                string missedMnemonic = string.Empty;
                // Fewer than two mnemonics cannot hold both VERS and WRAP in the leading slots, so
                // that case fails at once.
                if (versMnemonics.Count >= 2)
                {
                    // VERS and WRAP may be in either order within the first two slots, compared in
                    // upper case. Example: WRAP, VERS, DLM passes; VERS, DLM, WRAP passes the VERS
                    // test but fails the WRAP test below.
                    if (!versMnemonics[0].ToString().ToUpper(CultureInfo.InvariantCulture).Equals(SR.VERS) &&
                       !versMnemonics[1].ToString().ToUpper(CultureInfo.InvariantCulture).Equals(SR.VERS))
                    {
                        result = false;
                        // The message names both mnemonics whichever one is out of place.
                        missedMnemonic = SR.VERS + " " + SR.WRAP;
                        SetErrors(203, string.Format(CultureInfo.InvariantCulture, SR.MnemonicsNotFirst, missedMnemonic, SR.VERSION), string.Empty);
                    }
                    else if (!versMnemonics[1].ToString().ToUpper(CultureInfo.InvariantCulture).Equals(SR.WRAP) &&
                       !versMnemonics[0].ToString().ToUpper(CultureInfo.InvariantCulture).Equals(SR.WRAP))
                    {
                        result = false;
                        missedMnemonic = SR.VERS + " " + SR.WRAP;
                        SetErrors(203, string.Format(CultureInfo.InvariantCulture, SR.MnemonicsNotFirst, missedMnemonic, SR.VERSION), string.Empty);
                    }
                }
                else
                {
                    result = false;
                    missedMnemonic = SR.VERS + " " + SR.WRAP;
                    SetErrors(203, string.Format(CultureInfo.InvariantCulture, SR.MnemonicsNotFirst, missedMnemonic, SR.VERSION), string.Empty);
                }
                SetStatusAndRaiseEvent(203, result);
            }
            return result;
        }
        /// <summary>
        /// Method to check whether Vers and Wrap has duplicates
        /// </summary>
        private bool VersWrapHasDuplicates(IList versMnemonics)
        {
            bool result = true;
            if (ValidationActions.ContainsKey(204))
            {
                // Duplicate VERS is reported first; WRAP duplicates are only examined when VERS is
                // not duplicated, so one call records at most one message.
                if (HasDuplicates(versMnemonics, SR.VERS))
                {
                    result = false;
                    SetErrors(204, string.Format(CultureInfo.InvariantCulture, SR.DuplicateMnemonic, SR.VERS, SR.VERSION), string.Empty);
                }
                else if (HasDuplicates(versMnemonics, SR.WRAP))
                {
                    result = false;
                    SetErrors(204, string.Format(CultureInfo.InvariantCulture, SR.DuplicateMnemonic, SR.WRAP, SR.VERSION), string.Empty);
                }
                // Check just one Vers and Wrap are present
                else
                {
                    // With no duplicates, also fails when VERS or WRAP is absent. Example: VERS
                    // present and WRAP absent builds a space followed by SR.WRAP; both absent
                    // builds SR.VERS, a space, then SR.WRAP.
                    string missedMnemonics = string.Empty;
                    if (!versMnemonics.Contains(SR.VERS))
                    {
                        missedMnemonics = SR.VERS;
                    }
                    if (!versMnemonics.Contains(SR.WRAP))
                    {
                        missedMnemonics = missedMnemonics + " " + SR.WRAP;
                    }
                    if (!string.IsNullOrEmpty(missedMnemonics))
                    {
                        result = false;
                        SetErrors(204, string.Format(CultureInfo.InvariantCulture, SR.MissingMnemonic, missedMnemonics, SR.VERSION), string.Empty);
                    }
                }
                SetStatusAndRaiseEvent(204, result);
            }
            return result;
        }
        /// <summary>
        /// Method to check whether DLM is present
        /// </summary>
        private bool IsDlmPresent(IList versParameters, string version)
        {
            bool result = true;
            // Compares with the normalised version string, so a VERS value of "3.0" also reaches
            // this check.
            if (version.Equals("3"))
            {
                if (ValidationActions.ContainsKey(205))
                {
                    // An empty mnemonic list is not reported here; EvaluateActions already returns
                    // before this point when the list is empty.
                    if (versParameters.Count > 0 && !versParameters.Contains(SR.DLM))
                    {
                        result = false;
                        SetErrors(205, string.Format(CultureInfo.InvariantCulture, SR.MissingMnemonic, SR.DLM, SR.VERSION), string.Empty);
                    }
                    SetStatusAndRaiseEvent(205, result);
                }
            }
            return result;
        }
        /// <summary>
        /// Method to check whether DLM is after Vers and Wrap
        /// </summary>
        private bool IsDlmAfterVersWrap(IList versParameters, string version)
        {
            bool result = true;
            if (version.Equals("3"))
            {
                if (ValidationActions.ContainsKey(207))
                {
                    // A missing DLM fails this check as well as 205, 206 and 208, so one absent
                    // mnemonic marks all four DLM actions failed.
                    if (!versParameters.Contains(SR.DLM))
                    {
                        result = false;
                        SetErrors(207, string.Format(CultureInfo.InvariantCulture, SR.MissingMnemonic, SR.DLM, SR.VERSION), string.Empty);
                    }
                    else if (versParameters.Count > 2)
                    {
                        // With three or more entries, the first two must be VERS and WRAP in
                        // either order and the third must be DLM. Example: VERS, WRAP, DLM passes;
                        // VERS, DLM, WRAP fails the second branch because slot two is not DLM.
                        if (!versParameters[0].ToString().ToUpper(CultureInfo.InvariantCulture).Equals(SR.VERS) &&
                            !versParameters[1].ToString().ToUpper(CultureInfo.InvariantCulture).Equals(SR.VERS))
                        {
                            result = false;
                            SetErrors(207, string.Format(CultureInfo.InvariantCulture, SR.MnemonicsNotInOrder, SR.DLM, SR.VERSION), string.Empty);
                        }
                        else if (!versParameters[1].ToString().ToUpper(CultureInfo.InvariantCulture).Equals(SR.WRAP) &&
                                !versParameters[0].ToString().ToUpper(CultureInfo.InvariantCulture).Equals(SR.WRAP)
                                 || !versParameters[2].ToString().ToUpper(CultureInfo.InvariantCulture).Equals(SR.DLM))
                        {
                            result = false;
                            SetErrors(207, string.Format(CultureInfo.InvariantCulture, SR.MnemonicsNotInOrder, SR.DLM, SR.VERSION), string.Empty);
                        }
                    }
                    else if (versParameters.Count == 2)
                    {
                        result = false;
                        SetErrors(207, string.Format(CultureInfo.InvariantCulture, SR.MnemonicsNotInOrder, SR.DLM, SR.VERSION), string.Empty);
                    }
                    SetStatusAndRaiseEvent(207, result);
                }
            }
            return result;
        }
        /// <summary>
        /// Method to check whether DLM has duplicates
        /// </summary>
        private bool DlbHasDuplicates(IList versParameters, string version)
        {
            bool result = true;
            if (version.Equals("3"))
            {
                // The registration and non-empty tests guard only the error checks; the status
                // below is still set for version 3, as a pass, when the list is empty.
                if (ValidationActions.ContainsKey(208) && versParameters.Count > 0)
                {
                    if (!versParameters.Contains(SR.DLM))
                    {
                        result = false;
                        SetErrors(208, string.Format(CultureInfo.InvariantCulture, SR.MissingMnemonic, SR.DLM, SR.VERSION), string.Empty);
                    }
                    else if (HasDuplicates(versParameters, SR.DLM))
                    {
                        result = false;
                        SetErrors(208, string.Format(CultureInfo.InvariantCulture, SR.DuplicateMnemonic, SR.DLM, SR.VERSION), string.Empty);
                    }
                }
                // Returns without effect when 208 is not registered, because
                // SetStatusAndRaiseEvent checks the id itself.
                SetStatusAndRaiseEvent(208, result);
            }
            return result;
        }
        /// <summary>
        /// Method to check validity of Version
        /// </summary>
        private bool IsValidVersValue(string version, IList versionSectionInfo)
        {
            bool result = true;
            if (ValidationActions.ContainsKey(209))
            {
                // An empty version here means the VERS value was missing or not a number.
                if (!String.IsNullOrEmpty(version))
                {
                    // Only the normalised forms "1.2", "2" and "3" pass. Example: "2.0" normalised
                    // to "2" passes; "2.1" fails and the VERS line is attached as error data.
                    if (!version.Equals("1.2") && !version.Equals("2") && !version.Equals("3"))
                    {
                        result = false;
                        string errorLine = ValidationHelper.GetParameterLine(SR.VERS, versionSectionInfo, true);
                        SetErrors(209, string.Format(CultureInfo.InvariantCulture, SR.InvalidValue, SR.VERS, SR.VERSION), errorLine);
                    }
                }
                else
                {
                    result = false;
                    SetErrors(209, string.Format(CultureInfo.InvariantCulture, SR.ValueNotPresent, SR.VERS, SR.VERSION), string.Empty);
                }
                SetStatusAndRaiseEvent(209, result);
            }
            return result;
        }
        /// <summary>
        /// Method to check validity of Wrap
        /// </summary>
        private bool IsWrapValidValue(string version, IList versMnemonics, IList versionSectionInfo)
        {
            bool result = true;
            bool tempResult = true;
            string tempValue = string.Empty;
            if (ValidationActions.ContainsKey(210))
            {
                // With no parsed version or no mnemonics nothing is examined, and action 210 is
                // marked passed.
                if (!String.IsNullOrEmpty(version) && versMnemonics.Count > 0)
                {
                    if (versMnemonics.Contains(SR.WRAP))
                    {
                        // Reads the WRAP value straight from the metadata rather than from the
                        // collected section lines.
                        tempValue = ValidationHelper.GetParamValue(Parent.MetaData, SR.Tilde, new string[] { SR.V, SR.VERSION }, SR.WRAP);
                        if (!String.IsNullOrEmpty(tempValue))
                        {
                            // Version 3 accepts only SR.NO; this path sets the failure without
                            // recording an error message.
                            if (version.Equals("3"))
                            {
                                if (!tempValue.ToUpper(CultureInfo.InvariantCulture).Equals(SR.NO))
                                {
                                    result = false;
                                }
                            }
                            else if (!tempValue.ToUpper(CultureInfo.InvariantCulture).Equals(SR.NO) &&
                                !tempValue.ToUpper(CultureInfo.InvariantCulture).Equals(SR.YES))
                            {
                                tempResult = false;
                            }
                        }
                        else
                        {
                            result = false;
                            // The error data attached here is the VERS line from the section, not
                            // the WRAP line.
                            SetErrors(210, string.Format(CultureInfo.InvariantCulture, SR.ValueNotPresent, SR.WRAP, SR.VERSION), ValidationHelper.GetParameterLine(SR.VERS, versionSectionInfo, true));
                        }
                    }
                    else
                    {
                        result = false;
                        SetErrors(210, string.Format(CultureInfo.InvariantCulture, SR.MissingMnemonic, SR.WRAP, SR.VERSION), string.Empty);
                    }
                }
                // Kept apart from result so the invalid value error, with the WRAP line as data,
                // is recorded after all branches have run.
                if (!tempResult)
                {
                    result = false;
                    string errorLine = ValidationHelper.GetParameterLine(SR.WRAP, versionSectionInfo, true);
                    SetErrors(210, string.Format(CultureInfo.InvariantCulture, SR.InvalidValue, SR.WRAP, SR.VERSION), errorLine);
                }
                SetStatusAndRaiseEvent(210, result);
            }
            return result;
        }
        /// <summary>
        /// Method to check validity of DLM value
        /// </summary>
        private bool IsDlmValueValid(IList versMnemonics, string version, IList versionSectionInfo)
        {
            bool result = true;
            string tempValue = string.Empty;
            // Version 3 only; other versions leave action 206 untouched and pass.
            if (version.Equals("3"))
            {
                if (ValidationActions.ContainsKey(206))
                {
                    if (versMnemonics.Contains(SR.DLM))
                    {
                        tempValue = ValidationHelper.GetParamValue(Parent.MetaData, SR.Tilde, new string[] { SR.V, SR.VERSION }, SR.DLM);
                        // The value must be exactly a single space, a comma or a tab; upper-casing
                        // leaves these characters as they are. Example: ";" or an empty value
                        // fails and the DLM line is attached as error data.
                        if (string.IsNullOrEmpty(tempValue) || (!tempValue.ToUpper(CultureInfo.InvariantCulture).Equals(" ") &&
                            !tempValue.ToUpper(CultureInfo.InvariantCulture).Equals(",") && !tempValue.ToUpper(CultureInfo.InvariantCulture).Equals("\t")))
                        {
                            result = false;
                            SetErrors(206, string.Format(CultureInfo.InvariantCulture, SR.InvalidValue, SR.DLM, SR.VERSION), ValidationHelper.GetParameterLine(SR.DLM, versionSectionInfo, true));
                        }
                    }
                    else
                    {
                        result = false;
                        SetErrors(206, string.Format(CultureInfo.InvariantCulture, SR.MissingMnemonic, SR.DLM, SR.VERSION), string.Empty);
                    }
                    SetStatusAndRaiseEvent(206, result);
                }
            }
            return result;
        }
        /// <summary>
        /// Counts exact, case-sensitive matches of name and reports a duplicate when it occurs more
        /// than once. Each element is cast to string by the foreach, so the list must hold only
        /// strings. Example: VERS, WRAP, VERS with name VERS counts 2 and returns true.
        /// </summary>
        private static bool HasDuplicates(IList paramNames, string name)
        {
            int occurance = 0;
            foreach (string paramName in paramNames)
            {
                if (paramName.Equals(name))
                {
                    occurance++;
                }
            }
            if (occurance > 1)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only actions that are GenericValidationAction get a status and an event; the event is
        /// raised after the status is set, so handlers see the final outcome.
        /// </summary>
        private void SetStatusAndRaiseEvent(int actionId, bool status)
        {
            if (!ValidationActions.ContainsKey(actionId))
            {
                return;
            }
            var action = ValidationActions[actionId] as GenericValidationAction;
            if (action != null)
            {
                action.SetStatus(status);
                Parent.RaiseActionCompleteEvent(ValidationActions[actionId]);
            }
        }
        /// <summary>
        /// Empty arguments leave the existing values alone, so a later call with text replaces
        /// earlier text while an empty error line keeps any earlier data.
        /// </summary>
        private void SetErrors(int actionId, string errorMessage, string errorLine)
        {
            if (!ValidationActions.ContainsKey(actionId))
            {
                return;
            }
            if (!string.IsNullOrEmpty(errorMessage))
            {
                ValidationActions[actionId].ErrorMessage = errorMessage;
            }
            if (!string.IsNullOrEmpty(errorLine))
            {
                ValidationActions[actionId].ErrorData = errorLine;
            }
        }
    }
    /// <summary>
    /// Runs the well-section checks as child actions 301 to 307, all in category 4, choosing which
    /// checks apply from the VERS value in the version section.
    /// </summary>
    internal class WellSectionValidationActions : GroupValidationAction
    {
        #region Constructors
        public WellSectionValidationActions(int actionId, int CategoryId, string description, LasValidator parent)
            : base(actionId, CategoryId, description, parent)
        {
            // Add child validationactions here.
            AddChildValidationActions();
        }
        #endregion
        #region Protected And Internal Methods
        protected internal override bool Evaluate()
        {
            return EvaluateActions();
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Registration order does not decide evaluation order; EvaluateActions calls the checks in
        /// its own sequence and some only for certain versions.
        /// </summary>
        private void AddChildValidationActions()
        {
            AddActionToGroup(301, 4, ActionDescriptions.MnemonicsPresent);
            AddActionToGroup(302, 4, ActionDescriptions.CountryMnemonicsPresent);
            AddActionToGroup(303, 4, ActionDescriptions.CtryPresent);
            AddActionToGroup(304, 4, ActionDescriptions.Ctry2Length);
            AddActionToGroup(305, 4, ActionDescriptions.Ctry2Value);
            AddActionToGroup(306, 4, ActionDescriptions.CtryMnemonicsPresent);
            AddActionToGroup(307, 4, ActionDescriptions.XYGdatHzcsOrLatiLongGdatPresent);
        }
        /// <summary>
        /// Method to initialise and add validation action to group of validactions
        /// </summary>
        /// <param name="actionId">The id of validation action</param>
        /// <param name="categoryId">category Id</param>
        /// <param name="description">Description of validation action</param>
        private void AddActionToGroup(int actionId, int categoryId, string description)
        {
            if (!ValidationActions.ContainsKey(actionId))
            {
                ValidationActions.Add(actionId, new GenericValidationAction(actionId, categoryId, description));
            }
        }
        /// <summary>
        /// Same as the version group: unregistered ids or actions that are not
        /// GenericValidationAction are skipped, and the event follows the status.
        /// </summary>
        private void SetStatusAndRaiseEvent(int actionId, bool status)
        {
            if (!ValidationActions.ContainsKey(actionId)) return;
            var action = ValidationActions[actionId] as GenericValidationAction;
            if (action != null)
            {
                action.SetStatus(status);
                Parent.RaiseActionCompleteEvent(ValidationActions[actionId]);
            }
        }
        /// <summary>
        /// Checks run by version: 301 for "1.2", "2" and "3"; 302 for "1.2" and "2"; 303 to 307
        /// only for "3". Every applicable check runs even after a failure, and the result is true
        /// only if all of them return true.
        /// </summary>
        private bool EvaluateActions()
        {
            // Get Metadata info
            bool result = true;
            // If the VERS value is not a number, version stays empty, no check below applies, and
            // the method returns true without setting any status.
            string version = string.Empty;
            if (Parent == null) return false;
            string meta = Parent.MetaData;
            if (string.IsNullOrEmpty(meta)) return false;
            // Collects the lines of the section headed by SR.W or SR.WELL, the same way the
            // version group reads its own section.
            IList wellSectionInfo = ValidationHelper.GetParameterLines(meta, new string[] { SR.W, SR.WELL }, SR.Tilde, false);
            if (wellSectionInfo.Count <= 0) return false;
            IList wellMnemonics = ValidationHelper.GetMnemonics(wellSectionInfo);
            if (wellMnemonics.Count <= 0) return false;

            // Get Version
            try
            {
                // Parses VERS again here, with the same normalisation as the version group, so
                // "2.0" compares as "2".
                version = Convert.ToDouble(ValidationHelper.GetParamValue(meta, SR.Tilde, new string[] { SR.V, SR.VERSION }, SR.VERS), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
            }

            // Check for required mnemonics
            if (version.Equals("1.2") || version.Equals("2") || version.Equals("3"))
            {
                if (!IsRequiredMnemonicsPresent(wellMnemonics))
                {
                    result = false;
                }
            }

            // Check for country mnemonics
            if (version.Equals("1.2") || version.Equals("2"))
            {
                if (!IsCountryMnemonicsPresent(wellMnemonics))
                {
                    result = false;
                }
            }

            // Check for Ctry mnemonic
            if (version.Equals("3"))
            {
                if (!IsCtryParamtrPresent(wellMnemonics))
                {
                    result = false;
                }
                // Stays empty when CTRY is absent, so the length, letter and country mnemonic
                // checks all fail alongside the missing CTRY check.
                string ctryValue = string.Empty;
                if (wellMnemonics.Contains(SR.CTRY))
                {
                    // Reads the CTRY value from the well section of the raw metadata.
                    ctryValue = ValidationHelper.GetParamValue(meta, SR.Tilde, new string[] { SR.W, SR.WELL }, SR.CTRY);
                }
                // Check for Ctry value length
                if (!IsCtry2ValueLength2(ctryValue, wellSectionInfo))
                {
                    result = false;
                }
                // Check for Ctry value 2 letters
                if (!IsCtry2Value2Letters(ctryValue, wellSectionInfo))
                {
                    result = false;
                }
                // Check for country mnemonics
                if (!IsCtryMnemonicsPresent(ctryValue, wellMnemonics))
                {
                    result = false;
                }
                // Check X-Y-GDAT-Hzcs or Latitude-Longitude-Gdat present
                if (!IsLocationMnemonicsPresent(wellMnemonics))
                {
                    result = false;
                }
            }
            return result;
        }
        private bool IsLocationMnemonicsPresent(IList wellMnemonics)
        {
            // Unlike the version checks, the well checks start at false, so an unregistered action
            // id makes the check return false.
            bool result = false;
            if (ValidationActions.ContainsKey(307))
            {
                // Passes with either LATI, LONG and GDAT, or X, Y, GDAT and HZCS; a mix such as
                // LATI, LONG, X and Y without GDAT fails.
                if ((wellMnemonics.Contains(SR.LATI) && wellMnemonics.Contains(SR.LONG) && wellMnemonics.Contains(SR.GDAT)) ||
                    (wellMnemonics.Contains(SR.MnemonicX) && wellMnemonics.Contains(SR.MnemonicY) && wellMnemonics.Contains(SR.GDAT) && wellMnemonics.Contains(SR.HZCS)))
                {
                    result = true;
                }
                // Report error if needed
                if (!result)
                {
                    // The message lists both accepted sets of mnemonics whatever is actually
                    // missing, rather than only the absent ones.
                    StringBuilder missingMenmonics = new StringBuilder();
                    missingMenmonics.Append(SR.LATI);
                    missingMenmonics.Append("  /");
                    missingMenmonics.Append(SR.LONG);
                    missingMenmonics.Append(" /");
                    missingMenmonics.Append(SR.GDAT);
                    missingMenmonics.Append("  //");
                    missingMenmonics.Append(SR.MnemonicX);
                    missingMenmonics.Append(" /");
                    missingMenmonics.Append(SR.MnemonicY);
                    missingMenmonics.Append(" /");
                    missingMenmonics.Append(SR.GDAT);
                    missingMenmonics.Append(" /");
                    missingMenmonics.Append(SR.HZCS);
                    SetErrors(307, string.Format(CultureInfo.InvariantCulture, SR.MissingMnemonics, missingMenmonics, SR.WELL), string.Empty);
                }
                SetStatusAndRaiseEvent(307, result);
            }
            return result;
        }
        private bool IsCtryMnemonicsPresent(string ctryValue, IList wellMnemonics)
        {
            // Starts false, so an empty CTRY value fails and is reported as a missing value below.
            bool result = false;
            if (ValidationActions.ContainsKey(306))
            {
                if (!string.IsNullOrEmpty(ctryValue))
                {
                    // Compared in upper case, so "us" and "US" both require STAT, API and CNTY.
                    if (ctryValue.ToUpper(CultureInfo.InvariantCulture).Equals(SR.US))
                    {
                        if (wellMnemonics.Contains(SR.STAT) && wellMnemonics.Contains(SR.API) && wellMnemonics.Contains(SR.CNTY))
                        {
                            result = true;
                        }
                        else
                        {
                            // Absent names are joined with two spaces; when STAT is present the
                            // list starts with the separator. Example: only API and CNTY missing
                            // gives two spaces, SR.API, two spaces, SR.CNTY.
                            StringBuilder missingMenmonics = new StringBuilder();
                            if (!wellMnemonics.Contains(SR.STAT))
                            {
                                missingMenmonics.Append(SR.STAT);
                            }
                            if (!wellMnemonics.Contains(SR.API))
                            {
                                missingMenmonics.Append("  " + SR.API);
                            }
                            if (!wellMnemonics.Contains(SR.CNTY))
                            {
                                missingMenmonics.Append("  " + SR.CNTY);
                            }
                            SetErrors(306, string.Format(CultureInfo.InvariantCulture, SR.MissingMnemonics, missingMenmonics, SR.WELL), string.Empty);
                        }
                    }
                    else if (ctryValue.ToUpper(CultureInfo.InvariantCulture).Equals(SR.CA))
                    {
                        // A CA value requires PROV, UWI and LIC instead.
                        if (wellMnemonics.Contains(SR.PROV) && wellMnemonics.Contains(SR.UWI) && wellMnemonics.Contains(SR.LIC))
                        {
                            result = true;
                        }
                        else
                        {
                            StringBuilder missingMenmonics = new StringBuilder();
                            if (!wellMnemonics.Contains(SR.PROV))
                            {
                                missingMenmonics.Append(SR.PROV);
                            }
                            if (!wellMnemonics.Contains(SR.UWI))
                            {
                                missingMenmonics.Append("  " + SR.UWI);
                            }
                            if (!wellMnemonics.Contains(SR.LIC))
                            {
                                missingMenmonics.Append("  " + SR.LIC);
                            }
                            SetErrors(306, string.Format(CultureInfo.InvariantCulture, SR.MissingMnemonics, missingMenmonics, SR.WELL), string.Empty);
                        }
                    }
                    else
                    {
                        // Any other two-letter or longer code passes with no extra mnemonics
                        // required.
                        result = true;
                    }
                }
                else
                {
                    // The result stays false here, so a missing CTRY value fails action 306 as
                    // well.
                    SetErrors(306, string.Format(CultureInfo.InvariantCulture, SR.ValueNotPresent, SR.CTRY, SR.WELL), string.Empty);
                }
                SetStatusAndRaiseEvent(306, result);
            }
            return result;
        }
        private bool IsCtry2Value2Letters(string ctryValue, IList sectionInfo)
        {
            // Starts false, so an empty value or a value not two characters long fails.
            bool result = false;
            if (ValidationActions.ContainsKey(305))
            {
                if (!string.IsNullOrEmpty(ctryValue))
                {
                    if (ctryValue.Length == 2)
                    {
                        // Finding a single ASCII letter is enough for the value to pass. Example:
                        // "US" and "u1" pass, "12" fails, and "USA" fails earlier on length.
                        Regex regexUp = new Regex("[A-Z]");
                        Regex regexLow = new Regex("[a-z]");
                        bool up = regexUp.IsMatch(ctryValue);
                        bool low = regexLow.IsMatch(ctryValue);
                        if (up || low)
                        {
                            result = true;
                        }
                    }
                }
                if (!result)
                {
                    // Attaches the CTRY line from the well section so the failing entry can be
                    // shown.
                    string lineInfo = ValidationHelper.GetParameterLine(SR.CTRY, sectionInfo, true);
                    SetErrors(305, string.Format(CultureInfo.InvariantCulture, SR.InvalidValue, SR.CTRY, SR.WELL), lineInfo);
                }
                SetStatusAndRaiseEvent(305, result);
            }
            return result;
        }
        private bool IsCtry2ValueLength2(string ctryValue, IList sectionInfo)
        {
            bool result = false;
            if (ValidationActions.ContainsKey(304))
            {
                if (!string.IsNullOrEmpty(ctryValue))
                {
                    // Only the length is tested here; letters are checked by action 305. Example:
                    // "US" passes, "USA" and an empty value fail.
                    if (ctryValue.Length == 2)
                    {
                        result = true;
                    }
                }
                if (!result)
                {
                    string lineInfo = ValidationHelper.GetParameterLine(SR.CTRY, sectionInfo, true);
                    SetErrors(304, string.Format(CultureInfo.InvariantCulture, SR.InvalidValue, SR.CTRY, SR.WELL), lineInfo);
                }
                SetStatusAndRaiseEvent(304, result);
            }
            return result;
        }
        private bool IsCtryParamtrPresent(IList wellMnemonics)
        {
            // Starts false, so the check passes only when CTRY is among the well mnemonics.
            bool result = false;
            if (ValidationActions.ContainsKey(303))
            {
                if (wellMnemonics.Contains(SR.CTRY))
                {
                    result = true;
                }
                else
                {
                    SetErrors(303, string.Format(CultureInfo.InvariantCulture, SR.MissingMnemonic, SR.CTRY, SR.WELL), string.Empty);
                }
                SetStatusAndRaiseEvent(303, result);
            }
            return result;
        }
        private bool IsCountryMnemonicsPresent(IList wellParameters)
        {
            bool result = false;
            if (ValidationActions.ContainsKey(302))
            {
                // Passes with PROV and UWI, or with STAT, CTRY, CNTY and API; the third
                // alternative already satisfies either of the first two.
                if ((wellParameters.Contains(SR.PROV) && wellParameters.Contains(SR.UWI)) || (wellParameters.Contains(SR.STAT) &&
                        wellParameters.Contains(SR.CTRY) && wellParameters.Contains(SR.CNTY) && wellParameters.Contains(SR.API)) ||
                    (wellParameters.Contains(SR.PROV) && wellParameters.Contains(SR.UWI) && wellParameters.Contains(SR.STAT) &&
                        wellParameters.Contains(SR.CTRY) && wellParameters.Contains(SR.CNTY) && wellParameters.Contains(SR.API)))
                {
                    result = true;
                }
                if (!result)
                {
                    StringBuilder missingMenmonics = new StringBuilder();
                    // When result is false neither set is complete, so both nested conditions hold
                    // and every absent one of the six mnemonics is listed, each preceded by one
                    // space.
                    if (!wellParameters.Contains(SR.PROV) || !wellParameters.Contains(SR.UWI))
                    {
                        if (!wellParameters.Contains(SR.STAT) || !wellParameters.Contains(SR.CTRY) ||
                            !wellParameters.Contains(SR.CNTY) || !wellParameters.Contains(SR.API))
                        {
                            if (!wellParameters.Contains(SR.PROV))
                            {
                                missingMenmonics.Append(" " + SR.PROV);
                            }
                            if (!wellParameters.Contains(SR.UWI))
                            {
                                missingMenmonics.Append(" " + SR.UWI);
                            }
                            if (!wellParameters.Contains(SR.STAT))
                            {
                                missingMenmonics.Append(" " + SR.STAT);
                            }
                            if (!wellParameters.Contains(SR.CTRY))
                            {
                                missingMenmonics.Append(" " + SR.CTRY);
                            }
                            if (!wellParameters.Contains(SR.CNTY))
                            {
                                missingMenmonics.Append(" " + SR.CNTY);
                            }
                            if (!wellParameters.Contains(SR.API))
                            {
                                missingMenmonics.Append(" " + SR.API);
                            }
                        }
                    }
                    // The message is written even if the list is empty, which cannot happen here
                    // because a failure means at least one of the six is missing.
                    SetErrors(302, string.Format(CultureInfo.InvariantCulture, SR.MissingMnemonics, missingMenmonics, SR.WELL), string.Empty);
                }
                SetStatusAndRaiseEvent(302, result);
            }
            return result;
        }
        private bool IsRequiredMnemonicsPresent(IList wellParameters)
        {
            // Starts false, so an unregistered action id makes the required mnemonic check fail.
            bool result = false;
            if (ValidationActions.ContainsKey(301))
            {
                // All ten of STRT, STOP, STEP, NULL, WELL, COMP, FLD, LOC, SRVC and DATE must be
                // present for any version this check runs on.
                if (wellParameters.Contains(SR.STRT) && wellParameters.Contains(SR.STOP) && wellParameters.Contains(SR.STEP) &&
                    wellParameters.Contains(SR.NULL) && wellParameters.Contains(SR.WELL) && wellParameters.Contains(SR.COMP) &&
                    wellParameters.Contains(SR.FLD) && wellParameters.Contains(SR.LOC) && wellParameters.Contains(SR.SRVC) &&
                    wellParameters.Contains(SR.DATE))
                {
                    result = true;
                }
                else
                {
                    // Absent names are joined with two spaces, starting without a separator only
                    // when STRT is the first one missing. Example: STOP and DATE missing gives two
                    // spaces, SR.STOP, two spaces, SR.DATE.
                    StringBuilder missingMenmonics = new StringBuilder();
                    if (!wellParameters.Contains(SR.STRT))
                    {
                        missingMenmonics.Append(SR.STRT);
                    }
                    if (!wellParameters.Contains(SR.STOP))
                    {
                        missingMenmonics.Append("  " + SR.STOP);
                    }
                    if (!wellParameters.Contains(SR.STEP))
                    {
                        missingMenmonics.Append("  " + SR.STEP);
                    }
                    if (!wellParameters.Contains(SR.NULL))
                    {
                        missingMenmonics.Append("  " + SR.NULL);
                    }
                    if (!wellParameters.Contains(SR.WELL))
                    {
                        missingMenmonics.Append("  " + SR.WELL);
                    }
                    if (!wellParameters.Contains(SR.COMP))
                    {
                        missingMenmonics.Append("  " + SR.COMP);
                    }
                    if (!wellParameters.Contains(SR.FLD))
                    {
                        missingMenmonics.Append("  " + SR.FLD);
                    }
                    if (!wellParameters.Contains(SR.LOC))
                    {
                        missingMenmonics.Append("  " + SR.LOC);
                    }
                    if (!wellParameters.Contains(SR.SRVC))
                    {
                        missingMenmonics.Append("  " + SR.SRVC);
                    }
                    if (!wellParameters.Contains(SR.DATE))
                    {
                        missingMenmonics.Append("  " + SR.DATE);
                    }
                    SetErrors(301, string.Format(CultureInfo.InvariantCulture, SR.MissingMnemonics, missingMenmonics, SR.WELL), string.Empty);

                }
                SetStatusAndRaiseEvent(301, result);
            }
            return result;
        }
        /// <summary>
        /// Same rule as the version group: empty arguments do not overwrite, and later non-empty
        /// text replaces earlier text on the same action.
        /// </summary>
        private void SetErrors(int actionId, string errorMessage, string errorLine)
        {
            if (!ValidationActions.ContainsKey(actionId))
            {
                return;
            }
            if (!string.IsNullOrEmpty(errorMessage))
            {
                ValidationActions[actionId].ErrorMessage = errorMessage;
            }
            if (!string.IsNullOrEmpty(errorLine))
            {
                ValidationActions[actionId].ErrorData = errorLine;
            }
        }
        #endregion
    }
}
