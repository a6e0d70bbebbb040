/*
 * Turns a profile result entry into per-equipment flowline profiles for one chosen output
 * variable. The constructor scans every tabular value array across the entry's results once,
 * building the list of selectable variables and skipping structural columns.
 * GetFlowlineProfileSegments then walks each result again, pairs the branch, total-distance and
 * chosen value columns row by row, keeps only rows belonging to requested equipment, and converts
 * values to the selected unit when one is given. The kept points are grouped by equipment and
 * turned into consecutive distance segments, together with the overall minimum and maximum
 * converted value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Ocean.Units;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    internal class FlowlineProfileBuilder
    {

        // ─────────────────────────────────────────────
        // Private members
        // ─────────────────────────────────────────────

        // List of results
        private readonly ICollection<Result> results;

        // Known result variables
        private readonly ResultVariableInfo[] resultVariables;

        // Unit service
        private readonly IUnitServiceSettings unitServiceSettings;

        // Variables not to take into account while populating infos into ResultVariables
        private static readonly string[] hiddenVariables = new string[]
            {
                //0
                OutputVariables.Guid,
                //1
                OutputVariables.Branch,
                //2
                OutputVariables.Label
            };

        // ─────────────────────────────────────────────
        // Constructor
        // ─────────────────────────────────────────────

        public FlowlineProfileBuilder(ProfileResultEntry profileResultEntry) :
            this(
                profileResultEntry,
                ServiceDirectory.GetService<IOutputVariableCatalogService>(),
                ServiceDirectory.GetService<IUnitServiceSettings>())
        {
        }

        /// <summary>
        /// Reads the results and the task execution id straight from the entry, then indexes
        /// variables by DictionaryKey so each key is offered once, built from the first array that
        /// carries it.
        /// </summary>
        public FlowlineProfileBuilder(ProfileResultEntry profileResultEntry, IOutputVariableCatalogService outputVariableCatalogService, IUnitServiceSettings unitServiceSettings)
        {
            results = profileResultEntry.Results;
            TaskExecutionDurableId = profileResultEntry.TaskExecutionDurableId;

            Dictionary<string, ResultVariableInfo> flowlineVariablesIndex = new Dictionary<string, ResultVariableInfo>();
            // Flattens every value array of every TabularDataItem across all results, so a
            // variable found in any result is listed even if other results lack it.
            foreach (var arrayDimension in results.SelectMany(o => o.ResultItems.OfType<TabularDataItem>().SelectMany(x => x.ValueArrays)))
            {
                // Skip hidden variables
                if (hiddenVariables.Contains(arrayDimension.DictionaryKey))
                    continue;

                // Skip duplicate variables
                if (flowlineVariablesIndex.ContainsKey(arrayDimension.DictionaryKey))
                    continue;

                flowlineVariablesIndex.Add(
                    arrayDimension.DictionaryKey,
                    BuildFlowlineProfileResultVariable(
                        arrayDimension.DictionaryKey,
                        arrayDimension.Name,
                        arrayDimension.Measurement,
                        outputVariableCatalogService));
            }
            // The array is built once here; ResultVariables hands out this same array, not a copy.
            resultVariables = flowlineVariablesIndex.Values.ToArray();
            this.unitServiceSettings = unitServiceSettings;
        }

        // ─────────────────────────────────────────────
        // Properties
        // ─────────────────────────────────────────────

        public ResultVariableInfo[] ResultVariables
        {
            get { return resultVariables; }
        }

        public DurableId TaskExecutionDurableId
        {
            get { return taskExecutionDurableId; }
            private set
            {
                taskExecutionDurableId = value;
            }
        }

        private DurableId taskExecutionDurableId;

        // ─────────────────────────────────────────────
        // Public Methods
        // ─────────────────────────────────────────────

        public FlowlineProfileResult GetFlowlineProfileSegments(IEnumerable<DurableId> equipmentIds, string variableKey, string selectedUnit, string dataSourceId)
        {
            double minValue = double.MaxValue;
            double maxValue = double.MinValue;
            IUnitConverter converter = null;
            // The key is matched case-insensitively against VariableResourceKey to check that the
            // variable is known; an unknown key yields an empty result before any result data is
            // read.
            var variableInfo = ResultVariables.FirstOrDefault(o => o.VariableResourceKey.Equals(variableKey, StringComparison.InvariantCultureIgnoreCase));
            if (variableInfo == null)
                return FlowlineProfileResult.Empty();

            // With no selected unit the converter stays null and values are reported as stored;
            // otherwise the conversion runs from the measurement's unit in the invariant system to
            // the chosen unit of the current catalog.
            if (!string.IsNullOrEmpty(selectedUnit))
            {
                var measurement = unitServiceSettings.CurrentCatalog.GetUnitMeasurement(variableInfo.UnitMeasurement);
                var targetUnit = unitServiceSettings.CurrentCatalog.GetUnit(selectedUnit);
                var sourceUnit = unitServiceSettings.InvariantSystem.GetUnit(measurement);

                converter = unitServiceSettings.CurrentCatalog.GetConverter(measurement, sourceUnit, targetUnit);
            }

            var segments = new List<ProfileResultInfo>();
            foreach (var result in results)
            {
                // Rebuilt for each result; if two arrays in one result share a key, the later one
                // replaces the earlier.
                var resultData = new Dictionary<string, ArrayDimension>();
                foreach (var vector in result.ResultItems.OfType<TabularDataItem>().SelectMany(x => x.ValueArrays))
                {
                    resultData[vector.DictionaryKey] = vector;
                }

                // A result is skipped unless it has the branch column, the total-distance column
                // and the requested variable, since every profile point needs all three.
                if (!resultData.TryGetValue(OutputVariables.Branch, out var branchVector))
                    continue;
                if (!resultData.TryGetValue(OutputVariables.TotalDistance.VariableKey, out var distanceVector))
                    continue;
                if (!resultData.TryGetValue(variableKey, out var valueVector))
                    continue;

                var profiles = BuildFlowlineProfile(
                    converter,
                    dataSourceId,
                    branchVector,
                    distanceVector,
                    valueVector,
                    equipmentIds,
                    out var profileMin,
                    out var profileMax);
                segments.AddRange(UpdateFlowlineProfileSegments(profiles, result.Description));

                // Each profile reports the sentinels double.MaxValue and double.MinValue when it
                // kept no points, so an empty profile never moves the running extremes.
                if (profileMin < minValue)
                    minValue = profileMin;
                if (profileMax > maxValue)
                    maxValue = profileMax;

            }

            // If the extremes still equal their starting sentinels, no requested equipment
            // produced a point in any result, and the bounds are reported as NaN.
            if (DataHelper.AlmostEqual(minValue, double.MaxValue))
                minValue = double.NaN;
            if (DataHelper.AlmostEqual(maxValue, double.MinValue))
                maxValue = double.NaN;

            return new FlowlineProfileResult(minValue, maxValue, segments);
        }

        // ─────────────────────────────────────────────
        // Private Methods
        // ─────────────────────────────────────────────

        private static IEnumerable<ProfileResultInfo> UpdateFlowlineProfileSegments(IEnumerable<ProfileEntry> profiles, string description)
        {
            // GroupBy keeps groups in the order each equipment id first appears, giving one
            // ProfileResultInfo per equipment.
            foreach (var profile in profiles.GroupBy(x=>x.DurableId))
            {
                yield return new ProfileResultInfo(profile.Key, UpdateFlowlineProfileSegments(profile));
            }
        }

        /// <summary>
        /// Sorts one equipment's points by distance and pairs each point with the next. N points
        /// give N-1 segments, and zero or one point give none. Because of yield, this runs only
        /// when the returned sequence is enumerated.
        /// </summary>
        private static IEnumerable<IProfileSegment> UpdateFlowlineProfileSegments(IEnumerable<ProfileEntry> profile)
        {
            var prev = profile.OrderBy(x => x.Distance).GetEnumerator();
            if (!prev.MoveNext())
                yield break;

            var start = prev.Current;
            while (prev.MoveNext())
            {
                var cur = prev.Current;
                // Example: points at distances 0, 10 and 25 with values 5, 7 and 4 give segments
                // (length 10, 5 to 7) and (length 15, 7 to 4). Equal distances give a zero-length
                // segment.
                yield return new ProfileSegment(
                    cur.Distance - start.Distance,
                    start.Value,
                    cur.Value);

                // The end point becomes the next segment's start, so segments chain without gaps.
                start = cur;
            }
        }

        private static ResultVariableInfo BuildFlowlineProfileResultVariable(string variableKey, string variableName, string measurement, IOutputVariableCatalogService outputVariableCatalogService)
        {
            string description;
            // When the catalog does not know the key, the array's own name serves as both the
            // description and the resource key.
            if (!outputVariableCatalogService.GetVariableName(variableKey, out string resourceKey, out description))
            {
                // Variable not found in common catalog => fall back to the variable name
                description = variableName;
                resourceKey = variableName;
            }
            return new ResultVariableInfo(variableName, string.Empty, description, resourceKey, measurement, false, variableKey);
        }

        private static IEnumerable<ProfileEntry> BuildFlowlineProfile(
                    IUnitConverter converter,
                    string dataSourceId,
                    IResultVector branches,
                    IResultVector distances,
                    IResultVector values,
                    IEnumerable<DurableId> equipmentIds,
                    out double minValue,
                    out double maxValue)
        {
            List<ProfileEntry> profilePoints = new List<ProfileEntry>();

            minValue = double.MaxValue;
            maxValue = double.MinValue;
            // Only rows present in all three columns are read; extra entries in a longer column
            // are ignored.
            var vectorLength = Math.Min(Math.Min(distances.DoubleValues.Length, values.DoubleValues.Length), branches.StringValues.Length);

            // Filter to calculate envelops only for given equipment
            // => There can be branches in network that we do not want to take into account
            string curBranchName = null, lastBranchName = null;
            for (int i = 0; i < vectorLength; i++)
            {
                // An empty branch entry continues the previous row's branch, and rows before the
                // first named branch are skipped. Example: entries "A", "", "", "B", "" with only
                // A requested put rows 0 to 2 on A and skip rows 3 and 4.
                curBranchName = GetTaskNameFromBranchVector(branches.StringValues[i], curBranchName);
                if (curBranchName == null)
                    continue;

                // A branch becomes active only when its name object differs from the active one
                // and its DurableId is among the requested equipment. Rows carried forward reuse
                // the same string object, so the membership check is skipped for them.
                DurableId durableId = new DurableId(dataSourceId, curBranchName);
                // If new durable ID and equipment needed => Start building associated edge profile
                if (!ReferenceEquals(curBranchName, lastBranchName) && equipmentIds.Contains(durableId))
                    lastBranchName = curBranchName;

                // If last active durable ID is same as current => process
                if (ReferenceEquals(curBranchName, lastBranchName))
                {
                    // Only values are converted; distances stay as stored, and the minimum and
                    // maximum are taken over the converted values.
                    var x = converter != null ? converter.Convert(values.DoubleValues[i]) : values.DoubleValues[i];
                    if (x < minValue)
                        minValue = x;
                    if (x > maxValue)
                        maxValue = x;
                    profilePoints.Add(
                        new FlowlineProfileBuilder.ProfileEntry(
                            durableId,
                            distances.DoubleValues[i],
                            x));
                }
            }

            return profilePoints;
        }

        private static string GetTaskNameFromBranchVector(string branchVector, string existingName)
        {
            if (string.IsNullOrEmpty(branchVector))
                return existingName;

            return branchVector;
        }

        /// <summary>
        /// One kept row: the equipment it belongs to, its distance along the flowline and its
        /// value, already converted when a unit was selected.
        /// </summary>
        private struct ProfileEntry
        {
            public readonly double Distance;
            public readonly double Value;
            public readonly DurableId DurableId;

            public ProfileEntry(DurableId durableId, double distance, double value)
            {
                this.DurableId = durableId;
                this.Distance = distance;
                this.Value = value;
            }
        }
    }
}
