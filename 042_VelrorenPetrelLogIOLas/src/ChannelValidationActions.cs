/*
 * Runs twelve child checks, ids 601 to 612, over the version, well and data sections of the LAS
 * metadata held by the parent validator. Evaluate resets the per-run state and calls
 * EvaluateActions. EvaluateActions reads VERS, DLM and WRAP, then STRT, STOP, STEP and NULL, and
 * walks each data section through the parent's LasFileParser. It hands the first line, the second
 * index value and every later line to the check methods. Each check registers its id in
 * m_ValidationActionStatus on first use, writes errors onto the shared GenericValidationAction
 * objects and sets their status. After the sections are walked, one completion event is raised for
 * each id registered in that run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// ChannelValidationActions contains the logic to execute Version specific validation
    /// actions specific to 1.2 and 2.0 Las files
    /// </summary>
    internal class ChannelValidationActions : GroupValidationAction
    {
        #region Local Variables

        /// <summary>
        /// Set once the first loop in EvaluateActions finds a section named A, ASCII or LOG_DATA.
        /// It is reset at the start of each run.
        /// </summary>
        bool m_HasAsciiorLogSection;       
        /// <summary>
        /// Maps each action id touched during the current run to its status. AddValidationAction
        /// registers an id at true, and most checks skip their test once the entry turns false, so
        /// the first failure recorded for an id is kept. RaiseValidationActionEvents raises events
        /// only for ids present here. Evaluate replaces the map on every run.
        /// </summary>
        Dictionary<int, bool> m_ValidationActionStatus;

        #endregion Local Variables

        #region Constructors

        /// <summary>
        /// public constructor
        /// </summary>
        public ChannelValidationActions(int actionId, int CategoryId, string description, LasValidator parent) :
            base(actionId, CategoryId, description, parent)
        {
            // Children are registered once per instance. AddActionToGroup ignores ids already
            // present, so the set of checks is fixed before any Evaluate call.
            AddChildValidationActions();
        }

        #endregion Constructors

        #region ValidationAction Overrides

        /// <summary>
        /// Action execution logic to validate the ~A section of a Las file
        /// </summary>
        protected internal override bool Evaluate()
        {
            // A new map for each run, so a failure recorded in an earlier run does not stop checks
            // from running again. The child action objects in ValidationActions are not recreated
            // here.
            m_ValidationActionStatus = new Dictionary<int, bool>();
            // Cleared before the first loop over sections sets it. Many checks read it to decide
            // whether the no-data-section error applies.
            m_HasAsciiorLogSection = false;
            // The returned value does not reflect whether any check failed; see the end of
            // EvaluateActions.
            return EvaluateActions();
        }
        #endregion ValidationAction Overrides

        #region Private Methods
        /// <summary>
        /// Method to add Child validation actions to validate ~A section
        /// </summary>
        private void AddChildValidationActions()
        {

            // 601 and 602 cover STRT, STOP and STEP presence and units. 603 to 607 compare data
            // index values against STRT, STOP and STEP. 608 to 612 cover per-line channel counts,
            // value format, wrap length and parameter-like lines. Every check method looks up its
            // child by these ids.
            AddActionToGroup(601, (int)ValidationCategory.SECTION_PARAMETERS, ActionDescriptions.SSSHaveValues);
            AddActionToGroup(602, (int)ValidationCategory.SECTION_PARAMETERS, ActionDescriptions.SSSUnitsMatch);
            AddActionToGroup(603, (int)ValidationCategory.DATA, ActionDescriptions.FirstIndexMatchesStrtValue);
            AddActionToGroup(604, (int)ValidationCategory.DATA, ActionDescriptions.LastIndexMatchesStopValue);
            AddActionToGroup(605, (int)ValidationCategory.DATA, ActionDescriptions.IncrementMatchesStepValue);
            AddActionToGroup(606, (int)ValidationCategory.DATA, ActionDescriptions.DecimalsToCarryStepPrecision);
            AddActionToGroup(607, (int)ValidationCategory.DATA, ActionDescriptions.StepRounding);
            AddActionToGroup(608, (int)ValidationCategory.DEFINITION, ActionDescriptions.DelimitedChannelCountConsistent);
            AddActionToGroup(609, (int)ValidationCategory.DEFINITION, ActionDescriptions.LineCountMatches);
            AddActionToGroup(610, (int)ValidationCategory.DEFINITION, ActionDescriptions.DefinitionFormatMatchesData);
            AddActionToGroup(611, (int)ValidationCategory.DEFINITION, ActionDescriptions.DataLineLengthConformsToWRAP);
            AddActionToGroup(612, (int)ValidationCategory.DEFINITION, ActionDescriptions.DataSectionContainParameterLines);
        }

        /// <summary>
        /// Creates a GenericValidationAction under the id unless one is already there, so a
        /// duplicate id keeps its first registration and description.
        /// </summary>
        private void AddActionToGroup(int actionId, int categoryId, string description)
        {
            if (!ValidationActions.ContainsKey(actionId))
            {
                ValidationActions.Add(actionId, new GenericValidationAction(actionId, categoryId, description));
            }
        }

        /// <summary>
        /// Pushes a status onto the child action object. Unknown ids are ignored, so callers do not
        /// need to check first.
        /// </summary>
        private void SetStatus(int actionId, bool status)
        {
            if(!ValidationActions.ContainsKey(actionId))
                return;

            ((GenericValidationAction)ValidationActions[actionId]).SetStatus(status);
        }

        /// <summary>
        /// Method to call version specific actions
        /// </summary>
        private bool EvaluateActions()
        {
            // Stays empty until the first loop over sections finds the primary data section.
            // Afterwards it selects the section whose last index value is compared with STOP.
            var asciiSectionName = string.Empty;
            // Holds the latest valid index value read from the section being walked. It is reset
            // for each section.
            double finalIndexValue = 0;
            // Stays NaN unless the primary data section yields a valid first index. While it is
            // NaN, EvaluateStopValue is not called.
            double matchingStopIndex = double.NaN;
            string version;
            string delimiter;
            string wrapValue;
            // Defaults to no wrap. WRAP is read only for versions 1.2 and 2, so files of other
            // versions are read as unwrapped.
            bool isWrap = false;
            // These two flags are copied from the parser only after a section named A, ASCII or
            // LOG_DATA has been opened. They are later handed to the STOP check.
            bool isTimeBasedLas = false;
            bool isIndexInTwoColumns = false;

            // Without a parent or metadata nothing can be read. The method returns false before
            // any action is registered, so no events are raised.
            if (Parent == null)
                return false;

            if (string.IsNullOrEmpty(Parent.MetaData))
                return false;

          
            // This flag is not changed after this point.
            var actionStatus = true;

           
            // Collects the parameter lines of the section named V or VERSION, using ~ to find
            // section headers. VERS, DLM and WRAP are each looked up in those lines.
            IList definitionLines = ValidationHelper.GetParameterLines(Parent.MetaData, new string[]{SR.V,SR.VERSION}, SR.Tilde, false);
            var versionParam = ValidationHelper.GetParameterLine(SR.VERS, definitionLines, true);
            var delimiterParam = ValidationHelper.GetParameterLine(SR.DLM, definitionLines, true);
            var wrapParam = ValidationHelper.GetParameterLine(SR.WRAP, definitionLines, true);

            // Without parsable VERS info the whole group stops here with false, and no checks or
            // events run.
            var versionInfo = ValidationHelper.GetParameterInfo(versionParam);
            
            if (versionInfo == null)
                return false;

            version = versionInfo.Value;

            var dvalue=0.0;
            // AllowDecimalPoint rejects signs and thousands separators. A parsed version is
            // printed again in invariant form, so 2.0 or 2.00 becomes 2 and 1.20 becomes 1.2.
            // These are the forms the later version comparisons test for. An unparsable version
            // becomes empty and matches neither.
            if(double.TryParse(version,NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture,out dvalue))
            {
                version = dvalue.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                version = string.Empty;
            }

            // A DLM line whose info cannot be parsed gives an empty delimiter. If there is no DLM
            // line, the delimiter is a space. The next step turns an empty delimiter into a space
            // as well.
            if (!string.IsNullOrEmpty(delimiterParam))
            {
                var delimiterInfo = ValidationHelper.GetParameterInfo(delimiterParam);
                if (delimiterInfo == null)
                    delimiter = string.Empty;
                else delimiter = delimiterInfo.Value;
            }
            else
            {
               delimiter = " "; 
            }
                       

            if (string.IsNullOrEmpty(delimiter))
            {
                delimiter = " ";
            }

                // ValidationHelper.GetDelimiter turns the DLM text into the single character used
                // to split data lines and passed to the parser's reads.
                var chDelimiter = ValidationHelper.GetDelimiter(delimiter);

            
               // WRAP matters only for versions 1.2 and 2. If the WRAP line has no parsable info,
               // the value is empty, and GetWrapValue treats that as no wrap.
               if (version.Equals("1.2") || version.Equals("2"))
                {
                     var wrapInfo = ValidationHelper.GetParameterInfo(wrapParam);
                if (wrapInfo == null)
                        wrapValue = string.Empty;
                    else wrapValue = wrapInfo.Value;
                      isWrap = GetWrapValue(wrapValue);
                }
            

                // Section headers are grouped into data sets keyed by section name. For each data
                // section, the entry's element at index 1 is later used as the name of the section
                // whose parameter lines define that data section's channels.
                IList sections = ValidationHelper.GetSectionHeaderLines(Parent.MetaData, SR.Tilde);
                var sectionHeaderColl = ValidationHelper.GetSections(sections);
                var dataSetsColl = ValidationHelper.GenerateDataSets(sectionHeaderColl);

                // Well-section lines come from the section named W or WELL.
                IList welllines = ValidationHelper.GetParameterLines(Parent.MetaData, new string[]{SR.W,SR.WELL}, SR.Tilde, false);

                        // The parent's shared parser is used for every section read below. The
                        // checks only read its time-based and two-column flags.
                        LasFileParser parser = Parent.LasFileParser;


                    
  
                // Without well-section lines the run ends with false before STRT, STOP or STEP are
                // read, and no events are raised.
                if (welllines.Count == 0)
                    return false;




                // STRT, STOP, STEP and NULL all come from the well section. Any of the parsed
                // infos may be null, and the checks that use them test for that first.
                string strtDefinition = ValidationHelper.GetParameterLine(SR.STRT, welllines, true);
                string stopDefinition = ValidationHelper.GetParameterLine(SR.STOP, welllines, true);
                var stepDefinition = ValidationHelper.GetParameterLine(SR.STEP, welllines, true);
                var nullDefinition = ValidationHelper.GetParameterLine(SR.NULL, welllines, true);

                var startInfo = ValidationHelper.GetParameterInfo(strtDefinition);
                var stopInfo = ValidationHelper.GetParameterInfo(stopDefinition);
                var stepInfo = ValidationHelper.GetParameterInfo(stepDefinition);
                var nullInfo = ValidationHelper.GetParameterInfo(nullDefinition);


                // 601 runs once per run, before any data section is opened in this run. The
                // time-based flag it reads is therefore whatever the parser holds at that moment.
                DoSSSHaveValues(startInfo, stopInfo, stepInfo, ref parser);

                // The first section whose upper-cased name is A, ASCII or LOG_DATA becomes the
                // primary data section. Its name selects the section compared with STOP, and
                // whether one exists is recorded for every later check.
                foreach(var kvpFilePosition in Parent.SectionFilePositions)
                {
                        if( kvpFilePosition.Key.ToUpper(CultureInfo.InvariantCulture).Equals(SR.A)  || 
                            kvpFilePosition.Key.ToUpper(CultureInfo.InvariantCulture).Equals(SR.ASCII)||
                            kvpFilePosition.Key.ToUpper(CultureInfo.InvariantCulture).Equals(SR.LOG_DATA))
                        {
                            m_HasAsciiorLogSection = true;
                            asciiSectionName = kvpFilePosition.Key;
                            break;
                        }
                    
                }

                // This loop is wider than the first. It also walks sections whose upper-cased name
                // contains the _DATA text, so secondary data sections get the per-line channel
                // checks. The start, step and wrap checks stay limited to the names A, ASCII or
                // LOG_DATA.
                foreach(var kvpSectionPosition in Parent.SectionFilePositions)
                {
                        if( kvpSectionPosition.Key.ToUpper(CultureInfo.InvariantCulture).Equals(SR.A) || 
                            kvpSectionPosition.Key.ToUpper(CultureInfo.InvariantCulture).Equals(SR.ASCII) ||
                            kvpSectionPosition.Key.ToUpper(CultureInfo.InvariantCulture).Contains(SR._DATA))
                        {
                            var sectionName = kvpSectionPosition.Key;
                            string firstLine;

                            
                            // Per-section accumulators. The largest line measure and the text of
                            // that line feed the wrap check, and firstIndex and finalIndexValue
                            // track the first and the latest index values.
                            var maxLineLength = 0;
                            var eachMaxLineLength = 0;
                            var itemCount = 0;
                            string maxLengthLine = string.Empty;
                            // The chained assignment also resets finalIndexValue to zero for each
                            // section.
                            var firstIndex = finalIndexValue = 0.0;
                            string lineData;

                            // The data-set key has any | characters removed. A section with no
                            // matching data set is skipped entirely.
                            if( dataSetsColl.ContainsKey(kvpSectionPosition.Key.Replace("|", string.Empty)))
                            {
                                string dataDefinitions = dataSetsColl[kvpSectionPosition.Key.Replace("|",string.Empty)][1];

                                
                                // The first entry of this list is treated as the index channel by
                                // the unit, decimals and step checks.
                                IList<RawParameter> sectionDefinitions = GetParameters(dataDefinitions);

                                // A section without channel definitions skips the unit check. Only
                                // the index channel's unit is compared with STRT, STOP and STEP.
                                if (sectionDefinitions.Count > 0)
                                {
                                     DoSSSUnitsMatch(sectionName, startInfo, stopInfo, stepInfo, sectionDefinitions[0]);
                                }

                                 // Opens the file at this section's stored position. It returns
                                 // the first index value, and through out parameters the first
                                 // data line and itemCount, which is used as the first line's
                                 // measure for the wrap check. A result of -1 or NaN is treated as
                                 // no usable value.
                                 var readResult = parser.InitializeIndexValueRead(Parent.FilePath,
                                                                                 SR.Tilde, 0,
                                                                                 kvpSectionPosition.Value, isWrap,
                                                                                 sectionDefinitions.Count, chDelimiter, out firstLine,
                                                                                 out itemCount);
                                    
                                // The flags are taken after the read is initialized. For a primary
                                // section they describe that section's index.
                                if( kvpSectionPosition.Key.ToUpper(CultureInfo.InvariantCulture).Equals(SR.A) ||
                                        kvpSectionPosition.Key.ToUpper(CultureInfo.InvariantCulture).Equals(SR.ASCII) ||
                                        kvpSectionPosition.Key.ToUpper(CultureInfo.InvariantCulture).Equals(SR.LOG_DATA))
                                {
  
                                    isTimeBasedLas = parser.IsTimeBasedlas;
                                    isIndexInTwoColumns = parser.IsIndexInTwoColumns;
                                }
                                
                                
                                // Two-column index lines whose first line holds a colon skip all
                                // checks for this section.
                                if (parser.IsIndexInTwoColumns && firstLine != null && firstLine.Contains(SR.Colon))
                                    continue;

                                // readResult.Equals(double.NaN) is used because double.Equals
                                // treats NaN as equal to NaN, while == would never match. An empty
                                // first line also skips the section's checks.
                                if (readResult != -1 && readResult.Equals(double.NaN) == false && String.IsNullOrEmpty(firstLine) == false)
                                {
                                    var valuesCount = 0;

                                    firstIndex = finalIndexValue = readResult;
                                   

                                   

                                    // Counts the index values read, with the first line counted as
                                    // one. This count drives the step checks and the five-value
                                    // limit.
                                    valuesCount++;

                                    // The start value, line count, format and parameter-line
                                    // checks run on the first line only. EvaluateBulkDataLine then
                                    // runs the checks that every line gets, so 612 examines the
                                    // first line twice.
                                    EvaluateFirstLine(firstLine, chDelimiter, ref sectionDefinitions, firstIndex, sectionName, startInfo,
                                                      nullInfo, strtDefinition, ref parser);

                                    EvaluateBulkDataLine(firstLine,chDelimiter,ref sectionDefinitions);

                                    // The first line's measure starts the running maximum used by
                                    // the wrap check.
                                    if (maxLineLength < itemCount)
                                    {
                                        maxLineLength = itemCount;
                                        maxLengthLine = firstLine;
                                    }

                                    // Each loop step reads one more index value. The loop ends on
                                    // a NaN or -1 result or at the five-value limit.
                                    while (true)
                                    {
                                        // Unless the parent asks for the entire bulk, reading
                                        // stops after five index values: the first line plus four
                                        // more reads. finalIndexValue is then the fifth index, not
                                        // the section's last, and EvaluateStopValue skips its
                                        // comparison in this mode.
                                        if (Parent.ValidateEntireBulk == false &&
                                            valuesCount == 5)
                                        {
                                            break;
                                        }

                                        // Returns the next index value, and through out parameters
                                        // the line text and its measure for the wrap check.
                                        readResult = parser.ReadNextIndexValue(SR.Tilde, sectionDefinitions.Count, chDelimiter,
                                                                               isWrap, out lineData, out eachMaxLineLength);

                                        
                                        valuesCount++;
                                        
                                        // The step checks run once, on the second read, comparing
                                        // the first two index values. A second read that returns
                                        // the end-of-data sentinel skips them.
                                        if (valuesCount == 2 && readResult.Equals(double.NaN) == false && readResult != -1)
                                        {
                                                EvaluateStepActions(firstIndex, readResult, kvpSectionPosition.Key,
                                                                    startInfo, stepInfo,
                                                                    stepDefinition, sectionDefinitions[0],
                                                                    ref parser);
                                            
                                        }

                                        // Line checks run even on the read that returns the end
                                        // marker, as long as that read produced text.
                                        if (string.IsNullOrEmpty(lineData) == false)
                                        {
                                          EvaluateBulkDataLine(lineData, chDelimiter, ref sectionDefinitions);
                                        }

                                        // The end of the section ends this section's reads.
                                        // finalIndexValue keeps the last valid index.
                                        if (readResult.Equals(double.NaN) || readResult == -1)
                                            break;

                                        // Only valid index values advance finalIndexValue.
                                        finalIndexValue = readResult;

                                        // Tracks the line with the largest measure, so that line's
                                        // text is attached if the wrap check fails.
                                        if (maxLineLength < eachMaxLineLength)
                                        {
                                            maxLineLength = eachMaxLineLength;
                                            maxLengthLine = lineData;
                                        }

                                    }

                                    
                                    // The wrap check runs once per primary section, on the largest
                                    // measure seen. Example: with WRAP YES and a largest measure
                                    // of 85, it fails against the limit of 80.
                                    if (sectionName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.A) ||
                                        sectionName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.ASCII) ||
                                        sectionName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.LOG_DATA))
                                        IsLengthConfirmToWrap(isWrap, maxLengthLine, maxLineLength, version);

                                    // Only the section chosen in the first loop supplies the value
                                    // compared with STOP.
                                    if (asciiSectionName.Equals(sectionName))
                                    {
                                        matchingStopIndex = finalIndexValue;
                                    }

                                    // Closes the read begun by InitializeIndexValueRead before the
                                    // next section opens its own.
                                    parser.EndIndexValueRead(true);

                                    

                                }
                            }
                        }
                    
                }

                

                // Without a primary data section, 604 is registered and failed with the no-section
                // message. Otherwise STOP is compared only when the primary section produced an
                // index.
                if (m_HasAsciiorLogSection == false)
                {
                    if (ValidationActions.ContainsKey(604))
                    {

                        if (m_ValidationActionStatus.ContainsKey(604) == false)
                            AddValidationAction(604);

                        SetErrors(604,
                                  string.Format(CultureInfo.InvariantCulture, SR.NoAsciiOrLogDataSection,
                                                new object[] {}), string.Empty);

                        SetValidationActionStatus(604, false);

                    }

                    

                }
                else
                {
                    // NaN means the primary section was skipped or had no valid first index. In
                    // that case 604 is not evaluated, so it is not registered and raises no event.
                    if (matchingStopIndex.Equals(double.NaN) == false)
                        EvaluateStopValue(matchingStopIndex, stopInfo, stopDefinition,Parent.ValidateEntireBulk, isTimeBasedLas,isIndexInTwoColumns);
                }

                // Events go out only after all sections are walked, so each child carries its
                // final status and last error.
                RaiseValidationActionEvents();



            

            

            // The method returns true whenever it gets this far, whatever the checks found.
            // Results travel through the child actions' statuses and events.
            return actionStatus;
        }

     

        /// <summary>
        /// Reads the parameter lines of the named definition section and returns one RawParameter
        /// for each line that parses, in the order GetParameterLines gives. Lines without info are
        /// dropped. Duplicate removal relies on RawParameter's Equals.
        /// </summary>
        private IList<RawParameter> GetParameters(string sectionName)
        {
            IList<RawParameter> parameters = new List<RawParameter>();
            IList sectionData = ValidationHelper.GetParameterLines(Parent.MetaData, new string[]{sectionName}, SR.Tilde, false);

           

              foreach (string sectionLine in sectionData)
                {
                    RawParameter parameter = ValidationHelper.GetParameterInfo(sectionLine);
                    // Null entries and duplicates are skipped. Code that indexes into this list
                    // checks each entry for null.
                    if ( parameter != null && parameters.Contains(parameter) == false)
                    {
                        parameters.Add(parameter);
                    }
                }
            

            return parameters;
        }

        /// <summary>
        /// Runs the checks that apply only to a section's first data line. These are 603 for the
        /// primary section, then 609 channel count, 610 value format and 612 parameter-line
        /// detection on the split values. The result is false if any of them failed, but the caller
        /// ignores it.
        /// </summary>
        private bool EvaluateFirstLine(string bulkDataLine, char delimiter, ref IList<RawParameter> parameters, double startIndex,
                                     string sectionName, 
                                     RawParameter startInfo, RawParameter nullInfo, string startDefinition, ref LasFileParser parser)
        {
            var result = true;

           
            // Only the primary section's first index is compared with STRT. Other data sections
            // never reach EvaluateStartValue.
            if (m_HasAsciiorLogSection)
            {

                if (
                    sectionName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.A)||
                    sectionName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.ASCII) || 
                    sectionName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.LOG_DATA))
                {
                    if (EvaluateStartValue(startIndex, startInfo, startDefinition, ref parser) == false)
                        result = false;
                }

                
            }

            // Reached without a primary section only when a section whose name contains _DATA is
            // walked. The 603 failure is then recorded even though EvaluateStartValue did not run.
            if (m_HasAsciiorLogSection == false)
            {
                if (ValidationActions.ContainsKey(603) && m_ValidationActionStatus.ContainsKey(603) == false)
                    AddValidationAction(603);

                SetErrors(603, string.Format(CultureInfo.InvariantCulture, SR.NoAsciiOrLogDataSection), string.Empty);

                SetValidationActionStatus(603, false);
              }
            

            // Splits the first line once, so the count check and the format check both see the
            // same values.
            IList channelData = GetChannelData(bulkDataLine, delimiter);

            
            if (DoesChannelCountMatch(bulkDataLine, ref channelData, ref parameters) == false)
                result = false;


            if (DoesChannelDataHaveCorrectFormat(nullInfo, ref channelData, ref parameters) == false)
                result = false;

            
            if (DoesDataLineContainParameters(bulkDataLine) == false)
                result = false;

            return result;
        }

        /// <summary>
        /// Runs once per section, on the second index value. 605 compares the observed spacing with
        /// STEP, 606 checks that the index channel's format carries as many decimals as STEP, and
        /// 607 looks for spacing that matches STEP only after rounding.
        /// </summary>
        private bool EvaluateStepActions(double firstIndex, double secondIndex,
                                         string sectionName, RawParameter startInfo, RawParameter stepInfo,
                                         string stepDefinition, RawParameter indexChannelInfo, ref LasFileParser parser)
        {
            var result = true;

           

            if (m_HasAsciiorLogSection)
            {
                if (
                     sectionName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.A) ||
                    sectionName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.ASCII) || 
                    sectionName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.LOG_DATA))
                {
                    if (EvaluateStepValue(firstIndex, secondIndex, sectionName, startInfo, stepInfo, stepDefinition, ref parser) == false)
                        result = false;

                    if (IsSufficientDecimals(indexChannelInfo, sectionName, stepInfo, ref parser) == false)
                        result = false;

                    if (IsStepRoundingError(firstIndex, secondIndex, sectionName, stepInfo, ref parser) == false)
                        result = false;
                }

                
            }

            // Without a primary section, 605, 606 and 607 all fail with the no-section message.
            // SetValidationActionStatus adds them to the run's map, so their events are raised.
            if (m_HasAsciiorLogSection == false)
            {
                
                result = false;
                SetErrors(605, SR.NoAsciiOrLogDataSection, string.Empty);
                SetValidationActionStatus(605, false);
                SetErrors(606, SR.NoAsciiOrLogDataSection, string.Empty);
                SetValidationActionStatus(606, false);
                SetErrors(607, SR.NoAsciiOrLogDataSection, string.Empty);
                SetValidationActionStatus(607, false);
            }

          

            return result;
        }

        /// <summary>
        /// Checks that every data line gets: 608 channel-count consistency and 612 parameter-line
        /// detection. The line is split here on its own, separate from EvaluateFirstLine.
        /// </summary>
        private bool EvaluateBulkDataLine(string bulkDataLine, char delimiter, ref IList<RawParameter> parameters)
        {
            var result = true;



            IList channelData = GetChannelData(bulkDataLine, delimiter);

            // Without a primary section the wrap check never runs, so 611 is marked failed with
            // the no-section message on each line instead.
            if (m_HasAsciiorLogSection == false)
            {
                result = false;
                SetErrors(611, SR.NoAsciiOrLogDataSection, string.Empty);
                SetValidationActionStatus(611, false);

               
            }

            
            if (IsChannelCountConsistent(bulkDataLine, ref channelData, ref parameters) == false)
                result = false;

           
            if (DoesDataLineContainParameters(bulkDataLine) == false)
                result = false;

            return result;
        }


        

        /// <summary>
        /// 601 reports the first of STRT, STOP or STEP whose info is missing or whose value is
        /// empty. When all three are present and the file is not time-based, it reports the first
        /// value that does not parse as a number with NumberStyles.Any in invariant culture.
        /// Example: STRT 1000, STOP 1500, STEP 0.5 passes, while a STOP value of N/A fails on STOP.
        /// </summary>
        private bool DoSSSHaveValues(RawParameter startInfo, RawParameter stopInfo, RawParameter stepInfo, ref LasFileParser parser)
        {
            var result = true;

            if (ValidationActions.ContainsKey(601))
            {

                if (m_ValidationActionStatus.ContainsKey(601) == false)
                    AddValidationAction(601);
                // The entry exists here because it was registered just above. Once it is false,
                // the check is not repeated in this run.
                if (m_ValidationActionStatus[601])
                {


                    var missingParameter = string.Empty;

                    if (startInfo == null || String.IsNullOrEmpty(startInfo.Value))
                        missingParameter = SR.STRT;
                    else if (stopInfo == null || String.IsNullOrEmpty(stopInfo.Value))
                        missingParameter = SR.STOP;
                    else if (stepInfo == null || String.IsNullOrEmpty(stepInfo.Value))
                        missingParameter = SR.STEP;

                    if (String.IsNullOrEmpty(missingParameter) == false)
                    {
                        result = false;
                        SetErrors(601,
                                  string.Format(CultureInfo.InvariantCulture, SR.ParameterValueMissing,
                                                new object[] {missingParameter}), string.Empty);
                    }
                    else if (parser.IsTimeBasedlas == false)
                    {

                        // For time-based files the values are dates, so this numeric parse applies
                        // only to other files.
                        double strtValue = default(double);
                        double stopValue = default(double);
                        double stepValue = default(double);

                        var errorParameter = string.Empty;

                        if (
                            double.TryParse(startInfo.Value, NumberStyles.Any, CultureInfo.InvariantCulture,
                                            out strtValue) == false)
                            errorParameter = SR.STRT;
                        else if (
                            double.TryParse(stopInfo.Value, NumberStyles.Any, CultureInfo.InvariantCulture,
                                            out stopValue) == false)
                            errorParameter = SR.STOP;
                        else if (
                            double.TryParse(stepInfo.Value, NumberStyles.Any, CultureInfo.InvariantCulture,
                                            out stepValue) == false)
                            errorParameter = SR.STEP;

                        if (String.IsNullOrEmpty(errorParameter) == false)
                        {
                            result = false;
                            SetErrors(601,
                                      string.Format(CultureInfo.InvariantCulture, SR.SSSNonNumeric,
                                                    new object[] {errorParameter}), string.Empty);
                        }
                    }
                }
                // Status is written on every call that reaches here.
                SetValidationActionStatus(601, result);
            }
            return result;
        }

        /// <summary>
        /// 602 runs for each data section, but only sections named ASCII or A, or whose name
        /// contains LOG_DATA, are compared. Missing units count as empty, and comparison ignores
        /// case. If STRT, STOP and STEP and the index channel all have no unit, the check passes.
        /// Example: STRT M, STOP M, STEP m with index unit FT fails and lists M, M, m, FT.
        /// </summary>
        private bool DoSSSUnitsMatch(string sectionName,
                                     RawParameter startInfo, RawParameter stopInfo,
                                     RawParameter stepInfo, RawParameter indexChannelInfo)
        {
            var result = true;

             if (ValidationActions.ContainsKey(602))
            {

                if (m_ValidationActionStatus.ContainsKey(602) == false)
                    AddValidationAction(602);

                // Once a failure is recorded, later calls skip the check and leave the failure in
                // place.
                if (m_ValidationActionStatus[602])
                {
                    if ( sectionName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.ASCII) || 
                        sectionName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.A) ||
                        sectionName.ToUpper(CultureInfo.InvariantCulture).Contains(SR.LOG_DATA))
                    {


                        string missingParameter = string.Empty;

                        if (startInfo == null)
                            missingParameter = SR.STRT;
                        else if (stopInfo == null)
                            missingParameter = SR.STOP;
                        else if (stepInfo == null)
                            missingParameter = SR.STEP;

                        if (String.IsNullOrEmpty(missingParameter) == false)
                        {
                            result = false;
                            // Each missing parameter has its own message. The first missing one is
                            // reported, in the order STRT, STOP, STEP.
                            if (missingParameter.Equals(SR.STRT))
                            {
                                SetErrors(602,
                                          string.Format(CultureInfo.InvariantCulture,
                                                        SR.StartParameterNotAvailable),
                                          string.Empty);
                            }
                            else if (missingParameter.Equals(SR.STEP))
                            {
                                SetErrors(602,
                                          string.Format(CultureInfo.InvariantCulture,
                                                        SR.StepParameterNotAvailable),
                                          string.Empty);
                            }
                            else if (missingParameter.Equals(SR.STOP))
                            {
                                SetErrors(602,
                                          string.Format(CultureInfo.InvariantCulture,
                                                        SR.StopParameterNotAvailable),
                                          string.Empty);
                            }
                        }
                        else
                        {
                            var strtUnit = string.Empty;
                            var stopUnit = string.Empty;
                            var stepUnit = string.Empty;
                            var indexUnit =string.Empty;

                            if (string.IsNullOrEmpty(startInfo.Unit) == false)
                                strtUnit = startInfo.Unit;

                            if (string.IsNullOrEmpty(stopInfo.Unit) == false)
                                stopUnit = stopInfo.Unit;

                            if (string.IsNullOrEmpty(stepInfo.Unit) == false)
                                stepUnit = stepInfo.Unit;

                            if (indexChannelInfo != null && string.IsNullOrEmpty(indexChannelInfo.Unit) == false)
                                indexUnit = indexChannelInfo.Unit;

                            // Three pairwise comparisons link all four units: STRT with STOP, STOP
                            // with STEP, and the index unit with STRT.
                            if (
                                 strtUnit.Equals(stopUnit, StringComparison.InvariantCultureIgnoreCase) == false ||
                                 stopUnit.Equals(stepUnit,StringComparison.InvariantCultureIgnoreCase) == false ||
                                 indexUnit.Equals(strtUnit,StringComparison.InvariantCultureIgnoreCase) == false)
                            {
                                result = false;
                                SetErrors(602,
                                          string.Format(CultureInfo.InvariantCulture, SR.SSSUnitsDontMatch,
                                                        new object[] {strtUnit, stopUnit, stepUnit, indexUnit}),
                                          string.Empty);
                            }
                        }
                    }
                    SetValidationActionStatus(602, result);
                }
            }

             return result;
        }

        /// <summary>
        /// 603 compares the primary section's first index value with STRT. For a time-based file
        /// with a one-column index, STRT must contain a slash and is compared as a date. For other
        /// files, STRT must parse and equal the index exactly. A time-based file with a two-column
        /// index is not compared.
        /// </summary>
        private bool EvaluateStartValue(double startIndex, RawParameter startInfo, string startDefinition, ref LasFileParser parser)
        {
            var result = true;
            if (ValidationActions.ContainsKey(603))
            {

                if (m_ValidationActionStatus.ContainsKey(603) == false)
                    AddValidationAction(603);

                if (m_ValidationActionStatus[603])
                {
                    if(m_HasAsciiorLogSection==false)
                    {
                        
                        result = false;
                        SetErrors(603,
                                  string.Format(CultureInfo.InvariantCulture,
                                                SR.NoAsciiOrLogDataSection),
                                  string.Empty);
                        SetValidationActionStatus(603,result);
                        return result;
                    }

                    if (startInfo == null)
                    {
                        SetErrors(603,
                                  string.Format(CultureInfo.InvariantCulture, SR.StartParameterNotAvailable,
                                                new object[] {SR.STRT}), string.Empty);
                        result = false;
                    }
                    else if (String.IsNullOrEmpty(startInfo.Value))
                    {
                        result = false;
                        SetErrors(603,
                                  string.Format(CultureInfo.InvariantCulture, SR.ParameterValueMissing,
                                                new object[] {SR.STRT}), startDefinition);
                    }
                    else
                    {
                        if(parser.IsTimeBasedlas && !parser.IsIndexInTwoColumns)
                        {
                            if (startInfo.Value.Contains(SR.ForwardSlash)==false)
                            {
                                result = false;
                                SetErrors(603,
                                  string.Format(CultureInfo.InvariantCulture, SR.UnrecognizedDateFormat, new object[] {startInfo.Value}),
                                  startDefinition);
                            }
                            else
                            {
                                var startDateTime = DateTime.MinValue;
                                // Spaces are replaced by slashes before parsing with the current
                                // culture. The parse result is ignored. On failure startDateTime
                                // is DateTime.MinValue, whose ToOADate is 0, so the check fails
                                // unless the first index is 0.
                                DateTime.TryParse(startInfo.Value.Replace(SR.SPACE, SR.ForwardSlash), out startDateTime);

                                // Both sides are printed with current-culture ToString and
                                // compared as text. They match only when their default printed
                                // forms are identical.
                                if (startIndex.ToString().Equals(startDateTime.ToOADate().ToString())==false)
                                {
                                    result = false;
                                    SetErrors(603,
                                              string.Format(CultureInfo.InvariantCulture,
                                                            SR.StartValueDoesNotMatch,
                                                            new object[] {startInfo.Value, startIndex}), startDefinition);
                                }
                            }
                        }
                        else if(!(parser.IsTimeBasedlas &&  parser.IsIndexInTwoColumns ))
                        {
                            var startStrtValue = double.NaN;
                            // A STRT that fails to parse stays NaN. NaN never equals any value,
                            // so it is reported as a mismatch.
                            if (!double.TryParse(startInfo.Value,NumberStyles.Float,CultureInfo.InvariantCulture,out startStrtValue))
                            {
                                startStrtValue = double.NaN;
                            }
                            if (startIndex.Equals(startStrtValue) == false)
                            {
                                    result = false;
                                    SetErrors(603,
                                              string.Format(CultureInfo.InvariantCulture,
                                                            SR.StartValueDoesNotMatch,
                                                            new object[] {startInfo.Value, startIndex}), startDefinition);
                            }
                        }
                        
                    }
                }
                SetValidationActionStatus(603, result);
            }

            return result;
        }

       

        /// <summary>
        /// 604 compares the last index of the primary section with STOP. The comparison only
        /// happens when the entire bulk was read; otherwise the status is simply written as true.
        /// This check does not consult the stored status before testing. A time-based file with a
        /// two-column index is not compared.
        /// </summary>
        private bool EvaluateStopValue(double stopIndex, RawParameter stopInfo, string stopDefinition, bool validateEntireBulk, bool isTimebasedLas, bool isIndexInTwoColumns)
        {
            var result = true;
            if (ValidationActions.ContainsKey(604))
            {

                if (m_ValidationActionStatus.ContainsKey(604) == false)
                    AddValidationAction(604);

                if (validateEntireBulk)
                {
                    if (stopInfo == null)
                    {
                        SetErrors(604,
                                  string.Format(CultureInfo.InvariantCulture, SR.StopParameterNotAvailable,
                                                new object[] {SR.STOP}), string.Empty);
                        result = false;
                    }
                    else if (String.IsNullOrEmpty(stopInfo.Value))
                    {
                        result = false;
                        SetErrors(604,
                                  string.Format(CultureInfo.InvariantCulture, SR.ParameterValueMissing,
                                                new object[] {SR.STOP}), stopDefinition);
                    }
                    else
                    {
                        // The time-based path mirrors EvaluateStartValue. STOP must contain a
                        // slash, is parsed with spaces replaced by slashes, and its OLE Automation
                        // date text is compared with the index text.
                        if(isTimebasedLas)
                        {
                            if(isIndexInTwoColumns==false)
                            {

                                 if(stopInfo.Value.Contains(SR.ForwardSlash)==false)
                                 {
                                    result = false;
                                 SetErrors(604,
                                  string.Format(CultureInfo.InvariantCulture, SR.UnrecognizedDateFormat, new object[] {stopInfo.Value}),
                                  stopDefinition);
                                 }
                                 else
                                 {
                                     var stopDateTime = DateTime.MinValue;
                                    // The parse result is ignored. An unparsable date leaves
                                    // DateTime.MinValue, whose ToOADate is 0.
                                    DateTime.TryParse(stopInfo.Value.Replace(SR.SPACE, SR.ForwardSlash), out stopDateTime);

                                    if (stopIndex.ToString().Equals(stopDateTime.ToOADate().ToString()) == false)
                                    {
                                        result = false;
                                        SetErrors(604,
                                                  string.Format(CultureInfo.InvariantCulture,
                                                                SR.StopValueDoesNotMatch,
                                                                new object[] {stopInfo.Value, stopIndex}), stopDefinition);
                                    }
                                 }
                            }
                        }
                        else
                        {
                            // The parse result is ignored. On failure the out value is 0, so an
                            // unparsable STOP matches only a final index of 0.
                            var stopStopValue =0d;
                            double.TryParse(stopInfo.Value,NumberStyles.Float,CultureInfo.InvariantCulture,out stopStopValue);
                            if (stopIndex.Equals(stopStopValue)==false)
                            {
                                result = false;
                                SetErrors(604,
                                          string.Format(CultureInfo.InvariantCulture, SR.StopValueDoesNotMatch,
                                                        new object[] {stopInfo.Value, stopIndex}), stopDefinition);
                            }
                        }
                        
                    }
                }
                // Status is written whether or not a comparison ran.
                SetValidationActionStatus(604, result);
            }

            return result;
        }

        /// <summary>
        /// 605 checks that the spacing between the first two index values agrees with STEP.
        /// Time-based files with a one-column index compare the spacing in seconds. Other files
        /// compare the rounded difference with STEP as printed text. Time-based files with a
        /// two-column index are not compared.
        /// </summary>
        private bool EvaluateStepValue(double firstIndex, double secondIndex,
                                       string sectionName, RawParameter startInfo, RawParameter stepInfo,
                                       string stepDefinition, ref LasFileParser parser)
        {
            var result = true;
            if (ValidationActions.ContainsKey(605))
            {

                if (m_ValidationActionStatus.ContainsKey(605) == false)
                    AddValidationAction(605);

                if (m_ValidationActionStatus[605])
                {
                    if ( sectionName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.ASCII) || 
                        sectionName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.A) ||
                        sectionName.ToUpper(CultureInfo.InvariantCulture).Contains(SR.LOG_DATA))
                    {
                        if (stepInfo == null)
                        {
                            SetErrors(605,
                                      string.Format(CultureInfo.InvariantCulture, SR.StepParameterNotAvailable,
                                                    new object[] {SR.STEP}), string.Empty);
                            result = false;
                        }
                        else if (String.IsNullOrEmpty(stepInfo.Value))
                        {
                            result = false;
                            SetErrors(605,
                                      string.Format(CultureInfo.InvariantCulture, SR.ParameterValueMissing,
                                                    new object[] {SR.STEP}), stepDefinition);
                        }
                        else
                        {


                            if(parser.IsTimeBasedlas && !parser.IsIndexInTwoColumns )
                            {
                                var test=DateTime.MinValue;
                                // DateTime.TryParse leaves DateTime.MinValue on failure. Any other
                                // value means STEP looks like a date, which is rejected just like
                                // a STEP containing a slash.
                                DateTime.TryParse(stepInfo.Value,out test);

                                if(stepInfo.Value.Contains(SR.ForwardSlash) || test!=DateTime.MinValue)
                                {
                                    result = false;
                                    SetErrors(605,
                                      string.Format(CultureInfo.InvariantCulture, SR.UnrecognizedStepValue, new object[] {stepInfo.Value}),
                                      stepDefinition);
                                }
                                else
                                {
                                    // A STRT without a slash adds an error, but the spacing
                                    // comparison below still runs and may replace the message.
                                    if (startInfo != null && String.IsNullOrEmpty(startInfo.Value) == false)
                                        if (startInfo.Value.Contains(SR.ForwardSlash) == false)
                                        {
                                            result = false;
                                            SetErrors(605,
                                                      string.Format(CultureInfo.InvariantCulture,
                                                                    SR.UnrecognizedDateFormat,
                                                                    new object[] {startInfo.Value}),
                                                      stepDefinition);
                                        }

                                    var firstTime = DateTime.MinValue;
                                    var secondTime = DateTime.MinValue;

                                    // Index values are OLE Automation dates, so their difference
                                    // is a TimeSpan. FromOADate rounds to whole milliseconds.
                                    firstTime = DateTime.FromOADate(firstIndex);
                                    secondTime = DateTime.FromOADate(secondIndex);

                                    double stepStepValue;
                                    // AllowDecimalPoint rejects a sign. A negative or unparsable
                                    // STEP becomes 0 and then fails against any nonzero gap.
                                    double.TryParse(stepInfo.Value,NumberStyles.AllowDecimalPoint,CultureInfo.InvariantCulture,out stepStepValue);


                                    // Direction does not matter here: the absolute gap in seconds
                                    // is compared with STEP. Example: index values one minute
                                    // apart give 60, so STEP 60 passes. Equal index values are not
                                    // compared.
                                    if (firstIndex < secondIndex)
                                    {
                                        TimeSpan secondscount = secondTime - firstTime;
                                        if (stepStepValue.Equals(secondscount.TotalSeconds) == false)
                                        {
                                            result = false;
                                            SetErrors(605,
                                                      string.Format(CultureInfo.InvariantCulture, SR.StepValueDoesNotMatch,
                                                                    new object[]
                                                                        {stepInfo.Value, (secondTime - firstTime).TotalSeconds}),
                                                      string.Empty);
                                        }
                                    }
                                    else if (firstIndex > secondIndex)
                                    {
                                        TimeSpan secondscount = firstTime - secondTime;
                                        if (stepStepValue.Equals(secondscount.TotalSeconds) == false)
                                        {
                                            result = false;
                                            SetErrors(605,
                                                      string.Format(CultureInfo.InvariantCulture, SR.StepValueDoesNotMatch,
                                                                    new object[]
                                                                        {stepInfo.Value, (firstTime - secondTime).TotalSeconds}),
                                                      string.Empty);
                                        }
                                    }
                                }
                            }
                            else if (!(parser.IsTimeBasedlas &&  parser.IsIndexInTwoColumns ))
                            {
                                // Counts the characters after the first SR.Dot in STEP. For 0.125
                                // that is 3, and for 10 it is 0.
                                var numDecimals = 0;
                                if (stepInfo.Value.Contains(SR.Dot))
                                {
                                    numDecimals =
                                        stepInfo.Value.Substring(stepInfo.Value.IndexOf(SR.Dot),
                                                                 stepInfo.Value.Length - stepInfo.Value.IndexOf(SR.Dot) - 1)
                                            .Length;
                                }

                                double stepStepValue;
                                double.TryParse(stepInfo.Value,NumberStyles.Any, CultureInfo.InvariantCulture, out stepStepValue);

                                // For an increasing index, the difference is rounded to STEP's
                                // decimal count and compared with STEP as printed text. Example:
                                // STEP 0.5 with 1000.0 then 1000.5 gives 0.5 and passes. STEP 0.5
                                // with 1000.0 then 1000.25 rounds to 0.2 and fails.
                                if (firstIndex < secondIndex)
                                {
                                    if (
                                        stepStepValue.ToString().Equals(
                                            Math.Round((secondIndex - firstIndex), numDecimals).ToString()) == false)
                                    {
                                        result = false;
                                        SetErrors(605,
                                                  string.Format(CultureInfo.InvariantCulture, SR.StepValueDoesNotMatch,
                                                                new object[] {
                                                                    stepInfo.Value, (secondIndex - firstIndex)
                                                                }), string.Empty);
                                    }
                                }
                                else
                                    if (secondIndex < firstIndex)
                                    {
                                        // For a decreasing index, the difference is negative, so
                                        // only a negative STEP matches. Example: STEP -0.5 with
                                        // 1000.5 then 1000.0 passes, while STEP 0.5 fails.
                                        if (
                                            stepStepValue.ToString().Equals(
                                                Math.Round((secondIndex - firstIndex), numDecimals).ToString()) == false)
                                        {
                                            result = false;
                                            SetErrors(605,
                                                      string.Format(CultureInfo.InvariantCulture, SR.StepValueDoesNotMatch,
                                                                    new object[] {
                                                                        stepInfo.Value, (secondIndex - firstIndex)
                                                                    }), string.Empty);
                                        }
                                    }
                            }
                            
                        }
                    }
                }
                SetValidationActionStatus(605, result);
            }

            return result;
        }

        /// <summary>
        /// 611 applies only to versions 1.2 and 2. With wrap, the largest line measure may not
        /// exceed 80. Without wrap, the limit is 250. The text of the largest line is attached as
        /// error data. Other versions return true and register nothing.
        /// </summary>
        private bool IsLengthConfirmToWrap(bool isWrap, string lineData, int maxLineLength, string version)
        {
            var result = true;
            
            if(version.Equals("1.2") || version.Equals("2"))
            {
                if (ValidationActions.ContainsKey(611))
                {

                    if (m_ValidationActionStatus.ContainsKey(611) == false)
                        AddValidationAction(611);

                    if (m_ValidationActionStatus[611])
                    {

                        if (isWrap)
                        {
                            if (maxLineLength > 80)
                            {
                                result = false;
                                SetErrors(611, SR.WrapYCountExceeded80, lineData);
                            }
                        }
                        else
                        {
                            if (maxLineLength > 250)
                            {
                                result = false;
                                SetErrors(611, SR.WrapNCountExceeded250, lineData);
                            }
                        }
                    }
                    // Status is written on failure, or when the child has none yet, so a later
                    // pass does not replace a status already set.
                    if (result == false || ValidationActions[611].Status.HasValue == false)
                        SetValidationActionStatus(611, result);
                }
            }
           

            return result;
        }

        private bool DoesChannelCountMatch(string bulkDataLine, ref IList channelData, ref IList<RawParameter> sectionDefinitions)
        {
            var result = true;
            if (ValidationActions.ContainsKey(609))
            {

                if (m_ValidationActionStatus.ContainsKey(609) == false)
                    AddValidationAction(609);

                if (m_ValidationActionStatus[609])
                {
                    // The status is written only on failure or when none is set yet, so one bad
                    // first line keeps 609 failed for the rest of the run.
                    if (channelData == null || channelData.Count <= 0)
                    {
                        result = false;
                        SetErrors(609,
                                  string.Format(CultureInfo.InvariantCulture, SR.InvalidChannelData, new object[] { }),
                                  bulkDataLine);
                    }

                    else if (channelData.Count != sectionDefinitions.Count)
                    {
                        result = false;
                        SetErrors(609,
                                  string.Format(CultureInfo.InvariantCulture, SR.ChannelCountNotMatches,
                                                new object[] {channelData.Count, sectionDefinitions.Count}), bulkDataLine);
                    }
                }
                if (result == false || ValidationActions[609].Status.HasValue == false)
                    SetValidationActionStatus(609, result);
            }
            return result;
        }

        /// <summary>
        /// 608 applies the same count test as 609 to every line read, so a count that drifts in
        /// later lines is caught here.
        /// </summary>
        private bool IsChannelCountConsistent(string bulkDataLine, ref IList channelData, ref IList<RawParameter> sectionDefinitions)
        {
            var result = true;
            if (ValidationActions.ContainsKey(608))
            {

                if (m_ValidationActionStatus.ContainsKey(608) == false)
                    AddValidationAction(608);

                if (m_ValidationActionStatus[608])
                {
                    if (channelData == null || channelData.Count <= 0)
                    {
                        result = false;
                        SetErrors(608,
                                  string.Format(CultureInfo.InvariantCulture, SR.InvalidChannelData, new object[] { }),
                                  bulkDataLine);
                    }

                    else if (channelData.Count != sectionDefinitions.Count)
                    {
                        result = false;
                        SetErrors(608,
                                  string.Format(CultureInfo.InvariantCulture, SR.ChannelCountNotMatches,
                                                new object[] {channelData.Count, sectionDefinitions.Count}), bulkDataLine);
                    }
                }
                else
                {
                    // After a failure this returns false at once without writing status again, so
                    // the first failing line's details stay as the error.
                    return false;
                }
                if (result == false || ValidationActions[608].Status.HasValue == false)
                    SetValidationActionStatus(608, result);
            }
            return result;
        }

        /// <summary>
        /// 606 checks that the index channel's format carries at least as many decimals as STEP.
        /// Time-based files and a missing STEP pass. A STEP that is zero or does not parse fails as
        /// invalid. Example: format F10.2 gives 2 and STEP 0.125 gives 3, so 2 &lt; 3 fails.
        /// </summary>
        private bool IsSufficientDecimals(RawParameter indexChannelInfo, string sectionName, RawParameter stepInfo, ref LasFileParser parser)
        {
            var result = true;
            if (ValidationActions.ContainsKey(606))
            {

                if (m_ValidationActionStatus.ContainsKey(606) == false)
                    AddValidationAction(606);

                if (m_ValidationActionStatus[606])
                {

                    if ( sectionName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.ASCII) ||
                        sectionName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.A) || 
                        sectionName.ToUpper(CultureInfo.InvariantCulture).Contains(SR.LOG_DATA))
                    {
                        if (parser.IsTimeBasedlas)
                        {
                            result = true;
                        }
                        else if (stepInfo == null)
                        {
                            result = true;
                        }
                        else if (String.IsNullOrEmpty(stepInfo.Value) == false)
                        {
                            double stepValue;
                            // The parse result is ignored. An unparsable STEP stays 0 and is
                            // reported by the zero test below.
                            double.TryParse(stepInfo.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out stepValue);
                            if (stepValue == 0)
                            {
                                result = false;
                                SetErrors(606,
                                          string.Format(CultureInfo.InvariantCulture, SR.InvalidStepValue,
                                                        new object[] {stepInfo.Value}), string.Empty);
                            }
                            else
                            {
                                if (indexChannelInfo != null)
                                {

                                    var noOfDecimals = 0;

                                    if(parser.IsTimeBasedlas)
                                    {
                                        result = true;
                                    }
                                    else
                                    {
                                        
                                    // Digits are gathered from the first SR.Dot of the format text
                                    // to its end. For F10.2 that is 2. Other characters after the
                                    // dot are skipped.
                                    var dataType = indexChannelInfo.DataType;
                                    var numbers = new List<char>();
                                    if (dataType.Contains(SR.Dot))
                                    {
                                        for (var index = dataType.IndexOf(SR.Dot); index < dataType.Length; index++)
                                        {
                                            if (dataType[index] >= '0' && dataType[index] <= '9')
                                                numbers.Add(dataType[index]);
                                        }
                                    }

                                        // No digits after the dot give an empty string. The parse
                                        // then fails and noOfDecimals stays 0.
                                        int.TryParse(new string(numbers.ToArray()), out noOfDecimals);
                                    }
                                    
                                   

                                    var stepValueDecimals = 0;
                                    // Only a dot after the first character counts. STEP .5 gives 0
                                    // decimals, while 0.50 gives 2.
                                    if (stepInfo.Value.IndexOf('.') > 0)
                                        stepValueDecimals =
                                            Convert.ToInt32((stepInfo.Value.Substring(
                                                stepInfo.Value.IndexOf('.') + 1,
                                                stepInfo.Value.Length - stepInfo.Value.IndexOf('.') - 1)).Length,CultureInfo.InvariantCulture);

                                    // A format without a dot is never reported, whatever STEP's
                                    // decimals.
                                    if (
                                        stepValue.ToString().IndexOf('.') != 0 &&
                                        indexChannelInfo.DataType.IndexOf('.') != 0 &&
                                        noOfDecimals < stepValueDecimals && indexChannelInfo.DataType.Contains(SR.Dot))
                                    {
                                        result = false;
                                        SetErrors(606,
                                                  string.Format(CultureInfo.InvariantCulture,
                                                                SR.NoSufficientDecimalsFormat,
                                                                new object[]
                                                                    {indexChannelInfo.DataType, stepInfo.Value, sectionName}),
                                                  string.Empty);
                                    }
                                }
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                }
                if (result == false || ValidationActions[606].Status.HasValue == false)
                    SetValidationActionStatus(606, result);
            }
            return result;
        }

        /// <summary>
        /// 607 flags a STEP that equals the observed gap only after rounding to STEP's decimal
        /// count. Example: STEP 0.33 with index 100 then 100.333 gives a gap of 0.333, which is not
        /// 0.33, and rounding to 2 decimals gives 0.33, so it fails. A gap that matches exactly, or
        /// that still differs after rounding, passes here.
        /// </summary>
        private bool IsStepRoundingError(double firstIndex, double secondIndex, string sectionName, RawParameter stepInfo, ref LasFileParser parser)
        {
            var result = true;
            if (ValidationActions.ContainsKey(607))
            {

                if (m_ValidationActionStatus.ContainsKey(607) == false)
                    AddValidationAction(607);

                if (m_ValidationActionStatus[607])
                {
                    if (sectionName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.ASCII) ||
                        sectionName.ToUpper(CultureInfo.InvariantCulture).Equals(SR.A) ||
                        sectionName.ToUpper(CultureInfo.InvariantCulture).Contains(SR.LOG_DATA))
                    {
                        if (parser.IsTimeBasedlas)
                        {
                            result = true;
                        }
                        else if (stepInfo == null)
                        {
                            result = true;
                        }
                        else if (String.IsNullOrEmpty(stepInfo.Value) == false)
                        {
                            double stepValue;

                            if (double.TryParse(stepInfo.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out stepValue) == false)
                            {
                                result = false;
                                SetErrors(607,
                                          string.Format(CultureInfo.InvariantCulture, SR.InvalidStepValue,
                                                        new object[] { stepInfo.Value }), string.Empty);
                            }
                            else
                            {
                                double actualStep = 0.0;

                                if (parser.IsTimeBasedlas)
                                {
                                    result = true;
                                }
                                else if(parser.IsTimeBasedlas==false)
                                {
                                    // The subtraction is done in decimal so binary error in the
                                    // doubles does not leak into the gap. The gap is always
                                    // positive.
                                    if (firstIndex < secondIndex)
                                        actualStep = Convert.ToDouble(Convert.ToDecimal(secondIndex) - Convert.ToDecimal(firstIndex));
                                    else
                                        actualStep = Convert.ToDouble(Convert.ToDecimal(firstIndex) - Convert.ToDecimal(secondIndex));
                                }
                                
                                if (stepValue != 0)
                                {
                                    var decimals = 0;
                                    // Decimals are counted after the first dot, only when the dot
                                    // is past the first character. A STEP with no decimals is
                                    // never checked for rounding.
                                    if (stepInfo.Value.IndexOf('.') > 0)
                                        decimals = Convert.ToInt32((stepInfo.Value.Substring(stepInfo.Value.IndexOf('.') + 1, stepInfo.Value.Length - stepInfo.Value.IndexOf('.') - 1)).Length, CultureInfo.InvariantCulture);
                                    if (decimals > 0)
                                    {
                                        if (actualStep.Equals(stepValue) == false)
                                        {
                                            // The gap is rounded to STEP's decimal count. Equality
                                            // here, after an exact mismatch above, is what marks a
                                            // rounding error.
                                            double roundedActualStep = Math.Round(actualStep, decimals);

                                            if (roundedActualStep.Equals(stepValue))
                                            {
                                                result = false;
                                                SetErrors(607,
                                                          string.Format(CultureInfo.InvariantCulture,
                                                                        SR.StepRoundingErrors,
                                                                        new object[] { stepInfo.Value, actualStep, sectionName }),
                                                          string.Empty);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    result = true;
                                }
                            }
                        }
                    }
                }
                if (result == false || ValidationActions[607].Status.HasValue == false)
                    SetValidationActionStatus(607, result);
            }
            return result;
        }

        /// <summary>
        /// 610, on a section's first line: each value is checked against its channel's format until
        /// the shorter of the two lists ends. Checking stops at the first bad value. A value counts
        /// as bad only when NULL has a non-empty value and the value is not that NULL text. Without
        /// a NULL value nothing is reported.
        /// </summary>
        private bool DoesChannelDataHaveCorrectFormat(RawParameter nullInfo, ref IList channelData, 
                                               ref IList<RawParameter> sectionDefinitions)
        {
            var result = true;
            if (ValidationActions.ContainsKey(610))
            {

                if (m_ValidationActionStatus.ContainsKey(610) == false)
                    AddValidationAction(610);

                if (m_ValidationActionStatus[610])
                {
                    // Uses the shorter length so unequal counts, already reported by 609, cannot
                    // index past either list. Example: 4 values and 5 definitions check 4.
                    var itemsLength = sectionDefinitions.Count;
                    if (channelData.Count > sectionDefinitions.Count)
                    {
                        itemsLength = sectionDefinitions.Count;
                    }
                    else if (sectionDefinitions.Count > channelData.Count)
                    {
                        itemsLength = channelData.Count;
                    }


                    for (var index = 0; index < itemsLength; index++)
                    {
                        // A channel without a format text is not checked.
                        var channelDataType = sectionDefinitions[index] != null ? sectionDefinitions[index].DataType : string.Empty;

                        if (!string.IsNullOrEmpty(channelDataType))
                        {
                            if (
                                ValidationHelper.IsDataInCorrectFormat(channelData[index].ToString(),
                                                                       channelDataType,
                                                                       string.Empty) == false &&
                                nullInfo != null &&
                                string.IsNullOrEmpty(nullInfo.Value) == false &&
                                nullInfo.Value.Equals(channelData[index].ToString()) == false)
                            {
                                result = false;

                                SetErrors(610,
                                          string.Format(CultureInfo.InvariantCulture,
                                                        SR.DataNotInCorrectFormat,
                                                        new object[] {channelData[index], channelDataType}),
                                          string.Empty);

                                break;
                            }

                        }
                    }
                    if (result == false || ValidationActions[610].Status.HasValue == false)
                        SetValidationActionStatus(610, result);

                    return result;
                }
            }

            return result;
        }

        private bool DoesDataLineContainParameters(string bulkDataLine)
        {
            var result = true;
            if (ValidationActions.ContainsKey(612))
            {

                if (m_ValidationActionStatus.ContainsKey(612) == false)
                    AddValidationAction(612);

                if (m_ValidationActionStatus[612])
                {

                    // 612 treats a line as invalid if it is empty, starts with #, or contains ~. A
                    // line where a dot comes before a colon, both past the first character, is
                    // treated as a parameter line. Example: DEPT.M 1000 : depth is flagged, and so
                    // is 1000.5 12:30, while 1000.5 2.3 passes.
                    if (string.IsNullOrEmpty(bulkDataLine) || bulkDataLine.StartsWith("#") || bulkDataLine.Contains("~"))
                    {
                        result = false;

                        SetErrors(612, SR.InvalidChannelData, bulkDataLine);
                    }
                    else if (bulkDataLine.IndexOf('.') > 0 && bulkDataLine.IndexOf(':') > 0 &&
                             bulkDataLine.IndexOf('.') < bulkDataLine.IndexOf(':'))
                    {
                        result = false;

                        SetErrors(612, SR.ParameterInDataSection, bulkDataLine);
                    }

                   
                }

                if (result == false || ValidationActions[612].Status.HasValue == false)
                    SetValidationActionStatus(612, result);
            }

            return result;
        }

        /// <summary>
        /// Splits a data line into channel values. Returns null for a null or empty line, which the
        /// count checks report as invalid data.
        /// </summary>
        private static IList GetChannelData(string bulkDataLine, char delimiter)
        {
            IList channelData = null;

            if (string.IsNullOrEmpty(bulkDataLine))
                return channelData;

            string[] items = null;
            
            // When the delimiter is the first character of SR.SPACE, runs of it count as one
            // separator and empty items are dropped. Any other delimiter keeps empty items, so two
            // commas in a row yield an empty value that still counts as a channel.
            if (delimiter.Equals(SR.SPACE.ToCharArray()[0]))
            {
                items = bulkDataLine.Split(new[] {delimiter}, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                items = bulkDataLine.Split(new[] {delimiter});
            }

            var list = new ArrayList(items);
            channelData = list;

            return list;
        }

       
        private void AddValidationAction(int actionId)
        {
            // Registers the id at true only when absent, so an id that already failed in this run
            // stays false.
            if (!m_ValidationActionStatus.ContainsKey(actionId))
            {
                m_ValidationActionStatus.Add(actionId, true);
            }
        }

        private void SetValidationActionStatus(int actionId, bool status)
        {
            // Writes both the run's map and the child action. Unlike AddValidationAction, the
            // indexer also adds an id that was never registered, so that id still raises an event.
            m_ValidationActionStatus[actionId] = status;
            SetStatus(actionId,status);
        }
        /// <summary>
        /// Method to raise validation action events after validating ~A section
        /// </summary>
        private void RaiseValidationActionEvents()
        {
            // One event per id touched in this run. Ids never touched raise nothing.
            foreach (var keyValuePair in m_ValidationActionStatus)
            {
                Parent.RaiseActionCompleteEvent(ValidationActions[keyValuePair.Key]);
            }
        }

        /// <summary>
        /// Method to set validation action error message & data for each keyvalue pair of dictionary object
        /// corresponding to the Action Id & Action description
        /// </summary>
        /// <param name="actionId"></param>
        /// <param name="errorMessage"></param>
        /// <param name="errorLine"></param>
        private void SetErrors(int actionId, string errorMessage, string errorLine)
        {
            if (!ValidationActions.ContainsKey(actionId))
                return;

            // Only non-empty text is written, so a later call with no message or no line keeps the
            // earlier value. Otherwise the latest error replaces the earlier one.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                ValidationActions[actionId].ErrorMessage = errorMessage;
            }
            // The error line passes through ValidationHelper.GetActualDataLine before it is
            // stored, and an empty result leaves the stored data unchanged.
            errorLine = ValidationHelper.GetActualDataLine(errorLine);
            if (!string.IsNullOrEmpty(errorLine))
            {
                ValidationActions[actionId].ErrorData = errorLine;
            }
        }

        /// <summary>
        /// Compares the WRAP value with SR.NO and SR.YES using exact, case-sensitive string
        /// equality. Any other text, including an empty value, gives false.
        /// </summary>
        private static bool GetWrapValue(string wrapValue)
        {
            var isWrap = false;

            if (wrapValue.Equals(SR.NO))
            {
                isWrap = false;
            }
            else if (wrapValue.Equals(SR.YES))
            {
                isWrap = true;
            }

            return isWrap;
        }
        #endregion Private Methods
    }
}
