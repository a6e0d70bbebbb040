using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Simulation;
using PipesimCSLink;
using System.Text;
using System.Xml;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using System.CodeDom.Compiler;
using System.ServiceModel.Description;
using System.Diagnostics;
using System.Threading;
using System.ServiceModel.Channels;
using System.Runtime.ExceptionServices;

using System.Reflection;
using System.ServiceModel.Dispatcher;
using System.Globalization;
using Velroren.Production.Engineering.Model.StandardDomain;



using System.IO;
using System.Configuration;

using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;


namespace Velroren.Production.EngineHost
{
    /// <summary>
    /// PerSession gives each client channel its own EngineService instance, so branchIndexes,
    /// engineType and the cached case data belong to one session, while the native engine,
    /// EngineLock and EnginePath are static and shared by the whole process.
    /// ConcurrencyMode.Multiple lets calls on one session run in parallel, which is why engine
    /// access goes through EngineLock. The object graph limit is raised to int.MaxValue so large
    /// branch and case result arrays can be serialized.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple, MaxItemsInObjectGraph = 2147483647)]
    public class EngineService : Velroren.Production.Simulation.IEngine
    {
        /// <summary>
        /// Filled by ExtractAssemblySearchPathFromConfig with each semicolon-separated entry of the
        /// assembly_search_path setting combined with the executable's directory; it stays empty
        /// when the setting is absent.
        /// </summary>
        static List<string> absoluteSearchPaths = new List<string>();

        // Reserved by pipesim engine
        private string[] EquipmentsWithNameInOutputVar = new string[] { "PCP " };

        /// <summary>
        /// Prefixes that mark an output variable as belonging to a piece of equipment, compared
        /// ignoring case by IsEquipmentVariable and IsDuplicateOfSystemVariable. All but the last
        /// end in a space, so "PUMP Power" matches while "PUMPPower" does not; "EQUIPMENT" has no
        /// space and matches any name starting with those nine letters.
        /// </summary>
        private static readonly string[] EquipmentVariableTypes =
        { "PUMP ", "COMPLETION ", "PCP ", "RODPUMP ", "COMPRESSOR ", "EXPANDER ", "MBOOSTER ", "MPUMP ", "FRAMO2009 ", "OSSWGC "
            , "CHOKE ", "SSSV ", "EQUIPMENT" };

        /// <summary>
        /// Each key maps to the same resource string, and the dictionary ignores case, so a lookup
        /// returns the resource's own spelling: a profile named in other casing comes back in the
        /// resource's casing. Names not in the map pass through GetUserFriendlyNme unchanged.
        /// </summary>
        private static readonly Dictionary<string, string> FriendlyDisplayNamesMap =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { CoreResourceStrings.OV_Corrosion_Pit_Rate, CoreResourceStrings.OV_Corrosion_Pit_Rate },
                { CoreResourceStrings.OV_Corrosion_Cumulative_Loss, CoreResourceStrings.OV_Corrosion_Cumulative_Loss }
            };

        /// <summary>
        /// True when the name starts with any EquipmentVariableTypes prefix, ignoring case;
        /// GetMemberVariables keeps such names even when they are not in the caller's selection. A
        /// null name throws NullReferenceException from StartsWith.
        /// </summary>
        private static bool IsEquipmentVariable(string outputVarName)
        {
            return EquipmentVariableTypes.Any(x => outputVarName.StartsWith(x, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Applied to case profile names in GetCaseProfileData. Null stays null and unknown names
        /// are returned as given; a known name is replaced by the map's value, which only changes
        /// its casing.
        /// </summary>
        private static string GetUserFriendlyNme(string name)
        {
            if (name == null) return null;

            if (!FriendlyDisplayNamesMap.ContainsKey(name))
                return name;

            return FriendlyDisplayNamesMap[name];
        }

        /// <summary>
        /// System variables whose names start with these prefixes are kept by
        /// IsSelectedSystemVariable even when the caller did not select them; the comparison
        /// ignores case.
        /// </summary>
        private static readonly string[] PreservedBranchSystemVariableTypes =
            { "MPUMP ", "FRAMO2009 ", "OSSWGC " };


        /// <summary>
        /// Sentinel for a missing value. IsEmpty also treats +1e31 as empty, and the readers below
        /// rewrite both to this negative value so callers only need to test one number.
        /// </summary>
        private const double EmptyValue = -1e31;
        /// <summary>
        /// Any output variable name containing this character anywhere is treated by
        /// IsUserProfileVariable as a user-profile variable and is kept whatever the selection.
        /// </summary>
        private const string UserProfileSystemPrefix = "[";

        /// <summary>
        /// Branch name to 0-based index, built on first use by the BranchIndexes property and set
        /// back to null by LoadModel so a newly read model is enumerated again.
        /// </summary>
        private Dictionary<string, int> branchIndexes;

        /// <summary>
        /// Static, so one lock serializes engine calls from every session in the process. Monitor
        /// locks are re-entrant, which lets methods such as GetBranchData hold it while calling
        /// helpers that take it again. OnLockResult can also hold it across calls.
        /// </summary>
        private static readonly object EngineLock = new object();

        /// <summary>
        /// Whether engine results are locked
        /// </summary>
        static bool isEngineResultsLocked = false;

        /// <summary>
        /// Set by Initialize; every value other than Network becomes SingleBranch. It picks between
        /// branch-qualified keywords such as BranchAtEquip, BranchEquipLabel and BranchEquipResults
        /// and their single-branch forms, and it picks the solve path in Run.
        /// </summary>
        EngineType engineType;

        /// <summary>
        /// Taken from the third command-line argument in Main and passed to NetMethods.Load both
        /// there and in Initialize; when empty, Main reports the application base directory as the
        /// load location.
        /// </summary>
        static string EnginePath = string.Empty;

        /// <summary>
        /// Run replaces it with a new CaseInfo; GetCaseInfo starts from this value and compares its
        /// array sizes with the engine's case count to decide whether to rebuild them.
        /// </summary>
        CaseInfo defaultCaseInfo;

        /// <summary>
        /// Case result array member names, unit names and unit classes, read by GetCaseInfo when it
        /// first builds its arrays and then passed to GetMemberVariables for every case. Position i
        /// holds engine member i + 1; the three arrays stay parallel.
        /// </summary>
        string[] caseResultArrayMemberNames;
        string[] caseResultArrayMemberUnits;
        int[] caseResultArrayMemberUnitClasses;

        /// <summary>
        /// int.MaxValue; Main uses it for the pipe binding's message and buffer sizes and for every
        /// operation's serializer item limit.
        /// </summary>
        const int MaxMessageSize = 2147483647;



        /// <summary>
        /// Builds the NodeData entries returned by the public GetNodeData; only the node name is
        /// filled.
        /// </summary>
        private static NodeData GetNodeData(string nodeName, int nodeIndex)
        {
            var nodeData = new NodeData
            {
                Name = nodeName
            };
            return nodeData;
        }

        /// <summary>
        /// True when the name starts with MPUMP, FRAMO2009 or OSSWGC followed by a space, ignoring
        /// case. A null name throws NullReferenceException.
        /// </summary>
        private static bool IsPreservedBranchSystemVariable(string outputVarName)
        {
            return PreservedBranchSystemVariableTypes.Any(x => outputVarName.StartsWith(x, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The method checks whether the value returned from the native engine is empty.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// Empty or not.
        /// </returns>
        static bool IsEmpty(double value)
        {
            // some values in byte code is 1e+31
            return value == EmptyValue || value == 1e+31; // Avoid extra conversions
        }

        /// <summary>
        /// Returns the value unchanged.
        /// </summary>
        /// <param name="units">
        /// The base units.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// The value.
        /// </returns>
        static double ConvertToSIByUnits(string units, double value)
        {
            // Units are ignored, so every caller that passes an XML value through here stores it
            // exactly as the engine wrote it, in the unit named by that node's units attribute.
            return value;
        }

        /// <summary>
        /// Calls the GetReal method of the underlying native engine.
        /// </summary>
        double GetRealSI(string varName, int id1)
        {
            // Each call writes the variable name and id to standard error before reading, so a
            // failing read can be traced from the host's console output.
            Console.Error.WriteLine($"GetRealSI: {varName} {id1}");
            // Exceptions are logged and rethrown with a bare throw, which keeps the original
            // stack; a FaultException from CheckResult therefore reaches the caller unchanged.
            try
            {
                // Re-entrant when the caller already holds EngineLock, as GetCaseProfileData does
                // while it reads its scalar results.
                lock (EngineLock)
                {
                    double value;
                    // Codes other than the accepted ones make CheckResult throw
                    // FaultException<EngineFault>, so the value is only used after a successful
                    // read.
                    CheckResult(NetMethods.GetReal(varName, id1, out value));

                    // Maps both sentinels to EmptyValue; an engine value of 1e31 is returned as
                    // -1e31, and any other number is returned as is.
                    if (IsEmpty(value))
                    {
                        return EmptyValue;
                    }

                    return value;
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"GetRealSI: Exception");
                Console.Error.WriteLine($"GetRealSI: {ex.StackTrace}");
                throw;
            }
        }

        /// <summary>
        /// The get real SI.
        /// </summary>
        /// <param name="varName">
        /// The var name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The get real SI.
        /// </returns>
        double GetRealSI(string varName, int id1, int id2)
        {
            // Two-id form used by GetBranchData, where id1 is the 1-based branch and id2 is 0. It
            // applies the same empty-value mapping as the one-id form but writes nothing to
            // standard error.
            lock (EngineLock)
            {
                double value;
                CheckResult(NetMethods.GetReal(varName, id1, id2, out value));

                if (IsEmpty(value))
                {
                    return EmptyValue;
                }

                return value;
            }
        }

        /// <summary>
        /// Get the branch data including its name, its profiles and system variables if branch is success, and its branch equipent name and type names.
        /// </summary>
        /// <param name="branchName">
        /// The branch name.
        /// </param>
        /// <param name="branchIndex">
        /// The branch index (0-based).
        /// </param>
        /// <param name="selectedProfileNames">
        /// The names of profiles that need to be fetched, all profiles are fetched if null.
        /// </param>
        /// <param name="selectedSystemVariables">
        /// The selected system variables.
        /// </param>
        /// <returns>
        /// The branch data.
        /// </returns>
        /// <exception cref="Exception">
        /// If any IO error
        /// </exception>
        BranchData GetBranchData(string branchName, int branchIndex, string[] selectedProfileNames, string[] selectedSystemVariables)
        {
            // Name, index and a BranchResult are set first so that a branch which did not solve
            // still comes back identified, with only its status and a few integers filled.
            var branchData = new BranchData();
            // The whole read runs under EngineLock; the nested GetRealSI, GetProfileNames,
            // GetProfileData and GetString1 calls take the same lock again, which Monitor allows
            // on the same thread.
            lock (EngineLock)
            {
                branchData.Name = branchName;
                branchData.Index = branchIndex;
                branchData.BranchResult = new BranchResult();
                int value;
                // Engine branch ids are 1-based, so the 0-based index is shifted by one in every
                // call here; the second id of 0 addresses the branch itself.
                CheckResult(NetMethods.GetInt("BRANCHSTATUS", branchIndex + 1, 0, out value));
                branchData.BranchResult.Status = value;
                {
                    CheckResult(NetMethods.GetInt("BRANCHFLOWDIRECTION", branchIndex + 1, 0, out value));
                    branchData.BranchResult.FlowDirection = value;
                    CheckResult(NetMethods.GetInt("BRANCHSTABILITY", branchIndex + 1, 0, out value));
                    branchData.BranchResult.Stability = value;
                    CheckResult(NetMethods.GetInt("BRANCHEQUIPNUM", branchIndex + 1, 0, out value));
                    branchData.NumberOfEquipments = value;
                    // Only status 1 goes on to read detailed results. Any other status returns
                    // with status, flow direction, stability and equipment count set, and with
                    // profiles, equipment arrays and system results left as the BranchData
                    // constructor made them.
                    if (branchData.BranchResult.Status != 1)
                        return branchData;
                    branchData.BranchResult.TotalVolume = GetRealSI("BRANCHTOTALVOLUME", branchIndex + 1, 0);
                    branchData.BranchResult.ErosionVelocityIn = GetRealSI("BRANCHEROSVELIN", branchIndex + 1, 0);
                    branchData.BranchResult.ErosionVelocityOut = GetRealSI("BRANCHEROSVELOUT", branchIndex + 1, 0);
                    branchData.BranchResult.ErosionVelocityMax = GetRealSI("BRANCHEROSVELMAX", branchIndex + 1, 0);
                    branchData.BranchResult.ErosionVelocityRatioIn = GetRealSI("BRANCHEROSVELRATIOIN", branchIndex + 1, 0);
                    branchData.BranchResult.ErosionVelocityRatioOut = GetRealSI("BRANCHEROSVELRATIOOUT", branchIndex + 1, 0);
                    branchData.BranchResult.ErosionVelocityRatioMax = GetRealSI("BRANCHEROSVELRATIOMAX", branchIndex + 1, 0);
                    branchData.BranchResult.ErosionRateMax = GetRealSI("BRANCHEROSRATEMAX", branchIndex + 1, 0);
                    branchData.BranchResult.CorrosionRateMax = GetRealSI("BRANCHCORRRATEMAX", branchIndex + 1, 0);
                    branchData.BranchResult.AsphaltSubCoolMax = GetRealSI("BRANCHASPHALTSUBCOOLMAX", branchIndex + 1, 0);
                    branchData.BranchResult.HydrateSubCoolMax = GetRealSI("BRANCHHYDRATESUBCOOLMAX", branchIndex + 1, 0);
                    branchData.BranchResult.WaxSubCoolMax = GetRealSI("BRANCHWAXSUBCOOLMAX", branchIndex + 1, 0);
                    branchData.BranchResult.FlowingGasHoldup = GetRealSI("BRANCHFGASHOLDUP", branchIndex + 1, 0);
                    branchData.BranchResult.OilHoldup = GetRealSI("BRANCHOILHOLDUP", branchIndex + 1, 0);
                    branchData.BranchResult.WaterHoldup = GetRealSI("BRANCHWATHOLDUP", branchIndex + 1, 0);
                    branchData.BranchResult.LiquidHoldup = GetRealSI("BRANCHLIQHOLDUP", branchIndex + 1, 0);
                    branchData.BranchResult.FluidVelocityIn = GetRealSI("BRANCHFLUIDVELIN", branchIndex + 1, 0);
                    branchData.BranchResult.FluidVelocityOut = GetRealSI("BRANCHFLUIDVELOUT", branchIndex + 1, 0);
                    branchData.BranchResult.FluidVelocityMax = GetRealSI("BRANCHFLUIDVELMAX", branchIndex + 1, 0);
                    // MeanVelocityMax has no engine keyword of its own here and copies the maximum
                    // fluid velocity just read.
                    branchData.BranchResult.MeanVelocityMax = branchData.BranchResult.FluidVelocityMax;
                    branchData.BranchResult.GasVelocityIn = GetRealSI("BRANCHGASVELIN", branchIndex + 1, 0);
                    branchData.BranchResult.GasVelocityOut = GetRealSI("BRANCHGASVELOUT", branchIndex + 1, 0);
                    branchData.BranchResult.GasVelocityMax = GetRealSI("BRANCHGASVELMAX", branchIndex + 1, 0);
                    branchData.BranchResult.LiquidVelocityIn = GetRealSI("BRANCHLIQVELIN", branchIndex + 1, 0);
                    branchData.BranchResult.LiquidVelocityOut = GetRealSI("BRANCHLIQVELOUT", branchIndex + 1, 0);
                    branchData.BranchResult.LiquidVelocityMax = GetRealSI("BRANCHLIQVELMAX", branchIndex + 1, 0);
                    // BASSET-7667 the End streams are not showed in Output form for Branch, although the D47 model shows correctly
                    // Pipesim wants to drop inlet/outlet stream results in Branch in near future.
                    branchData.InletStream = GetStream1("BRANCHINLET", branchIndex + 1);
                    branchData.OutletStream = GetStream1("BRANCHOUTLET", branchIndex + 1);

                    int numOfProfileSegments;
                    // NPPVSEG is the number of profile points along this branch and sizes every
                    // profile array below. Zero skips profile and equipment reading and leaves all
                    // those arrays empty.
                    CheckResult(NetMethods.GetInt("NPPVSEG", branchIndex + 1, 0, out numOfProfileSegments));
                    IEnumerable<string> allEquipNames;
                    Dictionary<string, int> systemNames;

                    if (numOfProfileSegments > 0)
                    {
                        // Maps cleaned profile names, ignoring case, to their 0-based engine
                        // profile index; names starting with Unused are not in it.
                        Dictionary<string, int> profileNames = GetProfileNames(branchIndex);
                        double[] equipmentOrdinals = null;

                        // Native engine specific 
                        int numOfAdditionalPPVName;

                        // Count of additional, user-defined profile variables. The indices vector
                        // holds 1-based profile numbers, which is why the comparison below adds
                        // one to the 0-based profile index.
                        CheckResult(NetMethods.GetInt("NAdditionalPPVName", out numOfAdditionalPPVName));
                        int length = numOfAdditionalPPVName;
                        int[] additionalPPVIndices = new int[length];
                        
                        // The length is passed by reference holding the array size; the engine
                        // fills up to that many entries.
                        CheckResult(NetMethods.GetIntVector("AdditionalPPVIndices", ref length, additionalPPVIndices));

                        // With no selection, every known profile is read, but only when the engine
                        // reports at least one additional profile variable; with none, Profiles is
                        // not assigned in this branch.
                        if (selectedProfileNames == null || selectedProfileNames.Length == 0)
                        {
                            if (numOfAdditionalPPVName > 0)
                            {
                                
                                // One slot per profile name, in the dictionary's enumeration
                                // order.
                                branchData.Profiles = new ProfileData[profileNames.Count];
                                int j = 0;
                                foreach (var item in profileNames)
                                {
                                    var profileIndex = item.Value;
                                    var profileData = GetProfileData(branchIndex, numOfProfileSegments, item.Key, profileIndex);

                                    // Example: a profile at 0-based index 4 is engine profile 5,
                                    // so it is flagged user-defined when 5 appears among the
                                    // additional indices.
                                    profileData.IsUserDefined = additionalPPVIndices.Contains(profileIndex + 1);
                                    branchData.Profiles[j++] = profileData;
                                    // The equipment ordinal profile is remembered so each profile
                                    // point can be tied to a piece of equipment after the loop.
                                    if (item.Key == "Branch Equipment Ordinal")
                                        equipmentOrdinals = profileData.Data;
                                }
                            }
                        }
                        else
                        {
                            // With a selection, the names of all additional profile variables are
                            // appended, so user-defined profiles always come back next to the
                            // requested ones.
                            var profileNamesList = new List<string>(selectedProfileNames);
                            var profileNamesUser = new List<string>();
                            for (int i = 0; i < numOfAdditionalPPVName; i++)
                            {
                                int ppvIndex = i + 1;
                                // Names are trimmed and stripped of a trailing unit in parentheses
                                // so they match the keys made by GetProfileNames; "Holdup
                                // (fraction)" becomes "Holdup".
                                var profileName = RemoveUnitFromEngineVariableName(GetString1("AdditionalPPVName", ppvIndex).Trim());
                                profileNamesUser.Add(profileName);
                            }

                            profileNamesList.AddRange(profileNamesUser);

                            var selectedProfileNamesWithUser = profileNamesList.ToArray();
                            // The array has one slot per requested name including the appended
                            // user names; a name the branch does not have leaves its slot null and
                            // is added to missedProfileNames.
                            branchData.Profiles = new ProfileData[selectedProfileNamesWithUser.Length];
                            var missedProfileNames = new StringBuilder();

                            for (int i = 0; i < selectedProfileNamesWithUser.Length; i++)
                            {
                                int profileIndex;
                                var profileName = selectedProfileNamesWithUser[i];
                                // The lookup ignores case because GetProfileNames builds its
                                // dictionary with OrdinalIgnoreCase, but the user-defined check
                                // just below compares exact strings.
                                if (profileNames.TryGetValue(profileName, out profileIndex))
                                {
                                    var profileData = GetProfileData(branchIndex, numOfProfileSegments, profileName, profileIndex);
                                    profileData.IsUserDefined = profileNamesUser.Contains(profileName);
                                    branchData.Profiles[i] = profileData;
                                    // This comparison is exact, so a selection spelled in other
                                    // casing is still fetched but not kept as the ordinal data;
                                    // the lookup after the loop then reads that profile again.
                                    if (profileName == "Branch Equipment Ordinal")
                                        equipmentOrdinals = profileData.Data;
                                }
                                else
                                    missedProfileNames.AppendLine(profileName);
                            }
                        }
                        
                        // if GetBranchProfileData is called with null and empty string array for profileNames
                        if (equipmentOrdinals == null && profileNames.TryGetValue("Branch Equipment Ordinal", out int dtx))
                        {
                            // Reached when the ordinal profile was not among those read above, for
                            // example when no selection was given and the engine reports no
                            // additional profiles; it is read only to build the equipment arrays
                            // and is not added to Profiles.
                            var equipmentOrdinalData = GetProfileData(branchIndex, numOfProfileSegments, "Branch Equipment Ordinal", dtx);
                            equipmentOrdinals = equipmentOrdinalData.Data;
                        }
                        
                        if (equipmentOrdinals != null)
                        {
                            // Three parallel arrays with one entry per profile point: equipment
                            // label, equipment type and 0-based equipment index.
                            branchData.EquipmentNames = new string[equipmentOrdinals.Length];
                            branchData.EquipmentTypes = new string[equipmentOrdinals.Length];
                            branchData.EquipmentNameIndexes = new int[equipmentOrdinals.Length];

                            for (int i = 0; i < equipmentOrdinals.Length; i++)
                            {
                                // The ordinal is stored as a double and truncated to an int. A
                                // positive value is the 1-based equipment id within the branch;
                                // zero or less means the point is not at equipment.
                                int id = (int)equipmentOrdinals[i];
                                if (id > 0)
                                {
                                    // A 256-character buffer; its capacity is passed so the engine
                                    // writes no more than that.
                                    StringBuilder result = new StringBuilder(256);

                                    CheckResult(NetMethods.GetString("BRANCHEQUIPLABEL", branchIndex + 1, id, result.Capacity, result));
                                    branchData.EquipmentNames[i] = result.ToString();
                                    // A fresh buffer is used for the type so the label just read
                                    // cannot carry over into it.
                                    result = new StringBuilder(256);
                                    CheckResult(NetMethods.GetString("BRANCHEQUIPTYPE", branchIndex + 1, id, result.Capacity, result));
                                    branchData.EquipmentTypes[i] = result.ToString();
                                    // Stored 0-based; ordinal 3 gives the label and type of
                                    // equipment 3 and index 2.
                                    branchData.EquipmentNameIndexes[i] = id - 1;
                                }
                                else
                                {
                                    // Points without equipment get empty strings and index -1,
                                    // keeping the three arrays aligned with the profile points.
                                    branchData.EquipmentNames[i] = string.Empty;
                                    branchData.EquipmentTypes[i] = string.Empty;
                                    branchData.EquipmentNameIndexes[i] = -1;
                                }
                            }
                        }
                    }
                    else
                    {
                        // No profile points: every per-point array is empty rather than left
                        // unset, so the equipment filter below has something to enumerate.
                        branchData.Profiles = new ProfileData[0];
                        branchData.EquipmentNames = new string[0];
                        branchData.EquipmentTypes = new string[0];
                        branchData.EquipmentNameIndexes = new int[0];
                    }

                    // Only non-empty equipment names are passed on; GetSystemNames uses them to
                    // strip an equipment label out of a system variable name. The sequence is lazy
                    // and is enumerated inside GetSystemNames.
                    allEquipNames = branchData.EquipmentNames.Where(n => !string.IsNullOrEmpty(n));
                    // Chooses which relevant system variables to report and records each one's
                    // 0-based position in the engine's value vector; the selection array must be
                    // non-null there.
                    systemNames = GetSystemNames(branchIndex, selectedSystemVariables, allEquipNames);
                    // CaseGroupId and CaseId of 0 mark these as branch-level results, distinct
                    // from the per-case results built by GetCaseInfo and the group-level ones with
                    // CaseId -1 from GetGroupInfo.
                    branchData.BranchResult.BranchSystemResults = new SystemResults
                    {
                        CaseGroupId = 0,
                        CaseId = 0,
                        Results = GetSystemData(branchIndex, systemNames)
                    };
                }
                return branchData;
            }
        }

        /// <summary>
        /// Get the name and index of profiles for a certain branch.
        /// </summary>
        /// <param name="branchIndex">
        /// The branch index (0-based).
        /// </param>
        /// <returns>
        /// The dictionary of profile names and indexes.
        /// </returns>
        Dictionary<string, int> GetProfileNames(int branchIndex)
        {
            // Reads the count once, then each name under its own short lock, so other sessions can
            // run engine calls between the reads unless the caller already holds the lock.
            int numOfProfileSegments;
            lock (EngineLock)
            {
                // The branch index selects the count; the names themselves are read below by
                // global profile number with a second id of 0.
                CheckResult(NetMethods.GetInt("NPPVNAME", branchIndex + 1, 0, out numOfProfileSegments));
            }

            // Keys ignore case, so lookups in GetBranchData match selections whatever their
            // casing.
            var profileNames = new Dictionary<string, int>(numOfProfileSegments, StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < numOfProfileSegments; i++)
            {
                StringBuilder result = new StringBuilder(256);

                lock (EngineLock)
                {
                    CheckResult(NetMethods.GetString("PPVNAME", i + 1, 0, result.Capacity, result));
                }

                // Example: " Temperature (degF) " is trimmed and loses its unit, giving
                // "Temperature".
                string name = result.ToString().Trim();
                name = RemoveUnitFromEngineVariableName(name);
                // Names starting with Unused are skipped, and so are repeats after unit removal:
                // when two engine names reduce to the same text, the first index is kept.
                if (!name.StartsWith("Unused", StringComparison.OrdinalIgnoreCase) && !profileNames.ContainsKey(name))
                {
                    profileNames.Add(name, i);
                }
            }

            return profileNames;
        }

        /// <summary>
        /// The get branch profile.
        /// </summary>
        /// <param name="branchIndex">
        /// The branch index (0-based).
        /// </param>
        /// <param name="profileLength">
        /// The profile length.
        /// </param>
        /// <param name="profileName">
        /// The profile name.
        /// </param>
        /// <param name="profileIndex">
        /// The profile index (0-based).
        /// </param>
        /// <returns>
        /// The <see cref="ProfileData"/>.
        /// </returns>
        ProfileData GetProfileData(int branchIndex, int profileLength, string profileName, int profileIndex)
        {
            // The name is cleaned again here, so callers may pass a name with or without its unit;
            // Data is sized to the branch's profile point count.
            var profile = new ProfileData()
            {
                Name = RemoveUnitFromEngineVariableName(profileName),
                Data = new double[profileLength]
            };

            string unitName; int unitClass;
            lock (EngineLock)
            {
                // Reads the whole profile in one vector call, using 1-based branch and profile
                // numbers; the length is passed by reference.
                CheckResult(NetMethods.GetRealVector("BRANCHRESULTPPV", branchIndex + 1, profileIndex + 1,
                        ref profileLength, profile.Data));
                // Gets the unit from Pipesim engine.
                unitName = GetString1("PPVUNITINSTANCENAME", profileIndex + 1);
                // The unit instance name and unit class are looked up by profile number alone, not
                // by branch; both helpers take EngineLock again, which is allowed while it is
                // held.
                unitClass = GetInt1("PPVUnitClassNum", profileIndex + 1);
            }
            // Convert the empty values from engine to empty values in Pipeline
            var values = profile.Data;
            // Runs outside the lock because it only touches the local array; every +1e31 or -1e31
            // point becomes EmptyValue.
            for (int i = 0; i < values.Length; i++)
            {
                if (IsEmpty(values[i]))
                    values[i] = EmptyValue;
            }

            profile.EngineUnit = unitName;
            profile.UnitClass = unitClass;
            return profile;
        }

        /// <summary>
        /// Get the name of all system variables for a given branch.
        /// </summary>
        /// <param name="branchIndex">
        /// The branch index (0-based).
        /// </param>
        /// <param name="selectedSystemVariables">
        /// The selected system variables.
        /// </param>
        /// <param name="equipmentNames">
        /// The equipment names of the branch.
        /// </param>
        /// <returns>
        /// The system names.
        /// </returns>
        Dictionary<string, int> GetSystemNames(int branchIndex, string[] selectedSystemVariables, IEnumerable<string> equipmentNames)
        {
            // Count of system variables relevant to this branch; each name is then read under its
            // own lock.
            int numOfSystemNames;
            lock (EngineLock)
            {
                CheckResult(NetMethods.GetInt("NRelevantSystemVariableName", branchIndex + 1,
                    out numOfSystemNames));
            }

            // This dictionary compares keys exactly, unlike the profile name map, so two names
            // that differ only in case can both be added.
            var systemNames = new Dictionary<string, int>(numOfSystemNames);
            for (int i = 0; i < numOfSystemNames; i++)
            {
                StringBuilder result = new StringBuilder(256);
                lock (EngineLock)
                {
                    // Names are addressed by 1-based branch number and 1-based variable number
                    // within the branch.
                    CheckResult(NetMethods.GetString("RelevantSystemVariableName", branchIndex + 1,
                        i + 1, result.Capacity, result));
                }

                string name = result.ToString().Trim();
                // Unit suffixes are removed before matching, so selections are expected without
                // units.
                name = RemoveUnitFromEngineVariableName(name);

                bool insert;
                // Only the EquipmentsWithNameInOutputVar prefixes are tested, with a
                // culture-sensitive, case-sensitive StartsWith; a match means the name carries an
                // equipment label between prefix and variable.
                string equipmentType = EquipmentsWithNameInOutputVar.FirstOrDefault(n => name.StartsWith(n));
                // For such names the selection is matched by suffix and the name may be rewritten
                // to the selected spelling; this path does not check for a key already added.
                if (equipmentType != null)
                {
                    // Bug 11229
                    insert = IsSelectedSystemVariableEquipment(selectedSystemVariables, ref name, equipmentType);
                }
                else
                {
                    // Otherwise a name is kept when it is selected exactly, starts with a
                    // preserved prefix, or contains the user-profile character.
                    insert = IsSelectedSystemVariable(selectedSystemVariables, name)
                             || IsUserProfileVariable(name);

                    if (!insert)
                    {
                        // Retries the match after removing the first equipment label found in the
                        // name. Example: equipment ESP1 and name "ESP1 PUMP Surface Power" become
                        // "PUMP Surface Power", then "PUMP ESP Surface Power", which matches the
                        // literal test below and is kept.
                        var attachedEquipmentName = RemoveEquipmentNameFromVariable(equipmentNames, name);
                        // This lowercase comparison keeps the ESP surface power variable for any
                        // pump whose label was stripped, whether or not it was selected.
                        if (attachedEquipmentName.ToLower() == "pump esp surface power")
                            insert = true;

                        else
                            insert = IsSelectedSystemVariable(selectedSystemVariables, attachedEquipmentName) || IsUserProfileVariable(attachedEquipmentName);
                    }

                    // A name already added is not added again, so the first position the engine
                    // reports wins.
                    insert = insert && !systemNames.ContainsKey(name);
                }


                if (insert)
                {
                    // The key uses the caller's spelling when a selected name matches ignoring
                    // case and outer spaces, else the engine's name; the value is the 0-based
                    // position GetSystemData uses to index the engine vector.
                    // selectedSystemVariables must not be null here, since Contains and
                    // FirstOrDefault on it throw ArgumentNullException.
                    systemNames.Add(selectedSystemVariables.FirstOrDefault(x => x.ToUpper().Trim() == name.ToUpper().Trim()) ?? name, i);
                }
            }

            return systemNames;
        }

        private static string RemoveEquipmentNameFromVariable(IEnumerable<string> equipmentNames, string name)
        {
            // Returns the name unchanged when no equipment label occurs in it.
            var updatedName = name;
            // The first label that is an ordinal, case-sensitive substring of the name is used, so
            // the order of equipment along the branch decides which label is removed when several
            // occur.
            var equipment = equipmentNames.FirstOrDefault(name.Contains);
            if (string.IsNullOrEmpty(equipment))
                return updatedName;

            // Every occurrence of the label is removed, not only the first.
            updatedName = updatedName.Replace(equipment, "");
            // Collapses the double spaces left by the removal in one pass, so a run of four spaces
            // becomes two, and trims the ends.
            updatedName = updatedName.Replace("  ", " ").Trim();
            // Every case-sensitive "PUMP" becomes "PUMP ESP", which is what lets the caller's
            // literal "pump esp surface power" test match.
            updatedName = updatedName.Replace("PUMP", "PUMP ESP"); 
            return updatedName;
        }

        /// <summary>
        /// The is selected system variable
        /// </summary>
        /// <param name="selectedSystemVariables">
        /// Name of Variables to test
        /// </param>
        /// <param name="name">
        /// The selected System Variable Name
        /// </param>
        /// <returns>
        /// True if found; otherwise false
        /// </returns>
        static bool IsSelectedSystemVariable(string[] selectedSystemVariables, string name)
        {
            // The selection match is exact and case-sensitive, and names starting with Unused
            // never count as selected; the preserved-prefix test below is separate and does not
            // apply that rule.
            bool exist = !name.StartsWith("Unused", StringComparison.OrdinalIgnoreCase) && selectedSystemVariables.Contains(name);
            // Bug 11229
            bool preservedEquipType = IsPreservedBranchSystemVariable(name);
            // Either condition is enough; "MPUMP Power" is kept even when the caller selected
            // nothing like it.
            return exist || preservedEquipType;
        }

        /// <summary>
        /// Bug 11229
        /// </summary>
        /// <param name="selectedSystemVariables"></param>
        /// <param name="name"></param>
        /// <param name="equipmentType"></param>
        /// <returns></returns>
        static bool IsSelectedSystemVariableEquipment(string[] selectedSystemVariables, ref string name, string equipmentType)
        {
            // Takes the selected names that start with the equipment prefix and removes the prefix
            // and leading spaces, leaving the variable part; Replace removes every occurrence of
            // the prefix, not only the first.
            var variables = selectedSystemVariables.Where(s => s.StartsWith(equipmentType)).Select(s => s.Replace(equipmentType, string.Empty).TrimStart());
            // Finds the first selected variable part the engine name ends with. Example: prefix
            // "PCP ", selection "PCP Torque" and engine name "PCP PCP1 Torque" give "Torque", so
            // the name becomes "PCP Torque".
            var vName = variables.FirstOrDefault(name.EndsWith);
            // No selected name fits, so the variable is not reported and the name is left as it
            // was.
            if (string.IsNullOrEmpty(vName))
            {
                return false;
            }

            // Found selected equipment variable name.
            name = equipmentType + vName;
            // The ref name now carries the caller's form, which becomes the dictionary key in
            // GetSystemNames.
            return true;
        }

        /// <summary>
        /// Get the data of all system variables for a given branch.
        /// </summary>
        /// <param name="branchIndex">
        /// The branch index (0-based).
        /// </param>
        /// <param name="systemNames">
        /// The system names.
        /// </param>
        /// <returns>
        /// The system data.
        /// </returns>
        VariableResults[] GetSystemData(int branchIndex, Dictionary<string, int> systemNames)
        {
            // One result per chosen name, in the dictionary's enumeration order.
            VariableResults[] systemData = new VariableResults[systemNames.Count];
            lock (EngineLock)
            {
                int numOfSystemNames;
                // The count is read again to size the value vector, which holds every relevant
                // variable of the branch, chosen or not.
                CheckResult(NetMethods.GetInt("NRelevantSystemVariableName", branchIndex + 1, out numOfSystemNames));

                var volume = new double[numOfSystemNames];
                // One vector call returns all values; each chosen name then picks its entry by the
                // position GetSystemNames stored.
                CheckResult(NetMethods.GetRealVector("RelevantSystemvariableArray", branchIndex + 1,
                                    ref numOfSystemNames, volume));
                int j = 0;
                foreach (var item in systemNames)
                {
                    // Positions are 0-based while unit lookups are 1-based, so position 0 reads
                    // the unit of variable 1.
                    var unitIndex = item.Value + 1;
                    // Values are copied as the engine returned them, without the empty-value
                    // mapping that profile points and case members get.
                    systemData[j] = new VariableResults
                    {
                        Name = item.Key,
                        Data = volume[item.Value],
                        EngineUnit = GetString2("RelevantSystemVariableUnitInstanceName", branchIndex + 1, unitIndex),
                        UnitClass = GetInt2("RelevantSystemVariableUnitClassNum", branchIndex + 1, unitIndex)
                    };
                    j++;
                }
            }

            return systemData;
        }

        private static string RemoveUnitFromEngineVariableName(string profileName)
        {
            // Null, empty or whitespace names become an empty string.
            if (!string.IsNullOrWhiteSpace(profileName))
            {
                var trimedName = profileName.Trim();
                // Only the last " (" counts, and index 0 is rejected, so a name that is entirely
                // in parentheses is kept whole.
                var index = trimedName.LastIndexOf(" (", StringComparison.OrdinalIgnoreCase);
                // Examples: "Total Volume (m3)" becomes "Total Volume"; "Rate (bbl/d) max" does
                // not end with ")" and is returned trimmed but otherwise unchanged; "A (x) (y)"
                // becomes "A (x)".
                if (index > 0 && trimedName.EndsWith(")"))
                {
                    return trimedName.Remove(index).Trim();
                }

                return trimedName;
            }

            return string.Empty;
        }

        /// <summary>
        /// The initialize.
        /// </summary>
        public void Initialize(int engType)
        {
            // Held for the whole setup so no other session reaches the engine while it is being
            // loaded and reset.
            lock (EngineLock)
            {
                // Any integer other than the Network enum value selects SingleBranch.
                engineType = engType == (int)EngineType.Network ? EngineType.Network : EngineType.SingleBranch;
                try
                {
                    // Loads the native engine from EnginePath, as Main also did at startup; the
                    // IsLoaded check below turns a failed load into an exception.
                    NetMethods.Load(EnginePath);
                    if (!NetMethods.IsLoaded)
                    {
                        throw new Exception("Initialization Error");
                    }

                    // INITIALIZE receives the engine type, and the command-line settings that
                    // follow are sent after it, so they apply to the freshly initialized engine.
                    CheckResult(NetMethods.DoAction("INITIALIZE", engineType));

                    // Clear all of previous states
                    CheckResult(NetMethods.SetString("CLA", 0, 0, "reset"));

                    // Disable error line logging.
                    CheckResult(NetMethods.SetString("CLA", 0, 0, "B 1"));

                    // Disable intermediates
                    switch (engineType)
                    {
                        case EngineType.Network:
                            // Network uses the P option and single-branch the R option; both go
                            // through the same CLA keyword as the reset and logging settings.
                            CheckResult(NetMethods.SetString("CLA", 0, 0, "P 0"));
                            break;
                        case EngineType.SingleBranch:
                            CheckResult(NetMethods.SetString("CLA", 0, 0, "R 0"));
                            break;

                        default:
                            throw new Exception("Unkown engine type");
                    }
                }
                catch (AccessViolationException e)
                {
                    // Every catch ends in ThrowFault, which reports the error and throws
                    // FaultException<EngineFault>, so clients see a fault carrying a readable
                    // message.
                    ThrowFault(e, "Simulation engine - fatal initialize error");
                }
                catch (FaultException<EngineFault> exception)
                {
                    // A fault raised by CheckResult is thrown again keeping its EngineFault
                    // message; GetBaseException returns the innermost exception, which is the
                    // fault itself when it has no inner one.
                    ThrowFault(exception.GetBaseException(), exception.Detail.Message);
                }
                catch (Exception e)
                {
                    ThrowFault(e, "Simulation engine - fatal initialize error");
                }
            }
        }

        /// <summary>
        /// The load model.
        /// </summary>
        public void LoadModel(string model)
        {
            lock (EngineLock)
            {
                try
                {
                    // Cleared before the read so the next BranchIndexes access enumerates the
                    // branches of the new model, even if the read fails.
                    branchIndexes = null;
                    // The read runs inside a FloatingPointControlWord.Capture scope that is
                    // disposed when Read returns or throws.
                    using (FloatingPointControlWord.Capture())
                    { 
                        // A rejected code from Read raises FaultException<EngineFault>, which the
                        // catch below throws again with the same message.
                        CheckResult(NetMethods.Read(model));
                    }
                }
                catch (AccessViolationException e)
                {
                    ThrowFault(e, "Simulation engine - fatal load error");
                }
                catch (FaultException<EngineFault> exception)
                {
                    ThrowFault(exception.GetBaseException(), exception.Detail.Message);
                }
                catch (Exception e)
                {
                    ThrowFault(e, "Simulation engine - fatal load error");
                }
            }
        }

        /// <summary>
        /// The get branch names.
        /// </summary>
        /// <returns></returns>
        public string[] GetBranchNames()
        {
            int numberOfBranches;
            lock (EngineLock)
            {
                // NBRANCH gives the branch count; names are read afterwards under a second lock.
                CheckResult(NetMethods.GetInt("NBRANCH", 0, 0, out numberOfBranches));
            }

            string[] branchNames = new string[numberOfBranches];
            // One 256-character buffer is reused for every name; ToString copies its content
            // before the next read.
            StringBuilder result = new StringBuilder(256);
            lock (EngineLock)
            {
                for (int i = 0; i < numberOfBranches; i++)
                {
                    // Branch names are addressed by 1-based branch number; position i in the
                    // result is branch i + 1.
                    CheckResult(NetMethods.GetString("BNAME", i + 1, 0, result.Capacity, result));
                    branchNames[i] = result.ToString();
                }
            }

            return branchNames;
        }

        /// <summary>
        /// Get profile names which belongs to the branch
        /// </summary>
        /// <param name="branchName">
        /// The branch name.
        /// </param>
        /// <returns>
        /// The profile names.
        /// </returns>
        /// <exception cref="Exception">
        /// If any IO error.
        /// </exception>
        public string[] GetBranchProfileNames(string branchName)
        {
            int branchIndex;
            string[] profileNames = null;
            // The property builds the map on first use after each LoadModel.
            var indexes = BranchIndexes;
            // An unknown branch name returns null rather than an empty array.
            if (indexes.TryGetValue(branchName, out branchIndex))
            {
                var profileIndexes = GetProfileNames(branchIndex);
                profileNames = new string[profileIndexes.Count];
                // Keys are copied in dictionary order; they already exclude Unused names and
                // repeats after unit removal.
                GetProfileNames(branchIndex).Keys.CopyTo(profileNames, 0);
            }

            return profileNames;
        }

        private Dictionary<string, int> BranchIndexes
        {
            get
            {
                // Built lazily; the map is keyed by exact branch name with the default comparer,
                // so lookups are case-sensitive.
                if (branchIndexes == null)
                {
                    var names = GetBranchNames();
                    branchIndexes = new Dictionary<string, int>();
                    for (int i = 0; i < names.Length; i++)
                    {
                        // Two branches with the same name make Add throw ArgumentException.
                        branchIndexes.Add(names[i], i);
                    }
                }

                return branchIndexes;
            }
        }

        /// <summary>
        /// For Node Branch Sweeper Input on Downstream Branch
        /// </summary>
        /// <returns>
        /// All of node names
        /// </returns>
        public string[] GetNodeNames()
        {
            int numberOfNodes;
            lock (EngineLock)
            {
                // NNODE gives the number of nodes; names are then read with NNAME by 1-based node
                // number.
                CheckResult(NetMethods.GetInt("NNODE", 0, 0, out numberOfNodes));
            }

            string[] nodeNames = new string[numberOfNodes];
            StringBuilder result = new StringBuilder(256);
            lock (EngineLock)
            {
                for (int i = 0; i < numberOfNodes; i++)
                {
                    // The shared buffer's content is copied by ToString after each read.
                    CheckResult(NetMethods.GetString("NNAME", i + 1, 0, result.Capacity, result));
                    nodeNames[i] = result.ToString();
                }
            }

            return nodeNames;
        }

        /// <summary>
        /// For Node Branch Sweeper Input on Downstream Branch
        /// </summary>
        /// <param name="nodeNames">
        /// The node names - specific set of node names for retrieving node data
        /// </param>
        /// <returns>
        /// The node data.
        /// </returns>
        /// <exception cref="Exception">
        /// If any IO error.
        /// </exception>
        public NodeData[] GetNodeData(string[] nodeNames)
        {
            // The full node name list is read first; requested names are looked up in it.
            var existingNodeNames = new List<string>(GetNodeNames());
            NodeData[] nodeDataArray = null;
            // A null request returns every node in engine order.
            if (nodeNames == null)
            {
                nodeDataArray = new NodeData[existingNodeNames.Count];
                for (var i = 0; i < existingNodeNames.Count; i++)
                {
                    nodeDataArray[i] = GetNodeData(existingNodeNames[i], i);
                }
            }
            else
            {
                var j = 0;
                // Sized to the request, but matching nodes are packed from the front: for ["A",
                // "X", "B"] with X unknown the result is [A, B, null]. An empty request returns an
                // empty array.
                nodeDataArray = new NodeData[nodeNames.Length]; 
                foreach (var n in nodeNames)
                {
                    // Exact, case-sensitive lookup; with repeated node names the first is used.
                    var ind = existingNodeNames.IndexOf(n);
                    if (ind > -1)
                        nodeDataArray[j++] = GetNodeData(existingNodeNames[ind], ind);
                }
            }

            return nodeDataArray;
        }

        /// <summary>
        /// Get profile data for branches
        /// </summary>
        /// <param name="branchNames">
        /// The branch names.
        /// </param>
        /// <param name="profileNames">
        /// The profile names.
        /// </param>
        /// <param name="systemNames">
        /// The system names.
        /// </param>
        /// <returns>
        /// The branch profile data.
        /// </returns>
        /// <exception cref="Exception">
        /// If any IO error.
        /// </exception>
        public BranchData[] GetBranchProfileData(string[] branchNames, string[] profileNames, string[] systemNames)
        {
            BranchData[] branchProfileData;
            // Branch name to 0-based index, built on first use after LoadModel.
            var indexes = BranchIndexes;
            if (branchNames == null)
            {
                // A null list returns every branch in the map's enumeration order.
                branchProfileData = new BranchData[indexes.Count];
                int i = 0;
                foreach (var item in indexes)
                {
                    // profileNames and systemNames are passed unchanged to every branch; a null or
                    // empty profile selection follows GetBranchData's no-selection path.
                    branchProfileData[i++] = GetBranchData(item.Key, item.Value, profileNames, systemNames);
                }
            }
            else
            {
                // With a list, each result sits at the position of its requested name, and unknown
                // names leave null there: ["B1", "Bx", "B2"] gives [data, null, data]. This
                // differs from GetNodeData, which packs its results.
                branchProfileData = new BranchData[branchNames.Length];
                int i = 0;
                foreach (var item in branchNames)
                {
                    int index;
                    if (indexes.TryGetValue(item, out index))
                    {
                        branchProfileData[i] = GetBranchData(item, index, profileNames, systemNames);
                    }

                    i++;
                }
            }

            return branchProfileData;
        }

        /// <summary>
        /// The method gets general information about cases.
        /// </summary>
        /// <param name="systemVariableNames">
        /// Names of system varialbes to get.
        /// </param>
        /// <param name="caseIds">
        /// Case ids to retrieve
        /// </param>
        /// <returns>
        /// The <see cref="CaseInfo"/>.
        /// </returns>
        public CaseInfo GetCaseInfo(string[] systemVariableNames, int[] caseIds)
        {
            // Works on the cached CaseInfo Run created, so group data gathered by earlier calls
            // after the same run is reused.
            CaseInfo caseInfo = defaultCaseInfo;

            lock (EngineLock)
            {
                // Get number of cases and case groups.
                int totalCasesOnEngine = GetInt("NCRA");
                int numberOfCaseGroupsOnEngine = GetInt("NCaseGroup");
                // Cached counts are saved before the arrays are replaced, so new groups and cases
                // can be told apart from cached ones.
                int totalCasesAlreadyCached = caseInfo.TotalCases;
                int numberOfCaseGroupAlreadyCached = caseInfo.NumberOfCaseGroups;

                // Rebuilds only when nothing is cached yet or the engine now reports more cases;
                // with the same count the cached group data is kept and only the case entries
                // below are refreshed.
                if (caseInfo.CaseStatus == null || caseInfo.CaseStatus.Length < totalCasesOnEngine)
                {
                    // The total number of cases in the engine is different
                    // from the size of the arrays we created. This means that
                    // the arrays are either not created, or that we can get
                    // the missing values from the engine (from #1 to #count).
                    int[] caseStatus = new int[totalCasesOnEngine];
                    // Fresh case arrays are made on each rebuild; they are filled below only for
                    // the cases requested in this call.
                    string[] caseName = new string[totalCasesOnEngine];
                    int[] numberOfCasesInGroup = new int[numberOfCaseGroupsOnEngine];
                    string[] caseGroupNames = new string[numberOfCaseGroupsOnEngine];

                    // Not the first call: cached group counts and names are copied, and groups
                    // added since stay empty until they are read below.
                    if (caseInfo.CaseStatus != null)
                    {
                        // Copy previously stored data
                        for (int i = 0; i < caseInfo.NumberOfCasesInGroup.Length; i++)
                        {
                            numberOfCasesInGroup[i] = caseInfo.NumberOfCasesInGroup[i];

                            // Labels pass through FixLabelForBackPressureUnit again; repeating it
                            // changes nothing because the replacement text does not contain the
                            // searched text.
                            string caseGroupLabel = FixLabelForBackPressureUnit(caseInfo.CaseGroupNames[i]);
                            caseGroupNames[i] = caseGroupLabel;
                        }
                        // Groups beyond those cached start at zero members with an empty name.
                        for (int i = caseInfo.NumberOfCasesInGroup.Length; i < numberOfCaseGroupsOnEngine; i++)
                        {
                            numberOfCasesInGroup[i] = 0;
                            caseGroupNames[i] = string.Empty;
                        }
                    }
                    else
                    {
                        // Initialize to 0
                        for (int i = 0; i < numberOfCaseGroupsOnEngine; i++)
                        {
                            // First call after Run: group counts start at zero, and member
                            // metadata is read once here and kept in the instance fields.
                            numberOfCasesInGroup[i] = 0;
                        }

                        // These are allocate already
                        caseInfo.NumberOfCaseMembers = GetInt("NCRAMember");
                        caseInfo.NumberOfEquipments = GetInt("EquipNum");
                        caseResultArrayMemberNames = new string[caseInfo.NumberOfCaseMembers];
                        caseResultArrayMemberUnits = new string[caseInfo.NumberOfCaseMembers];
                        // One unit class per member, read as a single vector; a member count of
                        // zero gives an empty array without an engine call.
                        caseResultArrayMemberUnitClasses = GetIntVector("CRAUnitClassNums", caseInfo.NumberOfCaseMembers);

                        for (int i = 0; i < caseInfo.NumberOfCaseMembers; i++)
                        {
                            int index = i + 1;
                            // Member names and unit names are read by 1-based member number.
                            caseResultArrayMemberNames[i] = GetString1("CRAMemberName", index);
                            caseResultArrayMemberUnits[i] = GetString1("CRAMemberUnitInstanceName", index);
                        }
                    }

                    // The rebuilt arrays replace the cached ones and the stored counts now match
                    // the engine.
                    caseInfo.CaseStatus = caseStatus;
                    caseInfo.CaseName = caseName;
                    caseInfo.NumberOfCasesInGroup = numberOfCasesInGroup;
                    caseInfo.CaseGroupNames = caseGroupNames;
                    caseInfo.TotalCases = totalCasesOnEngine;
                    caseInfo.NumberOfCaseGroups = numberOfCaseGroupsOnEngine;


                    // get new-saved case count
                    if (totalCasesAlreadyCached < totalCasesOnEngine)
                    {
                        // The last cached group may have grown, so its member count is read again.
                        // Example: with two cached groups, index 1 is refreshed by asking for
                        // group 2.
                        if (numberOfCaseGroupAlreadyCached > 0)
                        {
                            int index = numberOfCaseGroupAlreadyCached - 1;
                            caseInfo.NumberOfCasesInGroup[index] = GetInt1("NCaseGroupMember", numberOfCaseGroupAlreadyCached);
                        }

                        // get new-saved group cases count
                        for (int i = numberOfCaseGroupAlreadyCached; i < caseInfo.NumberOfCaseGroups; i++)
                        {
                            int groupIndex = i + 1;
                            caseInfo.NumberOfCasesInGroup[i] = GetInt1("NCaseGroupMember", groupIndex);
                            string caseGroupLabel = FixLabelForBackPressureUnit(GetString1("CaseGroupLabel", groupIndex));
                            caseInfo.CaseGroupNames[i] = caseGroupLabel;
                        }
                    }
                }

                // Store the cases available here
                var casesMapping = new Dictionary<int, int>();
                // No ids given: every engine case in order, position i holding case i + 1.
                if (caseIds == null || caseIds.Length == 0)
                {
                    for (int i = 0; i < totalCasesOnEngine; i++)
                    {
                        casesMapping[i] = i + 1;
                    }
                }
                else
                {
                    // With ids, every status is first set to -1 and every name emptied, so cases
                    // not requested this time are marked as not read.
                    for (int i = 0; i < totalCasesOnEngine; i++)
                    {
                        caseInfo.CaseStatus[i] = -1;
                        caseInfo.CaseName[i] = string.Empty;
                    }

                    var index = 0;
                    foreach (var caseId in caseIds)
                    {
                        // Ids outside 1..total are skipped and positions stay compact: with five
                        // cases, ids [3, 99, 1] map to {0: 3, 1: 1}. A repeated id is read twice.
                        if (caseId >= 1 && caseId <= totalCasesOnEngine)
                        {
                            casesMapping[index] = caseId;
                            index++;
                        }
                    }
                }

                var numberOfCasesAvailable = casesMapping.Keys.Count;

                var caseSystemData = new List<SystemResults>();
                var allResultArrays = new double[numberOfCasesAvailable][];

                for (var i = 0; i < numberOfCasesAvailable; i++)
                {
                    int caseIndex;
                    if (casesMapping.TryGetValue(i, out caseIndex))
                    {
                        // Status and label are stored at the case's 0-based slot, not at its
                        // position in the mapping.
                        caseInfo.CaseStatus[caseIndex -1] = GetInt1("CaseStatus", caseIndex);
                        string caseLabel = FixLabelForBackPressureUnit(GetString1("CaseLabel", caseIndex));
                        caseInfo.CaseName[caseIndex - 1] = caseLabel;

                        // The case's whole result array, one value per member, is read in one
                        // vector call.
                        allResultArrays[i] = new double[caseInfo.NumberOfCaseMembers];
                        GetRealVector1("ResultCRA", caseIndex, allResultArrays[i]);
                        bool caseFound = false;

                        int count = 0;
                        // Walks group sizes counting cases cumulatively to find the group holding
                        // this case. Example: sizes [2, 3] and case 4 stop in the second group,
                        // giving CaseGroupId 2 and CaseId 4; CaseId is the global case number, not
                        // the position within the group.
                        for (int iGroup = 0; iGroup < caseInfo.NumberOfCaseGroups; iGroup++)
                        {
                            for (int iCase = 0; iCase < caseInfo.NumberOfCasesInGroup[iGroup]; iCase++)
                            {
                                count++;
                                if (caseIndex == count)
                                {
                                    var caseSystemDatum = new SystemResults
                                    {
                                        CaseGroupId = iGroup + 1,
                                        CaseId = count,
                                        Results = GetMemberVariables(systemVariableNames, caseInfo.NumberOfCaseMembers, allResultArrays[i], caseResultArrayMemberNames, caseResultArrayMemberUnits, caseResultArrayMemberUnitClasses)
                                    };
                                    caseSystemData.Add(caseSystemDatum);
                                    caseFound = true;
                                    break;
                                }
                            }

                            // Ends the outer loop once the case is placed. A case that no group
                            // count covers gets its status and name but no SystemResults entry.
                            if (caseFound)
                            {
                                break;
                            }
                        }
                    }
                }

                // One SystemResults per placed case, in mapping order.
                caseInfo.SystemData = caseSystemData.ToArray();
            }

            return caseInfo;
        }

        /// <summary>
        /// The method gets general information about case groups.
        /// </summary>
        /// <returns>
        /// The <see cref="GroupInfo"/>.
        /// </returns>
        public GroupInfo GetGroupInfo(string[] systemVariableNames)
        {
            // Built fresh on every call; nothing is kept between calls, unlike GetCaseInfo.
            var caseInfo = new GroupInfo();
            lock (EngineLock)
            {
                // Get number of cases and case groups.
                caseInfo.NumberOfCaseMembers = GetInt("NCRAMember");
                caseInfo.NumberOfCaseGroups = GetInt("NCaseGroup");

                caseInfo.CaseGroupNames = new string[caseInfo.NumberOfCaseGroups];

                for (int iGroup = 0; iGroup < caseInfo.NumberOfCaseGroups; iGroup++)
                {
                    int groupIndex = iGroup + 1;
                    // Group labels are read by 1-based group number and, unlike in GetCaseInfo,
                    // are not passed through FixLabelForBackPressureUnit.
                    caseInfo.CaseGroupNames[iGroup] = GetString1("CaseGroupLabel", groupIndex);
                }

                // These locals share the names of the instance fields but leave them untouched, so
                // GetCaseInfo's cached member metadata is not affected.
                var caseResultArrayMemberNames = new string[caseInfo.NumberOfCaseMembers];
                var caseResultArrayMemberUnits = new string[caseInfo.NumberOfCaseMembers];
                var caseResultArrayMemberUnitClasses = GetIntVector("CRAUnitClassNums", caseInfo.NumberOfCaseMembers);
                for (int i = 0; i < caseInfo.NumberOfCaseMembers; i++)
                {
                    int index = i + 1;
                    caseResultArrayMemberNames[i] = GetString1("CRAMemberName", index);
                    caseResultArrayMemberUnits[i] = GetString1("CRAMemberUnitInstanceName", index);
                }

                var caseSystemData = new List<SystemResults>();
                var allCaseLiquidLoadingResultArrays = new double[caseInfo.NumberOfCaseGroups][];

                // One flag per group; a value above zero means the group has liquid-loading
                // results to read.
                var numberOfCaseGroupsWithLiquidLoadingRun = GetIntVector("NALiquidLoadingCaseGroupFlags", caseInfo.NumberOfCaseGroups);
                for (var iCaseGroup = 0; iCaseGroup < caseInfo.NumberOfCaseGroups; iCaseGroup++)
                {
                    if (numberOfCaseGroupsWithLiquidLoadingRun[iCaseGroup] > 0)
                    {
                        allCaseLiquidLoadingResultArrays[iCaseGroup] = new double[caseInfo.NumberOfCaseMembers];

                        // Group results are read by 1-based group number into an array of member
                        // length.
                        GetRealVector1("NALiquidLoadingCRA", iCaseGroup + 1, allCaseLiquidLoadingResultArrays[iCaseGroup]);
                        var caseSystemDatum = new SystemResults
                        {
                            CaseGroupId = iCaseGroup + 1,
                            CaseId = -1,
                            Results = GetMemberVariables(systemVariableNames, caseInfo.NumberOfCaseMembers, allCaseLiquidLoadingResultArrays[iCaseGroup], caseResultArrayMemberNames, caseResultArrayMemberUnits, caseResultArrayMemberUnitClasses)
                        };
                        caseSystemData.Add(caseSystemDatum);
                    }
                }

                caseInfo.SystemData = caseSystemData.ToArray();
                // With a selection, the reported member count becomes its length; this need not
                // equal the number of results per group, since GetMemberVariables also keeps
                // equipment, user-profile and ?BETA or ?XITERN members.
                if (systemVariableNames != null && systemVariableNames.Length > 0)
                {
                    caseInfo.NumberOfCaseMembers = systemVariableNames.Length;
                }
            }

            return caseInfo;
        }

        private static VariableResults[] GetMemberVariables(string[] outputVariableNames, int numberOfCaseMembers,
                    double[] resultArray, string[] caseResultArrayMemberNames, string[] caseResultArrayMemberUnits, int[] caseResultArrayMemberUnitClasses)
        {
            // Walks members by index so names, units, unit classes and values, which are parallel
            // arrays, stay aligned.
            var result = new List<VariableResults>();
            for (int i = 0; i < numberOfCaseMembers; i++)
            {
                // Member names lose their unit suffix before matching, so selections are given
                // without units.
                var name = RemoveUnitFromEngineVariableName(caseResultArrayMemberNames[i]);
                // A member is kept when there is no selection, when it is selected exactly, when
                // it is an equipment or user-profile variable, or when its name contains ?BETA or
                // ?XITERN, ignoring case.
                bool insert = outputVariableNames == null || outputVariableNames.Length == 0 || outputVariableNames.Contains(name)
                              || IsEquipmentVariable(name) || IsUserProfileVariable(name)
                              || name.IndexOf("?BETA", StringComparison.OrdinalIgnoreCase) >= 0
                              || name.IndexOf("?XITERN", StringComparison.OrdinalIgnoreCase) >= 0;

                // A selected equipment variable is dropped when its name without the equipment
                // prefix is also selected. Example: with both "PUMP Power" and "Power" selected,
                // "PUMP Power" is skipped and "Power" is kept.
                if (insert && outputVariableNames != null && outputVariableNames.Contains(name)
                    && IsEquipmentVariable(name) && IsDuplicateOfSystemVariable(name, outputVariableNames))
                {
                    // Bug 11229: Duplicate of a system variable, then don't insert this equipment variable any longer.
                    continue;
                }

                if (insert)
                {
                    // Both empty sentinels become EmptyValue before the result is built.
                    var value = resultArray[i];
                    if (IsEmpty(value))
                        value = EmptyValue;
                    // Unit and unit class are taken from the same member position as the value.
                    var data = new VariableResults
                    {
                        Name = name,
                        EngineUnit = caseResultArrayMemberUnits[i],
                        UnitClass = caseResultArrayMemberUnitClasses[i],
                        Data = value
                    };
                    result.Add(data);
                }
            }

            return result.ToArray();
        }
        
        /// <summary>
        /// Bug 11229.
        /// </summary>
        static bool IsDuplicateOfSystemVariable(string equipmentVarName, string[] outputVariableNames)
        {
            // Without a selection there is nothing to duplicate.
            if (outputVariableNames == null || outputVariableNames.Length == 0 )
            {
                return false;
            }

            // BASSET-6197, need to remove timestephistroy output for stability variables associated with all the equipments in branch.
            var equipmentPrefix = EquipmentVariableTypes.FirstOrDefault(prefix => equipmentVarName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
            if (equipmentPrefix == null)
            {
                // Not equipment variable
                return false;
            }

            // Strips the prefix by its length: "CHOKE Pressure" becomes "Pressure". The rest is
            // compared exactly, so a selection differing in case does not count.
            var systemVarName = equipmentVarName.Substring(equipmentPrefix.Length);
            return outputVariableNames.Contains(systemVarName);
        }

        /// <summary>
        /// True if outputVarName contains the user profile prefix.
        /// </summary>
        /// <param name="outputVarName">
        /// </param>
        static bool IsUserProfileVariable(string outputVarName)
        {
            // string.Contains is ordinal and case-sensitive; a null name throws
            // NullReferenceException.
            bool answer = outputVarName.Contains(UserProfileSystemPrefix);
            return answer;
        }

        /// <summary>
        /// The get profile.
        /// </summary>
        /// <param name="selectedVariableNames">
        /// The profile names.
        /// </param>
        /// <param name="caseIds">
        /// The case ids.
        /// </param>
        /// <returns>
        /// The <see cref="BranchData"/>.
        /// </returns>
        /// <exception cref="Exception">
        /// If any IO error.
        /// </exception>
        public BranchData[] GetCaseProfileData(string[] selectedVariableNames, int[] caseIds)
        {
            // Cases come back in ascending engine order whatever the order of caseIds.
            var cases = new List<BranchData>();
            var casesMapping = new Dictionary<int, int>();

            // The whole method holds EngineLock; the helpers it calls take it again on the same
            // thread.
            lock (EngineLock)
            {
                int totalCasesOnEngine = GetInt("NCRA");
                
                // Store the cases available here
                if (caseIds == null || caseIds.Length == 0)
                {
                    for (int i = 0; i < totalCasesOnEngine; i++)
                    {
                        casesMapping[i] = i + 1;
                    }
                }
                else
                {
                    foreach (var caseId in caseIds)
                    {
                        // Keys are case number minus one, and only keys 0..total-1 are visited
                        // below, so ids below 1 or above the case count are ignored and a repeated
                        // id collapses into one entry. Example: caseIds [2, 7] with five cases
                        // return only case 2.
                        casesMapping[caseId - 1] = caseId;
                    }
                }

                // selectedVariableNames must not be null, since the List constructor throws
                // ArgumentNullException; user-defined profile names are appended to the selection.
                var profileNamesList = new List<string>(selectedVariableNames);
                var profileNamesUser = new List<string>();
                int numOfAdditionalPPVName = GetInt("NAdditionalPPVName");
                for (int i = 0; i < numOfAdditionalPPVName; i++)
                {
                    int ppvIndex = i + 1;
                    // Additional profile names are trimmed and stripped of units, matching the
                    // form of the PPVName names read below.
                    var profileName = RemoveUnitFromEngineVariableName(GetString1("AdditionalPPVName", ppvIndex).Trim());
                    profileNamesUser.Add(profileName);
                }

                profileNamesList.AddRange(profileNamesUser);
                var selectedVariableNamesWithUserDefined = profileNamesList.ToArray();

                var variableEngineUnits = new Dictionary<string, string>();
                var variableValueUnitClasses = new Dictionary<string, int>();
                var variableIndexes = new Dictionary<string, int>();

                // NPPVName is the total number of profile variables; each is addressed by its
                // 1-based number.
                int numberOfProfilePoints = GetInt("NPPVName");
                // An empty selection reads every profile variable; the appended user names only
                // matter when a selection is given.
                if (selectedVariableNames.Length == 0)
                {
                    // Get all profiles for all cases
                    for (int i = 0; i < numberOfProfilePoints; i++)
                    {
                        var ppvIndex = i + 1;
                        var profileName = RemoveUnitFromEngineVariableName(GetString1("PPVName", ppvIndex).Trim());
                        var engineUnit = GetString1("PPVUnitInstanceName", ppvIndex);
                        var uclass = GetInt1("PPVUnitClassNum", ppvIndex);

                        // Keys are the cleaned names compared exactly; a later variable reducing
                        // to the same name overwrites an earlier one, unlike GetProfileNames,
                        // where the first is kept.
                        variableEngineUnits[profileName] = engineUnit;
                        variableValueUnitClasses[profileName] = uclass;
                        variableIndexes[profileName] = ppvIndex;
                    }
                }
                else
                {
                    // Get select profiles for all cases
                    for (int i = 0; i < numberOfProfilePoints; i++)
                    {
                        var ppvIndex = i + 1;
                        var profileName = RemoveUnitFromEngineVariableName(GetString1("PPVName", ppvIndex).Trim());
                        // Selection matching ignores case under the invariant culture.
                        if (selectedVariableNamesWithUserDefined.Contains(profileName, StringComparer.InvariantCultureIgnoreCase))
                        {
                            var engineUnit = GetString1("PPVUnitInstanceName", ppvIndex);
                            var uclass = GetInt1("PPVUnitClassNum", ppvIndex);

                            variableEngineUnits[profileName] = engineUnit;
                            variableValueUnitClasses[profileName] = uclass;
                            variableIndexes[profileName] = ppvIndex;
                        }
                    }
                }

                // Equipment labels and types are read once for the whole model by 1-based
                // equipment number.
                int numberOfEquipments = GetInt("EquipNum");
                var engineEquipmentLabels = new string[numberOfEquipments];
                var engineEquipmentTypes = new string[numberOfEquipments];
                for (int i = 0; i < numberOfEquipments; i++)
                {
                    int equipIndex = i + 1;
                    engineEquipmentLabels[i] = GetString1("EquipLabel", equipIndex);
                    engineEquipmentTypes[i] = GetString1("EquipType", equipIndex);
                }

                // Walks every engine case and keeps those in the mapping, which is why results
                // come out in case order.
                for (var iCase = 0; iCase < totalCasesOnEngine; iCase++)
                {
                    int caseIndex;
                    if (casesMapping.TryGetValue(iCase, out caseIndex))
                    {
                        var caseResult = new BranchData
                        {
                            BranchResult = new BranchResult()
                        };

                        // Name is "Case #n" and Index is the 1-based case number, unlike branch
                        // results, whose Index is 0-based.
                        caseResult.Name = string.Format("Case #{0}", caseIndex);
                        caseResult.Index = caseIndex;
                        caseResult.BranchResult.Status = GetInt1("CaseStatus", caseIndex);

                        // Every case gets the same two array instances, so changing one case's
                        // equipment names changes them for all.
                        caseResult.EquipmentNames = engineEquipmentLabels;
                        caseResult.EquipmentTypes = engineEquipmentTypes;

                        // Profile point count of this case; zero leaves profiles, streams and
                        // scalar results unset.
                        int profilePoints = GetInt1("NPPVSeg", caseIndex);
                        if (profilePoints > 0)
                        {
                            var profileSegmentNames = new string[profilePoints];
                            for (int j = 0; j < profilePoints; j++)
                            {
                                // Element labels of the profile points, by 1-based point number
                                // within the case.
                                profileSegmentNames[j] = GetString2("PPElementLabel", caseIndex, j + 1);
                            }

                            // For each equipment, the 0-based profile point where it appears, or
                            // -1 when none is found.
                            var elementLabelToNameMap = new int[numberOfEquipments];
                            // Each search starts after the last matched point, so equipment is
                            // expected in the same order as the points; an equipment that is not
                            // found leaves the start where it was.
                            int startIndex = -1;
                            for (int i = 0; i < numberOfEquipments; i++)
                            {
                                var topSideSuffix = "(Top side)";
                                var riserBaseSuffix = "(Riser base)";
                                elementLabelToNameMap[i] = -1;

                                if (!string.IsNullOrWhiteSpace(engineEquipmentLabels[i]))
                                {
                                    for (int j = startIndex + 1; j < profilePoints; j++)
                                    {
                                        if (!string.IsNullOrWhiteSpace(profileSegmentNames[j]))
                                        {
                                            var profileSegmentName = profileSegmentNames[j];
                                            // An exact match between equipment label and point
                                            // label, ignoring case, ends the search.
                                            if (string.Compare(engineEquipmentLabels[i], profileSegmentName, StringComparison.OrdinalIgnoreCase) == 0)
                                            {
                                                elementLabelToNameMap[i] = j;
                                                startIndex = j;
                                                break;
                                            }
                                            
                                            // A point label ending in "(Top side)" or "(Riser
                                            // base)" also matches when it starts with the
                                            // equipment label, case-sensitively: "Riser1 (Top
                                            // side)" matches equipment Riser1.
                                            if (profileSegmentName.EndsWith(topSideSuffix) || profileSegmentName.EndsWith(riserBaseSuffix))
                                            {
                                                var equipLabel = profileSegmentName.StartsWith(engineEquipmentLabels[i]);
                                                if (equipLabel)
                                                {
                                                    // Only one branch data for two additional element names for reporting
                                                    // For case model reporting, use profileSegmentNames
                                                    // For branch model reporting, use equipment names from temperature profile.
                                                    elementLabelToNameMap[i] = j;
                                                    startIndex = j;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // The equipment count, the equipment-to-point map and the point labels
                            // let a client place equipment on the profile.
                            caseResult.NumberOfEquipments = numberOfEquipments;
                            caseResult.EquipmentNameIndexes = elementLabelToNameMap;
                            caseResult.ProfileSegmentNames = profileSegmentNames;
                            var profiles = new List<ProfileData>();
                            // One profile per chosen variable, each read as a vector for this case
                            // by 1-based case and variable numbers.
                            foreach (var key in variableIndexes.Keys)
                            {
                                try
                                {
                                    var index = variableIndexes[key];

                                    var temparray = new double[profilePoints];
                                    GetRealVector2("ResultPPV", caseIndex, index, temparray);
                                    var profile = new ProfileData()
                                    {
                                        Name = GetUserFriendlyNme(key),
                                        EngineUnit = variableEngineUnits[key],
                                        UnitClass = variableValueUnitClasses[key],
                                        Data = temparray,
                                        IsUserDefined = profileNamesUser.Contains(key)
                                    };

                                    profiles.Add(profile);
                                }
                                catch (Exception e)
                                {
                                    // ThrowFault always throws, so a failing profile read ends the
                                    // whole call with a FaultException rather than skipping that
                                    // profile.
                                    ThrowFault(e, "Simulation engine - fatal run error");
                                }
                            }

                            caseResult.Profiles = profiles.ToArray();
                            // Start and end streams may be null when the engine answers -2.
                            caseResult.InletStream = GetStream1("AtStart", caseIndex);
                            caseResult.OutletStream = GetStream1("AtEnd", caseIndex);

                            // Scalar results use keywords without the BRANCH prefix and a single
                            // case id; empty sentinels become EmptyValue in GetRealSI.
                            caseResult.BranchResult.TotalVolume = GetRealSI("TOTALVOLUME", caseIndex);
                            caseResult.BranchResult.ErosionVelocityIn = GetRealSI("EROSVELIN", caseIndex);
                            caseResult.BranchResult.ErosionVelocityOut = GetRealSI("EROSVELOUT", caseIndex);
                            caseResult.BranchResult.ErosionVelocityMax = GetRealSI("EROSVELMAX", caseIndex);
                            caseResult.BranchResult.ErosionVelocityRatioIn = GetRealSI("EROSVELRATIOIN", caseIndex);
                            caseResult.BranchResult.ErosionVelocityRatioOut = GetRealSI("EROSVELRATIOOUT", caseIndex);
                            caseResult.BranchResult.ErosionVelocityRatioMax = GetRealSI("EROSVELRATIOMAX", caseIndex);
                            caseResult.BranchResult.ErosionRateMax = GetRealSI("EROSRATEMAX", caseIndex);
                            caseResult.BranchResult.CorrosionRateMax = GetRealSI("CORRRATEMAX", caseIndex);
                            caseResult.BranchResult.AsphaltSubCoolMax = GetRealSI("ASPHALTSUBCOOLMAX", caseIndex);
                            caseResult.BranchResult.HydrateSubCoolMax = GetRealSI("HYDRATESUBCOOLMAX", caseIndex);
                            caseResult.BranchResult.WaxSubCoolMax = GetRealSI("WAXSUBCOOLMAX", caseIndex);
                            caseResult.BranchResult.FlowingGasHoldup = GetRealSI("FGASHOLDUP", caseIndex);
                            caseResult.BranchResult.OilHoldup = GetRealSI("OILHOLDUP", caseIndex);
                            caseResult.BranchResult.WaterHoldup = GetRealSI("WATHOLDUP", caseIndex);
                            caseResult.BranchResult.LiquidHoldup = GetRealSI("LIQHOLDUP", caseIndex);
                            caseResult.BranchResult.FluidVelocityIn = GetRealSI("FLUIDVELIN", caseIndex);
                            caseResult.BranchResult.FluidVelocityOut = GetRealSI("FLUIDVELOUT", caseIndex);
                            caseResult.BranchResult.FluidVelocityMax = GetRealSI("FLUIDVELMAX", caseIndex);
                            caseResult.BranchResult.GasVelocityIn = GetRealSI("GASVELIN", caseIndex);
                            caseResult.BranchResult.GasVelocityOut = GetRealSI("GASVELOUT", caseIndex);
                            caseResult.BranchResult.GasVelocityMax = GetRealSI("GASVELMAX", caseIndex);
                            caseResult.BranchResult.LiquidVelocityIn = GetRealSI("LIQVELIN", caseIndex);
                            caseResult.BranchResult.LiquidVelocityOut = GetRealSI("LIQVELOUT", caseIndex);
                            caseResult.BranchResult.LiquidVelocityMax = GetRealSI("LIQVELMAX", caseIndex);
                        }

                        cases.Add(caseResult);
                    }
                }
            }

            return cases.ToArray();
        }

        /// <summary>
        /// Gets the FC matching results data.
        /// </summary>
        /// <param name="caseIds"></param>
        /// <returns></returns>
        public FCMatchingDataRow[] GetFCMatchingResultsData(int[] caseIds)
        {
            // There is no outer lock; each helper locks separately, so other sessions may run
            // engine calls between reads.
            var rows = new List<FCMatchingDataRow>();
            var casesMapping = new Dictionary<int, string>();

            // The two-element size vector holds the row count and the column count of the data
            // matching table.
            int[] numberOfDataMatchingCellsList = GetIntVector("DataMatchingResultTableSize", 2);

            var numberOfDataMatchingCases = numberOfDataMatchingCellsList[0]; //  Rows
            int numberOfDataMatchingColumns = numberOfDataMatchingCellsList[1]; // Columns

            // Column labels are read once by 1-based column number and reused for every row.
            for (int iDataMatchingColumn = 0; iDataMatchingColumn < numberOfDataMatchingColumns; iDataMatchingColumn++)
            {
                var resultColumnLabel = GetString1("DataMatchingResultColumnLabel", iDataMatchingColumn + 1);
                casesMapping[iDataMatchingColumn] = resultColumnLabel;
            }

            // caseIds must not be null; each id is used both as the row to read and as the row
            // label number.
            foreach (var caseId in caseIds)
            {

                var resultRows = new double[numberOfDataMatchingColumns];

                GetRealVector1("DataMatchingResultRow", caseId, resultRows);

                var index = caseId - 1;

                var caseRowLabel = GetString1("DataMatchingResultRowLabel", index + 1);
                // Factors start at 1.0 and RMS values at 0.0, so columns missing from the table
                // leave these values in the row.
                var row = new FCMatchingDataRow
                {
                    Name = caseRowLabel,

                    HorizontalFriction = 1.0,
                    HorizontalHoldup = 1.0,
                    UFactor = 1.0,
                    VerticalFriction = 1.0,
                    VerticalHoldup = 1.0,
                    RMSPressure = 0.0,
                    RMSTemperature = 0.0,
                    RMSHoldup = 0.0,
                    RMSTotal = 0.0
                };

                for (int iDataMatchingColumn = 0; iDataMatchingColumn < numberOfDataMatchingColumns; iDataMatchingColumn++)
                {
                    string caseLabel = casesMapping[iDataMatchingColumn];

                    // Split keeps empty entries, so "RMS(P)" yields row kind RMS and column kind
                    // P, while a space before the parenthesis yields an empty second token.
                    string[] labelTokens = caseLabel.Split(new char[] { ' ', '(', ')' });
                    string rowName = labelTokens[0];
                    string columnName = labelTokens.Length > 1 ? labelTokens[1] : string.Empty;

                    // Comparisons ignore case under the current culture.
                    bool isHorizontalCorrelation = CaseInvariantEquals(rowName, "HCORRELATION");
                    bool isVerticalCorrelation = CaseInvariantEquals(rowName, "VCORRELATION");
                    bool isRMS = CaseInvariantEquals(rowName, "RMS");
                    bool isFactor = CaseInvariantEquals(columnName, "FFACTOR");

                    double value = resultRows[iDataMatchingColumn];

                    // HCORRELATION and VCORRELATION columns set friction when the column kind is
                    // FFACTOR and holdup otherwise; RMS columns go to pressure, temperature,
                    // holdup or the total; every other column sets UFactor, so the last such
                    // column wins.
                    if (isHorizontalCorrelation)
                    {

                        if (isFactor)
                        {
                            row.HorizontalFriction = value;
                        }
                        else
                        {
                            row.HorizontalHoldup = value;
                        }
                    }
                    else if (isVerticalCorrelation)
                    {
                        if (isFactor)
                        {
                            row.VerticalFriction = value;
                        }
                        else
                        {
                            row.VerticalHoldup = value;
                        }
                    }
                    else if (isRMS)
                    {
                        bool isPressure = CaseInvariantEquals(columnName, "P");
                        bool isTemperature = CaseInvariantEquals(columnName, "T");
                        bool isHoldup = CaseInvariantEquals(columnName, "H");
                        if (isPressure)
                        {
                            row.RMSPressure = value;
                        }
                        else if (isTemperature)
                        {
                            row.RMSTemperature = value;
                        }
                        else if (isHoldup)
                        {
                            row.RMSHoldup = value;
                        }
                        else
                        {
                            row.RMSTotal = value;
                        }
                    }
                    else
                    {
                        row.UFactor = value;
                    }
                }

                rows.Add(row);
            }

            return rows.ToArray();
        }

        private static bool CaseInvariantEquals(string left, string right)
        {
            // Compares under the current culture, ignoring case; equal strings give true.
            return string.Compare(left, right, StringComparison.CurrentCultureIgnoreCase) == 0;
        }

        /////////////////////////////////////
        //
        // Direct calls to engine functions.
        //
        /////////////////////////////////////

        #region IEngine Members

        #region Base

        /// <summary>
        /// The do action.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        public void DoAction(string name)
        {
            lock (EngineLock)
            {
                // Always passes EngineType.Network to the engine, whatever type Initialize chose.
                CheckResult(NetMethods.DoAction(name, EngineType.Network));
            }
        }

        /// <summary>
        /// The do action 1.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        public void DoAction1(string name, int id1)
        {
            lock (EngineLock)
            {
                // The id is passed as the action's argument.
                CheckResult(NetMethods.DoAction(name, id1));
            }
        }

        /// <summary>
        /// The get real.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <returns>
        /// The get real.
        /// </returns>
        public double GetReal1(string name, int id1)
        {
            lock (EngineLock)
            {
                double value;
                // Unlike GetRealSI, the raw engine value is returned, including +1e31 or -1e31 for
                // missing values.
                CheckResult(NetMethods.GetReal(name, id1, out value));
                return value;
            }
        }

        /// <summary>
        /// The get real.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The get real.
        /// </returns>
        public double GetReal2(string name, int id1, int id2)
        {
            lock (EngineLock)
            {
                double value;
                // Two-id raw read with no empty-value mapping.
                CheckResult(NetMethods.GetReal(name, id1, id2, out value));
                return value;
            }
        }

        /// <summary>
        /// The set real.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public void SetReal1(string name, int id1, double value)
        {
            lock (EngineLock)
            {
                // A rejected code throws FaultException<EngineFault> from CheckResult, as in every
                // setter here.
                CheckResult(NetMethods.SetReal(name, id1, value));
            }
        }

        /// <summary>
        /// The set real.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public void SetReal2(string name, int id1, int id2, double value)
        {
            lock (EngineLock)
            {
                CheckResult(NetMethods.SetReal(name, id1, id2, value));
            }
        }

        /// <summary>
        /// The get int.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <returns>
        /// The get int.
        /// </returns>
        public int GetInt(string name)
        {
            lock (EngineLock)
            {
                int value;
                // Scalar read with no id; GetCaseInfo and GetGroupInfo use it for counts such as
                // NCRA and NCaseGroup.
                CheckResult(NetMethods.GetInt(name, out value));
                return value;
            }
        }

        /// <summary>
        /// The get int 1.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <returns>
        /// The get int 1.
        /// </returns>
        public int GetInt1(string name, int id1)
        {
            lock (EngineLock)
            {
                int value;
                // One-id integer read, used for per-case and per-group values such as CaseStatus
                // and NCaseGroupMember.
                CheckResult(NetMethods.GetInt(name, id1, out value));
                return value;
            }
        }

        /// <summary>
        /// The get int 2.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The get int 2.
        /// </returns>
        public int GetInt2(string name, int id1, int id2)
        {
            lock (EngineLock)
            {
                int value;
                // Two-id integer read.
                CheckResult(NetMethods.GetInt(name, id1, id2, out value));
                return value;
            }
        }

        /// <summary>
        /// The set int.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public void SetInt(string name, int value)
        {
            lock (EngineLock)
            {
                // No-id integer write.
                CheckResult(NetMethods.SetInt(name, value));
            }
        }

        /// <summary>
        /// The set int 1.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public void SetInt1(string name, int id1, int value)
        {
            lock (EngineLock)
            {
                // One-id integer write.
                CheckResult(NetMethods.SetInt(name, id1, value));
            }
        }

        /// <summary>
        /// The set int 2.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public void SetInt2(string name, int id1, int id2, int value)
        {
            lock (EngineLock)
            {
                // Two-id integer write.
                CheckResult(NetMethods.SetInt(name, id1, id2, value));
            }
        }

        /// <summary>
        /// The get string 1.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <returns>
        /// The get string 1.
        /// </returns>
        public string GetString1(string name, int id1)
        {
            // Local 256-character buffer; the capacity passed to the engine caps the string
            // length.
            var value = new StringBuilder(256);
            lock (EngineLock)
            {
                CheckResult(NetMethods.GetString(name, id1, value.Capacity, value));
            }

            // ToString runs outside the lock because the builder is local to this call.
            return value.ToString();
        }

        /// <summary>
        /// The get string 2.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The get string 2.
        /// </returns>
        public string GetString2(string name, int id1, int id2)
        {
            var value = new StringBuilder(256);
            lock (EngineLock)
            {
                // Two-id string read, used for per-point labels such as PPElementLabel and for
                // branch equipment labels.
                CheckResult(NetMethods.GetString(name, id1, id2, value.Capacity, value));
            }

            return value.ToString();
        }

        /// <summary>
        /// The set string.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public void SetString(string name, string value)
        {
            lock (EngineLock)
            {
                // No-id string write.
                CheckResult(NetMethods.SetString(name, value));
            }
        }

        /// <summary>
        /// The set string 1.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public void SetString1(string name, int id1, string value)
        {
            lock (EngineLock)
            {
                CheckResult(NetMethods.SetString(name, id1, value));
            }
        }

        /// <summary>
        /// The set string 2.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public void SetString2(string name, int id1, int id2, string value)
        {
            lock (EngineLock)
            {
                CheckResult(NetMethods.SetString(name, id1, id2, value));
            }
        }

        /// <summary>
        /// The get real vector 0.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="values">
        /// The values.
        /// </param>
        public void GetRealVector0(string name, double[] values)
        {
            // The caller sizes the array; its length is passed by reference as the number of
            // values wanted.
            int numberOfValues = values.Length;
            lock (EngineLock)
            {
                CheckResult(NetMethods.GetRealVector(name, ref numberOfValues, values));
            }
        }

        /// <summary>
        /// The get real vector 1 is for performance for single case value update.
        /// </summary>
        public void GetRealVector1(string name, int id1, double[] values)
        {
            int numberOfValues = values.Length;
            lock (EngineLock)
            {
                // One-id vector read into the caller's array, used per case and per group.
                CheckResult(NetMethods.GetRealVector(name, id1, ref numberOfValues, values));
            }
        }

        /// <summary>
        /// The get real vector 2.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <param name="values">
        /// The values.
        /// </param>
        public void GetRealVector2(string name, int id1, int id2, double[] values)
        {
            int numberOfValues = values.Length;
            lock (EngineLock)
            {
                // Two-id vector read, used for per-case profile data.
                CheckResult(NetMethods.GetRealVector(name, id1, id2, ref numberOfValues, values));
            }
        }

        /// <summary>
        /// The get real vector 3.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <param name="id3">
        /// The id 3.
        /// </param>
        /// <param name="values">
        /// The values.
        /// </param>
        public void GetRealVector3(string name, int id1, int id2, int id3, double[] values)
        {
            int numberOfValues = values.Length;
            lock (EngineLock)
            {
                // Three-id vector read into the caller's array.
                CheckResult(NetMethods.GetRealVector(name, id1, id2, id3, ref numberOfValues, values));
            }
        }

        /// <summary>
        /// The set real vector 1.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="values">
        /// The values.
        /// </param>
        public void SetRealVector1(string name, int id1, double[] values)
        {
            lock (EngineLock)
            {
                // Writes every element of the array.
                CheckResult(NetMethods.SetRealVector(name, id1, values.Length, values));
            }
        }

        /// <summary>
        /// The set real vector 2.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <param name="values">
        /// The values.
        /// </param>
        public void SetRealVector2(string name, int id1, int id2, double[] values)
        {
            lock (EngineLock)
            {
                CheckResult(NetMethods.SetRealVector(name, id1, id2, values.Length, values));
            }
        }

        /// <summary>
        /// The get int vector.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="valuesLength">
        /// The number of values.
        /// </param>
        /// <returns>
        /// The values.
        /// </returns>
        public int[] GetIntVector(string name, int valuesLength)
        {
            // A length of zero or less returns an empty array without an engine call.
            if (valuesLength > 0)
            {
                var values = new int[valuesLength];

                int numberOfValues = valuesLength;
                lock (EngineLock)
                {
                    CheckResult(NetMethods.GetIntVector(name, ref numberOfValues, values));
                }

                // The array is sized to the requested length; entries the engine does not fill
                // stay 0.
                return values;
            }

            return new int[0];

        }

        /// <summary>
        /// The get int vector 1 is for performance for single case value update.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="values">
        /// The values.
        /// </param>
        public void GetIntVector1(string name, int id1, int[] values)
        {
            int numberOfValues = values.Length;
            lock (EngineLock)
            {
                // One-id vector read into the caller's array.
                CheckResult(NetMethods.GetIntVector(name, id1, ref numberOfValues, values));
            }
        }

        /// <summary>
        /// The set int vector 1.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="values">
        /// The values.
        /// </param>
        public void SetIntVector1(string name, int id1, int[] values)
        {
        }

        /// <summary>
        /// The set int vector 2.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <param name="values">
        /// The values.
        /// </param>
        public void SetIntVector2(string name, int id1, int id2, int[] values)
        {
        }

        /// <summary>
        /// The get stream 1.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <returns>
        /// The <see cref="fman_stream_type"/>.
        /// </returns>
        public fman_stream_type GetStream1(string name, int id1)
        {
            fman_stream_type value = new fman_stream_type();
            lock (EngineLock)
            {
                // -2 is treated as no stream and gives null; any other rejected code throws.
                value = CheckResult(NetMethods.GetStream(name, id1, value), -2) ? value : null;
            }

            return value;
        }

        /// <summary>
        /// The get stream 2.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The <see cref="fman_stream_type"/>.
        /// </returns>
        public fman_stream_type GetStream2(string name, int id1, int id2)
        {
            fman_stream_type value = new fman_stream_type();
            lock (EngineLock)
            {
                // No code is treated as non-fatal here; a rejected code throws instead of
                // returning null.
                CheckResult(NetMethods.GetStream(name, id1, id2, value));
            }
            return value;
        }

        /// <summary>
        /// Gets the attribute fields.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <returns></returns>
        public static PropertyInfo[] GetAttributeFields<T>(T t)
        {
            PropertyInfo[] propertyInfos = typeof(T).GetType().BaseType.GetProperties();
            return propertyInfos;
        }

        /// <summary>
        /// Gets the stream values.
        /// </summary>
        /// <param name="result"></param>
        /// <param name="stream"></param>
        private void GetStreamValues(EquipmentResult result, fman_stream_type stream)
        {
            // Either argument null leaves the result as it is.
            if (stream == null || result == null)
            {
                return;
            }

            // Only properties visible on the result's base type are examined, so properties
            // declared only on the derived result type are not filled from the stream.
            Type resultBase = result.GetType().BaseType;
            if (resultBase == null)
                return;

            PropertyInfo[] fields = resultBase.GetProperties();
            foreach (PropertyInfo field in fields)
            {
                Type streamType = stream.GetType();

                // Each property lists the stream fields it can come from through
                // ResultPropertyAttribute; the first attribute naming an existing public field of
                // the stream supplies the value and the rest are skipped.
                ResultPropertyAttribute[] attributes = (ResultPropertyAttribute[])field.GetCustomAttributes(typeof(ResultPropertyAttribute), false);

                foreach (var attribute in attributes)
                {
                    if (attribute.ActualPropertyName.Length > 0)
                    {
                        FieldInfo streamField = streamType.GetField(attribute.ActualPropertyName);
                        if (streamField != null)
                        {
                            // The field value is assigned as is, so its type must be assignable to
                            // the property's type or SetValue throws ArgumentException.
                            field.SetValue(result, streamField.GetValue(stream), null);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The get stream result by keyword.
        /// </summary>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <param name="equipmentResult">
        /// The equipment result.
        /// </param>
        /// <param name="streamKeyword">
        /// The stream keyword.
        /// </param>
        private void GetStreamResultByKeyword(int id1, int id2, ref EquipmentResult equipmentResult, string streamKeyword)
        {
            var stream = new fman_stream_type();
            
            int result;
            lock (EngineLock)
            {
                // The return code is not passed to CheckResult; any code other than 0 leaves the
                // result untouched instead of throwing, so callers see its default values.
                result = NetMethods.GetStream2(streamKeyword, id1, id2, stream); 
            }

            if (result == 0)
            {
                this.GetStreamValues(equipmentResult, stream);
            }
        }

        /// <summary>
        /// The get adder multiplier result.
        /// </summary>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The adder multiplier result
        /// </returns>
        public AdderMultiplierResult GetAdderMultiplierResult(int id1, int id2)
        {
            // Standard stream fields are copied first; the XML string read with them supplies the
            // input and output rates below.
            EquipmentResult streamResult = new AdderMultiplierResult();
            StringBuilder xmlResult;
            GetFstreamData(id1, id2, ref streamResult, out xmlResult);
            AdderMultiplierResult result = streamResult as AdderMultiplierResult;
            // There is a BUG in Native Engine about the input flow rate. For Bug 10087, reuse the solution for
            // BASSET-7266 as follows.
            try
            {
                string xmlResultText = xmlResult.ToString();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlResultText);
                // Each itemprop element carries name, type and units attributes; a missing
                // attribute raises NullReferenceException, which the catch turns into a fault.
                XmlNodeList propertyList = xmlDoc.GetElementsByTagName("itemprop");

                foreach (XmlNode node in propertyList)
                {
                    string name = node.Attributes["name"].Value;
                    string type = node.Attributes["type"].Value;
                    double doubleValue = double.NaN;

                    bool validValue = false;
                    switch (type)
                    {
                        case "xsd:double":
                            // Numbers parse with the invariant culture and NumberStyles.Any, so
                            // "1,234.5" and "1e3" are both accepted.
                            validValue = double.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue);
                            break;
                        case "xsd:string":
                            validValue = !string.IsNullOrWhiteSpace(node.InnerText);
                            break;
                    }

                    // Only double items are used; string items are checked but ignored.
                    if (validValue && type == "xsd:double")
                    {
                        string units = node.Attributes["units"].Value;
                        // Names are matched exactly, including case; unknown names are skipped.
                        if (name == "input_total_mass_rate")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            result.InputTotalMassFlowrate = doubleValue;
                        }
                        else if (name == "input_liquid_rate")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            result.InputLiquidFlowrate = doubleValue;
                        }
                        else if (name == "input_gas_rate")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            result.InputGasFlowrate = doubleValue;
                        }
                        else if (name == "input_oil_rate")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            result.InputOilFlowrate = doubleValue;
                        }
                        else if (name == "input_water_rate")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            result.InputWaterFlowrate = doubleValue;
                        }
                        else if (name == "output_total_mass_rate")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            result.OutputTotalMassFlowrate = doubleValue;
                        }
                        else if (name == "output_liquid_rate")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            result.OutputLiquidFlowrate = doubleValue;
                        }
                        else if (name == "output_gas_rate")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            result.OutputGasFlowrate = doubleValue;
                        }
                        else if (name == "output_oil_rate")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            result.OutputOilFlowrate = doubleValue;
                        }
                        else if (name == "output_water_rate")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            result.OutputWaterFlowrate = doubleValue;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // LogException does not return: it throws FaultException<EngineFault>, so
                // malformed XML fails the whole call instead of returning a partial result.
                LogException(streamResult, e);
            }

            return result;
        }

        /// <summary>
        /// The get FMD result.
        /// </summary>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The FMD result
        /// </returns>
        public FMDResult GetFMDResult(int id1, int id2)
        {
            // The equipment slot before this one, id2 - 1, is read as the inlet reference; its
            // values feed the differences and inlet rates below.
            EquipmentResult tempResult = new FMDResult();
            GetFstreamData(id1, id2 - 1, ref tempResult);
            var inputResult = tempResult as FMDResult;

            EquipmentResult streamResult = new FMDResult();
            StringBuilder xmlResult;
            GetFstreamData(id1, id2, ref streamResult, out xmlResult);
            FMDResult result = streamResult as FMDResult;

            // Differences are outlet minus inlet: 80 at this slot and 60 at the previous slot give
            // 20.
            result.DifferentialTemperature = result.Temperature - inputResult.Temperature;
            result.TotalPressureDifference = result.InputPressure - inputResult.InputPressure;
            // This slot's pressure is the outlet pressure unless the XML item dpoutdq later
            // overwrites it.
            result.OutletPressure = result.InputPressure;
            // Inlet rates come from the previous slot and outlet rates from this one.
            result.InletFlowingGasRate = tempResult.FlowingGasVolumeFlowRate_Standard;
            result.OutletFlowingGasRate = result.FlowingGasVolumeFlowRate_Standard;
            result.InletTotalFlowingRate = tempResult.TotalFlowrate;
            result.OutletTotalFlowingRate = result.TotalFlowrate;
            result.InletFlowingLiquidRate = tempResult.FlowingLiquidVolumeFlowRate;
            result.TotalVolumeRate = result.TotalFlowrate;

            // For bug 10042, we have found that the Native engine is not returning the valid results for pressure change, with the predicates in CheckResults as result code.
            // As the results returned from Native engine contains space filled by spaces, there must be something wrong with the native engine code. 
            // Temp solution: parse the xml string until the native engine results are fixed.
            try
            {
                string xmlResultText = xmlResult.ToString();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlResultText);
                XmlNodeList propertyList = xmlDoc.GetElementsByTagName("itemprop");

                foreach (XmlNode node in propertyList)
                {
                    string name = node.Attributes["name"].Value;
                    string type = node.Attributes["type"].Value;
                    double doubleValue = double.NaN;
                    int intValue = -1;
                    bool boolValue = false;
                    bool validValue = false;
                    string stringValue = string.Empty;
                    // Parses by declared type; an unparsable number, integer or boolean, or an
                    // unknown type, leaves validValue false and the item is skipped.
                    switch (type)
                    {
                        case "xsd:double":
                            validValue = double.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue);
                            break;
                        case "xsd:integer":
                            validValue = int.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out intValue);
                            break;
                        case "xsd:boolean":
                            validValue = bool.TryParse(node.InnerText, out boolValue);
                            break;
                        case "xsd:string":
                            validValue = !string.IsNullOrWhiteSpace(node.InnerText);
                            // A whitespace-only string is not valid, so such string items are
                            // skipped.
                            if (!string.IsNullOrWhiteSpace(node.InnerText))
                            {
                                stringValue = node.InnerText;
                            }
                            break;
                    }

                    if (validValue)
                    {
                        if (type == "xsd:double")
                        {
                            // Double items must carry a units attribute; it goes to the
                            // pass-through conversion.
                            string units = node.Attributes["units"].Value;
                            if (name == "dpfp")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.FrictionPressureDifference = doubleValue;
                            }
                            else if (name == "dpep")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.ElevationPressureDifference = doubleValue;
                            }
                            else if (name == "dpsp")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.StaticPressureDifference = doubleValue;
                            }
                            else if (name == "power")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.Power = doubleValue;
                            }
                            else if (name == "surface_power")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.SurfacePower = doubleValue;
                            }
                            else if (name == "head")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.Head = doubleValue;
                            }
                            else if (name == "speed")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.Speed = doubleValue;
                            }
                            else if (name == "efficiency")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.EfficiencyPercent = doubleValue;
                            }
                            else if (name == "vol_percent_gas_at_inlet")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.SuctionInletGasVolumePercent = doubleValue;
                            }
                            else if (name == "average_density")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.FluidMeanDensity = doubleValue;
                            }
                            else if (name == "visfacte")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.ViscosityCorrelationFactorForEfficiency = doubleValue;
                            }
                            else if (name == "visfactq")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.ViscosityCorrelationFactorForFlowrate = doubleValue;
                            }
                            else if (name == "visfacth")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.ViscosityCorrelationFactorForHead = doubleValue;
                            }
                            else if (name == "visfactp")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.ViscosityCorrelationFactorForPower = doubleValue;
                            }
                            else if (name == "dpoutdpin")
                            {
                                // dpoutdpin and dpoutdq are stored in InletPressure and
                                // OutletPressure, replacing the stream-derived outlet pressure set
                                // above when present.
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.InletPressure = doubleValue;
                            }
                            else if (name == "dpoutdq")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.OutletPressure = doubleValue;
                            }
                            else if (name == "compressor_head")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.CompressorHead = doubleValue;
                            }
                            else if (name == "motor_load")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.MotorLoad = doubleValue;
                            }
                            else if (name == "motor_efficiency")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.MotorEfficiency = doubleValue;
                            }
                            else if (name == "motor_current")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.MotorCurrent = doubleValue;
                            }
                            else if (name == "motor_voltage")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.MotorVoltage = doubleValue;
                            }
                            else if (name == "motor_power_factor")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.MotorPowerFactor = doubleValue;
                            }
                            else if (name == "motor_cable_voltage_drop")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                result.CableVoltageDrop = doubleValue;
                            }
                        }
                        else if (type == "xsd:integer")
                        {
                            if (name == "stages")
                            {
                                // The integer item stages sets the stage count.
                                result.Stages = intValue;
                            }
                        }
                        else if (type == "xsd:boolean")
                        {
                            if (name == "stonewall_limit_exceeded")
                            {
                                result.IsStonewallLimitExceeded = boolValue;
                            }
                            else if (name == "flowrate_beyond_curve_max_rate")
                            {
                                result.IsFlowRateBeyondCurveMaxRate = boolValue;
                            }
                            else if (name == "pressure_reduction_per_stage")
                            {
                                result.IsPressureReductionPerStage = boolValue;
                            }

                        }
                        else if (type == "xsd:string")
                        {
                            if (name == "route")
                            {
                                result.Route = stringValue;
                            }
                            else if (name == "limited_by")
                            {
                                result.LimitedBy = stringValue;
                            }
                            else if (name == "curve_name")
                            {
                                result.CurveName = stringValue;
                                // stringValue is already non-blank on this path, so IsUsingCurve
                                // is true whenever a curve name is reported.
                                result.IsUsingCurve = stringValue.Trim().Length > 0;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any parse error becomes a FaultException through LogException.
                LogException(result, ex);
            }

            return result;
        }

        /// <summary>
        /// The get recip result.
        /// </summary>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The recip result
        /// </returns>
        public RecipResult GetRecipResult(int id1, int id2)
        {
            // As in GetFMDResult, the previous slot serves as the inlet reference.
            EquipmentResult tempResult = new RecipResult();
            GetFstreamData(id1, id2 - 1, ref tempResult);
            var inputResult = tempResult as RecipResult;

            EquipmentResult streamResult = new RecipResult();
            StringBuilder xmlResult;
            GetFstreamData(id1, id2, ref streamResult, out xmlResult);
            RecipResult result = streamResult as RecipResult;

            // Temperature and pressure differences are this slot's input values minus the previous
            // slot's.
            result.DifferentialTemperature = result.InputTemperature - inputResult.InputTemperature;
            result.DifferentialPressure = result.InputPressure - inputResult.InputPressure;
            result.OutletPressure = result.InputPressure;
            // The reported flow rate is this slot's stock-tank gas rate.
            result.Flowrate = result.StockTankGasVolumeFlowRate;

            // For bug 10042, we have found that the Native engine is not returning the valid results for pressure change, with the predicates in CheckResults as result code.
            // As the results returned from Native engine contains space filled by spaces, there must be something wrong with the native engine code. 
            // Temp solution: parse the xml string until the native engine results are fixed.
            try
            {
                string xmlResultText = xmlResult.ToString();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlResultText);
                XmlNodeList propertyList = xmlDoc.GetElementsByTagName("itemprop");

                foreach (XmlNode node in propertyList)
                {
                    string name = node.Attributes["name"].Value;
                    string type = node.Attributes["type"].Value;
                    double doubleValue = double.NaN;
                    int intValue = -1;
                    bool boolValue = false;
                    bool validValue = false;
                    string stringValue = string.Empty;
                    switch (type)
                    {
                        case "xsd:double":
                            validValue = double.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue);
                            break;
                        case "xsd:integer":
                            validValue = int.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out intValue);
                            break;
                        case "xsd:boolean":
                            validValue = bool.TryParse(node.InnerText, out boolValue);
                            break;
                        case "xsd:string":
                            validValue = !string.IsNullOrWhiteSpace(node.InnerText);
                            if (!string.IsNullOrWhiteSpace(node.InnerText))
                            {
                                stringValue = node.InnerText;
                            }
                            break;
                    }

                    // Doubles and strings are used; integer and boolean items are parsed but not
                    // stored.
                    if (validValue && type == "xsd:double")
                    {
                        string units = node.Attributes["units"].Value;
                        // power, ps, pd, speed and efficiency map to power, suction pressure,
                        // discharge pressure, speed and efficiency.
                        if (name == "power")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            result.Power = doubleValue;
                        }
                        else if (name == "ps")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            result.SuctionPressure = doubleValue;
                        }
                        else if (name == "pd")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            result.DischargePressure = doubleValue;
                        }
                        else if (name == "speed")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            result.Speed = doubleValue;
                        }
                        else if (name == "efficiency")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            result.Efficiency = doubleValue;
                        }
                    }
                    else if (validValue && type == "xsd:string")
                    {
                        // route, limited_by and curve_name strings are stored as given.
                        if (name == "route")
                        {
                            result.Route = stringValue;
                        }
                        else if (name == "limited_by")
                        {
                            result.LimitedBy = stringValue;
                        }
                        else if (name == "curve_name")
                        {
                            result.CurveName = stringValue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(result, ex);
            }

            return result;
        }

        /// <summary>
        /// Gets the horizontal completion result.
        /// </summary>
        /// <param name="id1"></param>
        /// <param name="id2"></param>
        /// <returns></returns>
        public HorizontalCompletionResult GetHorizontalCompletionResult(int id1, int id2)
        {
            // The previous slot is read with GetStreamResultByKeyword, which leaves defaults
            // instead of throwing when the engine rejects the read.
            EquipmentResult streamResult = new HorizontalCompletionResult();
            this.GetStreamResultByKeyword(id1, id2 - 1, ref streamResult, this.engineType == EngineType.Network ? "BranchAtEquip" : "AtEquip");
            var inputResult = streamResult as HorizontalCompletionResult;

            // A new object is created for this slot; inputResult still refers to the previous
            // slot's result.
            streamResult = new HorizontalCompletionResult();
            StringBuilder xmlResult;
            GetFstreamData(id1, id2, ref streamResult, out xmlResult);
            var result = streamResult as HorizontalCompletionResult;

            // Initial static values come from the previous slot and the flowing temperature from
            // this slot; the XML and the injection rules below may replace them.
            result.StaticBHP = inputResult.InputPressure;
            result.StaticBHT = inputResult.InputTemperature;
            result.FlowingBHT = result.InputTemperature;
           
            // NaN marks values the XML did not report, so later steps only use values that were
            // present.
            double toePressure = double.NaN;
            double toeDrawDown = double.NaN;
            double reservoirTemperature = double.NaN;
            double reservoirPressure = double.NaN;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlResult.ToString());
                XmlNodeList propertyList = xmlDoc.GetElementsByTagName("itemprop");

                foreach (XmlNode node in propertyList)
                {
                    string name = node.Attributes["name"].Value;
                    string type = node.Attributes["type"].Value;
                    double doubleValue = double.NaN;
                    bool validValue = false;

                    // Integer and boolean items are parsed only to check them; only double items
                    // are used below.
                    switch (type)
                    {
                        case "xsd:double":
                            validValue = double.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue);
                            break;
                        case "xsd:integer":
                            int intValue;
                            validValue = int.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out intValue);
                            break;
                        case "xsd:boolean":
                            bool boolValue;
                            validValue = bool.TryParse(node.InnerText, out boolValue);
                            break;
                        case "xsd:string":
                            validValue = !string.IsNullOrWhiteSpace(node.InnerText);
                            break;
                    }

                    if (validValue && type == "xsd:double")
                    {
                        string units = node.Attributes["units"].Value;
                        // heel_drawdown and toe_drawdown are stored on the result; toe_pressure,
                        // reservoir_temperature and res_pres_input go to locals for the static
                        // value rules below.
                        if (name == "heel_drawdown")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            result.HeelDrawdown = doubleValue;
                        }
                        else if (name =="toe_drawdown")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            result.ToeDrawdown = doubleValue;
                            toeDrawDown = doubleValue;
                        }
                        else if (name == "toe_pressure")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            toePressure = doubleValue;
                        }
                        else if (name == "reservoir_temperature")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            reservoirTemperature = doubleValue;
                        }
                        else if (name == "res_pres_input")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            reservoirPressure = doubleValue;
                        }
                    }
                }

                // With both toe values present, static pressure is toe pressure plus toe drawdown:
                // 3000 plus 200 gives 3200.
                if (!double.IsNaN(toePressure) && !double.IsNaN(toeDrawDown))
                {
                    result.StaticBHP = toePressure + toeDrawDown;
                }

                // A negative heel drawdown means injection; a NaN drawdown compares false and
                // counts as production.
                bool injecting = result.HeelDrawdown < 0;
                if (injecting)
                {
                    // Injecting with toe pressure matching this slot's pressure: rates and flowing
                    // temperature come from the previous slot and static values from this slot;
                    // otherwise the roles are swapped. These assignments replace the toe-based
                    // static pressure.
                    if (DataHelper.AlmostEqual(toePressure, result.Pressure))
                    {
                        // For 10598, it is more precisely to get the static reservoir rate from the stream results.
                        result.StockTankGasRate = inputResult.StockTankGasVolumeFlowRate;
                        result.StockTankLiquidRate = inputResult.StockTankLiquidVolumeFlowRate;
                        // For bug 10597, for global streams , it shows the mass flow rate with the unit "kg/h.", the API unit is "kg/d". 
                        // For bug 10598, it is more precisely to get the static reservoir rate from the stream results.
                        result.MassFlowrate = inputResult.StockTankMassFlowRate;
                        result.FlowingBHT = inputResult.InputTemperature;
                        result.StaticBHP = result.InputPressure;
                        result.StaticBHT = result.InputTemperature;
                    }
                    else
                    {
                        result.StockTankGasRate = result.StockTankGasVolumeFlowRate;
                        result.StockTankLiquidRate = result.StockTankLiquidVolumeFlowRate;

                        result.MassFlowrate = result.StockTankMassFlowRate;
                        result.FlowingBHT = result.InputTemperature;
                        result.StaticBHP = inputResult.InputPressure;
                        result.StaticBHT = inputResult.InputTemperature;
                    }
                }
                else
                {
                    // Producing with toe pressure matching the previous slot's pressure: rates
                    // come from this slot and static values from the previous one; otherwise the
                    // reverse.
                    if (DataHelper.AlmostEqual(toePressure, inputResult.Pressure))
                    {
                        result.StockTankGasRate = result.StockTankGasVolumeFlowRate;

                        result.StockTankLiquidRate = result.StockTankLiquidVolumeFlowRate;

                        result.MassFlowrate = result.StockTankMassFlowRate;
                        result.FlowingBHT = result.InputTemperature;
                        result.StaticBHP = inputResult.InputPressure;
                        result.StaticBHT = inputResult.InputTemperature;
                    }
                    else
                    {
                        result.StockTankGasRate = inputResult.StockTankGasVolumeFlowRate;
                        result.StockTankLiquidRate = inputResult.StockTankLiquidVolumeFlowRate;

                        result.MassFlowrate = inputResult.StockTankMassFlowRate;
                        result.FlowingBHT = inputResult.InputTemperature;
                        result.StaticBHP = result.InputPressure;
                        result.StaticBHT = result.InputTemperature;
                    }
                }

                // A reported reservoir temperature overrides every static temperature chosen
                // above.
                if (!double.IsNaN(reservoirTemperature))
                {
                    result.StaticBHT = reservoirTemperature;
                }

                // A reported input reservoir pressure overrides both the toe-based and the
                // slot-based static pressure.
                if (!double.IsNaN(reservoirPressure))
                {
                    result.StaticBHP = reservoirPressure;
                }
            }
            catch (Exception ex)
            {
                LogException(result, ex);
            }

            return result;
        }

        /// <summary>
        /// The get booster result.
        /// </summary>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The multiphase booster result
        /// </returns>
        public MultiPhaseBoosterResult GetBoosterResult(int id1, int id2)
        {
            // This slot is read first together with its XML, then the previous slot for the
            // differences.
            EquipmentResult streamResult = new MultiPhaseBoosterResult();
            StringBuilder xmlResult;
            GetFstreamData(id1, id2, ref streamResult, out xmlResult);
            MultiPhaseBoosterResult typedStreamResult = streamResult as MultiPhaseBoosterResult;
            EquipmentResult tempResult = new MultiPhaseBoosterResult();
            GetFstreamData(id1, id2 - 1, ref tempResult);
            var typedTempResult = tempResult as MultiPhaseBoosterResult;
            // Temperature difference is this slot minus the previous one.
            typedStreamResult.TemperatureDifference = streamResult.Temperature - tempResult.Temperature;
            typedStreamResult.OutletPressure = typedStreamResult.InputPressure;
            // Pressure ratio divides this slot's pressure by the previous one; a previous pressure
            // of zero yields infinity or NaN rather than an exception.
            typedStreamResult.PressureRatio = typedStreamResult.InputPressure / typedTempResult.InputPressure;
            // For bug 10039, we have found that the Native engine is not returning the valid results for pressure change, with the predicates in CheckResults as result code.
            // As the results returned from Native engine contains space filled by spaces, there must be something wrong with the native engine code. 
            // Temp solution: parse the xml string until the native engine results are fixed.
            try
            {
                string xmlResultText = xmlResult.ToString();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlResultText);
                XmlNodeList propertyList = xmlDoc.GetElementsByTagName("itemprop");
            
                foreach (XmlNode node in propertyList)
                {
                    string name = node.Attributes["name"].Value;
                    string type = node.Attributes["type"].Value;
                    double doubleValue = double.NaN;
                    bool validValue = false;
                    // Integer and boolean items are parsed only to check them; doubles and strings
                    // are used.
                    switch (type)
                    {
                        case "xsd:double":
                            validValue = double.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue);
                            break;
                        case "xsd:integer":
                            int intValue;
                            validValue = int.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out intValue);
                            break;
                        case "xsd:boolean":
                            bool boolValue;
                            validValue = bool.TryParse(node.InnerText, out boolValue);
                            break;
                        case "xsd:string":
                            validValue = !string.IsNullOrWhiteSpace(node.InnerText);
                            break;
                    }

                    if (validValue)
                    {
                        string stringValue = string.Empty;
                        if (type == "xsd:double")
                        {
                            string units = node.Attributes["units"].Value;
                            // power, speed and dp map one to one, as do the compression and
                            // pumping power and efficiency items; totalflowrate sets
                            // TotalVolumeRate.
                            if (name == "power")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.Power = doubleValue;
                            }
                            else if (name == "speed")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.Speed = doubleValue;
                            }
                            else if (name == "dp")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.PressureDifference = doubleValue;
                            }
                            else if (name == "compression_power")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.CompressorPower = doubleValue;
                            }
                            else if (name == "compression_efficiency")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.CompressorEfficiency = doubleValue;
                            }
                            else if (name == "totalflowrate")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.TotalVolumeRate = doubleValue;
                            }
                            else if (name == "pumping_power")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.PumpPower = doubleValue;
                            }
                            else if (name == "pumping_efficiency")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.PumpEfficiency = doubleValue;
                            }
                            else if (name == "vol_percent_gas_at_inlet")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                // The reported gas volume percent is stored as a fraction: 35
                                // becomes 0.35.
                                typedStreamResult.GasVolumeFraction = doubleValue/100.0;
                            }
                        }
                        else if (type == "xsd:string")
                        {
                            // The raw inner text is stored for route and limited_by.
                            stringValue = node.InnerText;
                            if (name == "route")
                            {
                                typedStreamResult.Route = stringValue;
                            }
                            else if (name == "limited_by")
                            {
                                typedStreamResult.LimitedBy = stringValue;
                            }
                        }
                    }
                }            
            }
            catch(Exception e)
            {
                LogException(streamResult, e);
            }

            return typedStreamResult;
        }

        /// <summary>
        /// The get melteto booster result.
        /// </summary>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The melteto multi-phase booster result
        /// </returns>
        public MelteToMultiPhaseBoosterResult GetMelteToBoosterResult(int id1, int id2)
        {
            // Most values come from the XML items below; the previous slot is also read.
            EquipmentResult streamResult = new MelteToMultiPhaseBoosterResult();
            StringBuilder xmlResult;
            GetFstreamData(id1, id2, ref streamResult, out xmlResult);
            MelteToMultiPhaseBoosterResult typedStreamResult = streamResult as MelteToMultiPhaseBoosterResult;
            EquipmentResult tempResult = new MelteToMultiPhaseBoosterResult();
            GetFstreamData(id1, id2 - 1, ref tempResult);
            var typedTempResult = tempResult as MelteToMultiPhaseBoosterResult;
            // For bug 10041, we have found that the Native engine is not returning the valid results for pressure change, with the predicates in CheckResults as result code.
            // As the results returned from Native engine contains space filled by spaces, there must be something wrong with the native engine code. 
            // Temp solution: parse the xml string until the native engine results are fixed.
            try
            {
                string xmlResultText = xmlResult.ToString();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlResultText);
                XmlNodeList propertyList = xmlDoc.GetElementsByTagName("itemprop");

                foreach (XmlNode node in propertyList)
                {
                    string name = node.Attributes["name"].Value;
                    string type = node.Attributes["type"].Value;
                    double doubleValue = double.NaN;
                    int intValue = -1;
                    bool validValue = false;
                    string stringValue = string.Empty;
                    switch (type)
                    {
                        case "xsd:double":
                            validValue = double.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue);
                            break;
                        case "xsd:integer":
                            validValue = int.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out intValue);
                            break;
                        case "xsd:boolean":
                            bool boolValue;
                            validValue = bool.TryParse(node.InnerText, out boolValue);
                            break;
                        case "xsd:string":
                            validValue = !string.IsNullOrWhiteSpace(node.InnerText);
                            if (!string.IsNullOrWhiteSpace(node.InnerText))
                            {
                                stringValue = node.InnerText;
                            }
                            break;
                    }

                    if (validValue)
                    {
                        
                        if (type == "xsd:double")
                        {
                            string units = node.Attributes["units"].Value;
                            // Output items come first (power, speed, pressure and temperature
                            // change, ratio, outlet pressure, GVF, volume rate), then inlet
                            // conditions prefixed in_ and pump settings prefixed pump_.
                            if (name == "power")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.Power = doubleValue;
                            }
                            else if (name == "speed")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.Speed = doubleValue;
                            }
                            else if (name == "delta_p")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.PressureDifference = doubleValue;
                            }
                            else if (name == "delta_t")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.TemperatureDifference = doubleValue;
                            }
                            else if (name == "pressure_ratio")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.PressureRatio = doubleValue;
                            }
                            else if (name == "outlet_pressure")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.OutletPressure = doubleValue;
                            }
                            else if (name == "GVF")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                // GVF is stored as reported, without the division by 100 done in
                                // GetBoosterResult.
                                typedStreamResult.GasVolumeFraction = doubleValue;
                            }
                            else if (name == "total_volume_rate")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.TotalVolumeRate = doubleValue;
                            }
                            else if (name == "in_gflowrate")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletGasFlowrate = doubleValue;
                            }
                            else if (name == "in_oflowrate")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletOilFlowrate = doubleValue;
                            }
                            else if (name == "in_wflowrate")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletWaterFlowrate = doubleValue;
                            }
                            else if (name == "in_gdensity")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletGasDensity = doubleValue;
                            }
                            else if (name == "in_odensity")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletOilDensity = doubleValue;
                            }
                            else if (name == "in_wdensity")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletWaterDensity = doubleValue;
                            }
                            else if (name == "in_lvisc")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletLiquidViscosity = doubleValue;
                            }
                            else if (name == "in_temp")
                            {
                                // in_temp and in_press set inlet temperature and pressure from the
                                // XML, separate from the stream-derived values.
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletTemperature = doubleValue;
                            }
                            else if (name == "in_press")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletPressure = doubleValue;
                            }
                            else if (name == "in_gcp")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletGasHeatCapacity = doubleValue;
                            }
                            else if (name == "in_lcp")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletLiquidHeatCapacity = doubleValue;
                            }
                            else if (name == "in_cpr")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletGasRatioOfSpecificHeats = doubleValue;
                            }
                            else if (name == "in_liqfra")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletLiquidFraction = doubleValue;
                            }
                            else if (name == "in_watercut")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletWaterCut = doubleValue;
                            }
                            else if (name == "pump_qrecin")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.RecirculationFlowrate = doubleValue;
                            }
                            else if (name == "pump_limspeed")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.SpeedLimit = doubleValue;
                            }
                            else if (name == "pump_tune")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.TuningFactor = doubleValue;
                            }
                            else if (name == "pump_limpower")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.PowerLimit = doubleValue;
                            }
                            else if (name == "pump_limdp")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.DifferentialPressureLimit = doubleValue;
                            }

                        }
                        else if (type == "xsd:string")
                        {
                            // The raw inner text is stored for limited_by.
                            stringValue = node.InnerText;
                            if (name == "limited_by")
                            {
                                typedStreamResult.LimitedBy = stringValue;
                            }
                        }
                        else if (type == "xsd:integer")
                        {
                            if (name == "pump_npara")
                            {
                                // pump_npara gives the number of pumps in parallel.
                                typedStreamResult.NumberPumpsInParallel = intValue;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(streamResult, e);
            }

            return typedStreamResult;
        }

        /// <summary>
        /// The get melteto wet gas compressor result.
        /// </summary>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The melteto wet gas compressor result
        /// </returns>
        public MelteToWetGasCompressorResult GetMelteToWetGasCompressorResult(int id1, int id2)
        {
            // Same pattern as GetMelteToBoosterResult, with extra minimum-flow, guidance, pump
            // limit and cooler items.
            EquipmentResult streamResult = new MelteToWetGasCompressorResult();
            StringBuilder xmlResult;
            GetFstreamData(id1, id2, ref streamResult, out xmlResult);
            MelteToWetGasCompressorResult typedStreamResult = streamResult as MelteToWetGasCompressorResult;
            EquipmentResult tempResult = new MelteToWetGasCompressorResult();
            GetFstreamData(id1, id2 - 1, ref tempResult);
            var typedTempResult = tempResult as MelteToWetGasCompressorResult;
            // For bug 10022, we have found that the Native engine is not returning the valid results for pressure change, with the predicates in CheckResults as result code.
            // As the results returned from Native engine contains space filled by spaces, there must be something wrong with the native engine code. 
            // Temp solution: parse the xml string until the native engine results are fixed.
            try
            {
                string xmlResultText = xmlResult.ToString();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlResultText);
                XmlNodeList propertyList = xmlDoc.GetElementsByTagName("itemprop");

                foreach (XmlNode node in propertyList)
                {
                    string name = node.Attributes["name"].Value;
                    string type = node.Attributes["type"].Value;
                    double doubleValue = double.NaN;
                    int intValue = -1;
                    bool validValue = false;
                    string stringValue = string.Empty;
                    switch (type)
                    {
                        case "xsd:double":
                            validValue = double.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue);
                            break;
                        case "xsd:integer":
                            validValue = int.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out intValue);
                            break;
                        case "xsd:boolean":
                            bool boolValue;
                            validValue = bool.TryParse(node.InnerText, out boolValue);
                            break;
                        case "xsd:string":
                            validValue = !string.IsNullOrWhiteSpace(node.InnerText);
                            if (!string.IsNullOrWhiteSpace(node.InnerText))
                            {
                                stringValue = node.InnerText;
                            }
                            break;
                    }

                    if (validValue)
                    {
                        
                        if (type == "xsd:double")
                        {
                            string units = node.Attributes["units"].Value;
                            if (name == "power")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.Power = doubleValue;
                            }
                            else if (name == "speed")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.Speed = doubleValue;
                            }
                            else if (name == "speed_rpm")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                // speed_rpm is stored separately from speed.
                                typedStreamResult.SpeedRpm = doubleValue;
                            }
                            else if (name == "delta_p")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.PressureDifference = doubleValue;
                            }
                            else if (name == "delta_t")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.TemperatureDifference = doubleValue;
                            }
                            else if (name == "pressure_ratio")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.PressureRatio = doubleValue;
                            }
                            else if (name == "outlet_pressure")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.OutletPressure = doubleValue;
                            }
                            else if (name == "GVF")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.GasVolumeFraction = doubleValue;
                            }
                            else if (name == "total_volume_rate")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.TotalVolumeRate = doubleValue;
                            }
                            else if (name == "qminflow")
                            {
                                // qminflow and dpminflow give the minimum-flow rate and pressure
                                // drop; the three *_guidance_param items fill the guidance values.
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.MinflowRate = doubleValue;
                            }
                            else if (name == "dpminflow")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.MinPressureDrop = doubleValue;
                            }
                            else if (name == "dp_guidance_param")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.PressureDropGuidance = doubleValue;
                            }
                            else if (name == "power_guidance_param")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.PowerGuidance = doubleValue;
                            }
                            else if (name == "recirc_guidance_param")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.ReciculationGuidance = doubleValue;
                            }
                            else if (name == "in_gflowrate")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletGasFlowrate = doubleValue;
                            }
                            else if (name == "in_oflowrate")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletOilFlowrate = doubleValue;
                            }
                            else if (name == "in_wflowrate")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletWaterFlowrate = doubleValue;
                            }
                            else if (name == "in_gdensity")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletGasDensity = doubleValue;
                            }
                            else if (name == "in_odensity")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletOilDensity = doubleValue;
                            }
                            else if (name == "in_wdensity")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletWaterDensity = doubleValue;
                            }
                            else if (name == "in_lvisc")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletLiquidViscosity = doubleValue;
                            }
                            else if (name == "in_temp")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletTemperature = doubleValue;
                            }
                            else if (name == "in_press")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletPressure = doubleValue;
                            }
                            else if (name == "in_gcp")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletGasHeatCapacity = doubleValue;
                            }
                            else if (name == "in_lcp")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletLiquidHeatCapacity = doubleValue;
                            }
                            else if (name == "in_cpr")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletGasRatioOfSpecificHeats = doubleValue;
                            }
                            else if (name == "in_liqfra")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletLiquidFraction = doubleValue;
                            }
                            else if (name == "in_watercut")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.InletWaterCut = doubleValue;
                            }
                            else if (name == "pump_qrecin")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.RecirculationFlowrate = doubleValue;
                            }
                            else if (name == "pump_tune")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.TuningFactor = doubleValue;
                            }
                            else if (name == "pump_limspeed")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.SpeedLimit = doubleValue;
                            }
                            else if (name == "pump_limpower")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.PowerLimit = doubleValue;
                            }
                            else if (name == "pump_limdp")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.DifferentialPressureLimit = doubleValue;
                            }
                            else if (name == "pump_maxspeed_rpm")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.PumpMaxSpeedRpm = doubleValue;
                            }
                            else if (name == "pump_maxdp")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.PumpMaxPressureDrop = doubleValue;
                            }
                            else if (name == "pump_tout")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.PumpTemperatureOut = doubleValue;
                            }
                            else if (name == "cooler1_tout")
                            {
                                // Upstream and downstream cooler outlet temperatures and duties
                                // come from the cooler1 and cooler2 items.
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.UpstreamCoolerTemperatureOut = doubleValue;
                            }
                            else if (name == "cooler1_duty")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.UpstreamCoolerDuty = doubleValue;
                            }
                            else if (name == "cooler2_tout")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.DownstreamCoolerTemperatureOut = doubleValue;
                            }
                            else if (name == "cooler2_duty")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.DownstreamCoolerDuty = doubleValue;
                            }
                        }
                        else if (type == "xsd:string")
                        {
                            stringValue = node.InnerText;
                            if (name == "limited_by")
                            {
                                typedStreamResult.LimitedBy = stringValue;
                            }
                        }
                        else if (type == "xsd:integer")
                        {
                            if (name == "pump_npara")
                            {
                                // Parallel pump count from the integer item.
                                typedStreamResult.NumberPumpsInParallel = intValue;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(streamResult, e);
            }

            return typedStreamResult;
        }

        /// <summary>
        /// The get spot report spot report result.
        /// </summary>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The spot report result
        /// </returns>
        public SpotReportResult GetSpotReportResult(int id1, int id2)
        {
            // The stream fields are copied, but only the gfa string is read from the XML.
            EquipmentResult streamResult = new SpotReportResult();
            StringBuilder xmlResult;
            GetFstreamData(id1, id2, ref streamResult, out xmlResult);
            SpotReportResult typedStreamResult = streamResult as SpotReportResult;
            EquipmentResult tempResult = new SpotReportResult();
            GetFstreamData(id1, id2 - 1, ref tempResult);
            // For bug9149, as the Native engine only produce results for Joule-Thomson for profile result and the equipment results doesn't contain the information for "gfa", 
            // we have to dig out the results from xml string. Unfortunately all of the engine results are returned in giant xml string and 
            // the core team of Native engine doesn't like to offer any key data in other format.
            // Temp solution
            try
            {
                string xmlResultText = xmlResult.ToString();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlResultText);
                XmlNodeList propertyList = xmlDoc.GetElementsByTagName("itemprop");

                foreach (XmlNode node in propertyList)
                {
                    string name = node.Attributes["name"].Value;
                    string type = node.Attributes["type"].Value;
                    bool validValue = false;
                    string stringValue = string.Empty;
                    switch (type)
                    {
                        // Numeric and boolean items are not parsed here; they stay invalid and are
                        // skipped.
                        case "xsd:double":
                            break;
                        case "xsd:integer":
                            break;
                        case "xsd:boolean":
                            break;
                        case "xsd:string":
                            validValue = !string.IsNullOrWhiteSpace(node.InnerText);
                            if (!string.IsNullOrWhiteSpace(node.InnerText))
                            {
                                stringValue = node.InnerText;
                            }
                            break;
                    }

                    if (validValue)
                    {
                        if (type == "xsd:string" && name == "gfa")
                        {
                            // Only a non-blank gfa string item is stored.
                            typedStreamResult.Gfa = stringValue;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(streamResult, e);
            }

            return typedStreamResult;
        }

        /// <summary>
        /// The get melteto type.
        /// </summary>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The melteto type
        /// </returns>
        public string GetMelteToType(int id1, int id2)
        {
            // An empty token after the XML read means the type could not be read.
            string typeToken = string.Empty;

            // To be changed to use GlobalGetStream2 after the change to the engine for getting the itemprop element for the type.
            EquipmentResult streamResult = new MelteToWetGasCompressorResult();
            StringBuilder xmlResult;

            // BASSET-8484: the equipment type is read from the xml results until the engine reports it directly.
            GetFstreamData(id1, id2, ref streamResult, out xmlResult);
            try

            {
                string xmlResultText = xmlResult.ToString();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlResultText);

                // Reads the itemprops element, plural, not the itemprop items the other readers
                // use; the first one's type attribute is the type.
                XmlNodeList itemProperty = xmlDoc.GetElementsByTagName("itemprops");
                // With no such element the method returns null without raising anything.
                if (itemProperty.Count == 0)
                {
                    // The engine reports no type for this equipment.
                    return null;
                }

                typeToken = itemProperty[0].Attributes["type"].Value;
            }
            catch (Exception e)
            {
                LogException(streamResult, e);
            }

            // A non-empty type is returned directly.
            if (!string.IsNullOrEmpty(typeToken))
            {
                return typeToken;
            }

            try
            {
                // An empty type becomes an ArgumentException that LogException turns into a
                // FaultException, so callers get a fault instead of an empty string.
                throw new ArgumentException("Cannot read the type of the melteto equipment");
            }
            catch (Exception ex)
            {
                // ReSharper disable ExpressionIsAlwaysNull
                LogException(null, ex);
                // ReSharper restore ExpressionIsAlwaysNull
            }

            return typeToken;
        }

        /// <summary>
        /// The get choke result.
        /// </summary>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The choke result
        /// </returns>
        public ChokeResult GetChokeResult(int id1, int id2)
        {
            // Unlike most readers here, the XML is parsed outside any try block, so a malformed
            // string raises XmlException directly rather than an engine fault.
            EquipmentResult streamResult = new ChokeResult();
            StringBuilder xmlResult;
            GetFstreamData(id1, id2, ref streamResult, out xmlResult);
            ChokeResult typedStreamResult = streamResult as ChokeResult;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlResult.ToString());
            // For bug 10057, we have found that the Native engine is not returning the valid results for pressure change, with the predicates in CheckResults as result code.
            // As the results returned from Native engine contains space filled by spaces, there must be something wrong with the native engine code. 
            // Temp solution: parse the xml string until the native engine results are fixed.
            if (typedStreamResult == null)
            {
                // Returns null when the stream result is not a ChokeResult.
                return null;
            }

            // ConstraintType stays "None" unless a net_constraint_type string item is present.
            typedStreamResult.ConstraintType = "None";
 
            XmlNodeList propertyList = xmlDoc.GetElementsByTagName("itemprop");

            foreach (XmlNode node in propertyList)
            {
                string name = node.Attributes["name"].Value;
                string type = node.Attributes["type"].Value;
                double doubleValue = double.NaN;
                int intValue = -1;
                bool boolValue = false;
                bool validValue = false;
                string stringValue = string.Empty;
                // Parses by declared type; only valid items reach the assignments below.
                switch (type)
                {
                    case "xsd:double":
                        validValue = double.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue);
                        break;
                    case "xsd:integer":
                        validValue = int.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out intValue);
                        break;
                    case "xsd:boolean":
                        validValue = bool.TryParse(node.InnerText, out boolValue);
                        break;
                    case "xsd:string":
                        validValue = !string.IsNullOrWhiteSpace(node.InnerText);
                        if (!string.IsNullOrWhiteSpace(node.InnerText))
                        {
                            stringValue = node.InnerText;
                        }
                        break;
                }

                if (validValue)
                {
                    if (type == "xsd:double")
                    {
                        string units = node.Attributes["units"].Value;
                        if (name == "abean")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            // abean and apipe are areas turned into diameters: 0.005454 becomes
                            // 0.7854 square inches after multiplying by 144, and the diameter is
                            // sqrt(4 * 0.7854 / pi) = 1.0.
                            typedStreamResult.BeanSize = ConvertArea2Diameter(doubleValue);
                        }
                        else if (name == "apipe")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.UpstreamPipeID = ConvertArea2Diameter(doubleValue);
                        }
                        else if (name == "dratio")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            // The remaining choke items map one to one, from diameter ratio and
                            // discharge and flow coefficients through critical ratios and Mach
                            // numbers to rate derivatives.
                            typedStreamResult.DiameterRatio = doubleValue;
                        }
                        else if (name == "cd")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.DischargeCoefficient = doubleValue;
                        }
                        else if (name == "csp")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.BothPhasesFlowCoefficient = doubleValue;
                        }
                        else if (name == "gas_csp")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.GasPhaseFlowCoefficient = doubleValue;
                        }
                        else if (name == "liq_csp")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.LiquidPhaseFlowCoefficient = doubleValue;
                        }
                        else if (name == "ucpcv")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.UpstreamHeatCapacityRatio = doubleValue;
                        }
                        else if (name == "cpr")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.CriticalPressureRatio = doubleValue;
                        }
                        else if (name == "ygas")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.GasExpansionFactor = doubleValue;
                        }
                        else if (name == "ycrit")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.GasExpansionFactorCritical = doubleValue;
                        }
                        else if (name == "max_mass_rate")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.MassRateCritical = doubleValue;
                        }
                        else if (name == "max_st_liq_rate")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.LiquidRateCritical = doubleValue;
                        }
                        else if (name == "qfactor")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.FlowFactor = doubleValue;
                        }
                        else if (name == "deltap")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.PressureDifference = doubleValue;
                        }
                        else if (name == "pratio")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.PressureRatio = doubleValue;
                        }
                        else if (name == "dpcrit")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.PressureDifferenceCritical = doubleValue;
                        }
                        else if (name == "umach")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.UpstreamMachNumber = doubleValue;
                        }
                        else if (name == "dmach")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.DownstreamMachNumber = doubleValue;
                        }
                        else if (name == "cfsurat")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.UpstreamVelocityRatioCritical = doubleValue;
                        }
                        else if (name == "cfdvrat")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.DownstreamVelocityRatioCritical = doubleValue;
                        }
                        else if (name == "cfprrat")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.PressureRatioCritical = doubleValue;
                        }
                        else if (name == "cfmfrat")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.FlowRateRatioCritical = doubleValue;
                        }
                        else if (name == "mcratio")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.MaxRatioCritical = doubleValue;
                        }
                        else if (name == "dpoutdpin")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            // Here dpoutdpin and dpoutdq go to derivative properties, not to inlet
                            // and outlet pressures as in GetFMDResult.
                            typedStreamResult.InletPressureDerivativeOfOutletPressure = doubleValue;
                        }
                        else if (name == "dpoutdq")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.FlowrateDerivativeOfOutletPressure = doubleValue;
                        }
                        else if (name == "stliq")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.LiquidRate = doubleValue;
                        }
                        else if (name == "dqdpin")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.InletPressureDerivativeOfFlowrate = doubleValue;
                        }
                        else if (name == "dqdpout")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.OutletPressureDerivativeOfFlowrate = doubleValue;
                        }
                    }
                    else if (type == "xsd:boolean")
                    {
                        if (name == "cfsu")
                        {
                            // Boolean items flag supersonic and critical flow states.
                            typedStreamResult.IsSuperSonicUpstreamVelocity = boolValue;
                        }
                        else if (name == "cfsv")
                        {
                            typedStreamResult.IsSuperSonicDownstreamVelocity = boolValue;
                        }
                        else if (name == "cfpr")
                        {
                            typedStreamResult.IsSuperCriticalPressure = boolValue;
                        }
                        else if (name == "cfmf")
                        {
                            typedStreamResult.IsSuperCriticalFlowrate = boolValue;
                        }
                        else if (name == "critical")
                        {
                            typedStreamResult.IsCriticalFlow = boolValue;
                        }
                        else if (name == "supercrit")
                        {
                            typedStreamResult.IsSuperCriticalFlow = boolValue;
                        }
                    }
                    else if (type == "xsd:string")
                    {
                        if (name == "correlation")
                        {
                            typedStreamResult.Correlation = stringValue;
                        }
                        else if (name == "net_constraint_type")
                        {
                            typedStreamResult.ConstraintType = stringValue;
                        }
                    }
                }
            }

            return typedStreamResult;
        }

        /// <summary>
        /// The get flow control valve result.
        /// </summary>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The flow control valve result
        /// </returns>
        public FlowControlValveResult GetFlowControlValveResult(int id1, int id2)
        {
            // Same XML handling as GetChokeResult, with a smaller set of items.
            EquipmentResult streamResult = new FlowControlValveResult();
            StringBuilder xmlResult;
            GetFstreamData(id1, id2, ref streamResult, out xmlResult);
            FlowControlValveResult typedStreamResult = streamResult as FlowControlValveResult;
            // For bug 10006, we have found that the Native engine is not returning the valid results for pressure change, with the predicates in CheckResults as result code.
            // As the results returned from Native engine contains space filled by spaces, there must be something wrong with the native engine code. 
            // Temp solution: parse the xml string until the native engine results are fixed.
            XmlDocument xmlDoc = new XmlDocument();
            // Parsed outside a try block, so XmlException propagates unchanged.
            xmlDoc.LoadXml(xmlResult.ToString());
            if (typedStreamResult == null)
            {
                return null;
            }

            typedStreamResult.ConstraintType = "None";
            XmlNodeList propertyList = xmlDoc.GetElementsByTagName("itemprop");

            foreach (XmlNode node in propertyList)
            {
                string name = node.Attributes["name"].Value;
                string type = node.Attributes["type"].Value;
                double doubleValue = double.NaN;
                int intValue = -1;
                bool boolValue = false;
                bool validValue = false;
                string stringValue = string.Empty;

                switch (type)
                {
                    case "xsd:double":
                        validValue = double.TryParse(node.InnerText, NumberStyles.Any, 
                            CultureInfo.InvariantCulture, out doubleValue);
                        break;
                    case "xsd:integer":
                        validValue = int.TryParse(node.InnerText, NumberStyles.Any, 
                            CultureInfo.InvariantCulture, out intValue);
                        break;
                    case "xsd:boolean":
                        validValue = bool.TryParse(node.InnerText, out boolValue);
                        break;
                    case "xsd:string":
                        validValue = !string.IsNullOrWhiteSpace(node.InnerText);
                        if (!string.IsNullOrWhiteSpace(node.InnerText))
                        {
                            stringValue = node.InnerText;
                        }

                        break;
                }

                if (validValue)
                {
                    if (type == "xsd:double")
                    {
                        string units = node.Attributes["units"].Value;
                        if (name == "abean")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            // The opening area is reported in square inches: 0.5 becomes 72.
                            typedStreamResult.OpeningArea = this.ConvertArea2SquareInches(doubleValue);
                        }
                        else if (name == "max_st_liq_rate")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.LiquidRateCritical = doubleValue;
                        }
                        else if (name == "deltap")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.PressureDifference = doubleValue;
                        }
                        else if (name == "pratio")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.PressureRatio = doubleValue;
                        }
                        else if (name == "dmach")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.DownstreamMachNumber = doubleValue;
                        }
                        else if (name == "stliq")
                        {
                            doubleValue = ConvertToSIByUnits(units, doubleValue);
                            typedStreamResult.LiquidRate = doubleValue;
                        }
                    }
                    else if (type == "xsd:boolean")
                    {
                        if (name == "critical")
                        {
                            typedStreamResult.IsCriticalFlow = boolValue;
                        }
                        else if (name == "supercrit")
                        {
                            typedStreamResult.IsSuperCriticalFlow = boolValue;
                        }
                    }
                    else if (type == "xsd:string")
                    {
                        if (name == "correlation")
                        {
                            typedStreamResult.Correlation = stringValue;
                        }

                        // Not an else-if: both string checks run, though only one name can match.
                        if (name == "net_constraint_type")
                        {
                            typedStreamResult.ConstraintType = stringValue;
                        }
                    }
                    else if(type == "xsd:integer")
                    {
                        // position is the only integer item read.
                        if (name == "position")
                            typedStreamResult.Position = intValue;
                    }
                }
            }

            return typedStreamResult;
        }

        /// <summary>
        /// The get completion result.
        /// </summary>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The completion result
        /// </returns>
        public CompletionResult GetCompletionResult(int id1, int id2)
        {
            // Any exception inside the block below becomes a FaultException through ThrowFault, so
            // a returned value always passed through the whole block.
            CompletionResult typedStreamResult = null;

            try
            {
                EquipmentResult streamResult = new CompletionResult();
                StringBuilder xmlResult;
                GetFstreamData(id1, id2, ref streamResult, out xmlResult);
                typedStreamResult = streamResult as CompletionResult;

                {
                    EquipmentResult reservoirStreamResult = new CompletionResult();
                    // Three more streams are read for the same slot: reservoir, bottom hole and
                    // average; a rejected read leaves that result at its defaults. The keywords
                    // carry a Branch prefix on the network engine.
                    GetStreamResultByKeyword(id1, id2,
                        ref reservoirStreamResult,
                        this.engineType == EngineType.SingleBranch ? "AtCompletionReservoir" : "BranchAtCompletionReservoir");
                    CompletionResult reservoirResult = reservoirStreamResult as CompletionResult;

                    EquipmentResult completionBottomHoleStreamResult = new CompletionResult();
                    this.GetStreamResultByKeyword(
                        id1, id2,
                        ref completionBottomHoleStreamResult, 
                        this.engineType == EngineType.SingleBranch
                            ? "AtCompletionBottomHole"
                            : "BranchAtCompletionBottomHole");
                    CompletionResult completionResult = completionBottomHoleStreamResult as CompletionResult;

                    EquipmentResult completionAverageStreamResult = new CompletionResult();
                    this.GetStreamResultByKeyword(
                        id1, id2,
                        ref completionAverageStreamResult,
                        this.engineType == EngineType.SingleBranch ? "AtCompletionAverage" : "BranchAtCompletionAverage");

                    // The XML is parsed inside the try, so a malformed string ends in a fault.
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(xmlResult.ToString());
                    // For bug 10053, we have found that the Native engine is not returning the valid results for pressure change, with the predicates in CheckResults as result code.
                    // As the results returned from Native engine contains space filled by spaces, there must be something wrong with the native engine code. 
                    // Temp solution: parse the xml string until the native engine results are fixed.

                    // Get streams data.
                    XmlNodeList propertyList = xmlDoc.GetElementsByTagName("itemprop");
                    // Each itemprop node goes through HandleXmlResult, which sets only properties
                    // named in _completionXmlPropertyMap and logs rather than throws on failure.
                    foreach (XmlNode node in propertyList)
                    {
                        HandleXmlResult(typedStreamResult, node, _completionXmlPropertyMap);
                    }

                    // Drawdown is static reservoir pressure minus flowing pressure: 3000 minus
                    // 2600 gives 400.
                    typedStreamResult.DrawdownPressure = typedStreamResult.StaticReservoirPressure
                                                         - typedStreamResult.FlowingPressure;

                    // For bug 10048
                    if (typedStreamResult.IsInjectingIntoCompletion)
                    {
                        // When injecting, completion rates come from the reservoir stream;
                        // otherwise from the bottom-hole stream.
                        typedStreamResult.CompletionStockTankLiquidVolumeFlowRate =
                            reservoirResult.StockTankLiquidVolumeFlowRate;
                        typedStreamResult.CompletionStockTankGasVolumeFlowRate =
                            reservoirResult.StockTankGasVolumeFlowRate;
                        typedStreamResult.CompletionTotalMassFlowrate = reservoirResult.TotalMassFlowrate;
                    }
                    else
                    {
                        typedStreamResult.CompletionStockTankLiquidVolumeFlowRate =
                            completionResult.StockTankLiquidVolumeFlowRate;
                        typedStreamResult.CompletionStockTankGasVolumeFlowRate =
                            completionResult.StockTankGasVolumeFlowRate;
                        typedStreamResult.CompletionTotalMassFlowrate = completionResult.TotalMassFlowrate;
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure in the block ends here and is thrown on as a FaultException.
                ThrowFault(e, "Simulation engine - fatal run error");
            }

            return typedStreamResult;
        }

        /// <summary>
        /// The get generic equipment result.
        /// </summary>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The generic equipment result
        /// </returns>
        public GenericEquipmentResult GetGenericEquipmentResult(int id1, int id2)
        {
            EquipmentResult streamResult = new GenericEquipmentResult();
            StringBuilder xmlResult;
            GetFstreamData(id1, id2, ref streamResult, out xmlResult);
            // A direct cast; the object was created as GenericEquipmentResult just above.
            GenericEquipmentResult typedStreamResult = (GenericEquipmentResult)streamResult;
            // For bug 10042, we have found that the Native engine is not returning the valid results for pressure change, with the predicates in CheckResults as result code.
            // As the results returned from Native engine contains space filled by spaces, there must be something wrong with the native engine code. 
            // Temp solution: parse the xml string until the native engine results are fixed.
            try
            {
                string xmlResultText = xmlResult.ToString();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlResultText);

                var equipmentOutput = new List<VariableResults>();
                XmlNodeList propertyList = xmlDoc.GetElementsByTagName("itemprop");

                foreach (XmlNode node in propertyList)
                {
                    string name = node.Attributes["name"].Value;
                    string type = node.Attributes["type"].Value;
                    double doubleValue = double.NaN;
                    bool validValue = false;
                    string stringValue = string.Empty;

                    switch (type)
                    {
                        case "xsd:double":
                            validValue = double.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue);
                            break;
                        case "xsd:string":
                            validValue = !string.IsNullOrWhiteSpace(node.InnerText);
                            if (!string.IsNullOrWhiteSpace(node.InnerText))
                            {
                                stringValue = node.InnerText;
                            }
                            break;
                    }

                    if (validValue)
                    {
                        if (type == "xsd:double")
                        {
                            string units = node.Attributes["units"].Value;
                            // Get Unit Class Info
                            int unitClass;
                            // uclass is parsed into unitClass and validValue is reused for it, so
                            // an unparsable class is stored as -1 for extra outputs; a missing
                            // uclass attribute throws and the call faults.
                            validValue = int.TryParse(node.Attributes["uclass"].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out unitClass);

                            // Named pressure drops, power, duty and the temperature, enthalpy and
                            // efficiency items map to dedicated properties.
                            if (name == "dpfp")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.FrictionPressureDrop = doubleValue;
                            }
                            else if (name == "dpep")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.ElevationPressureDrop = doubleValue;
                            }
                            else if (name == "dpsp")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.StaticPressureDrop = doubleValue;
                            }
                            else if (name == "dpchp")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.ChokePressureDrop = doubleValue;
                            }
                            else if (name == "dp")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.PressureDifference = doubleValue;
                            }
                            else if (name == "power")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.Power = doubleValue;
                            }
                            else if (name == "duty")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.Duty = doubleValue;
                            }
                            else if (name == "dt")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.TemperatureDifference = doubleValue;
                            }
                            else if (name == "dh")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.EnthalpyDifference = doubleValue;
                            }
                            else if (name == "eff")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.EfficiencyPercent = doubleValue;
                            }
                            else if (name == "ds")
                            {
                            }
                            else
                            {
                                // Any other double item becomes an extra output carrying its name,
                                // value, unit and unit class.
                                var extraData = new VariableResults { Name = name, Data = doubleValue, EngineUnit = units, UnitClass = validValue ? unitClass : -1 };
                                equipmentOutput.Add(extraData);
                            }
                        }
                        else if (type == "xsd:string")
                        {
                            // mainc sets the equipment type string.
                            if (name == "mainc")
                            {
                                typedStreamResult.EquipmentType = stringValue;
                            }
                        }
                    }
                }

                // ExtraOutput is assigned only when at least one extra item was found.
                if (equipmentOutput.Count > 0)
                {
                    typedStreamResult.ExtraOutput = equipmentOutput.ToArray();
                }
            }
            catch (Exception ex)
            {
                LogException(streamResult, ex);
            }

            // The pressure ratio is computed only for a positive, non-NaN pressure at this slot;
            // it reads the previous slot and divides, giving infinity if that slot's pressure is
            // zero.
            if (!double.IsNaN(typedStreamResult.InputPressure) && typedStreamResult.InputPressure > 0.0)
            {
                EquipmentResult tempResult = new GenericEquipmentResult();
                GetFstreamData(id1, id2 - 1, ref tempResult);
                typedStreamResult.PressureRatio = typedStreamResult.InputPressure / tempResult.InputPressure;
            }

            return typedStreamResult;
        }

        /// <summary>
        /// The get separator result.
        /// </summary>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The separator result
        /// </returns>
        public SeparatorResult GetSeparatorResult(int id1, int id2)
        {
            EquipmentResult streamResult = new SeparatorResult();
            StringBuilder xmlResult;
            // The typed reference is taken before the reads; GetFstreamData fills the same object
            // through the ref parameter.
            var typedStreamResult = streamResult as SeparatorResult;
            // The first read uses the separator discard keyword so the discarded liquid, gas and
            // water rates can be copied out.
            GetFstreamData(
                id1,
                id2,
                ref streamResult,
                this.engineType == EngineType.SingleBranch
                    ? "AtSeparatorDiscard"
                    : "BranchAtSeparatorDiscard",
                out xmlResult);
            // The discarded rates are copied at once because the next read overwrites the
            // stream-derived properties of the same object.
            typedStreamResult.DiscardedLiquidRate = streamResult.FlowingLiquidVolumeFlowRate;
            typedStreamResult.DiscardedGasRate = streamResult.FlowingGasVolumeFlowRate_Standard;
            typedStreamResult.DiscardedWaterRate = streamResult.FlowingWaterVolumeFlowrate;
            // The second read fills the object again from the equipment's own stream and fetches
            // the XML used below.
            GetFstreamData(id1, id2, ref streamResult, out xmlResult);
            // For bug 10060, we have found that the Native engine is not returning the valid results for pressure change, with the predicates in CheckResults as result code.
            // As the results returned from Native engine contains space filled by spaces, there must be something wrong with the native engine code. 
            // Temp solution: parse the xml string until the native engine results are fixed.
            try
            {
                string xmlResultText = xmlResult.ToString();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlResultText);
                XmlNodeList propertyList = xmlDoc.GetElementsByTagName("itemprop");

                foreach (XmlNode node in propertyList)
                {
                    string name = node.Attributes["name"].Value;
                    string type = node.Attributes["type"].Value;
                    double doubleValue = double.NaN;
                    int intValue = -1;
                    bool validValue = false;
                    switch (type)
                    {
                        case "xsd:double":
                            validValue = double.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue);
                            break;
                        case "xsd:integer":
                            validValue = int.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out intValue);
                            break;
                        case "xsd:string":
                            validValue = !string.IsNullOrWhiteSpace(node.InnerText);
                            break;
                    }

                    if (validValue)
                    {
                        if (type == "xsd:double")
                        {
                            string units = node.Attributes["units"].Value;
                            // massrate_removed and elev are checked with separate ifs; only one
                            // can match.
                            if (name == "massrate_removed")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.MassRateRemoved = doubleValue;
                            }

                            if (name == "elev")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.ElevationDifference = doubleValue;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(streamResult, e);
            }

            return typedStreamResult;
        }

        /// <summary>
        /// The get injector result.
        /// </summary>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The injector result
        /// </returns>
        public InjectorResult GetInjectorResult(int id1, int id2)
        {
            EquipmentResult streamResult = new InjectorResult();
            StringBuilder xmlResult;
            GetFstreamData(id1, id2, ref streamResult, out xmlResult);
            InjectorResult typedStreamResult = streamResult as InjectorResult;
            
            try
            {
                string xmlResultText = xmlResult.ToString();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlResultText);
                XmlNodeList propertyList = xmlDoc.GetElementsByTagName("itemprop");
                
                foreach (XmlNode node in propertyList)
                {
                    string name = node.Attributes["name"].Value;
                    string type = node.Attributes["type"].Value;
                    double doubleValue = double.NaN;
                    bool validValue = false;
                    string stringValue = string.Empty;
                    // Only doubles and strings are parsed; other item types are skipped.
                    switch (type)
                    {
                        case "xsd:double":
                            validValue = double.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue);
                            break;
                        case "xsd:string":
                            validValue = !string.IsNullOrWhiteSpace(node.InnerText);
                            if (!string.IsNullOrWhiteSpace(node.InnerText))
                            {
                                stringValue = node.InnerText;
                            }
                            break;
                    }

                    if (validValue)
                    {
                        if (type == "xsd:double")
                        {
                            string units = node.Attributes["units"].Value;
                            // Double item names are lowered before matching, so they match in any
                            // case; the string item names below are matched exactly.
                            switch (name.ToLower())
                            {
                                case "alqcv":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.ArtificialLiftFlowrateConversionFactor = doubleValue;
                                    break;
                                case "casing_head_pressure":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.InjectionGasPressureAtCasingHead = doubleValue;
                                    break;
                                case "casing_pressure":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.InjectionGasPressureAtInjectionPoint = doubleValue;
                                    break;
                                case "casing_head_temperature":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.InjectionGasTemperatureAtCasingHead = doubleValue;
                                    break;
                                case "casing_temperature":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.InjectionGasTemperatureAtInjectionPoint = doubleValue;
                                    break;
                                case "dome_temperature":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.ValveDomeTemperature = doubleValue;
                                    break;
                                case "inj_fluid_stliq_rate":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.InjectionFluidStockTankLiquidRate = doubleValue;
                                    break;
                                case "inj_fluid_stgas_rate":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.InjectionFluidStockTankGasRate = doubleValue;
                                    break;
                                case "inj_fluid_mass_rate":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.InjectionFluidStockTankMassRate = doubleValue;
                                    break;
                                case "injection_port_depth":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.InjectionPortDepth = doubleValue;
                                    break;
                                case "injection_port_deltap":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.PressureDifferenceAcrossInjectionPort = doubleValue;
                                    break;
                                case "inj_fluid_j_t_deltat":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.TemperatureDifferenceAcrossInjectionPort = doubleValue;
                                    break;
                                case "inj_fluid_temperature":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.InjectionFluidTemperature = doubleValue;
                                    break;
                                case "inj_fluid_enthalpy":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.InjectionFluidEnthalpy = doubleValue;
                                    break;
                                case "inj_fluid_gassg":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.InjectionFluidGasSpecificGravity = doubleValue;
                                    break;
                                case "prod_fluid_temperature":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.ProductionFluidTemperature = doubleValue;
                                    break;
                                case "mixed_fluid_temperature":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.MixedFluidTemperature = doubleValue;
                                    break;
                                case "tubing_pressure":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.TubingPressure = doubleValue;
                                    break;
                                case "surface_choke_diameter":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.SurfaceChokeDiameter = doubleValue;
                                    break;
                                case "surface_injection_pressure":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.SurfaceInjectionPressure = doubleValue;
                                    break;
                                case "limit_ratio":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.LimitRatio = doubleValue;
                                    break;
                                case "coiled_tubing_injection_pressure":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.CoiledTubingInjectionPressure = doubleValue;
                                    break;
                                case "port_diameter":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.ValvePortDiameter = doubleValue;
                                    break;
                                case "ap2ab":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.ValvePortToBellowArea = doubleValue;
                                    break;
                                case "cvport":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.ValveDischargeCoefficient = doubleValue;
                                    break;
                                case "test_rack_pressure":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    // test_rack_pressure is stored in ValvePtro.
                                    typedStreamResult.ValvePtro = doubleValue;
                                    break;
                                case "dome_pressure":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.ValveDomePressure = doubleValue;
                                    break;
                                case "opening_pressure":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.ValveOpeningPressure = doubleValue;
                                    break;
                                case "closing_pressure":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.ValveClosingPressure = doubleValue;
                                    break;
                                case "q_gas_no_throttling":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.ValveGasRateNoThrottling = doubleValue;
                                    break;
                                case "q_gas_max":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.GasRateMax = doubleValue;
                                    break;
                                case "tuning_factor":
                                    doubleValue = ConvertToSIByUnits(units, doubleValue);
                                    typedStreamResult.TuningFactor = doubleValue;
                                    break;
                            }
                        }
                        else if (type == "xsd:string")
                        {
                            // String items give lift type, fluid handle and valve type, status,
                            // mode and position.
                            switch (name)
                            {
                                case "alqtyp":
                                    typedStreamResult.ArtificialLiftFlowrateType = stringValue;
                                    break;
                                case "inj_fluid_handle":
                                    typedStreamResult.FluidHandleString = stringValue;
                                    break;
                                case "valve_type":
                                    typedStreamResult.ValveType = stringValue;
                                    break;
                                case "valve_status":
                                    typedStreamResult.ValveStatus = stringValue;
                                    break;
                                case "valve_operation_mode":
                                    typedStreamResult.ValveOperationMode = stringValue;
                                    break;
                                case "valve_position":
                                    typedStreamResult.ValvePositionStatus = stringValue;
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogException(streamResult, e);
            }

            return typedStreamResult;
        }

        /// <summary>
        /// The get PCP result.
        /// </summary>
        /// <param name="id1">
        /// The id 1.
        /// </param>
        /// <param name="id2">
        /// The id 2.
        /// </param>
        /// <returns>
        /// The PCP result
        /// </returns>
        public PCPResult GetPCPResult(int id1, int id2)
        {
            EquipmentResult streamResult = new PCPResult();
            StringBuilder xmlResult;
            GetFstreamData(id1, id2, ref streamResult, out xmlResult);
            // A direct cast of an object created as PCPResult.
            PCPResult typedStreamResult = (PCPResult)streamResult;
            // For bug 10050, we have found that the Native engine is not returning the valid results for pressure change, with the predicates in CheckResults as result code.
            // As the results returned from Native engine contains space filled by spaces, there must be something wrong with the native engine code. 
            // Temp solution: parse the xml string until the native engine results are fixed.
            try
            {
                string xmlResultText = xmlResult.ToString();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlResultText);
                XmlNodeList propertyList = xmlDoc.GetElementsByTagName("itemprop");

                foreach (XmlNode node in propertyList)
                {
                    string name = node.Attributes["name"].Value;
                    string type = node.Attributes["type"].Value;
                    double doubleValue = double.NaN;
                    bool boolValue = false;
                    bool validValue = false;

                    // Only doubles and booleans are parsed; other item types are skipped.
                    switch (type)
                    {
                        case "xsd:double":
                            validValue = double.TryParse(node.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue);
                            break;
                        case "xsd:boolean":
                            validValue = bool.TryParse(node.InnerText, out boolValue);
                            break;
                    }

                    if (validValue)
                    {
                        if (type == "xsd:double")
                        {
                            string units = node.Attributes["units"].Value;
                            // Names match exactly; the efficiency item must be spelled Teff.
                            if (name == "head")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.Head = doubleValue;
                            }
                            else if (name == "dp")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.PressureDifference = doubleValue;
                            }
                            else if (name == "Teff")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.TotalEfficiency = doubleValue;
                            }
                            else if (name == "power")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.Power = doubleValue;
                            }
                            else if (name == "torque")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.Torque = doubleValue;
                            }
                            else if (name == "working_speed")
                            {
                                doubleValue = ConvertToSIByUnits(units, doubleValue);
                                typedStreamResult.WorkingSpeed = doubleValue;
                            }
                        }
                        else if (type == "xsd:boolean")
                        {
                            if (name == "rate_too_big")
                            {
                                // rate_too_big is the only boolean item read.
                                typedStreamResult.IsRateTooBig = boolValue;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(streamResult, ex);
            }

            return typedStreamResult;
        }

        #endregion

        #endregion

        #region Private methods
        /// <summary>
        /// The log exception.
        /// </summary>
        /// <param name="equipment">
        /// The equipment.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private static void LogException(EquipmentResult equipment, Exception e)
        {
            // Always throws: ThrowFault reports the error and raises FaultException<EngineFault>
            // with this message, so LogException never returns to its caller.
            ThrowFault(e, "Simulation engine - fatal run error");
        }

        /// <summary>
        /// The get fstream data.
        /// </summary>
        /// <param name="branchOrCaseIndex">
        /// The branch or case index.
        /// </param>
        /// <param name="equipmentIndex">
        /// The equipment index.
        /// </param>
        /// <param name="equipment">
        /// The equipment.
        /// </param>
        private void GetFstreamData(int branchOrCaseIndex, int equipmentIndex, ref EquipmentResult equipment)
        {
            // Uses the default equipment stream keyword for the engine type.
            this.GetFstreamData(
                branchOrCaseIndex,
                equipmentIndex,
                ref equipment,
                this.engineType == EngineType.Network ? "BranchAtEquip" : "AtEquip");
        }

        /// <summary>
        /// Gets equipmentResult with the xml string of engine results.
        /// </summary>
        /// <param name="branchOrCaseIndex">
        /// The branch or case index.
        /// </param>
        /// <param name="equipmentIndex">
        /// The equipment index.
        /// </param>
        /// <param name="equipment">
        /// The equipment.
        /// </param>
        /// <param name="xmlResult">
        /// The xml result.
        /// </param>
        private void GetFstreamData(int branchOrCaseIndex, int equipmentIndex, ref EquipmentResult equipment, out StringBuilder xmlResult)
        {
            // Fills the stream fields first, then reads the XML result string for the same slot.
            GetFstreamData(branchOrCaseIndex, equipmentIndex, ref equipment, this.engineType == EngineType.Network ? "BranchAtEquip" : "AtEquip");
            GetFstreamData(branchOrCaseIndex, equipmentIndex, out xmlResult);
        }

        /// <summary>
        /// The get fstream data.
        /// </summary>
        /// <param name="branchOrCaseIndex">
        /// The branch or case index.
        /// </param>
        /// <param name="equipmentIndex">
        /// The equipment index.
        /// </param>
        /// <param name="equipment">
        /// The equipment.
        /// </param>
        /// <param name="equipKeyword">
        /// The equip keyword.
        /// </param>
        /// <param name="xmlResult">
        /// The xml result.
        /// </param>
        private void GetFstreamData(int branchOrCaseIndex, int equipmentIndex, ref EquipmentResult equipment, string equipKeyword, out StringBuilder xmlResult)
        {
            // Same as the overload above but with an explicit stream keyword, used by
            // GetSeparatorResult for the discard stream.
            this.GetFstreamData(branchOrCaseIndex, equipmentIndex, ref equipment, equipKeyword);
            this.GetFstreamData(branchOrCaseIndex, equipmentIndex, out xmlResult);
        }

        /// <summary>
        /// The get fstream data.
        /// </summary>
        /// <param name="branchOrCaseIndex">
        /// The branch or case index.
        /// </param>
        /// <param name="equipmentIndex">
        /// The equipment index.
        /// </param>
        /// <param name="equipment">
        /// The equipment.
        /// </param>
        /// <param name="equipKeyword">
        /// The equip keyword.
        /// </param>
        private void GetFstreamData(int branchOrCaseIndex, int equipmentIndex, ref EquipmentResult equipment, string equipKeyword)
        {
            // The label keyword, and the ids it takes, depend on the engine type.
            string keyword = "EquipLabel";
            if (this.engineType == EngineType.Network)
            {
                keyword = "BranchEquipLabel";
            }

            StringBuilder equipName = new StringBuilder(256);
            var simStream = new fman_stream_type();
            int result;
            lock (EngineLock)
            {
                if (this.engineType != EngineType.Network)
                {
                    // Single-branch labels are addressed by equipment number only; network labels
                    // below by branch and equipment.
                    result = NetMethods.GetString(keyword, equipmentIndex, equipName.Capacity, equipName);
                }

                else
                {
                    result = NetMethods.GetString(keyword, branchOrCaseIndex, equipmentIndex, equipName.Capacity, equipName);
                }

                CheckResult(result);
                // The label read is checked before the stream is read, so a rejected label stops
                // the call.
                equipment.Name = equipName.ToString();
                // The stream read always passes both ids.
                CheckResult(NetMethods.GetStream2(equipKeyword, branchOrCaseIndex, equipmentIndex, simStream));
            }

            // Copied onto the result outside the lock, since only local objects are touched.
            this.GetStreamValues(equipment, simStream);
        }

        /// <summary>
        /// Gets xmlResult with the xml string of engine results.
        /// </summary>
        /// <param name="branchOrCaseIndex">
        /// The branch or case index.
        /// </param>
        /// <param name="equipmentIndex">
        /// The equipment index.
        /// </param>
        /// <param name="xmlResult">
        /// The xml result.
        /// </param>
        private void GetFstreamData(int branchOrCaseIndex, int equipmentIndex, out StringBuilder xmlResult)
        {
            // Writes both ids to standard error before reading, so failures can be traced.
            Console.Error.WriteLine("GetFstreamData: with {0} and {1}", branchOrCaseIndex, equipmentIndex);
            try {
                string keyword = "EquipResults";
                if (this.engineType == EngineType.Network)
                {
                    keyword = "BranchEquipResults";
                }

                // The XML result can be long, so a 65536-character buffer is used; its capacity
                // caps what the engine writes.
                xmlResult = new StringBuilder(65536);
                lock (EngineLock)
                {
                    // Both engine types pass branch-or-case and equipment ids; only the keyword
                    // differs.
                    CheckResult(NetMethods.GetString(keyword, branchOrCaseIndex, equipmentIndex, xmlResult.Capacity, xmlResult));
                }
            } catch (Exception e) {
                // Logged and rethrown with a bare throw, keeping the original exception.
                Console.Error.WriteLine($"GetFstreamData: Exception");
                Console.Error.WriteLine($"GetFstreamData: {e.StackTrace}");
                throw;
            }
        }

        /// <summary>
        /// Converts the area (sq.inch) to diameter.
        /// </summary>
        /// <param name="area">
        /// The area.
        /// </param>
        /// <returns>
        /// The convert a area 2 diameter.
        /// </returns>
        private double ConvertArea2Diameter(double area)
        {
            // NaN stays NaN.
            if (double.IsNaN(area))
            {
                return double.NaN;
            }

            double areaInSquareInches = this.ConvertArea2SquareInches(area);
            // Square inches to the diameter of a circle, sqrt(4A / pi): 0.7854 gives 1.0.
            return Math.Sqrt(areaInSquareInches * 4.0 / Math.PI);
        }

        /// <summary>
        /// Converts the area from SQ.ft to SQ.inch.
        /// </summary>
        /// <param name="area">
        /// The input area.
        /// </param>
        /// <returns>
        /// The area in square inches.
        /// </returns>
        private double ConvertArea2SquareInches(double area)
        {
            if (double.IsNaN(area))
            {
                return double.NaN;
            }

            // 0.5 becomes 72.
            return area * 144.0;
        }

        /// <summary>
        /// Sets the value of the object using reflection.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the object.
        /// </typeparam>
        /// <param name="obj">
        /// The object itself.
        /// </param>
        /// <param name="propertyName">
        /// The name of the property.
        /// </param>
        /// <param name="value">
        /// The value of the object.
        /// </param>
        private static void SetValue<T>(T obj, string propertyName, object value)
        {
            // Looks the property up on the static type T by exact public name; a missing property
            // is ignored.
            var type = typeof(T);
            var property = type.GetProperty(propertyName);

            if (property == null) return;
            // Convert.ChangeType converts the parsed value to the property type; a null value for
            // a value-type property throws InvalidCastException, which HandleXmlResult logs.
            property.SetValue(obj, Convert.ChangeType(value, property.PropertyType), null);
        }

        /// <summary>
        /// Handle all of the xml results in a generic way.
        /// </summary>
        /// <typeparam name="T">
        /// The type to handle
        /// </typeparam>
        /// <param name="obj">
        /// The object of type T
        /// </param>
        /// <param name="node">
        /// The node of type XmlNode
        /// </param>
        /// <param name="dictionary">
        /// The dictionary.
        /// </param>
        private static void HandleXmlResult<T>(T obj, XmlNode node, Dictionary<string, string> dictionary)
        {
            try
            {
                // Nodes without a name attribute are ignored.
                if (node.Attributes?["name"] == null)
                    return;

                string name = node.Attributes["name"].Value;
                foreach (var pair in dictionary)
                {
                    // Map keys are compared with the node name ignoring case; the first matching
                    // pair sets its property and the scan stops.
                    if (pair.Key.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        object value = GetXmlNodeValue(node);
                        SetValue(obj, pair.Value, value);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so one bad node does not stop the remaining
                // nodes from being applied.
                NuLogger.Error("Failed in HandleXmlResult", ex);
            }
        }

        /// <summary>
        /// If the node is boolean or double then it returns its values else returns null
        /// </summary>
        private static object GetXmlNodeValue(XmlNode node)
        {
            if (node.Attributes?["type"] == null)
                return null;

            // Integers and strings give null, as do numbers or booleans that fail to parse.
            string type = node.Attributes["type"].Value;
            if (type == "xsd:double")
            {
                bool validValue = double.TryParse(node.InnerText,
                    NumberStyles.Any, CultureInfo.InvariantCulture, out var doubleValue);
                if (validValue)
                    return doubleValue;
            }
            else if (type == "xsd:boolean")
            {
                bool validValue = bool.TryParse(node.InnerText, out var boolValue);
                if (validValue)
                    return boolValue;
            }

            return null;
        }

        // Access violation in native code does not get caught by a regular catch clause. Have to explicitly ask for that using attribute. Can be 
        // disabled by setting legacyCorruptedStateExceptionsPolicy="true" in .config file.
        [HandleProcessCorruptedStateExceptions]
        public int Run()
        {
            // A fresh CaseInfo makes the next GetCaseInfo read all case data again from the new
            // solve.
            defaultCaseInfo = new CaseInfo();
            int resultCode = 21; // Unknown unexpected result!

            try
            {
                // Single-branch models are validated then run, and success returns 0; this path
                // does not take EngineLock.
                if (this.engineType == EngineType.SingleBranch)
                {
                    // The engine calls run inside the scope from
                    // FloatingPointControlWord.FortranDefault, disposed when they finish or throw.
                    using (FloatingPointControlWord.FortranDefault())
                    {
                        // Both actions pass EngineType.Network as their argument; a rejected code
                        // throws, so RUN only follows a validated model.
                        CheckResult(NetMethods.DoAction("VALIDATE", EngineType.Network));
                        CheckResult(NetMethods.DoAction("RUN", EngineType.Network));
                    }

                    return 0;
                }

                lock (EngineLock)
                {
                    // FULLSOLVE's code is returned to the client as is, without CheckResult, so
                    // the caller decides how to treat it.
                    resultCode = NetMethods.DoAction("FULLSOLVE", EngineType.Network);
                    return resultCode;
                }
            }
            catch (AccessViolationException e)
            {
                // Each catch ends in ThrowFault and a FaultException, as in Initialize and
                // LoadModel.
                ThrowFault(e, "Simulation engine - fatal run error");
            }
            catch (FaultException<EngineFault> exception)
            {
                ThrowFault(exception.GetBaseException(), exception.Detail.Message);
            }
            catch (Exception e)
            {
                ThrowFault(e, "Simulation engine - fatal run error");
            }

            return resultCode;
        }

        public void Cleanup()
        {
        }

        public void Shutdown()
        {
        }
        #endregion

        #region Event Notifications
        public static void OnCaseFinished(int caseId)
        {
            try
            {
                // The callback channel comes from the current operation context; when there is
                // none, the exception is caught and reported and the notification is dropped.
                var callback = OperationContext.Current.GetCallbackChannel<IEngineCallBack>();
                callback?.OnCaseFinished(caseId);
            }
            catch (Exception e)
            {
                ReportError("OnCaseFinished", e);
            }
        }

        public static void OnCaseGroupFinished(int caseGroupId)
        {
            try
            {
                var callback = OperationContext.Current.GetCallbackChannel<IEngineCallBack>();
                callback?.OnCaseGroupFinished(caseGroupId);
            }
            catch (Exception e)
            {
                ReportError("OnCaseGroupFinished", e);
            }
        }

        public static void OnErrorMessage(string location, int errnum, int severity, string message)
        {
            try
            {
                var callback = OperationContext.Current.GetCallbackChannel<IEngineCallBack>();
                // The message is forwarded before the severity check, so the client receives it
                // before the process ends.
                callback?.OnErrorMessage(location, errnum, severity, message);

                // Severity 6 is the level for printing the results  and then stop the simulation. Fatal errors which 
                // that should not be ignored!
                if (severity >= 6)
                {
                    // Means that the results returned due to some error have to be ignored. Present the error before that!
                    Environment.Exit(44);
                }
            }
            catch (Exception e)
            {
                // Failures of the callback are only reported.
                ReportError("OnErrorMessage", e);
            }
        }

        public static void OnLockResult(int isEntering)
        {
            // A non-zero value takes the lock, zero releases it.
            if (isEntering != 0)
            {
                if (!isEngineResultsLocked)
                {
                    // EngineLock stays held after this call returns, blocking every other engine
                    // call in the process until the matching release. Monitor.Exit must later run
                    // on the same thread, or it throws SynchronizationLockException.
                    Monitor.Enter(EngineLock);
                    isEngineResultsLocked = true;
                }
                else
                {
                    // A second enter without a release throws instead of taking the lock again.
                    throw new InvalidOperationException("Dead-lock detected when entering LockResults.");
                }
            }
            else
            {
                if (isEngineResultsLocked)
                {
                    // The flag is cleared before the lock is released.
                    isEngineResultsLocked = false;
                    Monitor.Exit(EngineLock);
                }
                else
                {
                    // A release without a matching enter throws.
                    throw new InvalidOperationException("Dead-lock detected when exiting LockResults.");
                }
            }
        }

        #endregion

        #region Service methods
        private static void ThrowFault(Exception ex, string message, params object[] args)
        {
            // message is a composite format string; args fill its placeholders under the current
            // culture, so literal braces in message must be doubled.
            var faultMessage = string.Format(CultureInfo.CurrentCulture, message, args);
            // The error is logged with the exception type and message before the fault is thrown,
            // as in "Error: Simulation engine - fatal run error (NullReferenceException: ...)".
            ReportError("Error: " + faultMessage + " (" + ex.GetType().Name + ": " + ex.Message + ")");
            // Location carries the stack trace of the original exception.
            var exception = new EngineFault
            {
                Message = faultMessage + " (" + ex.GetType().Name + ": " + ex.Message + ")",
                Location = ex.StackTrace
            };

            // Always throws, so callers never continue after ThrowFault.
            throw new FaultException<EngineFault>(exception);
        }

        /// <summary>
        /// The label uses "bara" - which is a Pifsim calculations (This is not 
        /// part of Fortran Code or any SI Code standard. 
        /// Normally mbara would be much more appropriate and this string is probably not even required 
        /// within the Pifsim calculations, as it does not care about the units being turned into SI. 
        /// Since the Configuration case takes the baestring as "bara", it supports it 
        /// correctly. But somehow the same string "bara" is not being identified by the 
        /// Unit conversion system. (Hence to avoid that issue, it is being replaced on the fly)
        /// </summary>
        private static string FixLabelForBackPressureUnit(string label)
        {
            // Hardcoded here for max readability of the original problem area
            const string backPressureAreaLabel = "mmsm3d/Bar**2n";
            // Replaces every occurrence; a null label throws NullReferenceException. Example:
            // "Case (mmsm3d/Bar**2n)" becomes "Case (mmscf/d/psi^2n)".
            return label.Replace(backPressureAreaLabel, "mmscf/d/psi^2n");
        }

        private static void CheckResult(int resultCode)
        {
            // Codes 0 to 3, 101999 and -101002 are accepted; any other code raises a fault.
            switch (resultCode)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 101999:
                case -101002:
                    return;
            }

            // The message is fixed text; the code itself travels in ErrorCode.
            var exception = new EngineFault
            {
                Message = string.Format(CultureInfo.CurrentCulture, "Simulation cannot continue at this point.", resultCode),
                ErrorCode = resultCode
            };

            // The stack trace at this point, with file information where available, becomes the
            // fault's Location.
            var stackTrace = new StackTrace(true);
            exception.Location = stackTrace.ToString();

            throw new FaultException<EngineFault>(exception);
        }

        private static bool CheckResult(int resultCode, int nonFatalErrorCode)
        {
            // The given code means nothing to return and yields false; other codes are checked
            // normally and yield true when accepted.
            if (resultCode == nonFatalErrorCode)
                return false;
            CheckResult(resultCode);
            return true;
        }

        static void Main(string[] args)
        {
            try
            {
                // NOTE File path in this config file should be relative to engine host executable directory file path
                ExtractAssemblySearchPathFromConfig();
                // Assembly redirection is set up before the code below loads further assemblies.
                LoadAssembliesHelper.RedirectAssemblies();
                // Native libraries listed in configuration are loaded early from the assembly's
                // directory.
                PreloadDelayLoadedNativeAssemblies(typeof(EngineService).Assembly);

                // First argument: base name shared with the parent for the pipe address and the
                // named events; without it a new GUID in N form, 32 hex digits, is used.
                string baseName = args.Length > 0 ? args[0] : Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture);
                // Second argument: parent process id, or -1. A non-numeric value makes int.Parse
                // throw, which ends the host with exit code -1.
                int parentProcessId = args.Length > 1 ? int.Parse(args[1]) : -1;

                // Third argument: engine path, empty when omitted.
                EnginePath = args.Length > 2 ? args[2] : string.Empty;
                // Manual-reset named event in the Local namespace; the parent signals it to stop
                // the host.
                var closeEvent = new EventWaitHandle(false, EventResetMode.ManualReset, @"Local\" + baseName + "-Close");

                // Already signalled means the parent asked to stop before startup, so nothing is
                // opened.
                if (closeEvent.WaitOne(0))
                    return;

                Console.WriteLine(@"Service starting...");

                // The address is built from the base name, so parent and host agree on it.
                var serviceBaseAddress = @"net.pipe://localhost/pipe/" + baseName;

                using (var serviceHost = new ServiceHost(typeof(EngineService), new Uri(serviceBaseAddress)))
                {
                    // One connection, two-minute open and close timeouts, 23-hour send and receive
                    // timeouts for long solves, buffered transfer and maximum message and reader
                    // quotas.
                    var binding = new NetNamedPipeBinding
                    {
                        MaxReceivedMessageSize = MaxMessageSize,
                        MaxConnections = 1,
                        CloseTimeout = new TimeSpan(0, 2, 0),
                        OpenTimeout = new TimeSpan(0, 2, 0),
                        ReceiveTimeout = new TimeSpan(23, 0, 0),
                        SendTimeout = new TimeSpan(23, 0, 0),
                        TransactionFlow = false,
                        TransferMode = TransferMode.Buffered,
                        TransactionProtocol = TransactionProtocol.OleTransactions,
                        MaxBufferPoolSize = 0x80000, // From SDK Sample code: If the value of this property is too small, problems loading large messages can arise. 
                        MaxBufferSize = MaxMessageSize,
                        HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                        ReaderQuotas = XmlDictionaryReaderQuotas.Max
                    };

                    // Metadata is not published over HTTP.
                    var metaDataBehavior = new ServiceMetadataBehavior
                    {
                        HttpGetEnabled = false
                    };

                    serviceHost.Description.Behaviors.Add(metaDataBehavior);
                    // If the default debug behavior is present, exception details are included in
                    // faults.
                    var debugBehavior = serviceHost.Description.Behaviors.Find<ServiceDebugBehavior>();
                    if (debugBehavior != null)
                    {
                        debugBehavior.IncludeExceptionDetailInFaults = true;
                    }

                    // When no throttling behavior is configured, one is added allowing 10
                    // concurrent calls and 200 instances and sessions.
                    var throttlingBehavior = serviceHost.Description.Behaviors.Find<ServiceThrottlingBehavior>();
                    if (throttlingBehavior == null)
                    {
                        throttlingBehavior = new ServiceThrottlingBehavior
                        {
                            MaxConcurrentInstances = 200,
                            MaxConcurrentCalls = 10,
                            MaxConcurrentSessions = 200
                        };
                        serviceHost.Description.Behaviors.Add(throttlingBehavior);
                    }

                    var serviceEndpoint = serviceHost.AddServiceEndpoint(typeof(Velroren.Production.Simulation.IEngine), binding, serviceBaseAddress);
                    // Every operation's serializer limit is raised to int.MaxValue so large result
                    // graphs serialize.
                    foreach (OperationDescription description in serviceEndpoint.Contract.Operations)
                    {
                        DataContractSerializerOperationBehavior dataContractBehavior = description.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
                        dataContractBehavior.MaxItemsInObjectGraph = MaxMessageSize;
                    }

                    // Checked again before the engine is loaded.
                    if (closeEvent.WaitOne(0)) // second chance
                        return;

                    // The engine is loaded under EngineLock before the service opens.
                    lock (EngineLock)
                    {
                        Console.WriteLine($"Loading engine from {(string.IsNullOrWhiteSpace(EnginePath) ? AppDomain.CurrentDomain.BaseDirectory : EnginePath)}");
                        NetMethods.Load(EnginePath);
                    }

                    // Checked again before opening.
                    if (closeEvent.WaitOne(0)) // third chance
                        return;

                    // Closing waits at most two seconds for sessions.
                    serviceHost.CloseTimeout = new TimeSpan(0, 0, 2);
                    serviceHost.Faulted += serviceHost_Faulted;
                    // The parent waits on this named event to learn that the service is open; the
                    // Opened handler sets it.
                    var readyEvent = new EventWaitHandle(false, EventResetMode.ManualReset, @"Local\" + baseName + "-Ready");
                    serviceHost.Opened += delegate
                    {
                        Console.WriteLine(@"Service listening at '" + serviceBaseAddress + @"'...");
                        readyEvent.Set();
                    };
                    serviceHost.Open();

                    // If the service does not open within 15 seconds, the error is reported and
                    // the process exits with -1.
                    if (!readyEvent.WaitOne(15000)) // Wait 15 seconds to open
                    {
                        ReportError("Service failed to open");
                        Environment.Exit(-1);
                    }

                    var parentExitEvent = new ManualResetEvent(false);
                    // A separate thread waits for the parent to exit, or for a key press when
                    // there is no such parent, and then sets parentExitEvent.
                    var thread = new Thread(
                        delegate ()
                        {
                            WaitForParentExitOrKeyPress(parentProcessId);
                            parentExitEvent.Set();
                        });

                    thread.Start();

                    // Index 0 is the close event and 1 the parent exit.
                    switch (WaitHandle.WaitAny(new WaitHandle[] { closeEvent, parentExitEvent }))
                    {
                        case 0:
                            ReportError("Exiting due to signal from parent");
                            break;
                        case 1:
                            ReportError("Exiting due to parent termination");
                            break;
                        default:
                            ReportError("Exiting due to unknown reason");
                            break;
                    }



                    // The host is closed and the process exits with code 0.
                    serviceHost.Close();
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                // Any startup failure is reported and the process exits with -1.
                ReportError("Fatal error when starting engine host: ", ex);
                Environment.Exit(-1);
            }
        }


        /// <summary>
        /// Reads an application setting from the configuration file of the given assembly.
        /// </summary>
        /// <param name="assembly"></param>
        static bool TryGetConfigurationValue(Assembly assembly, string configurationKey, out string configurationValue)
        {
            // Opens the configuration file that belongs to the assembly's location.
            var configuration = ConfigurationManager.OpenExeConfiguration(assembly.Location);
            var settings = configuration.AppSettings.Settings;
            // A missing key gives false and a null value.
            if (settings != null && settings.AllKeys.Contains(configurationKey))
            {
                configurationValue = settings[configurationKey].Value;
                return true;
            }

            configurationValue = null;
            return false;
        }

        public static void PreloadDelayLoadedNativeAssemblies(Assembly assembly)
        {
            string delayLoadedNativeAssemblies;
            // libraries_to_preload is a semicolon-separated list of file names relative to the
            // assembly's directory.
            if (TryGetConfigurationValue(assembly, "libraries_to_preload", out delayLoadedNativeAssemblies))
            {
                var assemblyDirectory = Path.GetDirectoryName(assembly.Location);
                var numberOfDLLsLoaded = delayLoadedNativeAssemblies.Split(';');
                var assemblies = numberOfDLLsLoaded.Select(e => Path.Combine(assemblyDirectory, e));
                // Names that are not existing files are skipped; an empty entry combines to the
                // directory itself and is skipped too.
                foreach (var nativeDll in assemblies.Where(File.Exists))
                {
                    // Loaded through NetMethods.LoadLibrary.
                    NetMethods.LoadLibrary(nativeDll);
                }
            }
        }

        private static void ExtractAssemblySearchPathFromConfig()
        {
            // Reads the same configuration file as TryGetConfigurationValue does for this
            // assembly.
            var configuration = ConfigurationManager.OpenExeConfiguration(typeof(EngineService).Assembly.Location);
            var settings = configuration.AppSettings.Settings;
            if (settings != null && settings.AllKeys.Contains("assembly_search_path"))
            {
                var configString = settings["assembly_search_path"].Value;
                var relativeSearchPaths = configString.Split(';');
                var executableFilePath = Assembly.GetExecutingAssembly().Location;
                var executableDirectory = Path.GetDirectoryName(executableFilePath);
                // Entries are combined with the executable's directory; a rooted entry is kept as
                // is, since Path.Combine returns the second path when it is rooted.
                absoluteSearchPaths = relativeSearchPaths.Select(e => Path.Combine(executableDirectory, e)).ToList();
            }
        }

        private static void ReportError(string errorMessage, Exception e)
        {
            // Only the stack trace is appended, not the exception's message.
            ReportError(errorMessage + ":\r\n" + e.StackTrace);
        }

        private static void ReportError(string errorMessage)
        {
            // Writes to the Enterprise Library logger and to the console.
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(errorMessage);
            Console.WriteLine(errorMessage);
        }

        private static void serviceHost_Faulted(object sender, EventArgs e)
        {
            // Only reports the fault; the host keeps waiting on its events.
            ReportError("The simulation engine service has faulted");
        }

        private static void WaitForParentExitOrKeyPress(int parentProcessId)
        {
            try
            {
                // GetProcessById throws ArgumentException when no process has that id, which
                // includes the default -1; the host then waits for a key press instead.
                var process = Process.GetProcessById(parentProcessId);
                process.WaitForExit();
            }
            catch (ArgumentException)
            {
                Console.WriteLine(@"Press any key to exit...");
                Console.ReadKey();
            }
        }
        #endregion

        public int GetEngineEquipmentIndex(string name, int type)
        {
            // Linear scan over all equipment by 1-based number; the first match on exact label and
            // converted type wins and its 1-based number is returned.
            var equipNum = GetInt("EquipNum");

            for (int i = 0; i < equipNum; i++)
            {
                var index = i + 1;
                var label = GetString1("EquipLabel", index);
                var typeString = GetString1("EquipType", index);
                // The engine's type string is converted with
                // ResultsHelper.ConvertFromEngineEquipmentType and compared as an integer with the
                // requested type.
                if (label == name && (int)ResultsHelper.ConvertFromEngineEquipmentType(typeString) == type)
                    return index;
            }

            // No match throws InvalidOperationException.
            throw new InvalidOperationException("EngineInstance.GetEngineEquipmentIndex: Equipment not found");
        }

        /// <summary>
        /// XML item names, matched ignoring case by HandleXmlResult, mapped to CompletionResult
        /// property names set by reflection; injecting is a boolean item and fills
        /// IsInjectingIntoCompletion.
        /// </summary>
        private readonly Dictionary<string, string> _completionXmlPropertyMap = new Dictionary<string, string>
        {
            {"Pws", "StaticReservoirPressure"},
            {"Pwf_c", "FlowingPressure"},
            {"Twf_c", "FlowingTemperature" },
            {"tempin", "AverageReservoirTemperature"},
            {"injecting", "IsInjectingIntoCompletion"}
        };



        public string GetNetworkGfaForSpotReport(string spotReportName, int branchIndex)
        {
            try
            {
                // branchIndex goes to the engine unchanged, so it is in the engine's numbering,
                // not the 0-based index GetBranchData takes.
                int equipNum = GetInt1("BranchEquipNum", branchIndex);
                for (var i = 0; i < equipNum; i++)
                {
                    var equipIndex = i + 1;
                    string equipName = GetString2("BranchEquipLabel", branchIndex, equipIndex);
                    string equipTypeStr = GetString2("BranchEquipType", branchIndex, equipIndex);
                    // Type and name are compared exactly; the first spot report with a non-empty
                    // GFA value is returned, and others are passed over.
                    if (equipTypeStr == "SPOTREPORT" && equipName == spotReportName)
                    {
                        SpotReportResult res = GetSpotReportResult(branchIndex, equipIndex);
                        // Bug 11174: sometimes the report will be null, it will fail when it tries to read the GFA property.
                        if (!string.IsNullOrEmpty(res?.Gfa))
                            return res.Gfa;
                    }
                }

                // No match gives an empty string.
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Any failure, including faults from GetSpotReportResult, is logged and turned
                // into an empty string.
                string errMsg = "Failed to get GFA for spot report:" + spotReportName;
                NuLogger.Error(errMsg, ex);
                return string.Empty;
            }
        }
    }
}
