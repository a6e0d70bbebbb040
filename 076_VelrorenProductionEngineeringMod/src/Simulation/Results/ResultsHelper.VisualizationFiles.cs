/*
 * Turns simulation output into result-service content. Booster and ESP equipment become involved
 * entities or scalar results, pump IPM JSON goes into a lookup, and plot, spot-report and
 * operation files found beside a given path become binary data items. Files are selected by the
 * branch index parsed from a trailing "_N" in their names, optionally narrowed by a filter list.
 * Each selected file is copied to a ".copy" sibling, streamed to the result service from that
 * copy, and the copy is then deleted. The remaining helpers rewrite variable and case names in
 * place and find the wellheads at the ends of a single branch for compressor comparison.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using UnitName = Velroren.Production.Engineering.Model.Infrastructure.Constants.UnitName;


namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public static partial class ResultsHelper
    {
        /// <summary>
        /// Each variable whose name starts with "OSS_Pump" is matched against every booster whose
        /// name occurs anywhere in it. A matched booster becomes an involved entity and is removed
        /// from the caller's list, so it is added at most once, and the list afterwards holds only
        /// unmatched boosters. Because matching is by substring, booster "B1" matches both
        /// "OSS_Pump_B1_Rate" and "OSS_Pump_B10_Rate".
        /// </summary>
        private static void AddBoosterInvolvedEntities(List<VariableResults> variables, List<MultiphaseBooster> boosters, IResultService resultService, List<InvolvedEntity> involvedEntities)
        {
            if (!boosters.Any()) return;

            foreach (var variable in variables.Where(results => results.Name.StartsWith(@"OSS_Pump")))
            {
                // The inner loop enumerates this snapshot, so removing matched boosters from the
                // original list inside the loop does not modify the sequence being enumerated.
                var boostersCopy = boosters.ToList();
                foreach (var ossPump in boostersCopy.Where(ossPump => variable.Name.Contains(ossPump.Name)))
                {
                    var involvedEntity = resultService.CreateInvolvedEntity(ossPump);
                    involvedEntities.Add(involvedEntity);
                    boosters.Remove(ossPump);
                }
            }
        }

        /// <summary>
        /// This is an iterator, so GetPumpResults is not called until the caller starts
        /// enumerating, and it is called again on every new enumeration.
        /// </summary>
        private static IEnumerable<MultiphaseBooster> GetBoostersFromEquipmentResults(IImplResultsContext resultsContext, BranchData[] enabledBranches, IEngine engine)
        {
            var pumps = resultsContext.GetPumpResults(engine, enabledBranches);
            foreach (var nuVariableClass in pumps)
            {
                yield return nuVariableClass;
            }
        }

        /// <summary>
        /// Writes one result per active ESP on the wellhead, with that ESP as its only involved
        /// entity and nine scalar items tied to the ESP's durable id. If the wellhead is null or no
        /// IResultService is registered, the method returns without doing anything.
        /// </summary>
        private static void AddWellheadAsESPResult(TaskExecution operation, WellHead wellHead)
        {
            if (wellHead == null)
                return;

            var resultService = ServiceDirectory.GetService<IResultService>();
            if (resultService == null)
                return;

            // The operation type is computed once and shared by every ESP result created in the
            // loop.
            Type operationType = operation.GetOperationTypeForResult();

            // iterate over equipment list
            foreach (var esp in wellHead.AllEquipments<ESP>().Where(e => e.IsActive))
            {
                var dataItems = new List<DataItem>();

                // create involved entities dataset
                var item = resultService.CreateInvolvedEntity(esp);
                var involvedEntities = new List<InvolvedEntity>() { item };

                // Every item uses UnitName.none and an empty string. The two flow rates carry the
                // production-rate quantity, and all the rest carry the dimensionless quantity,
                // including the manufacturer and model values.
                dataItems.Add(resultService.CreateScalarDataItem(ParameterName.MinFlowRate2, UnitName.none, "", esp.DurableId.Instance, QuantityUnit.QueryProductionRate.Instance, esp.MinFlowRate));
                dataItems.Add(resultService.CreateScalarDataItem(ParameterName.MaxFlowRate2, UnitName.none, "", esp.DurableId.Instance, QuantityUnit.QueryProductionRate.Instance, esp.MaxFlowRate));
                dataItems.Add(resultService.CreateScalarDataItem(ParameterName.FlowAdjustmentFactor, UnitName.none, "", esp.DurableId.Instance, QuantityUnit.QueryDimensionless.Instance, esp.FlowrateFactor));
                dataItems.Add(resultService.CreateScalarDataItem(ParameterName.EspHeadFactor, UnitName.none, "", esp.DurableId.Instance, QuantityUnit.QueryDimensionless.Instance, esp.HeadFactor));
                dataItems.Add(resultService.CreateScalarDataItem(ParameterName.NumPoles, UnitName.none, "", esp.DurableId.Instance, QuantityUnit.QueryDimensionless.Instance, esp.EffectiveNumberOfPoles));
                dataItems.Add(resultService.CreateScalarDataItem(ParameterName.EspSlippageFactor, UnitName.none, "", esp.DurableId.Instance, QuantityUnit.QueryDimensionless.Instance, esp.EffectiveSlippageFactor));
                dataItems.Add(resultService.CreateScalarDataItem(ParameterName.NumStages, UnitName.none, "", esp.DurableId.Instance, QuantityUnit.QueryDimensionless.Instance, esp.NumberStages));
                dataItems.Add(resultService.CreateScalarDataItem(ParameterName.DataSourceName, UnitName.none, "", esp.DurableId.Instance, QuantityUnit.QueryDimensionless.Instance, esp.Manufacturer));
                dataItems.Add(resultService.CreateScalarDataItem(ParameterName.ModelName, UnitName.none, "", esp.DurableId.Instance, QuantityUnit.QueryDimensionless.Instance, esp.Model));

                // create results for ESP
                resultService.CreateResult(operation, UnitName.none, UnitName.none, esp.DurableId.Instance, "", involvedEntities.ToArray(), dataItems, false, operationType);
            }
        }

        /// <summary>
        /// Returns true only when the type is ESP, the key holds no non-empty entry yet, and the
        /// result is a SpotReportResult with a non-empty Gfa. An empty string is stored when there
        /// is no JSON, and the existing-entry check skips only non-empty values. So a first call
        /// with a plain result stores "" and returns false, a later call with Gfa data overwrites
        /// it and returns true, and any call after that returns false and leaves the entry
        /// unchanged.
        /// </summary>
        private static bool SetupPumpIpmVisualization(
            string esType,
            Simulation.Engine.EquipmentResult pumpResult,
            Dictionary<string, string> pumpIpmData,
            string ipmPumpKey)
        {
            // ipm charts are currently only supported for ESP pumps.
            if (esType != GenId.ESP) 
                return false;

            // Stays empty for results that are not spot reports and for spot reports whose Gfa is
            // null.
            string ipmJson = string.Empty;
            if (pumpResult is Simulation.Engine.SpotReportResult spotReport)
            {
                if (spotReport.Gfa != null)
                {
                    ipmJson = spotReport.Gfa;
                }
            }

            // add it to the dictionary if it's not there
            if (pumpIpmData.ContainsKey(ipmPumpKey) && !string.IsNullOrEmpty(pumpIpmData[ipmPumpKey]))
            {
                return false;
            }

            // The indexer either adds the key or overwrites an existing empty value.
            pumpIpmData[ipmPumpKey] = ipmJson;

            // check if the ipm value is empty
            if (string.IsNullOrEmpty(ipmJson))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Candidates are files in the path's directory that match PfmFilePattern and whose full
        /// name starts with the directory, a separator and the path's file name without extension.
        /// For example, "C:\run\model.pips" gives the prefix "C:\run\model". That prefix matches
        /// "model_Pressure_2" and also "model2_Pressure_2", but not "other_Pressure_2".
        /// </summary>
        private static List<UnstructureDataItem> AddPlotVisualizationFiles(string path, IResultService resultService, int index,  string[] mergedFilterList)
        {
            int modifiedBranchIndex = index;
            List<UnstructureDataItem> plotFiles = new List<UnstructureDataItem>();
            string fileName = Path.GetFileNameWithoutExtension(path);
            string dir = Path.GetDirectoryName(path);
            DirectoryInfo directory = new DirectoryInfo(dir);
            string pfmFilePathPrefix = string.Format("{0}{1}{2}", dir, Path.DirectorySeparatorChar,fileName);
            var pfmFiles = directory.GetFiles(PipesimPfmFiles.PfmFilePattern).Where(f => f.FullName.StartsWith(pfmFilePathPrefix));
            foreach (var file in pfmFiles)
            {
                // When the filter list is non-empty, a file is kept only if some filter name
                // passes ShouldCapturePlotFile. For example, "model_Pressure_3" is kept for index
                // 3 with the filter "Pressure".
                string description = Path.GetFileNameWithoutExtension(file.Name);

                // Post-solve plot file filtering: by default the filter list is empty, and all plots are included.
                if (mergedFilterList.Any() && !mergedFilterList.Any(name => ShouldCapturePlotFile(description, modifiedBranchIndex, name)))
                {
                    continue;
                }

                // The overwrite flag replaces a ".copy" file left by an earlier pass. This method
                // has no catch, so if CreateBinaryDataItem throws, the copy stays on disk and the
                // exception reaches the caller.
                string copyFile = file.FullName + ".copy";

                File.Copy(file.FullName, copyFile, true);
                using (var fileStream = new FileStream(copyFile, FileMode.Open))
                {
                    var dataItem = resultService.CreateBinaryDataItem(PipesimPfmFiles.DisplayName, PipesimPfmFiles.RequestType, description, fileStream);
                    // The stream is closed as soon as CreateBinaryDataItem returns, so the data
                    // item must already have read what it needs. The copy also has to be closed
                    // before File.Delete below.
                    fileStream.Close();
                    plotFiles.Add(dataItem);
                }
                File.Delete(copyFile);
            }
            return plotFiles;
        }

        /// <summary>
        /// Uses the same directory and prefix search as the plot files, but with SpotReportPattern,
        /// and wraps each file under the general operation dataset. Empty filter names are ignored
        /// when matching, but the "no filter" case is decided on the unfiltered list. A list
        /// holding only empty strings therefore captures no spot reports.
        /// </summary>
        private static List<UnstructureDataItem> AddSpotReportVisualizationFiles(string path, IResultService resultService, int index, string[] mergedFilterList)
        {
            int modifiedBranchIndex = index;
            List<UnstructureDataItem> spotReportFiles = new List<UnstructureDataItem>();
            string fileName = Path.GetFileNameWithoutExtension(path);
            string dir = Path.GetDirectoryName(path);
            DirectoryInfo directory = new DirectoryInfo(dir);
            string pfmFilePathPrefix = string.Format("{0}{1}{2}", dir, Path.DirectorySeparatorChar,fileName);
            var spotReportDataList = directory.GetFiles(DescriptionTypeUtil.SpotReportPattern).Where(f => f.FullName.StartsWith(pfmFilePathPrefix));
            foreach (var file in spotReportDataList)
            {
                string description = Path.GetFileNameWithoutExtension(file.Name);

                // The lazy Where is evaluated again for every file, each time against the same
                // filter list.
                var filterMergedList = mergedFilterList.Where(e => !string.IsNullOrEmpty(e));
                if (!mergedFilterList.Any() || filterMergedList.Any(name => ShouldCapturePlotFile(description, modifiedBranchIndex, name)))
                {
                    string copyFile = file.FullName + ".copy";

                    File.Copy(file.FullName, copyFile, true);
                    using (var fileStream = new FileStream(copyFile, FileMode.Open))
                    {
                        // Replace removes every occurrence of "{fileName}_", not only the leading
                        // one. Then everything from the last underscore onward is dropped, unless
                        // that underscore is the first character or there is none. For example,
                        // fileName "model" and description "model_Well1_Spot_2" give
                        // "Well1_Spot_2", then "Well1_Spot", and finally
                        // "model_{SpotReport}_Well1_Spot".
                        var shortDescription = description.Replace($"{fileName}_", "");
                        var indexUnderScore = shortDescription.LastIndexOf('_');
                        if (indexUnderScore > 0)
                        {
                            shortDescription = shortDescription.Substring(0, indexUnderScore);
                        }

                        var spotDescription = $"{fileName}_{DescriptionTypeUtil.SpotReport}_{shortDescription}";

                        // The composed spot description is passed as the second argument, and the
                        // raw file name without extension is passed as the third.
                        var dataItem = resultService.CreateBinaryDataItem(DescriptionTypeUtil.OperationGeneralDataSetName, spotDescription, description, fileStream);
                        fileStream.Close();
                        spotReportFiles.Add(dataItem);
                    }
                    File.Delete(copyFile);
                }
            }
            return spotReportFiles;
        }

       /// <summary>
       /// Collects ".csv" files as "Data" and ".html" files as "Html", matching the extension
       /// case-insensitively, from files named after the operation in the path's directory. An
       /// operation with a null name yields an empty list. Any exception is logged as a warning,
       /// and the items collected up to that point are returned.
       /// </summary>
       private static List<UnstructureDataItem> AddOperationVisualizationFiles(string path, IResultService resultService, int index, string[] mergedFilterList, IOperation operation)
        {
            int modifiedBranchIndex = index;
            List<UnstructureDataItem> operationFiles = new List<UnstructureDataItem>();
            try
            {
                string dir = Path.GetDirectoryName(path);
                DirectoryInfo directoryInfo = new DirectoryInfo(dir);
                if (operation.Name == null) return new List<UnstructureDataItem>();

                var operationName = operation.Name.Trim().Replace(" ", "_");
                // The name is trimmed, spaces become underscores, and then each character invalid
                // in file names becomes an underscore. For example, " My Op/1 " becomes "My_Op_1"
                // and the search pattern becomes "My_Op_1*".
                operationName = Path.GetInvalidFileNameChars().Aggregate(operationName, (current, c) => current.Replace(c, '_'));

                var filterName = $"{operationName}*";
                foreach (var file in directoryInfo.GetFiles(filterName))
                {
                    var ext = Path.GetExtension(file.FullName);
                    string typeName;
                    if (ext.ToLower() == @".csv")
                    {
                        typeName = @"Data";
                    }
                    else if (ext.ToLower() == @".html")
                    {
                        typeName = @"Html";
                    }
                    else
                    {
                        continue;
                    }

                    // The filter lambda does not use the filter name. With any non-empty filter
                    // list, a file is kept exactly when its trailing "_N" equals the branch index:
                    // "My_Op_Results_2" is kept for index 2, and "My_Op_Results" is always
                    // dropped.
                    string description = Path.GetFileNameWithoutExtension(file.Name);

                    // Post-solve file filtering: by default the filter list is empty, and all files are included.
                    if (mergedFilterList.Any() && !mergedFilterList.Any(name => ShouldCaptureOperationFile(description, modifiedBranchIndex)))
                    {
                        continue;
                    }

                    string copyFile = file.FullName + ".copy";

                    File.Copy(file.FullName, copyFile, true);

                    using (var fileStream = new FileStream(copyFile, FileMode.Open))
                    {
                        var dataItem = resultService.CreateBinaryDataItem(typeName, typeName, description, fileStream);

                        fileStream.Close();

                        operationFiles.Add(dataItem);
                    }

                    File.Delete(copyFile);
                }
            }
            catch (Exception e)
            {
                // Only the exception message is logged, without its type or stack trace.
                NuLogger.Warn(@"Problem encountered while Adding BOOSTER and TAYLOR Visualization Files. The following exception occured. Message: " + e.Message);
            }

            return operationFiles;
        }

        /// <summary>
        /// True only when the description ends in "_&lt;integer&gt;" and that integer equals
        /// branchIndex. The text before the underscore is not examined.
        /// </summary>
        private static bool ShouldCaptureOperationFile(string description, int branchIndex)
        {
            Tuple<int, string> tuple = ParsePlotFileDescription(description);
            return (tuple != null && tuple.Item1 == branchIndex);
        }

        /// <summary>
        /// Both the branch index and the plot name must match. The plot name is sanitized the same
        /// way as file names, with invalid characters becoming underscores, and it must be a suffix
        /// of the text before the index. For example, "Gas/Oil" becomes "Gas_Oil", so
        /// "model_Gas_Oil_1" matches it for branch 1.
        /// </summary>
        private static bool ShouldCapturePlotFile(string description, int branchIndex, string plotName)
        {
            Tuple<int, string> tuple = ParsePlotFileDescription(description);

            if (tuple != null)
            {
                if (tuple.Item1 == branchIndex)
                {
                    return tuple.Item2.EndsWith(Path.GetInvalidFileNameChars().Aggregate(plotName, (current, c) => current.Replace(c, '_')));
                }
            }

            return false;
        }

        /// <summary>
        /// Splits at the last underscore into the integer after it and the text before it, and
        /// returns null when the tail is not an integer. For example, "model_Pressure_12" gives
        /// (12, "model_Pressure") and "model_Pressure" gives null. int.TryParse also accepts a sign
        /// and surrounding spaces, so "model_-1" gives (-1, "model").
        /// </summary>
        public static Tuple<int,string> ParsePlotFileDescription(string description)
        {
            var ixOfUnderscore = description.LastIndexOf(@"_", StringComparison.InvariantCulture);
            int branchIndex;
            if (int.TryParse(description.Substring(ixOfUnderscore + 1), out branchIndex))
            {
                return new Tuple<int, string>(branchIndex, description.Substring(0, ixOfUnderscore));
            }

            return null;
        }

        /// <summary>
        /// Case indexes are one-based positions in CaseName, so index 2 reads CaseName[1]. Index 0
        /// or below gives a placeholder such as "EMPTY_CASE_0" instead of reading the array.
        /// </summary>
        internal static string GetCaseName(BranchData caseData, CaseInfo caseInfo)
        {
            return caseData.Index > 0
                       ? caseInfo.CaseName[caseData.Index - 1]
                       : $"EMPTY_CASE_{caseData.Index}";
        }

        /// <summary>
        /// For simulation branches that flow directly into a single compressor after a downhole split.
        /// In such cases, the variables with the name Outlet Pressure (Upstream) changes to Downhole Outlet Pressure (Upstream).
        /// The code below reverts the name change.
        /// </summary>
        private static void RevertNameChange(VariableResults variable)
        {
            // The downhole label is reverted only for names that end with it and start with one of
            // the two branch prefixes.
            if (variable.Name.EndsWith(Resources.ResultsHelper_RevertNameChange_DownholeOutletPressureUpstream))
            {
                if (variable.Name.StartsWith(Resources.ResultsHelper_RevertNameChange_Branch0) ||
                    variable.Name.StartsWith(Resources.ResultsHelper_RevertNameChange_Branch1))
                {
                    variable.Name = variable.Name.Replace(Resources.ResultsHelper_RevertNameChange_DownholeOutletPressureUpstream, Resources.ResultsHelper_RevertNameChange_OutletPressureUpstream);
                }
            }

            // Every replacement applies to every variable, in the dictionary's enumeration order,
            // so later replacements act on the output of earlier ones.
            foreach (var replace in VariableNameReplacements)
            {
                variable.Name = variable.Name.Replace(replace.Key, replace.Value);
            }
        }

        /// <summary>
        /// Replaces the engine quantity name of the user equipment in the case names and applies the unit classes of its parameters to its variables.
        /// </summary>
        private static void ChangeVariableName_For_OlgaDynamics(UserEquipment userEquipment, string uniqueName, CaseInfo caseInfo)
        {
            // Result variables are later selected by a substring match on this name.
            string pluginName = userEquipment.Name;

            // Due to uniqueness @ PIPE Branch level need to get name from correct user equipment parameters, e.g. PIPE{i} -> Equipment[i]
            string engineQuantityName = UserEquipmentEntryPoint.GetParameterEngineName(uniqueName, userEquipment.Parameters.Values);

            // The trailing dot limits rewriting to qualified names. For example, engine name
            // "PIPE3" and unique name "Pump_A" turn "PIPE3.Pressure" into "Pump_A.Pressure". When
            // no engine name is found, case names stay as they are, but the unit classes below are
            // still applied.
            if (!string.IsNullOrWhiteSpace(engineQuantityName))
            {
                // The caseInfo arrays are changed in place, so every later reader of this CaseInfo
                // sees the rewritten names.
                for (int i = 0; i < caseInfo.CaseName.Length; i++)
                {
                    caseInfo.CaseName[i] = caseInfo.CaseName[i].Replace(engineQuantityName + @".", uniqueName + @".");
                }

                for (int i = 0; i < caseInfo.CaseGroupNames.Length; i++)
                {
                    caseInfo.CaseGroupNames[i] = caseInfo.CaseGroupNames[i].Replace(engineQuantityName + @".", uniqueName + @".");
                }
            }

            foreach (var uniqueNameResult in caseInfo.SystemData)
            {
                foreach (VariableResults variable in uniqueNameResult.Results.Where(x => x.Name.Contains(pluginName)))
                {
                    // For example, "Pump_A_Point-Speed" gives the parameter name "Speed". Names
                    // without a hyphen are skipped, and so are parameters missing from the
                    // dictionary.
                    string[] names = variable.Name.Split('-');
                    if (names.Length > 1)
                    {
                        // Point variables come in the format 
                        // UserEquipment_Name+Constants.PointSuffix + "-" + Parameter.Name
                        // To find the correct parameter we will take the last
                        // element of parts
                        var parameterName = names[names.Length - 1];
                        if (userEquipment.Parameters.ContainsKey(parameterName))
                        {
                            var parameter = userEquipment.Parameters[parameterName];

                            // Override the UnitClass within SML Engine
                            variable.UnitClass = parameter.UnitClass;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used to identify the wellheads to compare for branches.
        /// </summary>
        private static void GetIdentifiersForCompressorComparison(IOperation operation, BranchData caseData, out WellHead compressionWellHead, out int compressionWellHeadIndex, out int compressorSplitWellHeadIndex,
            out WellHead comparisonWellHead, out int pumpWellHeadIndex, out int upSplitWellHeadIndex)
        {
            // Callers receive these defaults, nulls and -1, when the branch has at most one
            // equipment or the operation is not a SingleBranchOperation.
            compressionWellHead = null;
            comparisonWellHead = null;

            compressionWellHeadIndex = -1;
            compressorSplitWellHeadIndex = -1;
            pumpWellHeadIndex = -1;
            upSplitWellHeadIndex = -1;

            if (caseData.NumberOfEquipments <= 1 || !(operation is SingleBranchOperation))
            {
                return;
            }

            // Counts how many branch ends, the first and the last equipment type, are wellhead
            // types. With 0, nothing is set. With 1, that end becomes the compression wellhead.
            // With 2, the first end is the compression wellhead and the last end is the pump and
            // comparison wellhead. For example, types [WH, J, C, WH] give 2.
            switch ((WellHeadTypeCodes.Any(x => caseData.EquipmentTypes.First() == x)? 1 : 0) + (WellHeadTypeCodes.Any(x => caseData.EquipmentTypes.Last() == x)? 1 : 0))
            {
                case 1:
                    // select wellhead 
                    compressionWellHeadIndex = WellHeadTypeCodes.Any(x => caseData.EquipmentTypes.First() == x) ? 0 : caseData.NumberOfEquipments - 1;
                    compressorSplitWellHeadIndex = FindFirstJunctionInBranch(compressionWellHeadIndex, caseData);
                    compressionWellHead = compressionWellHeadIndex == 0
                                              ? (operation as SingleBranchOperation).Producer as WellHead
                                              : (operation as SingleBranchOperation).BranchTerminator as WellHead;
                    break;
                case 2:
                    // select wellhead 
                    compressionWellHeadIndex = 0;
                    compressorSplitWellHeadIndex = FindFirstJunctionInBranch(compressionWellHeadIndex, caseData);
                    compressionWellHead = (operation as SingleBranchOperation).Producer as WellHead;
                    pumpWellHeadIndex = caseData.NumberOfEquipments - 1;
                    // Each end's split index comes from FindFirstJunctionInBranch, starting from
                    // that end's own index.
                    upSplitWellHeadIndex = FindFirstJunctionInBranch(pumpWellHeadIndex, caseData);

                    comparisonWellHead =  (operation as SingleBranchOperation).BranchTerminator as WellHead;
                    break;
            }
        }

        /// <summary>
        /// The compression range is checked first, so when both ranges contain the branch,
        /// compressionWellHead wins. The early null return needs both wellheads to be null.
        /// Otherwise a matching range can still return a null wellhead. For example, compression
        /// index 0 and pump index 3 return compressionWellHead for branch 2.
        /// </summary>
        private static WellHead GetComparisonWellHead(int branchIndex, WellHead compressionWellHead, int compressionWellHeadIndex, int branchPumpIndex, WellHead wellhead, int upstreamSplitOfPump, int downStreamSplitOfPump)
        {
            if (compressionWellHead == null && wellhead == null)
            {
                return null;
            }

            if (IsWellHeadPartOfBranch(compressionWellHeadIndex,branchPumpIndex, branchIndex))
            {
                return compressionWellHead;
            }

            if (IsWellHeadPartOfBranch(upstreamSplitOfPump, downStreamSplitOfPump, branchIndex))
            {
                return wellhead;
            }

            return null;
        }

        /// <summary>
        /// The range is inclusive at both ends and works with either order: (3, 1, 2) and (1, 3, 3)
        /// are both true. With both indexes at -1, only branch -1 matches.
        /// </summary>
        private static bool IsWellHeadPartOfBranch(int firstIndex, int secondIndex, int branchIndex)
        {
            return (firstIndex <= branchIndex && branchIndex <= secondIndex) || (secondIndex <= branchIndex && branchIndex <= firstIndex);
        }
    }
}
