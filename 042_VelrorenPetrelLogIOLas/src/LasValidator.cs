using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Collections;
using System.Globalization;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Validator class validates the LAS file.
    /// 
    /// The validator groups the validation actions for the file, version, well, section title,
    /// parameter and channel sections and evaluates them when the file is validated.
    /// 
    /// The basic features of Validator is to allow users to add validation actions to be 
    /// performed using ValidateFile. Validator provides additional methods to get all validations,
    /// remove a spefic validation action and get an individual validation action.
    /// </summary>
    /// 
    public class LasValidator : FileValidator
    {
        #region Private Members

        /// <summary>
        /// The file positions of the sections, keyed by the section title.
        /// </summary>
        private readonly Dictionary<string, long> m_FramePositions;

        /// <summary>
        /// A store for all the group actions.
        /// </summary>
        private readonly IList<ValidationAction> m_GroupValidationActions;

        /// <summary>
        /// The meta data
        /// </summary>
        private StringBuilder m_MetaData;

        #endregion
        #region Constructors

        /// <summary>
        /// Constructor to instantiate the LasValidator
        /// </summary>
        public LasValidator()
        {
            m_GroupValidationActions = new List<ValidationAction>();
            m_MetaData = new StringBuilder();
            m_FramePositions = new Dictionary<string, long>();
            // The groups are created in the constructor, so their child actions are already
            // registered with the base validator before ValidateFile runs.
            this.AddValidationGroups();
        }
        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets the ServiceProvider for the application
        /// </summary>
        internal IServiceProvider ServiceProvider { get; set; }

        /// <summary>
        /// Gets the flat indicating the validatation should be done entire bulk
        /// </summary>
        internal bool ValidateEntireBulk { get; set; }

        /// <summary>
        /// Gets the LAS File Parser responsible for the parsing of the LAS file
        /// </summary>
        internal LasFileParser LasFileParser { get; set; }

        /// <summary>
        /// Gets the File path on which to do all validations
        /// </summary>
        internal string FilePath { get; set; }

        /// <summary>
        /// Gets the metadata required for validations - the code does not change to metadata.
        /// </summary>
        internal string MetaData
        {
            get
            {
                // An empty builder gives string.Empty, which canReadTheFile treats as a missing
                // version section.
                if (!string.IsNullOrEmpty(m_MetaData.ToString()))
                    return m_MetaData.ToString();
                return string.Empty;
            }
        }

        internal Dictionary<string, long> SectionFilePositions
        {
            get
            {
                // Before any section has been parsed this returns null, not an empty dictionary,
                // so callers must check for null.
                if (m_FramePositions.Count > 0)
                    return m_FramePositions;
                return null;
            }
        }

        #endregion
        #region PublicMethods

        /// <summary>
        /// Validates the file by performing all the actions provided to the validator.
        /// </summary>
        /// <param name="fileName">The file name</param>
        /// <param name="validateEntireBulk">Indicates whether to validate the entire bulk</param>
        /// <returns>A flag indicating whether a file is valid or not</returns>
        public override bool ValidateFile(String fileName, bool validateEntireBulk, out ValidationResult result)
        {
            // Initialize the validation actions
            IServiceProvider serviceProvider = ServiceProvider;
            this.FilePath = fileName;
            this.ValidateEntireBulk = validateEntireBulk;
            // A newly created object is never null, so the metadata is always loaded before the
            // version check runs.
            LasFileParser parser = new LasFileParser(serviceProvider);
            LasFileParser = parser;
            if (parser != null)
            {
                // Get the meta data required for validations - does not contain the log code.
                GetMetaData(parser, fileName);
            }

            //Validation for Version section.
            canReadTheFile();

            //Set all the actions in the group
            foreach (ValidationAction action in m_GroupValidationActions)
            {
                GroupValidationAction child = action as GroupValidationAction;
                if (child != null)
                {
                    child.EvaluateBase();
                }
            }

            result = new ValidationResult();
            //Now, iterate through all the evaluated actions 
            foreach (GroupValidationAction group in m_GroupValidationActions)
            {
                foreach (ValidationAction action in group.ValidationActions.Values)
                {
                    result.ValidationActions.Add(action);
                }
            }

            //Evaluate the unassigned actions
            ICollection<ValidationAction> actions = GetAllValidationActions();

            foreach (ValidationAction action in actions)
            {
                // Group actions were also registered with the base validator; this check makes
                // sure only actions added directly by callers are evaluated here, so none is
                // evaluated twice.
                if (!IsActionAvailable(action))
                {
                    action.EvaluateBase();
                    result.ValidationActions.Add(action);
                    //Since this is an action for which we are not going to set any error information, we need to raise the event from the actions itself.
                    RaiseActionCompleteEvent(action);
                }
            }

            return result.IsSuccessful;
        }

        /// <summary>
        /// Removes a validation action based on the action id
        /// </summary>		
        /// <param name="actionId"></param>
        public override void RemoveValidationAction(int actionId)
        {
            bool found = false;
            //First iterate through all the group actions and find the action with the mentioned action id
            foreach (ValidationAction action in m_GroupValidationActions)
            {
                GroupValidationAction group = action as GroupValidationAction;
                if (group != null)
                {
                    if (!group.ValidationActions.ContainsKey(actionId))
                    {
                        continue;
                    }
                    // Removing from a group also removes the same id from the base table, so
                    // ValidateFile does not evaluate it as a standalone action.
                    group.ValidationActions.Remove(actionId);
                    if (GetValidationAction(actionId) != null)
                    {
                        base.RemoveValidationAction(actionId);
                    }
                    found = true;
                    break;
                }
                if (action.ActionId.Equals(actionId))
                {
                    // The loop breaks straight after the Remove, so changing the list during the
                    // foreach does not cause an error.
                    m_GroupValidationActions.Remove(action);
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                //Check if the action is in the unassigned actions
                if (GetValidationAction(actionId) != null)
                {
                    base.RemoveValidationAction(actionId);
                }
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// This method raise an action complete event
        /// </summary>
        internal void RaiseActionCompleteEvent(ValidationAction action)
        {
            OnActionCompleted(action);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// This method is used to add the validation groups of a LAS file. If
        /// there need to be some addition/change in the group or action, this is the method which should
        /// be changed.
        /// </summary>
        private void AddValidationGroups()
        {
            //Create all the group actions and add to the validator
            FileValidationActions fileGroup = new FileValidationActions(100, 1, ActionDescriptions.FileActions, this);
            this.m_GroupValidationActions.Add(fileGroup);
            AddValidationsToValidator(fileGroup);

            VersionValidationActions versionGroup = new VersionValidationActions(200, 3, ActionDescriptions.VersionSectionActions, this);
            this.m_GroupValidationActions.Add(versionGroup);
            AddValidationsToValidator(versionGroup);

            WellSectionValidationActions wellSectionGroup = new WellSectionValidationActions(300, 4, ActionDescriptions.WellActions, this);
            this.m_GroupValidationActions.Add(wellSectionGroup);
            AddValidationsToValidator(wellSectionGroup);

            SectionTitleValidationActions headerGroup = new SectionTitleValidationActions(400, 2, ActionDescriptions.SectionTitleActions, this);
            this.m_GroupValidationActions.Add(headerGroup);
            AddValidationsToValidator(headerGroup);

            ParameterValidationActions parameterGroup = new ParameterValidationActions(500, 5, ActionDescriptions.ParameterValidations, this);
            this.m_GroupValidationActions.Add(parameterGroup);
            AddValidationsToValidator(parameterGroup);

            ChannelValidationActions channelGroup = new ChannelValidationActions(600, 9, ActionDescriptions.ChannelActions, this);
            this.m_GroupValidationActions.Add(channelGroup);
            AddValidationsToValidator(channelGroup);
        }

        /// <summary>
        /// This methode is used to add the actions in a group to the validator.
        /// </summary>
        /// <param name="actions">Actions to be added to the group</param>
        private void AddValidationsToValidator(GroupValidationAction actions)
        {
            foreach (ValidationAction action in actions.ValidationActions.Values)
            {
                AddValidationAction(action);
            }
        }

        private bool IsActionAvailable(ValidationAction action)
        {
            foreach (ValidationAction group in m_GroupValidationActions)
            {
                GroupValidationAction gAction = group as GroupValidationAction;
                if (gAction != null && gAction.ValidationActions.ContainsKey(action.ActionId))
                {
                    return true;
                }
            }
            return false;
        }

        private string GetMetaData(LasFileParser parser, string fileName)
        {
            //Create a meta data object
            m_MetaData = new StringBuilder();
            m_FramePositions.Clear();

            if (parser != null)
            {
                parser.SectionHeaderParsed += new EventHandler<SectionDataEventArgs>(parser_SectionHeaderReadComplete);
                parser.SectionDataParsed += new EventHandler<SectionDataEventArgs>(parser_SectionDataReadCompleted);
                // The handlers are attached only while loading, so events from a reused parser do
                // not add to this validator's metadata later.
                parser.LoadMetaData(SR.Tilde, fileName);
                parser.SectionHeaderParsed -= new EventHandler<SectionDataEventArgs>(parser_SectionHeaderReadComplete);
                parser.SectionDataParsed -= new EventHandler<SectionDataEventArgs>(parser_SectionDataReadCompleted);
            }
            return m_MetaData.ToString();
        }

        private void canReadTheFile()
        {
            try
            {
                if (!string.IsNullOrEmpty(m_MetaData.ToString()))
                {
                    IList filterSections = ValidationHelper.GetParameterLines(m_MetaData.ToString(), new string[] { SR.V, SR.VERSION }, SR.Tilde, false);
                    if (filterSections.Count <= 0)
                    {
                        throw new System.IO.InvalidDataException(SR.VersionSectionNotPresent);
                    }

                    IList mnemonics = ValidationHelper.GetMnemonics(filterSections);
                    if (!mnemonics.Contains(SR.VERS))
                    {
                        throw new System.IO.InvalidDataException(SR.VersionSectionDoesntHaveVERS);
                    }
                    string versValue = ValidationHelper.GetParamValue(this.m_MetaData.ToString(), SR.Tilde, new string[] { SR.V, SR.VERSION }, SR.VERS);
                    if (string.IsNullOrEmpty(versValue))
                    {
                        throw new System.IO.InvalidDataException(SR.VersDataNotPresent);
                    }
                    double version;
                    // When the parse fails, version is left at 0, which fails the
                    // supported-version test below.
                    double.TryParse(versValue, NumberStyles.Any, CultureInfo.InvariantCulture, out version);
                    if (versValue == null)
                    {
                        throw new System.IO.InvalidDataException(SR.VersDataNotPresent);
                    }
                    // Only 1.2, 2 and 3 are accepted. Because the value is parsed before
                    // comparing, "2.0" and "3.00" also pass, and "2.1" does not.
                    if (!version.ToString(CultureInfo.InvariantCulture).Equals("1.2") && !version.ToString(CultureInfo.InvariantCulture).Equals("2") && !version.ToString(CultureInfo.InvariantCulture).Equals("3"))
                    {
                        throw new System.IO.InvalidDataException(SR.VersDataInvalid);
                    }
                }
                else
                {
                    throw new System.IO.InvalidDataException(SR.VersionSectionNotPresent);
                }
            }
            catch (FormatException)
            {
                throw new System.IO.InvalidDataException(SR.VersInvalidData);
            }
        }

        /// <summary>
        /// Handles data event for section header
        /// </summary>
        /// <param name="sender">The event raiser</param>
        /// <param name="e">Section data event arguments</param>
        private void parser_SectionHeaderReadComplete(Object sender, SectionDataEventArgs e)
        {
            // Titles that start with the hash mark are not recorded. Titles are stored
            // upper-cased, and only the first position seen for each title is kept.
            if (!e.SectionTitle.Trim().ToUpper(CultureInfo.InvariantCulture).StartsWith(SR.HASH))
            {
                if (!m_FramePositions.ContainsKey(e.SectionTitle.ToUpper(CultureInfo.InvariantCulture)))
                {
                    m_FramePositions.Add(e.SectionTitle.ToUpper(CultureInfo.InvariantCulture), e.FramePosition);
                }
            }

            // We are interested only on Section Titles - A, ASCII,Data, Data Format, Data Specification, etc;
            if (e.SectionTitle.ToUpper(CultureInfo.InvariantCulture).Equals(SR.A) ||
                e.SectionTitle.ToUpper(CultureInfo.InvariantCulture).Equals(SR.ASCII) ||
                e.SectionTitle.ToUpper(CultureInfo.InvariantCulture).Contains(SR._DATA))
            {
                m_MetaData.AppendLine(e.SectionHeaderLine);
                // For the listed sections, setting Cancel stops the parser before their bodies are
                // read, so the log data itself never ends up in the metadata.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles data event for section data
        /// </summary>
        /// <param name="sender">The event raiser</param>
        /// <param name="e">Section data event arguments</param>
        private void parser_SectionDataReadCompleted(Object sender, SectionDataEventArgs e)
        {
            m_MetaData.Append(e.SectionData);
        }

        #endregion
    }
}
