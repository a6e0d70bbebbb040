/*
 * Turns per-case network results into spot report rows for each branch profile.
 * AddSpotReportObjects first has PopulateGfas fill the shared branchSpotGfas map. Then, for each
 * profile and each case-matching result, it lines up the branch table's spot names, types and
 * flows by position. It passes one SpotReportObject per spot to reportObjectAddAction, carrying
 * the GFA string stored for that branch and spot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;

namespace Velroren.Production.Engineering.Model.StandardDomain.Auxiliary
{
    public static class PopulateNetworkSpotReport
    {
        public static void AddSpotReportObjects(TaskExecution taskExecution, Dictionary<ResultProfileKey, Simulation.Results.ResultProfile> branchNameProfileMap, List<IAuxiliaryReportObject> reportObjects, Dictionary<string, Dictionary<string, string>> branchSpotGfas, Action<IAuxiliaryReportObject> reportObjectAddAction, IEnumerable<Result> allSpotReportResults)
        {
            // Must run before the loop below, which reads the GFA strings this call stores.
            PopulateGfas(taskExecution, branchNameProfileMap, branchSpotGfas, allSpotReportResults);

            IResultService resultService = ServiceDirectory.GetService<IResultService>();

            foreach (var branchNameProfile in branchNameProfileMap)
            {
                var branchName = branchNameProfile.Key.BranchName;
                foreach (Result result in allSpotReportResults)
                {
                    SystemPerformanceCase spCase = SystemPerformanceCaseHelper.GetCaseFromResult(result);

                    // A result with no case applies to every profile; a result with a case applies
                    // only to profiles whose case equals it.
                    if (spCase != null && !branchNameProfile.Value.SystemPerformanceCase.Equals(spCase))
                    {
                        continue;
                    }

                    var branchSpotNames = new List<string>();
                    var spotTypes = new List<SpotReportType>();
                    var calculatedFlows = new List<double>();
                    var branchNamesToBranchSpotNamesDict = new Dictionary<string, List<string>>();
                    var branchNamesToSpotTypesDict = new Dictionary<string, List<SpotReportType>>();
                    var branchNamesToCalculatedFlowsDict = new Dictionary<string, List<double>>();
                    var spotReports = new List<SpotReport>();
                    // Finds the tabular item named after this profile's branch; results without
                    // one are skipped.
                    var mainBranch = result.ResultItems.FirstOrDefault(r => r.ItemType == "TAB1440" && r.Name == branchName) as TabularDataItem;

                    if (mainBranch == null)
                    {
                        continue;
                    }

                    // These are three parallel arrays matched by position: spot names, type
                    // strings and flows. If any of them is missing, the result is skipped.
                    var involvedSpotNames = mainBranch.ValueArrays.FirstOrDefault(v => v.DictionaryKey == "TAB1440");
                    var spotTypeValues = mainBranch.ValueArrays.FirstOrDefault(v => v.DictionaryKey == "BRS103");
                    var flowValues = mainBranch.ValueArrays.FirstOrDefault(v => v.DictionaryKey == "PRA020");
                    if (involvedSpotNames == null || spotTypeValues == null || flowValues == null)
                    {
                        continue;
                    }

                    foreach (var involvedEntity in result.InvolvedEntities)
                    {
                        // Each involved entity is resolved to a SpotReport for the prefix match
                        // below.
                        var spotReport = involvedEntity.Resolve<SpotReport>(taskExecution.DataSource);
                        spotReports.Add(spotReport);
                    }

                    branchSpotNames.AddRange(involvedSpotNames.StringValues);
                    calculatedFlows.AddRange(flowValues.DoubleValues);
                    foreach (var value in spotTypeValues.StringValues)
                    {
                        // A value that doesn't parse leaves the enum's default, which is still
                        // added so positions stay aligned with the names.
                        Enum.TryParse(value, out SpotReportType spotType);
                        spotTypes.Add(spotType);
                    }

                    // The entries are keyed by the value array's name, so the check below goes on
                    // only when that name equals the branch name.
                    branchNamesToBranchSpotNamesDict[involvedSpotNames.Name] = branchSpotNames;
                    branchNamesToSpotTypesDict[involvedSpotNames.Name] = spotTypes;
                    branchNamesToCalculatedFlowsDict[involvedSpotNames.Name] = calculatedFlows;

                    if (!branchNamesToBranchSpotNamesDict.ContainsKey(branchName))
                    {
                        continue;
                    }

                    foreach (string spotName in branchNamesToBranchSpotNamesDict[branchName])
                    {
                        // IndexOf returns the first position, so a spot name listed twice takes
                        // its first entry's type and flow both times.
                        var index = branchNamesToBranchSpotNamesDict[branchName].IndexOf(spotName);
                        var spotType = branchNamesToSpotTypesDict[branchName][index];
                        var calculatedFlow = branchNamesToCalculatedFlowsDict[branchName][index];
                        // Takes the first resolved report whose name is a prefix of the spot name,
                        // e.g. "P1" matches "P1-2". With no match, the row gets null.
                        var spotReport = spotReports.FirstOrDefault(e => spotName.StartsWith(e.Name));
                        var spotReportObject = new SpotReportObject(spotReport, branchName, spotName, spotType, branchNameProfile.Value, calculatedFlow);
                        // Rows already found in reportObjects are skipped; new ones go through
                        // reportObjectAddAction rather than straight into the list.
                        if (!reportObjects.Contains(spotReportObject))
                        {
                            if (branchSpotGfas.ContainsKey(branchName) && branchSpotGfas[branchName].ContainsKey(spotName))
                            {
                                spotReportObject.GfaMap = branchSpotGfas[branchName][spotName];
                            }

                            reportObjectAddAction(spotReportObject);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one spot-to-GFA map for each branch not already in branchSpotGfas. It uses the
        /// first case-matching result whose first TAB1440 item carries the branch name and has a
        /// G001 array.
        /// </summary>
        private static void PopulateGfas(TaskExecution taskExecution, Dictionary<ResultProfileKey, Simulation.Results.ResultProfile> branchNameProfileMap, Dictionary<string, Dictionary<string, string>> branchSpotGfas, IEnumerable<Result> allSpotReportResults)
        {
            foreach (var branchNameProfile in branchNameProfileMap)
            {
                var branchName = branchNameProfile.Key.BranchName;
                if (branchSpotGfas.ContainsKey(branchName))
                {
                    continue;
                }

                var branchSpotNames = new List<string>();

                foreach (Result result in allSpotReportResults)
                {
                    SystemPerformanceCase spCase = SystemPerformanceCaseHelper.GetCaseFromResult(result);

                    if (spCase != null && !branchNameProfile.Value.SystemPerformanceCase.Equals(spCase))
                    {
                        continue;
                    }

                    // Only the first TAB1440 item is checked; if its name isn't the branch, the
                    // whole result is skipped.
                    var mainBranch = result.ResultItems.FirstOrDefault(r => r.ItemType == "TAB1440") as TabularDataItem;

                    if (mainBranch == null || mainBranch.Name != branchName)
                    {
                        continue;
                    }

                    var gfaProfileValues = mainBranch.ValueArrays.FirstOrDefault(v => v.DictionaryKey == "G001");
                    if (gfaProfileValues == null)
                    {
                        continue;
                    }

                    // G001 alternates name and value, e.g. ["A","0.4","B","0.7"] gives A→"0.4" and
                    // B→"0.7"; a repeated name keeps its last value.
                    branchSpotNames.AddRange(gfaProfileValues.StringValues);
                    var gfaMap = new Dictionary<string, string>();
                    branchSpotGfas[branchName] = gfaMap;
                    for (int i = 0; i < branchSpotNames.Count; i += 2)
                    {
                        var spotName = branchSpotNames[i];
                        var gfaValue = branchSpotNames[i + 1];
                        gfaMap[spotName] = gfaValue;
                    }
                    // Stops at the first usable result, so later results never replace this
                    // branch's map.
                    break;
                }
            }
        }
    }
}
