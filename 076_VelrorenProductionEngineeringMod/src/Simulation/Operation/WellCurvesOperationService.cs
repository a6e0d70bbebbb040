/*
 * Builds the simulator input text for a well curves operation. Validate only checks that a
 * producer is set. GenerateOperationInput first has GetSensitivityInfo write a block of
 * sensitivity keywords and fill a keyword-info map for the default network. It then hands that
 * text and map, with the output settings, to WellCurvesOperationInputWriter, which produces the
 * final body. GetKeywordsForOptimizer drives the same path with the inactive-well flag raised only
 * for that call, and returns just the body text.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    internal partial class WellCurvesOperationService : OperationHandler<WellCurvesOperation>
    {
        #region Private Variables
        /// <summary>
        /// Stays false except while GetKeywordsForOptimizer is running. GenerateOperationInput
        /// copies it to the writer's InactiveWelIsValid.
        /// </summary>
        private bool _inactiveWelIsValid = false;
        #endregion

        #region Public Variables
        /// <summary>
        /// GetKeywordsForOptimizer sets this to true and does not reset it, so later input
        /// generation on the same instance keeps it true.
        /// </summary>
        public bool OutputEngOnly { get; set; }

        /// <summary>Sets the output variables the engine is asked to report.</summary>
        public void SetOutputVars(IEnumerable<IOutputVariable> outputVariables)
        {
            OutputVariables = outputVariables;
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Validate the specialized parameters
        /// </summary>
        /// <param name="operation">operation to validate</param>
        /// <param name="sensitivities">simulation sensitivities</param>
        protected override OperationStatus Validate(WellCurvesOperation operation, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            // Fails with code -1 when DataHelper.IsNullObject reports no producer; otherwise it
            // returns success with code 0.
            OperationStatus operationStatus = null;
            #region Validate producer
            // Check if any well is producer
            if (DataHelper.IsNullObject(operation.Producer))
            {
                operationStatus = new OperationStatus(false,
                    -1,
                    OperationService_Validation_NoProducer,
                    null,
                    operation);
                return operationStatus;
            }
            #endregion

            operationStatus = new OperationStatus(true, 0, OperationService_Validation_NoError, null, operation);

            return operationStatus;
        }

        /// <summary>
        /// Static, but works through the instance it is given, whose flags it changes.
        /// </summary>
        public static string GetKeywordsForOptimizer(WellCurvesOperation operation, string currentWorkingDirectory, IEnumerable<ISensitivityVariableExtension> sensitivities, IEnumerable<IBoundaryPairExtension> boundaries, WellCurvesOperationService operationService)
        {
            operationService.OutputEngOnly = true;
            // The token is given the action that clears _inactiveWelIsValid for the end of the
            // using block. The flag is cleared after the body has been read, and also if
            // generation throws.
            using (DisposableToken token = new DisposableToken(() => { operationService._inactiveWelIsValid = false; }))
            {
                operationService._inactiveWelIsValid = true;
                // Generate input lines for the operation part
                OperationInput operationInput = operationService.GenerateOperationInput(operation, currentWorkingDirectory,
                    sensitivities, boundaries);
                return operationInput.Body;
            }
        }

        /// <summary>
        /// Generates the operation input for the simulation
        /// </summary>
        /// <param name="operation">The well curves operation for which to generate the input</param>
        /// <param name="currentWorkingDirectory">The current working directory</param>
        /// <param name="sensitivities">List of sensitivties for the operation</param>
        /// <param name="boundaries">The boundary data for this operation</param>
        /// <returns>The operation input for the given node</returns>
        protected override OperationInput GenerateOperationInput(WellCurvesOperation operation,
                            string currentWorkingDirectory, IEnumerable<ISensitivityVariableExtension> sensitivities,
                            IEnumerable<IBoundaryPairExtension> boundaries)
        {
            IDictionary<string, string> keywordInfoMap;
            // keywordInfoMap is always a new dictionary, even when no network exists and the text
            // is empty.
            string inputLines = GetSensitivityInfo(operation, out keywordInfoMap, sensitivities);

            // The writer receives a read-only view of the map. The map it exposes afterwards, not
            // this local one, goes into the result.
            var inputWriter = new WellCurvesOperationInputWriter(operation, ReadOnlyDictionaryExtension.AsReadOnly(keywordInfoMap), OutputVariables, false)
            {
                InactiveWelIsValid = _inactiveWelIsValid,
                OutputEngOnly = OutputEngOnly,
                NumCases = operation.GetNumCases(sensitivities),
                CurrentWorkingDirectory = currentWorkingDirectory
            };
            string keywordForNetworkModel;
            // Child operations get a boundary lookup keyed by boundary node. If two pairs share a
            // node, the later one replaces the earlier.
            if (operation.ParentOperation != null)
            {
                Dictionary<NamedItem, IBoundaryPairExtension> boundaryDict = new Dictionary<NamedItem, IBoundaryPairExtension>();
                foreach (IBoundaryPairExtension ibr in boundaries)
                {
                    boundaryDict[ibr.BoundaryNode] = ibr;
                }
                keywordForNetworkModel = inputWriter.GenerateSingleBranchInputLines(inputLines, true, boundaryDict);
            }
            else
            {
                keywordForNetworkModel = inputWriter.GenerateSingleBranchInputLines(inputLines, true);
            }
            OperationInput operationInput = new OperationInput(inputWriter.KeywordInfoMap, inputWriter.RefrencedFiles,
                keywordForNetworkModel);
            return operationInput;
        }

        /// <summary>
        /// Get Sensitivity Info: generate fcl keywords
        /// </summary>
        private string GetSensitivityInfo(WellCurvesOperation op, out IDictionary<string, string> keywordInfoMap, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            // The out map is created before the network check so that callers never receive an
            // unassigned map.
            keywordInfoMap = new Dictionary<string, string>();
            Network network = op.Model.DefaultNetwork;
            if (network != null)
            {
                return GetNetworkSensitivityInfo(op, network, keywordInfoMap, sensitivities);
            }
            return string.Empty;
        }

        /// <summary>
        /// Get fcl keywords of network
        /// </summary>
        private string GetNetworkSensitivityInfo(WellCurvesOperation op, Network network,
            IDictionary<string, string> keywordInfoMap,
            IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            StringBuilder sb = new StringBuilder();
            // The header line is SENSITIVITY_START_KEYWORD followed by this keyword. It is
            // followed by the flow rate point count, the file name lines, and the SingleBranch
            // marker when a parent operation is set.
            string coronaKeyword = "PWIPST";
            sb.AppendLine(SENSITIVITY_START_KEYWORD + coronaKeyword);
            sb.AppendLine(string.Format(@"  flowratePoints:{0}", op.FlowratePoints));
            sb.AppendLine(@" PWIPST """ + op.GetPwiFileName(string.Empty) + @"""");
            // The stabilized and transformed file lines are written only when the operation asks
            // for them. Each file name is quoted and comes from GetPwiFileName with a suffix.
            if (op.AddStabalizedKeyword)
            {
                sb.AppendLine(@" stabalized """ + op.GetPwiFileName("Stabalized") + @"""");
            }
            if (op.AddTransformedKeyword)
            {
                sb.AppendLine(@" transformed """ + op.GetPwiFileName("Transformed") + @"""");
            }
            if (op.ParentOperation != null)
            {
                sb.AppendLine(@" inputType:SingleBranch");
            }
            var sensitivitiesString = new List<string>();
            var sensitivityList = sensitivities.ToList();
            for (int index = 0; index < sensitivityList.Count; index++)
            {
                var sensitivity = new StringBuilder();
                // Only the first five sensitivities are considered. Any sensitivity at position 5
                // or later is ignored, even if an earlier one was skipped.
                if (index == 5)
                {
                    break;
                }

                ISensitivityVariableExtension sensitivityExtension = sensitivityList[index];
                // Inactive sensitivities, those without a base object and those with a blank
                // display name produce no text, but they still use up their position.
                if (sensitivityExtension.IsActive && sensitivityExtension.BaseObject != null &&
                    !string.IsNullOrWhiteSpace(sensitivityExtension.DisplayName))
                {

                    //resolve the appropriate keyword for this sensitivity variable and value
                    string engKeyword;
                    string uiKeyword;
                    // If no engine keyword can be resolved for a sensitivity, it is skipped
                    // entirely.
                    if (!Helper.GetEngineKeywords(sensitivityExtension, network, out engKeyword, out uiKeyword))
                    {
                        continue;
                    }

                    // The prefix is chosen by position in the full list, not by count of written
                    // entries. If sensitivity 0 is inactive, sensitivity 1 still uses
                    // multiCaseKeywords[1].
                    string propPrefix = op.multiCaseKeywords[index];
                    string equal = "=";
                    string multiCaseMarker = sensitivityExtension.BaseObject.Name + SPACE + OperationLinesGenerator.SensitivityPropertyName(sensitivityExtension, op.Producer);
                    // When NoMulticaseLabel is set, a null marker is passed, so the values are
                    // formatted without the object-and-property label.
                    string engClosedOpenValues =
                        EngineHelper.FormatSensitivityValuesEng(sensitivityExtension,
                            (op.NoMulticaseLabel ? null : multiCaseMarker));
                    if (string.IsNullOrWhiteSpace(engClosedOpenValues))
                    {
                        //move on to the next sensitivity if even value for this one is empty
                        continue;
                    }

                    // With prefix P and values V this writes the line   "P=V" with two leading
                    // spaces.
                    string sensitivityEntry = string.Format(CultureInfo.InvariantCulture,
                        @"  ""{1}{0}{2}""",
                        equal, propPrefix, engClosedOpenValues);
                    sensitivity.AppendLine(sensitivityEntry);
                    // Separators only register a sub-code keyword in the map. Other objects either
                    // get an extra engine line, for system-data special objects, or get both a
                    // sub-code keyword and a track-pressure entry.
                    switch (sensitivityExtension.BaseObject)
                    {
                        case TwoPhaseSeparator _:
                            OperationExtensions.AddSubCodeKeyword(keywordInfoMap,
                                sensitivityList[index].BaseObject.Id, sensitivityList[index].UnitMeasurementName,
                                engKeyword,
                                uiKeyword, SENSITIVITY_START_KEYWORD + propPrefix);
                            break;
                        default:
                            {
                                //Some special system sensitivity need convert to SI and UI for generating sensitivity keyword
                                var special =
                                    sensitivityExtension.BaseObject as SpecialSensObject;
                                var convertToSiUi = special != null &&
                                                    special.SensitivityType ==
                                                    SpecialSensObjectType.SystemData;
                                if (convertToSiUi)
                                {
                                    // Appends a line of the form   "eng=ui symbol" %prefix, using
                                    // the engine display symbol of the unit. No map entry is added
                                    // on this path.
                                    var engEntry = string.Format("  \"{0}={1} {3}\" %{2}",
                                        engKeyword, uiKeyword, propPrefix,
                                        Helper.GetEngineDisplaySymbol(sensitivityExtension.UnitMeasurementName));
                                    sensitivity.AppendLine(engEntry);
                                }
                                else
                                {
                                    OperationExtensions.AddSubCodeKeyword(keywordInfoMap,
                                        sensitivityList[index].BaseObject.Id, sensitivityList[index].UnitMeasurementName,
                                        engKeyword, uiKeyword, SENSITIVITY_START_KEYWORD + propPrefix);
                                    OperationExtensions.AddTrackPressureLine(op, sensitivityList[index], keywordInfoMap, engKeyword, uiKeyword, SENSITIVITY_START_KEYWORD + propPrefix);
                                }

                            }
                            break;
                    }
                }

                // Builders left empty by skipped sensitivities are dropped. Each kept block
                // already ends with a newline from AppendLine, so the blocks are joined with no
                // separator.
                if (!string.IsNullOrWhiteSpace(sensitivity.ToString()))
                {
                    sensitivitiesString.Add(sensitivity.ToString());
                }
            }

            sensitivitiesString.ForEach(k => sb.Append(k));

            return sb.ToString();
        }
        #endregion
    }
}
