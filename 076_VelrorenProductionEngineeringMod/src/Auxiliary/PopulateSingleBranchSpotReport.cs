/*
 * Builds spot report rows for single-branch results, taken from the task's results whose Comments
 * equal "TAB1440". PopulateGfas fills branchSpotGfas from each profile's matching curve result.
 * AddSpotReportObjects calls it unless gfaAlreadyPopulated is set, then pools the spot names,
 * types and flows of every result. It picks one profile whose key names a pooled table and passes
 * one row per spot, flagged IsSingleBranch, to reportObjectAddAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.StandardDomain.Auxiliary
{
    public static class PopulateSingleBranchSpotReport
    {
        /// <summary>
        /// For each profile, finds the result named "..._Curve_&lt;id&gt;" whose id equals the
        /// profile's Id. It stores that result's G001 pairs under the profile's key, replacing any
        /// map already there.
        /// </summary>
        public static void PopulateGfas(TaskExecution taskExecution, IEnumerable<Simulation.Results.ResultProfile> profileCollection, Dictionary<string, Dictionary<string, string>> branchSpotGfas)
        {
            IResultService resultService = ServiceDirectory.GetService<IResultService>();
            IEnumerable<Result> allResults = resultService.GetResults(taskExecution)
                .Where(r => r.Comments != null && r.Comments.Equals("TAB1440"));

            foreach (var profile in profileCollection)
            {
                if (profile == null)
                {
                    // A null entry ends the whole pass, so profiles after it get no map.
                    return;
                }

                var spotNames = new List<string>();
                var branchName = profile.Key;

                foreach (Result result in allResults)
                {
                    // The marker is matched ignoring case. For example, "Well_Curve_12" gives
                    // index 4, id portion "12" and id 12. A name starting with "_Curve_" gives 0
                    // and, like a missing marker (-1), is skipped.
                    var resultIndex = result.Name.LastIndexOf("_Curve_", StringComparison.CurrentCultureIgnoreCase);
                    if (resultIndex < 1)
                    {
                        continue;
                    }

                    var idPortion = result.Name.Substring(resultIndex + "_Curve_".Length);
                    // Text that isn't a number leaves id at 0, so it matches only a profile whose
                    // Id is 0.
                    int.TryParse(idPortion, out int id);
                    if (id != profile.Id)
                    {
                        continue;
                    }

                    var mainBranch = result.ResultItems.FirstOrDefault(r => r.ItemType == "TAB1440") as TabularDataItem;
                    var gfaProfileValues = mainBranch?.ValueArrays.FirstOrDefault(v => v.DictionaryKey == "G001");

                    if (gfaProfileValues == null)
                    {
                        continue;
                    }

                    // G001 alternates spot name and GFA value; the first result with such an array
                    // fills the map, and then the loop stops.
                    spotNames.AddRange(gfaProfileValues.StringValues);
                    var gfaMap = new Dictionary<string, string>();
                    branchSpotGfas[branchName] = gfaMap;
                    for (int i = 0; i < spotNames.Count; i += 2)
                    {
                        var spotName = spotNames[i];
                        var gfaValue = spotNames[i + 1];
                        gfaMap[spotName] = gfaValue;
                    }
                    break;
                }
            }
        }

        public static void AddSpotReportObjects(TaskExecution taskExecution, IEnumerable<Simulation.Results.ResultProfile> profileCollection, List<IAuxiliaryReportObject> reportObjects, Dictionary<string, Dictionary<string, string>> branchSpotGfas, bool gfaAlreadyPopulated, Action<IAuxiliaryReportObject> reportObjectAddAction)
        {
            if (profileCollection == null || !profileCollection.Any())
            {
                return;
            }

            IResultService resultService = ServiceDirectory.GetService<IResultService>();

            // Lets a caller that has already filled branchSpotGfas skip a second pass over the
            // results.
            if (!gfaAlreadyPopulated)
            {
                PopulateGfas(taskExecution, profileCollection, branchSpotGfas);
            }
           
            var allResults = resultService.GetResults(taskExecution).Where(r => r.Comments != null && r.Comments.Equals("TAB1440"));


            // These lists are created once, so every dictionary entry refers to the same lists.
            // They hold values from all usable results, in result order.
            var branchSpotNames = new List<string>();
            var spotTypes = new List<SpotReportType>();
            var calculatedFlows = new List<double>();
            var branchSpotDict = new Dictionary<string, List<string>>(); // aggregated
            var branchNamesToSpotTypesDict = new Dictionary<string, List<SpotReportType>>();
            var branchNamesToCalculatedFlowsDict = new Dictionary<string, List<double>>();
            var spotReports = new List<SpotReport>();

            foreach (Result result in allResults)
            {
                var mainBranch = result.ResultItems.FirstOrDefault(r => r.ItemType == "TAB1440") as TabularDataItem;

                // Results without a TAB1440 item, or missing any of the three arrays, are skipped.
                var involvedSpotNames = mainBranch?.ValueArrays.FirstOrDefault(v => v.DictionaryKey == "TAB1440");
                var spotTypeValues = mainBranch?.ValueArrays.FirstOrDefault(v => v.DictionaryKey == "BRS103");
                var flowValues = mainBranch?.ValueArrays.FirstOrDefault(v => v.DictionaryKey == "PRA020");
                if (involvedSpotNames == null || spotTypeValues == null || flowValues == null)
                {
                    continue;
                }

                foreach (var involvedEntity in result.InvolvedEntities)
                {
                    var spotReport = involvedEntity.Resolve<SpotReport>(taskExecution.DataSource);
                    spotReports.Add(spotReport);
                }

                branchSpotNames.AddRange(involvedSpotNames.StringValues);
                calculatedFlows.AddRange(flowValues.DoubleValues);
                foreach (var value in spotTypeValues.StringValues)
                {
                    // A value that doesn't parse leaves the enum's default and is still added,
                    // keeping the lists aligned by position.
                    Enum.TryParse(value, out SpotReportType spotType);
                    spotTypes.Add(spotType);
                }

                branchSpotDict[involvedSpotNames.Name] = branchSpotNames;
                branchNamesToSpotTypesDict[involvedSpotNames.Name] = spotTypes;
                branchNamesToCalculatedFlowsDict[involvedSpotNames.Name] = calculatedFlows;
            }

            if (branchSpotDict.Count == 0)
            {
                return;
            }

            // Only the first profile whose key matches a table name is used, and its rows come
            // from the pooled lists of all results.
            var resultProfile = profileCollection.FirstOrDefault(p => branchSpotDict.ContainsKey(p.Key));
            if (resultProfile == null)
            {
                return;
            }
            
            var branchName = resultProfile.Key;

            foreach (string spotName in branchSpotDict[branchName])
            {
                // IndexOf gives the first position, so a repeated spot name reuses its first
                // entry's type and flow.
                var index = branchSpotDict[branchName].IndexOf(spotName);
                var spotType = branchNamesToSpotTypesDict[branchName][index];
                var calculatedFlow = branchNamesToCalculatedFlowsDict[branchName][index];
                // Takes the first resolved report whose name is a prefix of the spot name, or null
                // if none is.
                var spotReport = spotReports.FirstOrDefault(e => spotName.StartsWith(e.Name));

                var spotReportObject = new SpotReportObject(spotReport, branchName, spotName, spotType, resultProfile, calculatedFlow)
                {
                    IsSingleBranch = true
                };

                // Rows already listed are skipped. GFA text from branchSpotGfas is attached when
                // it is present for this branch and spot.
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
