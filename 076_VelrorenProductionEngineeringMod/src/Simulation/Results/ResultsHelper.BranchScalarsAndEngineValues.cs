/*
 * Turns an engine BranchData into domain scalar DataItems. Engine field-unit values are converted
 * to SI, and the engine's empty markers (-1e31, 1e31, NaN) are normalised to NaN.
 * ParseBranchScalars reads the double properties of BranchResult by reflection.
 * ParseBranchSystemResults walks the named system results, passing each through unit conversion, a
 * display adjustment and NaN replacement in that order, then appends Status and Stability.
 * GetProfileVarList separately builds the list of profile variable names to request, adding
 * default and operation-specific names.
 */
using Newtonsoft.Json;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.EngineService;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using static Velroren.Production.Engineering.Model.StandardDomain.Network;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;


namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public static partial class ResultsHelper
    {
        private static readonly string UserPrefix = CoreResourceStrings.User_Prefix;

        private static HashSet<Type> NodeTypes = new HashSet<Type>
        {
            typeof(Source),
            typeof(Sink),
            typeof(TwoPhaseSeparator),
            typeof(ThreePhaseSeparator),
            typeof(WellHead),
            typeof(Junction)
        };

        private static string[] ShortNameList = new string[] { "", "", "" };

        private static string[] PairNameList = new string[] { "", "" };

        private static Dictionary<string, string> NameReplacements = new Dictionary<string, string>
        {
            { "", "" },
            { "", "" }
        };

        private static string[] SingleNameList = new string[] { "" };

        private static string[] FullNameList = new string[] { "", "", "", "", "", "ôÿøüò", "", "", "", "", "", "", "" };

        private static readonly ConcurrentDictionary<int, string> UnitClassCache = new ConcurrentDictionary<int, string>();

        private static readonly List<EquipmentDataType> PipeEquipmentTypes = new List<EquipmentDataType>
        {
            EquipmentDataType.Tubing,
            EquipmentDataType.Flowline,
            EquipmentDataType.Riser
        };

        /// <summary>
        /// For unit classes 27 and 26, the scalar ConvertEngineValueToSI reports the mapped
        /// measurement and returns early, so the value stays in engine units.
        /// </summary>
        private static Dictionary<int, string> EngineUnitsConvertToTargetSpecialUnitsDictionary = new Dictionary<int, string>
        {
            { 27, "" },
            { 26, "" }
        };

        private static Dictionary<object, Dictionary<string, IList<INamedExtension>>> EquipmentCache = new Dictionary<object, Dictionary<string, IList<INamedExtension>>>();

        private static Dictionary<object, Dictionary<string, Tuple<INamedExtension, INamedExtension>>> EquipmentPairCache = new Dictionary<object, Dictionary<string, Tuple<INamedExtension, INamedExtension>>>();

        private static Dictionary<object, Dictionary<string, NetworkBranchInfoForResults>> BranchInfoCache = new Dictionary<object, Dictionary<string, NetworkBranchInfoForResults>>();

        private static readonly string DefaultName = "";

        private static readonly object CacheLock = new object();

        /// <summary>
        /// Parses branch scalar results from an engine BranchData into domain DataItem
        /// objects using the scalar result variable definitions.
        /// </summary>
        private static List<DataItem> ParseBranchScalars(IResultService resultService, BranchData engineBranch)
        {
            var dataItems = new List<DataItem>();
            ResultVariableInfo varInfo;

            var branchResults = engineBranch.BranchResult;
            // Reflection runs over the runtime type of BranchResult, and only double-typed
            // properties with a GetBranchVarInfo entry produce items. The item order follows
            // GetProperties, which .NET does not guarantee.
            foreach (var p in branchResults.GetType().GetProperties())
            {
                if (p.PropertyType == typeof(double))
                {
                    varInfo = GetBranchVarInfo(p.Name);
                    if (varInfo != null)
                    {
                        // Each value is converted by its own ResultVariableInfo and is filed under
                        // the BranchResult category with that info's measurement.
                        var valueSI = varInfo.ConvertEngineValueToSI((double)p.GetValue(branchResults, null));
                        dataItems.Add(resultService.CreateScalarDataItem(varInfo.Name, nameof(BranchResult), null, null, varInfo.UnitMeasurement, valueSI));
                    }
                }
            }
            return dataItems;
        }

        private static IEnumerable<DataItem> ParseBranchSystemResults(IResultService resultService, BranchData engineBranch, IEnumerable<IOutputVariable> branchOutputVariables)
        {
            var dataItems = new List<DataItem>();
            // A null branch or result gives an empty list, without even the Status and Stability
            // items.
            if (engineBranch == null || engineBranch.BranchResult == null)
            {
                return dataItems;
            }

            var branchResults = engineBranch.BranchResult;

            var productionUnitsService = ServiceDirectory.GetService<IPipesimUnitsM>();
            if (branchResults.BranchSystemResults != null)
            {
                foreach (var variable in branchResults.BranchSystemResults.Results)
                {
                    var outputVariable = LookupVariableKey(branchOutputVariables, variable.Name);
                    string unitMeasurement;
                    // The conversion must run first because it sets unitMeasurement, which
                    // ConvertDataForGUIDisplay tests. Each variable is changed in place, so the
                    // DataItem receives the adjusted Data.
                    ConvertEngineValueToSI(productionUnitsService, variable, out unitMeasurement);

                    ConvertDataForGUIDisplay(variable, unitMeasurement);
                    ReplaceNanWithDefaultMissingValue_ScalarData(variable);

                    dataItems.Add(resultService.CreateScalarDataItem(variable.Name, nameof(BranchResult), null, outputVariable, unitMeasurement, variable.Data));
                }
            }

            // Status and Stability are added whenever BranchResult exists, even when
            // BranchSystemResults is null.
            dataItems.Add(resultService.CreateScalarDataItem(CoreResourceStrings.Label_Status, nameof(BranchResult), null, null, null, engineBranch.BranchResult.Status));
            dataItems.Add(resultService.CreateScalarDataItem(CoreResourceStrings.Label_Stability, nameof(BranchResult), null, null, null, engineBranch.BranchResult.Stability));

            return dataItems;
        }

        private static void ConvertDataForGUIDisplay(VariableResults variable, string unitMeasurement)
        {
            // Only values whose measurement is RevolutionsPerMinute are adjusted. Anything else,
            // including an empty measurement, is left as is.
            if (string.IsNullOrEmpty(unitMeasurement) || unitMeasurement != ResultVariableInfo.RevolutionsPerMinute)
            {
                return;
            }

            // Only the ESP speed variable with a real number is scaled. For example, 583.332
            // becomes 10, while NaN is left alone.
            if (variable.Name == OutputVariables.ESPSpeed.Name && DataHelper.IsNotNaN(variable.Data))
            {
                variable.Data /= 58.3332;
            }
        }

        /// <summary>
        /// The name a results description gives a branch of a case: the name of its case (a case's
        /// branch is indexed by its case id), else the branch's own name.
        /// </summary>
        internal static string FormatBranchName(BranchData branch, CaseInfo caseInformation)
        {
            var caseNames = caseInformation?.CaseName;
            // The index is 1-based into CaseName. For example, with Index 2 and CaseName ["A", " B
            // "] the result is "B". With Index 0, an index past the array, a blank entry or no
            // case info, the result is branch.Name.
            bool named = caseNames != null && branch.Index >= 1 && branch.Index <= caseNames.Length && !string.IsNullOrWhiteSpace(caseNames[branch.Index - 1]);
            return named ? caseNames[branch.Index - 1].Trim() : branch.Name;
        }

        internal static string[] GetProfileVarList(IEnumerable<IOutputVariable> variables, IImplResultsContext context = null)
        {
            // Names of the profile-type variables come first, in input order.
            var profileListVar = variables.Where(x => x.VariableType == OutputVariableType.Profile).Select(x => x.Name).ToList();

            // add default profile variables
            var variablesList = variables as IList<IOutputVariable> ?? variables.ToList();
            // Defaults are added whenever any variable was passed, even if none is a profile
            // variable. An empty input gives an empty array. Contains prevents duplicate names.
            if (variablesList.Count > 0)
            {
                foreach (var item in ResultMapping.DefaultProfileVarMap.Values)
                {
                    if (!profileListVar.Contains(item.EngineVarName))
                    {
                        profileListVar.Add(item.EngineVarName);
                    }
                }
            }

            // A flow-correlation matching operation also requests the calibration profile names
            // that must be preserved. A null context skips this and the booster step below.
            if (context != null && context.IsFCMatchingOperation)
            {
                var specialprofileNames = ModelCalibrationResultsHelper.PreservedProfileNames.ToList();
                specialprofileNames.ForEach(profileName =>
                {
                    if (!profileListVar.Contains(profileName))
                    {
                        profileListVar.Add(profileName);
                    }
                });
            }

            // This applies only when the operation is a SingleBranchOperation on a WellHead that
            // contains at least one MultiphaseBooster. Every other case yields null, so the
            // comparison with true is false.
            if (context != null && ((context.Operation as SingleBranchOperation)?.Context as WellHead)?.AllEquipments<MultiphaseBooster>().Any() == true)
            {
                var specialprofileNames = MultiphaseBoosterResultsHelper.PreservedProfileNames.ToList();
                specialprofileNames.ForEach(profileName =>
                {
                    if (!profileListVar.Contains(profileName))
                    {
                        profileListVar.Add(profileName);
                    }
                });
            }

            return profileListVar.ToArray();
        }

        /// <summary>An empty engine value stands as the default missing value, NaN.</summary>
        private static void ReplaceNanWithDefaultMissingValue_ScalarData(VariableResults variable)
        {
            // This repeats the marker test on data that may already have been through
            // ConvertEngineValueToSI, so it can run in any order after it.
            if (IsEmptyEngineValue(variable.Data))
                variable.Data = double.NaN;
        }

        internal static void ConvertEngineValueToSI(IPipesimUnitsM productionUnitsService, VariableResults variable, out string unitMeasurement)
        {
            // The measurement starts empty so it has a defined value on every path. The early
            // returns then leave whatever has been assigned by that point.
            unitMeasurement = string.Empty;

            try
            {
                // ProfileData\Branch scalar results
                // -1e31: default value for avro serialization, renturned from Engine in some cases
                // 1e+31: value engine returned when results are not available due to operation aborted in the middle (e.g. Cancel button pressed by the user)
                // NaN default missing value
                if (IsEmptyEngineValue(variable.Data))
                {
                    variable.Data = double.NaN;
                }

                unitMeasurement = PipesimToModelErrorString(variable.UnitClass);
                // Leaving "unitMeasurement" variable with empty value is manner to represent that the value is NumberValue "No Convert"
                if (string.IsNullOrWhiteSpace(unitMeasurement) || unitMeasurement == NoConvert)
                {
                    // With no measurement, or NoConvert, the data stays in engine units. The
                    // measurement is returned as it stands, so it may be NoConvert rather than
                    // empty.
                    return;
                }

                if (EngineUnitsConvertToTargetSpecialUnitsDictionary.Keys.Contains(variable.UnitClass))
                {
                    unitMeasurement = EngineUnitsConvertToTargetSpecialUnitsDictionary[variable.UnitClass];
                    return;
                }

                // Empty values were already turned into NaN above, so this check keeps NaN away
                // from the units service.
                if (!IsEmptyEngineValue(variable.Data))
                {
                    variable.Data = productionUnitsService.ConvertEngineFieldUnitToSi(variable.UnitClass, variable.Data);
                }
            }
            catch (Exception ex)
            {
                NuLogger.Error(EngineUnitsConversionFailed, ex);
                // The error is logged before a bare throw, which preserves the original stack
                // trace for the caller.
                throw;
            }
        }

        internal static void ConvertEngineValueToSI(IPipesimUnitsM productionUnitsService, ProfileData variable, out string unitMeasurement)
        {
            unitMeasurement = string.Empty;
            try
            {
                // RemoveEmptyValues changes the array in place, so its return value is not needed.
                RemoveEmptyValues(variable.Data);

                unitMeasurement = PipesimToModelErrorString(variable.UnitClass);

                // Leaving "unitMeasurement" variable with empty value is manner to represent that the value is NumberValue "No Convert"
                if (!string.IsNullOrWhiteSpace(unitMeasurement) && unitMeasurement != NoConvert && variable != null && variable.Data != null && variable.Data.Length > 0)
                {
                    var results = productionUnitsService.ConvertEngineFieldUnitToSi(variable.UnitClass, variable.Data);
                    // The array is replaced by a new one built from the returned sequence rather
                    // than written over in place.
                    variable.Data = results.ToArray();
                }
            }

            catch (Exception ex)
            {
                NuLogger.Error(EngineUnitsConversionFailed, ex);
                throw;
            }
        }

        public static bool IsEmptyEngineValue(double engineValue)
        {
            // The comparisons are exact, so only exactly -1e31 or 1e31 match. NaN needs IsNaN
            // because NaN == NaN is false.
            return engineValue == -1e+31 || engineValue == 1e+31 || Double.IsNaN(engineValue);
        }

        /// <summary>
        /// The values representing "undefined" values returned by Engine when Map Diaplay has been interrupted by canceling.
        /// </summary>
        private static double[] RemoveEmptyValues(double[] profileData)
        {
            // Represents that the Engine Data is EMPTYValue
            if (profileData == null || profileData.Length == 0)
            {
                // Null or empty input is returned unchanged.
                return profileData;
            }

            // Values are replaced in place, so [1.0, 1e31, -1e31] becomes [1.0, NaN, NaN] in the
            // caller's array.
            for (var i = 0; i < profileData.Length; i++)
            {
                if (IsEmptyEngineValue(profileData[i]))
                {
                    // Use NaN that represents the value is empty
                    profileData[i] = double.NaN;
                }
            }

            return profileData;
        }
    }
}
