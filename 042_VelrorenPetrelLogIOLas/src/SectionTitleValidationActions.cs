namespace Velroren.Petrel.Log.IO.Las
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// This class contacts the validation actions for the Section Title and Data Set validation points
    /// </summary>
    internal class SectionTitleValidationActions : GroupValidationAction
    {
        private IList m_HeaderLines;

        /// <summary>
        /// Initializes a new instance of the SectionTitleValidationActions class.
        /// </summary>
        /// <param name="actionId">Action Id</param>
        /// <param name="CategoryId">Category Id</param>
        /// <param name="description">Validation description</param>
        /// <param name="parent">Parent object</param>
        public SectionTitleValidationActions(int actionId, int CategoryId, string description, LasValidator parent)
            : base(actionId, CategoryId, description, parent)
        {
            AddChildValidationActions();
        }

        /// <summary>
        /// Evaluates the validation of the actions
        /// </summary>
        /// <returns>True if all the actions succeed</returns>
        protected internal override bool Evaluate()
        {
           // The outcome is the combined result of every check. Each check also reports its own
           // completion, so one failure does not stop the remaining checks from running.
           return EvaluateActions();
        }

        /// <summary>
        /// Adds validation categories to the Validation actions collection
        /// </summary>
        private void AddChildValidationActions()
        {
            AddActionToGroup(401, 2, ActionDescriptions.TildeFirstChar);
            AddActionToGroup(402, 2, ActionDescriptions.MissingTitle);
            AddActionToGroup(403, 2, ActionDescriptions.ContainsIllegalChars);
            AddActionToGroup(404, 2, ActionDescriptions.RequiredSectionsPresent);
            AddActionToGroup(405, 2, ActionDescriptions.DuplicateSections);
            AddActionToGroup(406, 2, ActionDescriptions.TitleFormat);
            AddActionToGroup(407, 2, ActionDescriptions.VersionWellFirst);
            AddActionToGroup(408, 2, ActionDescriptions.RecognizedSections);
            AddActionToGroup(409, 2, ActionDescriptions.OrderedDataSectionSet);
            AddActionToGroup(410, 2, ActionDescriptions.IndexCounterPresent);
            AddActionToGroup(411, 2, ActionDescriptions.IdenticalWithIndex);
            AddActionToGroup(412, 2, ActionDescriptions.IndexIsSequential);
            AddActionToGroup(413, 2, ActionDescriptions.DataTitleHasBar);
            AddActionToGroup(414, 2, ActionDescriptions.DefinitionHasData);
            AddActionToGroup(415, 2, ActionDescriptions.DefAndParamHasNoBar);
            AddActionToGroup(416, 2, ActionDescriptions.DataHasDefinition);
            AddActionToGroup(417, 2, ActionDescriptions.DefinitionSuffix);
            AddActionToGroup(418, 2, ActionDescriptions.DefinitionPresent);
            AddActionToGroup(419, 2, ActionDescriptions.AsciiIsLastSection);
        }

        /// <summary>
        /// This method adds a generic validation action to the group if it is not already present
        /// </summary>
        /// <param name="actionId">Action Id</param>
        /// <param name="categoryId">Category Id</param>
        /// <param name="description">Action descripiton</param>
        private void AddActionToGroup(int actionId, int categoryId, string description)
        {
            if (!ValidationActions.ContainsKey(actionId))
            {
                ValidationActions.Add(actionId, new GenericValidationAction(actionId, categoryId, description));
            }
        }

        /// <summary>
        /// Evaluates all the validation points of Section title
        /// </summary>
        /// <returns>Validation status</returns>
        private bool EvaluateActions()
        {
            if (string.IsNullOrEmpty(Parent.MetaData))
            { 
                return false;
            }

            // The version string drives which checks run. Checks compare it against "1.2", "2" or
            // "3" only, so any other value skips every version-specific check.
            string vers = ValidationHelper.GetParamValue(Parent.MetaData, SR.Tilde, new string[] { SR.V, SR.VERSION }, SR.VERS);
            double number;
            // The value is normalised through double so that "2.0" becomes "2" and "1.20" becomes
            // "1.2", which lets the plain string comparisons below match.
            // NumberStyles.AllowDecimalPoint rejects signs and surrounding whitespace, so such
            // input yields an empty version.
            if (double.TryParse(vers, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
            {
                vers = number.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                vers = string.Empty;
            }

            // Status is cleared to true only after metadata is known to be present. Any failing
            // check below sets it false and it is never set back to true.
            Status = true;           
            m_HeaderLines = ValidationHelper.GetSectionHeaderLines(Parent.MetaData, SR.Tilde);
            // With no header lines nothing can be validated. The method returns false before any
            // action reports completion.
            if (m_HeaderLines.Count <= 0)
            {
                return false;
            }
     
            if (!IsTildeFirstChar())
            {
                Status = false;
            }

            if (!HasNoMissingSectionTitle())
            {
                Status = false;
            }         

            if (!HasNoIllegalChars())
            {
                Status = false;
            }

            if (!DataSectionHasBar(vers))
            {
                Status = false;
            }

            if (!ParamAndDefHaveAssociation(vers))
            {
                Status = false;
            }

            // The field is passed explicitly here, and the parameter of the same name shadows it
            // inside the method.
            if (!HasNoDuplicateSections(m_HeaderLines))
            {
                Status = false;
            }

            // Keys of this dictionary are section names and values are descriptions. Several
            // checks read a data section's value as the name of its definition section.
            Dictionary<string, string> sectionNames = ValidationHelper.GetSections(m_HeaderLines);
            if (sectionNames.Count < 0)
            {
                return false;
            }

            if (!HasMinimumRequiredSections(sectionNames))
            {
                Status = false;
            }

            if (!HasCorrectHeaderFormat(vers))
            {
                Status = false;
            }

            if (!IsVersionAndWellFirst(vers))
            {
                Status = false;
            }

            if (!HasRecognizedNames(sectionNames, vers))
            {
                Status = false;
            }

            if (!IndexCounterPresent(sectionNames, vers))
            {
                Status = false;
            }            

            // The all-sections view is used only for the indexed-name checks, which need repeated
            // names that the section dictionary would merge.
            Dictionary<string, string> allSections = ValidationHelper.GetAllSections(m_HeaderLines);
            if (!IdenticalSectionsHaveIndex(allSections, vers))
            {
                Status = false;
            }

            if (!IdenticalIndexAreSequential(allSections, vers))
            {
                Status = false;
            }

            if (!CorrectDefinitionSuffix(sectionNames, vers))
            {
                Status = false;
            }

            if (!DataHasDefinition(sectionNames, vers))
            {
                Status = false;
            }

            if (!DefinitionExists(sectionNames, vers))
            {
                Status = false;
            }

            if (!IsAsciiLastSection(sectionNames, vers))
            {
                Status = false;
            }

            // The data sets are built from the same section dictionary. Each entry is an array
            // that is expected to run from the data section back to its definition and parameter
            // sections.
            Dictionary<string, string[]> dataSets = ValidationHelper.GenerateDataSets(sectionNames);
            if (!HasOrderedDataSets(sectionNames, dataSets, vers))
            {
                Status = false;
            }

            if (!ColumnHasMatchingData(sectionNames, vers))
            {
                Status = false;
            }

            return Status.Value;
        }

        /// <summary>
        /// This method checks whether A/ Ascii section is the last section
        /// </summary>
        /// <param name="sections">Collection of sections</param>
        /// <param name="version">Las version</param>
        /// <returns>true if table section is the last section</returns>
        private bool IsAsciiLastSection(Dictionary<string, string> sections, string version)
        {
            // This check runs only for versions 1.2 and 2. For version 3 it neither records an
            // error nor raises an event.
            bool isValid = true;
            if (version.Equals("1.2") || version.Equals("2"))
            {
                if (ValidationActions.ContainsKey(419))
                { 
                    if (sections.Count >= 1)
                    {
                        // Position in the file is taken from the order of the dictionary's keys,
                        // copied into a list so IndexOf can be used.
                        string[] sectionKeys = new string[sections.Count];
                        sections.Keys.CopyTo(sectionKeys, 0);
                        IList<string> sectionNames = new List<string>(sectionKeys);

                        // The check fails when there is no ASCII section, when an ASCII section
                        // has no CURVE section, or when a CURVE section exists but neither A nor
                        // ASCII is the last key. For example, keys V, W, C, A, P fail because A
                        // sits at index 3 and the count is 5.
                        if ((!sections.ContainsKey(SR.A) && !sections.ContainsKey(SR.ASCII)) ||
                            ((sections.ContainsKey(SR.A)) && !sections.ContainsKey(SR.C)
                            && !sections.ContainsKey(SR.CURVE)) ||
                            ((sections.ContainsKey(SR.ASCII)) && !sections.ContainsKey(SR.C)
                            && !sections.ContainsKey(SR.CURVE)) ||
                            ((sections.ContainsKey(SR.C) || sections.ContainsKey(SR.CURVE))
                            && (sectionNames.IndexOf(SR.A) != sectionNames.Count - 1
                            && sectionNames.IndexOf(SR.ASCII) != sectionNames.Count - 1)))
                        {
                            isValid = false;
                            this.SetErrors(419, string.Format(CultureInfo.InvariantCulture, SR.AsciiNotLastSection, SR.ASCII), string.Empty);
                        }
                    }

                    // Completion is raised even when the dictionary is empty, and in that case it
                    // is raised as valid.
                    this.SetStatusAndRaiseEvent(419, isValid);
                }
            }

            return isValid;
        }

        /// <summary>
        /// This method checks whether every section header line starts with a tilde
        /// </summary>
        /// <returns>true if all header lines start with a tilde</returns>
        private bool IsTildeFirstChar()
        {
            // Checks only the first character of each line against the first character of the
            // tilde marker. Empty lines are skipped and the first offending line ends the scan.
            bool isValid = true;
            if (ValidationActions.ContainsKey(401))
            {
                foreach (string headerNames in m_HeaderLines)
                {
                    if (headerNames.Length > 0)
                    {
                        if (headerNames.ToCharArray()[0] != SR.Tilde.ToCharArray()[0])
                        { 
                            isValid = false;
                            // The offending line is stored as error data so that it can be shown
                            // to the user.
                            this.SetErrors(401, string.Format(CultureInfo.InvariantCulture, SR.MissingTilde), headerNames);
                            break;
                        }
                    }
                }

                this.SetStatusAndRaiseEvent(401, isValid);
            }

            return isValid;
        }

        /// <summary>
        /// This method checks if section title names are missing
        /// </summary>
        /// <returns>true if no missing section title</returns>
        private bool HasNoMissingSectionTitle()
        {
            bool isValid = true;
            if (ValidationActions.ContainsKey(402))
            {               
                foreach (string tildeLine in m_HeaderLines)
                {
                    // A title is treated as missing when the line is empty after trimming and
                    // removing every tilde. For example, "~" and "~   " both fail.
                    if (string.IsNullOrEmpty(tildeLine.Trim().Replace(SR.Tilde, string.Empty)))
                    {
                        isValid = false;
                        this.SetErrors(402, string.Format(CultureInfo.InvariantCulture, SR.MissingSectionName, tildeLine), string.Empty);
                        break;
                    }
                }

                this.SetStatusAndRaiseEvent(402, isValid);
            }

            return isValid;
        }

        /// <summary>
        /// This method checks if section title contains illegal charaters
        /// </summary>
        /// <returns>true if no illegal characters found</returns>
        private bool HasNoIllegalChars()
        {
            bool isValid = true;
            
            if (ValidationActions.ContainsKey(403))
            {
                char currChar;               
                foreach (string tildeLine in m_HeaderLines)
                {
                    // The character right after the tilde is the one examined. Lines shorter than
                    // two characters are left to the missing-title check.
                    if (tildeLine.Length >= 2)
                    {
                        currChar = tildeLine.ToCharArray()[1];
                        // A title must not begin with a null, space, tab, comma, vertical bar or
                        // square bracket.
                        if ((currChar.Equals('\0')) || currChar.Equals(' ') || currChar.Equals(',') ||
                            currChar.Equals('\t') || currChar.Equals('|') || currChar.Equals('[') || 
                            currChar.Equals(']'))
                        {
                            isValid = false;
                            this.SetErrors(403, string.Format(CultureInfo.InvariantCulture, SR.IllegalSectionName, tildeLine), string.Empty);
                            break;
                        }
                    }
                }

                this.SetStatusAndRaiseEvent(403, isValid);
            }
            
            return isValid;
        }

        /// <summary>
        /// This method checks for presence of mandatory section names
        /// </summary>
        /// <param name="sectionNames">Dictionary of sectionname as key and description as value for which property needs validation</param>
        /// <returns>true if mandatory sections are present</returns>
        private bool HasMinimumRequiredSections(Dictionary<string, string> sectionNames)
        {
            bool isValid = true;
            if (ValidationActions.ContainsKey(404))
            {
                // V and W must both be present. After that, a CURVE section requires an ASCII
                // section, and a P or PARAMETER section is always required.
                if (sectionNames.ContainsKey(SR.V)
                    || sectionNames.ContainsKey(SR.VERSION))
                {
                    if (sectionNames.ContainsKey(SR.W)
                        || sectionNames.ContainsKey(SR.WELL))
                    {
                        if (((!sectionNames.ContainsKey(SR.C)
                            && !sectionNames.ContainsKey(SR.CURVE))
                            || (sectionNames.ContainsKey(SR.A)
                            || sectionNames.ContainsKey(SR.ASCII)))
                            && (sectionNames.ContainsKey(SR.P)
                            || sectionNames.ContainsKey(SR.PARAMETER)))
                        {
                            // all the required sections are present
                        }
                        else
                        {
                            isValid = false;
                        }
                    }
                    else
                    {
                        isValid = false;
                    }
                }
                else
                {
                    isValid = false;
                }

                // The message lists every absent long-form name, including CURVE and ASCII even
                // when their absence did not cause the failure.
                if (!isValid)
                {
                    // Names are joined with a leading space, so the list starts with a space
                    // whenever VERSION itself is present.
                    StringBuilder missingSection = new StringBuilder();
                    if (!(sectionNames.ContainsKey(SR.V)
                        || sectionNames.ContainsKey(SR.VERSION)))
                    {
                        missingSection.Append(SR.VERSION);
                    }

                    if (!(sectionNames.ContainsKey(SR.W)
                        || sectionNames.ContainsKey(SR.WELL)))
                    {
                        missingSection.Append(" " + SR.WELL);
                    }

                    if (!(sectionNames.ContainsKey(SR.P)
                        || sectionNames.ContainsKey(SR.PARAMETER)))
                    {
                        missingSection.Append(" " + SR.PARAMETER);
                    }

                    if (!(sectionNames.ContainsKey(SR.C)
                        || sectionNames.ContainsKey(SR.CURVE)))
                    {
                        missingSection.Append(" " + SR.CURVE);
                    }

                    if (!(sectionNames.ContainsKey(SR.A)
                        || sectionNames.ContainsKey(SR.ASCII)))
                    {
                        missingSection.Append(" " + SR.ASCII);
                    }

                    this.SetErrors(404, string.Format(CultureInfo.InvariantCulture, SR.MissingSections, missingSection), string.Empty);
                }

                this.SetStatusAndRaiseEvent(404, isValid);
            }

            return isValid;
        }

        /// <summary>
        /// This method checks for duplicate sections in Las file
        /// </summary>
        /// <param name="m_HeaderLines">Reference for m_HeaderLines</param>
        /// <returns>true if no duplicate section found</returns>
        private bool HasNoDuplicateSections(IList m_HeaderLines)
        {
            IList<string> sectionNames = new List<string>();
            foreach (string tildeLine in m_HeaderLines)
            {
                // The name is the text between the tilde and the first space, upper-cased
                // invariantly. For example, "~Well info" gives "WELL". A line with no space uses
                // everything after the first character.
                if (tildeLine.IndexOf(SR.SPACE) > 0)
                {
                    sectionNames.Add(tildeLine.Substring(1, tildeLine.IndexOf(SR.SPACE) - 1).ToUpper(CultureInfo.InvariantCulture));
                }
                else
                {
                    sectionNames.Add(tildeLine.Substring(1, tildeLine.Length - 1).ToUpper(CultureInfo.InvariantCulture));
                }
            }

            bool isValid = true;
            if (ValidationActions.ContainsKey(405))
            {
                string duplicatedSection = string.Empty;
                // Each name is compared against every name, itself included, so a count above 1
                // means a second occurrence. Short and long forms such as W and WELL count as the
                // same section.
                for (int i = 0; i < sectionNames.Count; i++)
                {                    
                    int count = 0;
                    for (int j = 0; j < sectionNames.Count; j++)
                    {
                        if ((sectionNames[i].Equals(sectionNames[j])) ||
                            ((sectionNames[i].Equals(SR.WELL)) && (sectionNames[j].Equals(SR.W))) ||
                            ((sectionNames[j].Equals(SR.WELL)) && (sectionNames[i].Equals(SR.W))) ||
                            ((sectionNames[i].Equals(SR.VERSION)) && (sectionNames[j].Equals(SR.V))) ||
                            ((sectionNames[j].Equals(SR.VERSION)) && (sectionNames[i].Equals(SR.V))) ||
                            ((sectionNames[i].Equals(SR.PARAMETER)) && (sectionNames[j].Equals(SR.P))) ||
                            ((sectionNames[j].Equals(SR.PARAMETER)) && (sectionNames[i].Equals(SR.P))) ||
                            ((sectionNames[i].Equals(SR.CURVE)) && (sectionNames[j].Equals(SR.C))) ||
                            ((sectionNames[j].Equals(SR.CURVE)) && (sectionNames[i].Equals(SR.C))) ||
                            ((sectionNames[i].Equals(SR.ASCII)) && (sectionNames[j].Equals(SR.A)) ||
                            (sectionNames[j].Equals(SR.ASCII)) && (sectionNames[i].Equals(SR.A))))
                        {
                            count++;

                            if (count > 1)
                            {
                                // The reported line is the later header that brought the count to
                                // 2.
                                duplicatedSection = m_HeaderLines[j].ToString();
                                break;
                            }
                        }
                    }

                    //// if duplicate section is found
                    if (count > 1)
                    {
                        isValid = false;
                        this.SetErrors(405, string.Format(CultureInfo.InvariantCulture, SR.DuplicateSection, duplicatedSection), string.Empty);
                        break;
                    }
                }

                this.SetStatusAndRaiseEvent(405, isValid);
            }

            return isValid;
        }

        /// <summary>
        /// Checks for correct section header format
        /// </summary>
        /// <param name="version">Version of Las</param>
        /// <returns>Returns true if all section names are standard</returns>
        private bool HasCorrectHeaderFormat(string version)
        {
            bool isValid = true;

            // Header format is checked only for versions 1.2 and 2.
            if (version.Equals("1.2") || version.Equals("2"))
            {
                if (ValidationActions.ContainsKey(406))
                {
                    string errorHeader = string.Empty;
                    foreach (string headerName in m_HeaderLines)
                    {
                        if (headerName.Length >= 0)
                        {
                            // A line that does not start with a tilde fails here as well as in the
                            // tilde check, with its own error code.
                            if (headerName.ToCharArray()[0] != SR.Tilde.ToCharArray()[0])
                            {
                                isValid = false;
                                errorHeader = headerName;
                            }
                            else if (headerName.Length >= 2)
                            {
                                // The character after the tilde must be an upper-case ASCII
                                // letter. For example, "~a" fails but "~A" passes.
                                Regex pattern = new Regex(@"[A-Z]");
                                if (!pattern.IsMatch(headerName.Substring(1, 1)))
                                {
                                    isValid = false;
                                    errorHeader = headerName;
                                }
                                ////Take the second char, if it is space, second char should not be space or tab
                                else if ((headerName.ToCharArray()[1].Equals(' ')))
                                {
                                    if (((headerName.ToCharArray()[1] < ' ') && (headerName.ToCharArray()[1] > 127)) || (headerName.ToCharArray()[1] == '\t'))
                                    {
                                        isValid = false;
                                        errorHeader = headerName;
                                    }
                                }
                            }
                            else
                            {
                                isValid = false;
                                errorHeader = headerName;
                            }
                        }

                        // Only the last offending header found before the break is reported.
                        if (!isValid)
                        {
                            this.SetErrors(406, string.Format(CultureInfo.InvariantCulture, SR.IncorrectHeaderFormat, errorHeader), string.Empty);
                            break;
                        }
                    }

                    this.SetStatusAndRaiseEvent(406, isValid);
                }
            }

            return isValid;
        }

        /// <summary>
        /// This method will check that V and W sections is the first section in a LAS file (version 3 files)
        /// </summary>
        /// <param name="version">Las version</param>
        /// <returns>bool</returns>
        private bool IsVersionAndWellFirst(string version)
        {
            bool isValid = true;
            // Applies to version 3 only. The first header must be V or VERSION and the second must
            // be W or WELL.
            if (version.Equals("3") && ValidationActions.ContainsKey(407))
            {
                // Takes the first space-separated token of the line, so "~Version info" yields
                // "~Version".
                string firstSectionName = m_HeaderLines[0].ToString().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[0];
                string firstSection = firstSectionName.Substring(firstSectionName.IndexOf(SR.Tilde) + 1, firstSectionName.Length - 1);
                
                string secondSectionName = string.Empty;
                string secondSection = string.Empty;

                // With a single header, the second name stays empty and the well check fails.
                if (m_HeaderLines.Count >= 2)
                {
                    secondSectionName = m_HeaderLines[1].ToString().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[0];
                    secondSection = secondSectionName.Substring(secondSectionName.IndexOf(SR.Tilde) + 1, secondSectionName.Length - 1);
                }

                string errorMessage = string.Empty;
                if (!(firstSection.ToUpper(CultureInfo.InvariantCulture).Equals(SR.VERSION) ||
                    firstSection.ToUpper(CultureInfo.InvariantCulture).Equals(SR.V)))
                { 
                    isValid = false;
                    // Both failures can be reported together, joined into one message with a line
                    // break.
                    errorMessage = SR.VersionNotFirst + "\r\n";
                }

                if (!(secondSection.ToUpper(CultureInfo.InvariantCulture).Equals(SR.WELL) ||
                  secondSection.ToUpper(CultureInfo.InvariantCulture).Equals(SR.W)))
                {
                    isValid = false;
                    errorMessage += SR.WellNotSecond;
                }

                if (!isValid)
                {
                    this.SetErrors(407, errorMessage, string.Empty);
                }

                this.SetStatusAndRaiseEvent(407, isValid);
            }
        
            return isValid;
        }

        /// <summary>
        /// This method will check for the Section names recognition in validation of version 3 file
        /// </summary>
        /// <param name="sectionNames">Dictionary of sectionname as key and description as value for which property needs validation</param>
        /// <param name="version">Version of Las</param>
        /// <returns>returns true if every section name is standard</returns>
        private bool HasRecognizedNames(Dictionary<string, string> sectionNames, string version)
        {
            bool isValid = true;
            // Applies to version 3 only. The root name comes from the helper, and the index passed
            // to it is reset for every key.
            if (version.Equals("3") && ValidationActions.ContainsKey(408))
            {
                int indexOfBrackets;
                string sectionName;
                foreach (KeyValuePair<string, string> sections in sectionNames)
                {
                    indexOfBrackets = 0;
                    sectionName = ValidationHelper.GetRootName(sections.Key, ref indexOfBrackets).ToUpper(System.Globalization.CultureInfo.InvariantCulture);
                    // A section is recognised if its name is a standard short or long name, or if
                    // it contains one of the data, definition or parameter suffixes.
                    if (!sectionName.Equals(SR.V)
                        && !sectionName.Equals(SR.VERSION)
                        && !sectionName.Equals(SR.W)
                        && !sectionName.Equals(SR.WELL)
                        && !sectionName.Equals(SR.C)
                        && !sectionName.Equals(SR.CURVE)
                        && !sectionName.Equals(SR.P)
                        && !sectionName.Equals(SR.PARAMETER)
                        && !sectionName.Equals(SR.A)
                        && !sectionName.Equals(SR.ASCII)
                        && !sectionName.Contains(SR._DATA)
                        && !sectionName.Contains(SR._DEFINITION)
                        && !sectionName.Contains(SR._PARAMETER))
                    {
                        isValid = false;
                        // An empty root name is replaced by a label so the error message never
                        // shows a blank name.
                        if (string.IsNullOrEmpty(sectionName))
                        {
                            sectionName = SR.SectionName + " :";
                        }

                        this.SetErrors(408, string.Format(CultureInfo.InvariantCulture, SR.NotValidSectionName, sectionName), string.Empty);
                        break;
                    }
                }

                this.SetStatusAndRaiseEvent(408, isValid);
            }

            return isValid;
        }

        /// <summary>
        /// This method will check for the presence of data set sections in the correct order (version 3) file
        /// </summary>
        /// <param name="sectionNames">Dictionary of sectionname as key and description as value for which property needs validation</param>
        /// <param name="dataSets">Dictionay of section with associated data sections names</param>
        /// <param name="version">Version of Las</param>
        /// <returns>Returns true if data sets are in correct order</returns>
        private bool HasOrderedDataSets(Dictionary<string, string> sectionNames, Dictionary<string, string[]> dataSets, string version)
        {
            bool isValid = true;
            if (version.Equals("3") && ValidationActions.ContainsKey(409))
            {
                string[] sectionKeys = new string[sectionNames.Count];
                sectionNames.Keys.CopyTo(sectionKeys, 0);
                IList<string> sectionNameList = new List<string>(sectionKeys);

                // The first error is a version 3 ordering rule. ASCII must not appear without
                // CURVE, and must not appear before it.
                if ((sectionNames.ContainsKey(SR.A) && !sectionNames.ContainsKey(SR.C)
                    && !sectionNames.ContainsKey(SR.CURVE)) ||
                    (sectionNames.ContainsKey(SR.ASCII)
                    && !sectionNames.ContainsKey(SR.C) && !sectionNames.ContainsKey(SR.CURVE)) ||
                    (sectionNames.ContainsKey(SR.A)
                    && ((sectionNames.ContainsKey(SR.C) && sectionNameList.IndexOf(SR.A) < sectionNameList.IndexOf(SR.C))
                        || (sectionNames.ContainsKey(SR.CURVE) && sectionNameList.IndexOf(SR.A) < sectionNameList.IndexOf(SR.CURVE)))) ||
                    (sectionNames.ContainsKey(SR.ASCII)
                    && ((sectionNames.ContainsKey(SR.C) && sectionNameList.IndexOf(SR.ASCII) < sectionNameList.IndexOf(SR.C))
                        || (sectionNames.ContainsKey(SR.CURVE) && sectionNameList.IndexOf(SR.ASCII) < sectionNameList.IndexOf(SR.CURVE)))))
                {
                    isValid = false;
                    this.SetErrors(409, SR.AsciiBeforeCurve, string.Empty);
                }
                else
                {
                    // Each data set whose first entry is a data section must have companion
                    // sections. A set of one entry means the data section stands alone.
                    foreach (string[] dataSect in dataSets.Values)
                    {                        
                        if (!string.IsNullOrEmpty(dataSect[0]) && dataSect[0].Contains(SR._DATA))
                        {
                            if (dataSect.Length <= 1)
                            {
                                isValid = false;
                                this.SetErrors(409, SR.DataSectionsNotInSets, string.Empty);
                                break;
                            }
                            else if ((!dataSect[0].Equals(SR.A) && !dataSect[0].Equals(SR.ASCII))
                                && dataSect.Length == 2 && dataSect[0].ToUpper(CultureInfo.CurrentCulture).Contains(SR.Log))
                            {
                                isValid = false;
                                this.SetErrors(409, string.Format(CultureInfo.InvariantCulture, SR.NoParameter, dataSect[0]), string.Empty);
                                break;
                            }
                            else if (dataSect.Length == 3)
                            {
                                // In a three-entry set the sections must appear in the order
                                // parameter, definition, data, which is entry 2, then 1, then 0. A
                                // missing name has IndexOf -1, which also breaks the order.
                                if (sectionNameList.IndexOf(dataSect[2]) >= sectionNameList.IndexOf(dataSect[1])
                                   || sectionNameList.IndexOf(dataSect[1]) >= sectionNameList.IndexOf(dataSect[0]))
                                {
                                    isValid = false;
                                    this.SetErrors(409, string.Format(CultureInfo.InvariantCulture, SR.IncorrectSectionOrder, dataSect[2], dataSect[1], dataSect[0]), string.Empty);
                                    break;
                                }
                            }
                        }
                    }
                }

                this.SetStatusAndRaiseEvent(409, isValid);
            }
           
            return isValid;
        }

        /// <summary>
        /// This method checks for the presence of sections containing index counter in version 3 file
        /// </summary>
        /// <param name="sectionNames">Dictionary of section name as key and description as value</param>
        /// <param name="version">Version of Las</param>
        /// <returns>Returns true if each section name contains an index counter </returns>
        private bool IndexCounterPresent(Dictionary<string, string> sectionNames, string version)
        {
            bool isValid = true;
            if (version.Equals("3") && ValidationActions.ContainsKey(410))
            {
                foreach (KeyValuePair<string, string> sections in sectionNames)
                {
                    // Only standard sections are examined: exact short names, or names starting
                    // with a long name.
                    if (sections.Key.Contains(SR.V) && sections.Key.Equals(SR.V)
                        || sections.Key.Contains(SR.W) && sections.Key.Equals(SR.W)
                        || sections.Key.Contains(SR.P) && sections.Key.Equals(SR.P)
                        || sections.Key.Contains(SR.C) && sections.Key.Equals(SR.C)
                        || sections.Key.Contains(SR.A) && sections.Key.Equals(SR.A)
                        || (sections.Key.StartsWith(SR.VERSION) || sections.Key.StartsWith(SR.WELL) ||
                        sections.Key.StartsWith(SR.PARAMETER) || sections.Key.StartsWith(SR.CURVE)
                        || sections.Key.StartsWith(SR.ASCII)))
                    {
                        // For a standard section, a bracket pair after the first character counts
                        // as an index counter and is an error. For example, "CURVE[1]" fails.
                        if (sections.Key.IndexOf('[') > 0 && sections.Key.IndexOf(']') > 0 && sections.Key.IndexOf(']') > sections.Key.IndexOf('['))
                        {
                            isValid = false;
                            this.SetErrors(410, string.Format(CultureInfo.InvariantCulture, SR.IncorrectIndexCounter, sections.Key), string.Empty);
                            break;
                        }
                    }
                }

                this.SetStatusAndRaiseEvent(410, isValid);
            }

            return isValid;
        }

        /// <summary>
        /// This method will check whether similar sections Should have an index (version 3 file)
        /// </summary>
        /// <param name="sectionNames">Dictionary of section names as key and description as value</param>
        /// <param name="version">Version of Las</param>
        /// <returns>Returns true if identical sensistions have index</returns>
        private bool IdenticalSectionsHaveIndex(Dictionary<string, string> sectionNames, string version)
        {
            bool isValid = true;
            if (version.Equals("3") && ValidationActions.ContainsKey(411))
            {
                string sectionName = string.Empty;
                // The same helper serves both indexed checks. The second argument selects the
                // rule: 1 for this check and 2 for sequential indexes.
                if (!ValidationHelper.IdenticalIndexedNameChecks(sectionNames, 1, false, true, false, out sectionName))
                {
                    isValid = false;
                    this.SetErrors(411, string.Format(CultureInfo.InvariantCulture, SR.IncorrectIndexCounter, sectionName), string.Empty);
                }

                this.SetStatusAndRaiseEvent(411, isValid);
            }

            return isValid;
        }

        /// <summary>
        /// This method will check whether identical indexed section have sequential indexes
        /// </summary>
        /// <param name="sectionNames">Dictionary of section names as key and description as value</param>
        /// <param name="version">Version of Las</param>
        /// <returns>Returns true if identical indexed section have sequential indexes</returns>
        private bool IdenticalIndexAreSequential(Dictionary<string, string> sectionNames, string version)
        {
            bool isValid = true;
            if (version.Equals("3") && ValidationActions.ContainsKey(412))
            {
                string sectionName = string.Empty;
                // Mode 2 checks that indexes of identically named sections are sequential.
                if (!ValidationHelper.IdenticalIndexedNameChecks(sectionNames, 2, false, true, false, out sectionName))
                {
                    isValid = false;
                    this.SetErrors(412, string.Format(CultureInfo.InvariantCulture, SR.IncorrectIndexCounter, sectionName), string.Empty);
                }

                this.SetStatusAndRaiseEvent(412, isValid);
            }

            return isValid;
        }

        /// <summary>
        /// This method will check whether Data sections have Vertical bars (Version 3 File)
        /// </summary>
        /// <param name="version">Version of Las</param>
        /// <returns>Returns true if Data section have Vertical bars</returns>
        private bool DataSectionHasBar(string version)
        {
            bool isValid = true;
            if (version.Equals("3") && ValidationActions.ContainsKey(413))
            {
                foreach (string tildeLine in m_HeaderLines)
                {
                    // The data-section marker is matched case-insensitively against the whole
                    // header line.
                    if (tildeLine.ToUpper(CultureInfo.InvariantCulture).Contains(SR._DATA))
                    {
                        // A bar at position 0, or no bar at all, counts as missing, because the
                        // bar must follow a section name.
                        if (tildeLine.IndexOf('|') <= 0)
                        {
                            isValid = false;
                            this.SetErrors(413, string.Format(CultureInfo.InvariantCulture, SR.NoVerticleBar, tildeLine), tildeLine);
                            break;
                        }
                    }
                }

                this.SetStatusAndRaiseEvent(413, isValid);
            }

            return isValid;
        }

        /// <summary>
        /// This method will check for the presence of matching data sections for each definition (Version 3 file)
        /// </summary>
        /// <param name="sectionNames">Dictionary of section names as key and description as value</param>
        /// <param name="version">Version of Las</param>
        /// <returns>Returns true if matching data section is present for each definition</returns>
        private bool ColumnHasMatchingData(Dictionary<string, string> sectionNames, string version)
        {
            bool isValid = true;
            if (version.Equals("3") && ValidationActions.ContainsKey(414))
            {
                int indexOfBrackets;
                string sectionName;
                bool dataSectionPresent;
                foreach (KeyValuePair<string, string> sections in sectionNames)
                {
                    // The matching data name is derived by swapping the definition suffix for the
                    // data suffix in the root name. Any key that contains that name satisfies the
                    // check.
                    if (sections.Key.ToUpper(CultureInfo.InvariantCulture).Contains(SR._DEFINITION))
                    {
                        indexOfBrackets = 0;
                        sectionName = ValidationHelper.GetRootName(sections.Key, ref indexOfBrackets).ToUpper(CultureInfo.InvariantCulture).Replace(SR._DEFINITION, SR._DATA);

                        dataSectionPresent = false;

                        foreach (KeyValuePair<string, string> definitionSection in sectionNames)
                        {
                            if (definitionSection.Key.ToUpper(CultureInfo.InvariantCulture).Contains(sectionName))
                            {
                                dataSectionPresent = true;
                                break;
                            }
                        }

                        if (!dataSectionPresent)
                        {
                            isValid = false;
                            this.SetErrors(414, string.Format(CultureInfo.InvariantCulture, SR.NoDataSectionPresent, sections.Key), string.Empty);
                            break;
                        }
                    }
                }

                this.SetStatusAndRaiseEvent(414, isValid);
            }

            return isValid;
        }

        /// <summary>
        /// Method checks whether Definition and Parameter Sections have no vertical bars (Version 3 file)
        /// </summary>
        /// <param name="version">Version of Las</param>
        /// <returns>Returns true if Definitioon and Parameter sections have no vertical bars</returns>
        private bool ParamAndDefHaveAssociation(string version)
        {
            bool isValid = true;
            if (version.Equals("3") && ValidationActions.ContainsKey(415))
            {
                foreach (string tildeLine in m_HeaderLines)
                {
                    // Definition headers that are not data headers, and every parameter header in
                    // short-suffix or long form, must carry no vertical bar.
                    if ((!tildeLine.ToUpper(CultureInfo.InvariantCulture).Contains(SR._DATA)
                        && tildeLine.ToUpper(CultureInfo.InvariantCulture).Contains(SR._DEFINITION))
                        || tildeLine.ToUpper(CultureInfo.InvariantCulture).Contains(SR._PARAMETER)
                        || tildeLine.ToUpper(CultureInfo.InvariantCulture).Contains(SR.PARAMETER))
                    {                        
                        if (tildeLine.IndexOf('|') > 0)
                        {
                            isValid = false;
                            this.SetErrors(415, string.Format(CultureInfo.InvariantCulture, SR.AssociationsPresent, tildeLine), tildeLine);
                            break;
                        }
                    }
                }

                this.SetStatusAndRaiseEvent(415, isValid);
            }

            return isValid;
        }

        /// <summary>
        /// This method will check whether each Data section has a Definition section mentioned in it
        /// </summary>
        /// <param name="sectionNames">Dictionary of section names as key and description as value</param>
        /// <param name="version">Version of Las</param>
        /// <returns>Returns true if each Data section has Definition section related to it</returns>
        private bool DataHasDefinition(Dictionary<string, string> sectionNames, string version)
        {
            bool isValid = true;
            if (version.Equals("3") && ValidationActions.ContainsKey(416))
            {
                foreach (KeyValuePair<string, string> sections in sectionNames)
                {
                    // A null value for a data section means no definition section was associated
                    // with it.
                    if ((sections.Key.ToUpper(CultureInfo.InvariantCulture).Contains(SR._DATA)) && (sections.Value == null))
                    {
                        isValid = false;
                        this.SetErrors(416, string.Format(CultureInfo.InvariantCulture, SR.NoDefinitionSection, sections.Key), string.Empty);
                        break;
                    }
                }

                this.SetStatusAndRaiseEvent(416, isValid);
            }

            return isValid;
        }

        /// <summary>
        /// This method will check whether the data section suffix matches the definition section (version3 file)
        /// </summary>
        /// <param name="sectionNames">Dictionary of section name as key and description as value</param>
        /// <param name="version">Version of Las</param>
        /// <returns>Returns true if data section suffix matches the definition sectiom</returns>
        private bool CorrectDefinitionSuffix(Dictionary<string, string> sectionNames, string version)
        {
            bool isValid = true;
            if (version.Equals("3") && ValidationActions.ContainsKey(417))
            {
                int indexOfBrackets;
                string definitionInDataset;
                foreach (KeyValuePair<string, string> sections in sectionNames)
                {
                    if (sections.Key.ToUpper(CultureInfo.InvariantCulture).Contains(SR._DATA))
                    {
                        if (sections.Value != null)
                        {
                            indexOfBrackets = 0;
                            // The associated name must have a root that contains the definition
                            // suffix. For example, a data section associated with a parameter
                            // section fails.
                            definitionInDataset = ValidationHelper.GetRootName(sections.Value, ref indexOfBrackets);
                            if (!definitionInDataset.ToUpper(CultureInfo.InvariantCulture).Contains(SR._DEFINITION))
                            {
                                isValid = false;
                                this.SetErrors(417, string.Format(CultureInfo.InvariantCulture, SR.NoDefinitionSection, sections.Key), string.Empty);
                                break;
                            }
                        }
                        else
                        {
                            isValid = false;
                            this.SetErrors(417, string.Format(CultureInfo.InvariantCulture, SR.NoDefinitionSection, sections.Key), string.Empty);
                            break;
                        }
                    }
                }

                this.SetStatusAndRaiseEvent(417, isValid);
            }

            return isValid;
        }

        /// <summary>
        /// This method checks whether a definition section exists for each Data section in a LAS file
        /// </summary>
        /// <param name="sectionNames">Dictionary of sections as key and description as value</param>
        /// <param name="version">Version of LAs</param>
        /// <returns>Returns true if a definition section exists for data section</returns>
        private bool DefinitionExists(Dictionary<string, string> sectionNames, string version)
        {
            bool isValid = true;
            if (version.Equals("3") && ValidationActions.ContainsKey(418))
            {
                foreach (KeyValuePair<string, string> sections in sectionNames)
                {
                    if (sections.Key.ToUpper(CultureInfo.InvariantCulture).Contains(SR._DATA))
                    {
                        if (sections.Value != null)
                        {                            
                            // The associated definition name must itself be one of the file's
                            // sections.
                            if (!ValidationHelper.HasSection(sectionNames, sections.Value))
                            {
                                isValid = false;
                                this.SetErrors(418, string.Format(CultureInfo.InvariantCulture, SR.NoDefinitionSection, sections.Key), string.Empty);
                                break;
                            }
                        }
                        else
                        {
                            isValid = false;
                            this.SetErrors(418, string.Format(CultureInfo.InvariantCulture, SR.NoAssociationsPresent, sections.Key), string.Empty);
                            break;
                        }
                    }
                }

                this.SetStatusAndRaiseEvent(418, isValid);
            }

            return isValid;
        }

        /// <summary>
        /// This method sets the status of the specified validation action and raises an validation complete event
        /// </summary>
        /// <param name="actionId">Id of the action</param>
        /// <param name="status">Status to be set</param>
        private void SetStatusAndRaiseEvent(int actionId, bool status)
        {
            //// Since the action implementation are specific to version 2 or version 3, this action may not be present
            if (!this.ValidationActions.ContainsKey(actionId))
            {
                // This return also makes it safe to call for actions that were never added to the
                // group.
                return;
            }

            ((GenericValidationAction)this.ValidationActions[actionId]).SetStatus(status);
            // The parent is notified with the action object after its status is set, so listeners
            // see the final status.
            this.Parent.RaiseActionCompleteEvent(this.ValidationActions[actionId]);
        }

        /// <summary>
        /// Sets the error data and message to the Action corresponding to the given ActionId
        /// </summary>
        /// <param name="actionId">Id of the validation action</param>
        /// <param name="errorMessage">error message</param>
        /// <param name="errorLine">error data</param>
        private void SetErrors(int actionId, string errorMessage, string errorLine)
        {
            //// Since the action implementation are specific to version 2 or version 3, this action may not be present
            if (!this.ValidationActions.ContainsKey(actionId))
            {
                return;
            }

            // Empty values leave earlier values untouched, and a later call for the same action
            // overwrites non-empty ones.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                this.ValidationActions[actionId].ErrorMessage = errorMessage;
            }

            if (!string.IsNullOrEmpty(errorLine))
            {
                this.ValidationActions[actionId].ErrorData = errorLine;
            }
        }
    }
}
