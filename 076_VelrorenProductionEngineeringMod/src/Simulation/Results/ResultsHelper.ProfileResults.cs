/*
 * Turns one simulated branch into a set of results: a branch result, one node result per matched
 * piece of equipment, a tabular profile result, and spot report results. CreateProfileResult
 * drives the whole sequence and notifies the optional case parent after each result it creates.
 * Along the way, SetProfileResult fills the shared list of profile vectors, and
 * RemoveInvalidAndUnknownEquipmentFromExtendedEquipmentList trims the equipment list that the
 * profile result involves. PopulateEqNamesToGFA builds a name-to-GFA map that is handed on to
 * Addgfaresults. Errors that leave the branch without profile data go into the returned message,
 * and any exception is logged and turns the return value into null.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using NuLog = Velroren.Production.Engineering.Model.Infrastructure.System.NuLogger;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public static partial class ResultsHelper
    {

        /// <summary>
        /// Returns a message holding profile errors, or null if any step threw. Branch, node and
        /// profile results are created in that order, and each is reported to parent when one is
        /// given. A negative branch status stops the method after the branch result.
        /// </summary>
        private static System.Text.StringBuilder CreateProfileResult(
            string branchName,
            IList<INamedExtension> extendedEquipments,
            BranchData branchData,
            IResultService resultService,
            Dictionary<string, IList<INamedExtension>> branchesToSnotedEquipment,
            Dictionary<string, Tuple<INamedExtension, INamedExtension>> branchesToStartEndEquipments,
            Dictionary<string, INamedExtension> equipmentsDictionaryOfUnfilteredData,
            IEngine engine,
            IEnumerable<IOutputVariable> outputVariables,
            TaskExecution taskExecution,
            ISystemPerformanceCaseResult parent)
        {
            try
            {
                System.Text.StringBuilder message = new System.Text.StringBuilder();
                // The bare branch name is kept three times, because description, relatedQDesc and
                // profileResultsDescription are each extended differently below.
                string description = GetBranchDescription(branchData);
                string relatedQDesc = description;
                string profileResultsDescription = description;
                StandardDomain.Operation parentOperation = FacadeAccessor.Resolve<StandardDomain.Operation>(new DurableId(taskExecution.ConfigurationReference));
                bool isSystemPerformance = parentOperation is SystemPerformanceOperation;
                // isSystem requires both a system performance branch and a network operation; it
                // enables the branch-name fallback lookup and the branch-named node results.
                bool isSystemPerformanceBranch = IsSystemPerformanceBranch(parentOperation, branchName, parent);
                bool isSystem = isSystemPerformanceBranch && (parentOperation is NetworkSimOperation);
                Type parentType = GetResultOperationType(parentOperation, branchName, parent);
                WellHead well = null;
                Dictionary<string, string> eqNamesToGFA = new Dictionary<string, string>();
                // Index + 1 is the same one-based count that is used as nbValues further down.
                PopulateEqNamesToGFA(eqNamesToGFA, extendedEquipments, engine, branchData.Index + 1);

                IList<INamedExtension> extendedEquipmentsForBranch=null;
                if (branchesToSnotedEquipment.TryGetValue(branchName, out extendedEquipmentsForBranch))
                {
                    if (extendedEquipmentsForBranch.Count > 0)
                    {
                        // The first well head in the branch's equipment becomes the well; it is
                        // used for well-qualified equipment lookups and for the perforation path
                        // swap.
                        well = extendedEquipmentsForBranch.OfType<WellHead>().FirstOrDefault();
                        // The description gains the first equipment name, and also the last one
                        // when there are two or more; for example, branch B1 with [W1, J2] gives
                        // B1, W1 and J2 joined by DescriptionSeparator.
                        description = String.Join(DescriptionSeparator, description,
                            extendedEquipmentsForBranch[0].Name);
                        if (extendedEquipmentsForBranch.Count > 1)
                        {
                            description = String.Join(DescriptionSeparator, description,
                                extendedEquipmentsForBranch[extendedEquipmentsForBranch.Count-1].Name);
                        }
                        Tuple<INamedExtension, INamedExtension> startEndEquipments;
                        if (branchesToStartEndEquipments.TryGetValue(branchName, out startEndEquipments))
                        {
                            // When known start and end equipment exist, they name the associated
                            // profile result; otherwise it reuses the extended description.
                            relatedQDesc = String.Join(DescriptionSeparator,
                                relatedQDesc, startEndEquipments.Item1.Name, startEndEquipments.Item2.Name);
                        }
                        else
                        {
                            relatedQDesc = description;
                        }
                    }
                }
                description = SystemPerformanceCaseHelper.AddCaseIdToDescription(parent, description);

                List<IOutputVariable> outputVars = outputVariables.ToList();
                var dataItems = ParseBranchSystemResults(resultService, branchData, outputVars);
                // The branch result lists the caller's equipment in its original order, before the
                // sorted copy below is reordered or filtered.
                Result branchResult = resultService.CreateResult(
                    taskExecution,
                    branchName,
                    CoreResourceStrings.ResultsDescriptionMaterial,
                    null,
                    description,
                    resultService.CreateInvolvedEntities(extendedEquipments), // propagating the original branch extended equipments to preserve order
                    dataItems,
                    false,
                    parentType);

                if (parent != null)
                    parent.ResultCreated(branchResult, taskExecution, SystemPerformanceResultTypes.BranchResult);


                // If branch operating status is negative then don't create step results from profiles
                if (branchData?.BranchResult == null || branchData.BranchResult.Status < 0)
                {
                    return message;
                }

                // Profile results
                int nbValues = branchData.Index + 1;
                // This is a working copy, so the well swap and filtering below leave the caller's
                // list unchanged.
                List<INamedExtension> extendedEquipmentsSorted = new List<INamedExtension>(extendedEquipments);
                List<INamedExtension> newPerfPathList = new List<INamedExtension>();
                Dictionary<string, int> uniqueEquipmentNames = new Dictionary<string, int>();
                // equipment outlives the loop: after it, it holds whatever the last lookup
                // produced, possibly null, and that value is what SetProfileResult inspects for
                // depth profiles.
                var equipment = null as INamedExtension;
                // Only filled in system performance mode, so only there is a piece of equipment
                // limited to a single node result.
                HashSet<INamedExtension> processedEquipments = new HashSet<INamedExtension>();

                if (branchData.EquipmentNames == null || branchData.EquipmentNames.Length == 0)
                {
                    message.Append(CoreResourceStrings.ErrorProfileMessage);
                    message.Append(string.Format(CoreResourceStrings.NoProfileData, branchName));
                }
                else
                {
                    for (int inner = 0; inner < branchData.EquipmentNames.Length; inner++)
                    {
                        // For example, names [A, A, B] with equal types skip index 1 and keep A
                        // once.
                        if (IsRepeatedEquipmentSequence(branchData, inner))
                        {
                            // only keep the first of sequential same equipment
                            continue;
                        }
                        // Engine queries use a one-based position taken from EquipmentNameIndexes,
                        // not the loop index.
                        int indexForCall = branchData.EquipmentNameIndexes[inner] + 1;
                        var equipmentName = branchData.EquipmentNames[inner];
                        if (string.IsNullOrEmpty(equipmentName))
                            continue;
                        string venEquipmentType = GetMelteToType(engine, branchData.EquipmentTypes[inner], nbValues, indexForCall);
                        bool added = false;
                        if(!uniqueEquipmentNames.ContainsKey(equipmentName))
                        {
                            // The value is the order of first appearance; it later builds
                            // entityType. A name is recorded even when no equipment is found for
                            // it.
                            uniqueEquipmentNames.Add(equipmentName, uniqueEquipmentNames.Count);
                            added = true;
                        }

                        // Empty names were already skipped, so this only rejects whitespace-only
                        // names, unless they are the last entry and a well exists.
                        if (!string.IsNullOrWhiteSpace(equipmentName) || (inner == branchData.EquipmentNames.Length - 1 && well != null))
                        {
                            bool isDup = true;

                            // With a well, the key well instance id plus name is tried first; a
                            // hit keeps isDup true. Otherwise the bare name is used, and in system
                            // mode the branch name is the last resort.
                            if (well == null || !equipmentsDictionaryOfUnfilteredData.TryGetValue(well.DurableId.Instance + equipmentName, out equipment))
                            {
                                isDup = false;
                                equipmentsDictionaryOfUnfilteredData.TryGetValue(equipmentName, out equipment);
                                if (isSystem && (equipment == null))
                                {
                                    equipmentsDictionaryOfUnfilteredData.TryGetValue(branchName, out equipment);
                                }
                            }

                            if ((equipment != null) && !processedEquipments.Contains(equipment))
                            {
                                if (isSystemPerformance)
                                {
                                    processedEquipments.Add(equipment);
                                }
                                // Equipment found through the well-qualified key on its name's
                                // first appearance is collected to replace the well in the
                                // involved entity list.
                                if (added && isDup)
                                {
                                    newPerfPathList.Add(equipment);
                                }
                                if (equipment is FlowControlValve)
                                {
                                    // Flow control valves always use the valve result type,
                                    // whatever type the engine reported.
                                    venEquipmentType = VenEquipmentTypes.VALVE;
                                }
                                EquipmentResult equiptResult = GetEquipResult(engine, venEquipmentType, nbValues, indexForCall);
                                AddAssociatedFluidResult(equipment, equiptResult);
                                List<DataItem> dataList;
                                if (equiptResult != null)
                                {
                                    dataList = GetEquipmentResultItems(resultService, equiptResult, new NamedExtensionWrapper(equipment), branchName);
                                }
                                else
                                {
                                    dataList = new List<DataItem>();
                                }
                                string type = branchName;
                                string relatedDesc = null;
                                string name = equipment.Name;
                                // In system performance or system mode the node is named after the
                                // branch and typed by the equipment's class; otherwise it is named
                                // after the equipment and typed by the branch.
                                if (isSystemPerformance || isSystem)
                                {
                                    name = branchName;
                                    relatedDesc = equipment.Name;
                                    type = equipment.GetType().Name;
                                }
                                relatedDesc = SystemPerformanceCaseHelper.AddCaseIdToDescription(parent, relatedDesc);
                                Result nodeResult = resultService.CreateResult(
                                    taskExecution,
                                    name,
                                    CoreResourceStrings.ResultsDescriptionMaterial,
                                    type,
                                    relatedDesc,
                                    new[] { resultService.CreateInvolvedEntity(equipment) },
                                    dataList,
                                    false,
                                    parentType);
                                if (parent != null)
                                    parent.ResultCreated(nodeResult, taskExecution, SystemPerformanceResultTypes.NodeResult);
                            }
                        }
                    }
                }

                //Profile results
                List<ArrayDimension> items = new List<ArrayDimension>();
                // Unit transport variables add extra names under which a profile vector is
                // published.
                var particlesVariables = outputVars.Where(variable => variable.VariableType == OutputVariableType.UnitTransport).ToList();
                var pipesimUnitsM = ServiceDirectory.GetService<IPipesimUnitsM>();
                int numValues = 0;
                // numValues becomes the length of the first profile that has data; it sizes the
                // profile arrays and the spot report results.
                numValues = SetProfileResult(branchData, resultService, equipment, numValues, pipesimUnitsM, particlesVariables, isSystemPerformance, items);
                if (well != null && newPerfPathList.Any())
                {
                    // The well is replaced in place by the collected path; for example, [Src, W1,
                    // Sink] with path [P1, P2] becomes [Src, P1, P2, Sink].
                    int index = extendedEquipmentsSorted.FindIndex(x => ReferenceEquals(x, well));
                    extendedEquipmentsSorted.RemoveAt(index);
                    extendedEquipmentsSorted.InsertRange(index, newPerfPathList);
                }

                List<string> gfaList = null;
                bool hasSpotReports = false;
                // Without equipment name indexes there are no node columns and no gfaList, so
                // Addgfaresults is skipped later.
                if (branchData.EquipmentNameIndexes != null && branchData.EquipmentNameIndexes.Length != 0)
                {
                    INetworkResultsManager networkResultsManager;
                    Operation.Writers.SystemPerformance.NetworkResultsManager.TryGet(parentOperation.Id, branchName, out networkResultsManager);

                    // This is checked before filtering, because the filtering step removes
                    // SpotReport entries.
                    hasSpotReports = extendedEquipmentsSorted.OfType<SpotReport>().Any();
                    // A results manager registered for this operation and branch takes over both
                    // the filtering and the building of node columns; otherwise the local helpers
                    // are used.
                    if (networkResultsManager != null)
                    {
                        networkResultsManager.RemoveInvalidAndUnknownEquipmentFromExtendedEquipmentList
                            (branchData, extendedEquipmentsSorted);
                    }
                    else
                    {
                        RemoveInvalidAndUnknownEquipmentFromExtendedEquipmentList
                            (branchData, extendedEquipmentsSorted);
                    }
                    var sparserIndex = BuildUsedIndexArray(branchData, extendedEquipmentsSorted);
                    // Only active equipment gets wrapped for the fallback column builder; the
                    // manager path receives the whole filtered list.
                    List<NamedExtensionWrapper> validEqList = extendedEquipmentsSorted
                        .Where(x => x.IsActive).Select
                        (x => new NamedExtensionWrapper(x)).ToList();

                    gfaList = networkResultsManager != null
                                  ? networkResultsManager.CreateProfileResultsForTypeEquipmentAndDroid(
                                      branchData,
                                      branchName,
                                      sparserIndex,
                                      extendedEquipmentsSorted,
                                      numValues,
                                      resultService,
                                      items).ToList()
                                  : GenerateNodeNameAndIdArrays(
                                          sparserIndex,
                                          validEqList,
                                          numValues,
                                          resultService,
                                          items).ToList();
                }
                var profileResultsTabularDataItem = resultService.CreateTabularDataItem(
                    CoreResourceStrings.ProfileItemName,
                    null,
                    hasSpotReports ? CoreResourceStrings.ProfileItemMissingSpotReportsNote : null,
                    null, items);


                // For example, unique names A then B give the system calculation type followed by
                // :A:B.
                string entityType = Constants.CALCULATIONTYPE_SYSTEM + ':' + String.Join(":", uniqueEquipmentNames.OrderBy(x => x.Value).Select(x => x.Key));

                // Spot reports nested under the well also flag the profile result, although they
                // came too late to affect the note on the tabular item.
                hasSpotReports = hasSpotReports || well?.AllEquipments<SpotReport>().Any() == true;
                // Unlike the earlier description updates, this one is applied only when a parent
                // exists.
                if (parent != null)
                    relatedQDesc = SystemPerformanceCaseHelper.AddCaseIdToDescription(parent, relatedQDesc);
                var nodeProfileResult = resultService.CreateResult(
                    taskExecution,
                    branchName,
                    CoreResourceStrings.ResultsDescriptionAssociated,
                    entityType,
                    relatedQDesc,
                    resultService.CreateInvolvedEntities(extendedEquipmentsSorted),
                    new DataItem[] { profileResultsTabularDataItem },
                    hasSpotReports, parentType);

                if (parent != null)
                    parent.ResultCreated(nodeProfileResult, taskExecution, SystemPerformanceResultTypes.ProfileResult);


                if (gfaList != null)
                {
                    // profileResultsDescription still holds the bare branch name, and
                    // Addgfaresults parses it as a flow direction.
                    Addgfaresults(branchName, branchData, resultService, branchesToSnotedEquipment, taskExecution, profileResultsDescription, gfaList, numValues, items, eqNamesToGFA, parent);
                }

                return message;
            }
            catch (Exception e)
            {
                // Every failure is logged and reported as null, so the caller cannot get a partial
                // message after an exception.
                NuLog.Error(Resources.CreateProfileResultError, e);
                return null;
            }
        }


        private static string GetBranchDescription(BranchData branchData)
        {
            return branchData.Name;
        }

        /// <summary>The names a profile is stored under: its own, and those of the unit transport variables that read it.</summary>
        private static IEnumerable<string> GetProfileNames(IEnumerable<IOutputVariable> unitTransportVariables, string profileName)
        {
            // The profile's own name always comes first; for example, profile X plus a unit
            // transport variable with code X and name Y yields X, then Y. The sequence is lazy and
            // is re-evaluated on each enumeration.
            yield return profileName;
            foreach (var variable in unitTransportVariables.Where(v => v.Code == profileName && v.Name != profileName))
                yield return variable.Name;
        }

        /// <summary>Whether the profile holds the depths of the equipment (measured or true vertical depth).</summary>
        private static bool IsEquipmentDepthProfile(string profileName, bool isSystemPerformance)
        {
            // Only the measured distance and true vertical depth keys match; isSystemPerformance
            // does not change the outcome.
            return profileName == ResultProfile.MeasureDistanceVariableKey || profileName == ResultProfile.TrueVerticalDepthVariableKey;
        }

        /// <summary>
        /// Adds one double vector to items for each published name of each non-null profile, and
        /// returns numValues, set from the first profile with data when it enters as zero. Depth
        /// profiles are rewritten from the given equipment's location when that equipment is a
        /// perforation, a flow control valve, or a gas lift injection used as a gas valve.
        /// </summary>
        private static int SetProfileResult(BranchData branchData, IResultService resultService, INamedExtension equipment, int numValues, IPipesimUnitsM pipesimUnitsM, List<IOutputVariable> unitTransportVariables, bool isSystemPerformance, List<ArrayDimension> items)
        {
            if (branchData.Profiles == null)
                return numValues;

                
            foreach (ProfileData profile in branchData.Profiles)
            {
                if (profile == null)
                    continue;

                // A profile with an empty data array sets numValues to zero, so a later profile
                // can still set it.
                if (numValues == 0 && profile.Data != null)
                    numValues = profile.Data.Length;

                string dataUnit;
                // The unit that comes out of the conversion labels every vector made from this
                // profile.
                ConvertEngineValueToSI(pipesimUnitsM, profile, out dataUnit);
                var profileNames = GetProfileNames(unitTransportVariables, profile.Name);
                foreach (string profileName in profileNames)
                {
                    // This references profile.Data itself, so the NaN fill below changes the
                    // shared array for every later name of this profile.
                    double[] profileData = profile.Data;
                    if (IsEquipmentDepthProfile(profileName, isSystemPerformance) && profileData != null)
                    {
                        var maybePerf = equipment as Perforation;
                        if (maybePerf != null)
                        {
                            if (maybePerf.IsDistributedCompletion())
                            {
                                // distributed completion: fill the first depth from the next one
                                if (profileData.Length > 1 && DataHelper.IsNaN(profileData[0]) && DataHelper.IsNotNaN(profileData[1]))
                                {
                                    // For example, depths [NaN, 120, 130] become [120, 120, 130].
                                    profileData[0] = profileData[1];
                                }
                            }
                            else
                            {
                                // Non-distributed completion
                                var perf = maybePerf;
                                // A non-distributed perforation has a single location, so the
                                // depth vector becomes a two-element array holding that depth.
                                profileData = GetEquipmentMDAndTVD(perf, profileName, TrajectoryMeasurementProperty.MD_MUD_TVD);
                            }
                        }
                        else
                        {
                            var valve = equipment as FlowControlValve;
                            if (valve != null)
                            {
                                profileData = GetEquipmentMDAndTVD(valve, profileName, TrajectoryMeasurementProperty.MD_MUD_TVD);
                            }
                            else
                            {
                                var gasLiftInjection = equipment as GasLiftInjection;
                                if (gasLiftInjection != null && gasLiftInjection.UseAsGasValve)
                                {
                                    profileData = GetEquipmentMDAndTVD(gasLiftInjection, profileName, TrajectoryMeasurementProperty.MD_MUD_TVD);
                                }
                            }
                        }
                    }
                    // Each vector keeps the profile's own name as its first argument even when it
                    // is published under a unit transport variable name.
                    var profileData1 = resultService.CreateDoubleVector(profile.Name, null, profileName, dataUnit, profileData);
                    items.Add(profileData1);
                }
            }
            return numValues;
        }

        /// <summary>
        /// Returns the equipment's measured depth twice, or its true vertical depth twice when
        /// profileName equals mdForTvd and the borehole trajectory has a survey type other than
        /// Default.
        /// </summary>
        private static double[] GetEquipmentMDAndTVD(Equipment equipment, string profileName, string mdForTvd)
        {
            double md = equipment.Location.Depth;
            if (profileName == mdForTvd && equipment.WellString.Borehole.Trajectory.SurveyType != SurveyType.Default)
            {
                var measurementList = WellTrajectory.GetSortedTrajectoryMeasurements(equipment.WellString.Borehole.Trajectory);
                // The TVD is interpolated from the trajectory measurements, which are sorted
                // first.
                var tvd = Operation.FieldManagerUtilPlotTrajectory.GetTVDFromMD(md, equipment.WellString.Borehole.Trajectory.SurveyType, measurementList);
                return new[] {tvd, tvd};
            }
            return new[] {md, md};
        }

        /// <summary>
        /// Maps spot report names to the network GFA reported by the engine at the given one-based
        /// index. The spot reports come from the list itself and from under its active wells, and
        /// only those valid for simulation are queried.
        /// </summary>
        private static void PopulateEqNamesToGFA(Dictionary<string, string> nameToGfaMap, IList<INamedExtension> extendedEquipments, IEngine engine, int index)
        {
            List<SpotReport> validSpotReports = extendedEquipments.OfType<SpotReport>().ToList();
            IEnumerable<WellHead> wells = extendedEquipments.OfType<WellHead>().Where(w => w.IsActive);
            foreach (var wellHead in wells)
            {
                validSpotReports.AddRange(wellHead.AllEquipments<SpotReport>());
            }

            foreach (var spotReport in validSpotReports.Where(s => s.IsValidForSimulation))
            {
                string sarName = spotReport.Name;
                // The engine is queried for every valid spot report, even when the value is not
                // stored.
                string gfa = engine.GetNetworkGfaForSpotReport(sarName, index);
                // The first non-empty GFA for a name wins, but an empty stored value can be
                // replaced by a later duplicate.
                if (!nameToGfaMap.ContainsKey(sarName) || string.IsNullOrEmpty(nameToGfaMap[sarName]))
                {
                    nameToGfaMap[sarName] = gfa;
                }
            }
        }

        /// <summary>
        /// Creates network spot report results for the branch's equipment only when that equipment
        /// list exists and is not empty.
        /// </summary>
        private static void Addgfaresults(string branchName, BranchData branchData, IResultService resultService, Dictionary<string, IList<INamedExtension>> branchesToSnotedEquipment, TaskExecution taskExecution, string description, List<string> gfaList, int len, IEnumerable<ArrayDimension> arrays, Dictionary<string, string> eqNamesToGFA, ISystemPerformanceCaseResult parent)
        {
            IList<INamedExtension> extendedEquipmentsForBranch;
            if (branchesToSnotedEquipment.TryGetValue(branchName, out extendedEquipmentsForBranch)
                && extendedEquipmentsForBranch.Count > 0)
            {
                FlowDirection flowDirection;
                // If description does not parse, TryParse leaves flowDirection at the enum's
                // default value.
                Enum.TryParse(description, out flowDirection);
                SpotReportResultHelper.AddNetworkSpotReports(
                    resultService,
                    extendedEquipmentsForBranch,
                    flowDirection,
                    branchData.Name, taskExecution, gfaList, len, arrays, false, eqNamesToGFA, parent);
            }
        }

        /// <summary>
        /// True when the entry matches both the name and the type of the one before it; this needs
        /// EquipmentTypes to be at least as long as EquipmentNames.
        /// </summary>
        private static bool IsRepeatedEquipmentSequence(BranchData branchData, int inner)
        {
            return inner > 0 && branchData.EquipmentNames[inner - 1] == branchData.EquipmentNames[inner] && branchData.EquipmentTypes[inner - 1] == branchData.EquipmentTypes[inner];
        }

        /// <summary>
        /// Drops excluded types, then trims leading entries until the branch's first named
        /// equipment. For example, list [X, A, B] with branch names [A, B] becomes [A, B].
        /// </summary>
        private static void RemoveInvalidAndUnknownEquipmentFromExtendedEquipmentList(BranchData branchData,
                                                                                      List<INamedExtension>
                                                                                          extendedEquipments)
        {
            // Junction, Source, Sink, engine keywords and spot reports should not be included in the results
            Type[] removeTypes = new[] {typeof(Junction), typeof(Source), typeof(Sink),typeof(EngineKeywords), typeof(SpotReport)};
            // The match uses the exact runtime type, so subclasses of these types stay in the
            // list. A snapshot is taken with ToArray because the list is changed while it is
            // enumerated.
            foreach (var equipment in extendedEquipments.Where(
                x => removeTypes.Contains(x.GetType())).ToArray())
            {
                extendedEquipments.Remove(equipment);
            }

            if (!extendedEquipments.Any() || branchData.EquipmentNames == null)
            {
                return;
            }
            var startEquipment = branchData.EquipmentNames.FirstOrDefault(
                x => !string.IsNullOrWhiteSpace(x));
            var endEquipment = branchData.EquipmentNames.LastOrDefault(
                x => !string.IsNullOrWhiteSpace(x));
            var equipmentNameList = extendedEquipments.Select(x => x.Name).ToList();
            // A list whose last entry is the branch start and whose first entry is the branch end
            // runs backwards, so no trimming is done; a branch with no named equipment is also
            // left as it is.
            if (equipmentNameList.Last() == startEquipment && equipmentNameList.First() == endEquipment ||
                string.IsNullOrWhiteSpace(startEquipment))
            {
                return;
            }
            foreach (var extendedEquipment in extendedEquipments.ToArray())
            {
                // If no entry matches startEquipment, every remaining entry is removed.
                if (string.Compare(extendedEquipment.Name, startEquipment, StringComparison.InvariantCulture) == 0)
                {
                    break;
                }
                extendedEquipments.Remove(extendedEquipment);
            }
        }
    }
}
