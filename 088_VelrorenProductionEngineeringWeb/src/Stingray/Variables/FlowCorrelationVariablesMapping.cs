/*
 * Keeps a fixed catalogue of flow correlation data matching results and converts it to
 * VariableInfo objects on demand. The static constructor calls PopulateEspVars, which registers
 * seventeen entries in VariablesMap through three helpers that differ only in data type and unit.
 * Every entry uses its engine name as short name and key, and DataMatchingOperation as equipment
 * type name. Populate converts the map once and caches the result in Variables, which the lookup
 * properties then search by short name.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.WebApi.Stingray.Units;

namespace Velroren.Production.Engineering.WebApi.Stingray.Variables
{
    /// <summary>
    /// Declared abstract yet holds only static members, so it is used through the type name rather
    /// than through instances.
    /// </summary>
    public abstract class FlowCorrelationVariablesMapping : VariablesMappingHelper
    {
        /// <summary>
        /// Keyed by engine name and filled once by the static constructor.
        /// </summary>
        public static Dictionary<string, ResultVariableInfo> VariablesMap { get; private set; }
        /// <summary>
        /// Null until Populate first runs; the lookup properties below depend on it being set.
        /// </summary>
        public static IEnumerable<VariableInfo> Variables { get; private set; }

        /// <summary>
        /// Builds the VariableInfo list only on the first call; later calls return the cached list,
        /// so the units argument of the first call decides the units for all callers.
        /// </summary>
        public static IEnumerable<VariableInfo> Populate(Interfaces.IUnitsMeasurements unitsAndMeasurements)
        {
            if (Variables != null)
                return Variables;

            var vari = new List<VariableInfo>();
            foreach (ResultVariableInfo v in VariablesMap.Values)
            {
                // Unlike the ESP mapping, the id is each entry's EngineVarName rather than a
                // counter, and the data type goes in as a full type name such as "System.Boolean"
                // for IsInitialResult.
                VariableInfo info = VariableInfoFromResultVariableInfo(v, v.DataType.ToString(), unitsAndMeasurements, v.EngineVarName, VariableType.FlowCorrelationMatching, "FlowCorrelation_");

                vari.Add(info);
            }

            Variables = vari;
            return Variables;
        }

        /// <summary>
        /// Runs before the first use of any static member, so VariablesMap is filled before
        /// Populate reads it.
        /// </summary>
        static FlowCorrelationVariablesMapping()
        {
            PopulateEspVars();
        }

        /// <summary>
        /// Registers a double-valued entry whose engine name also serves as short name and variable
        /// key; Dictionary.Add throws ArgumentException on a repeated engine name.
        /// </summary>
        private static void AddVariablesInfoDouble(string engineName, string displayName, string unitMeasurement)
        {
            displayName = RemoveNewLineChar(displayName); // displayName may contain \n, \t, \r charecters. They need to be trimmed since UI is trimming these too.
            var o = new ResultVariableInfo(engineName, engineName, displayName, engineName, unitMeasurement, true, engineName)
            { 
                DataType = typeof(double),
                EquipmentTypeName = "DataMatchingOperation",
            };

            VariablesMap.Add(engineName, o);
        }

        /// <summary>
        /// Same as the double helper but with string data and a fixed Dimensionless unit.
        /// </summary>
        private static void AddVariablesInfoString(string engineName, string displayName)
        {
            displayName = RemoveNewLineChar(displayName); // displayName may contain \n, \t, \r charecters. They need to be trimmed since UI is trimming these too.
            var o = new ResultVariableInfo(engineName, engineName, displayName, engineName, "Dimensionless", true, engineName)
            { 
                DataType = typeof(string),
                EquipmentTypeName = "DataMatchingOperation",
            };

            VariablesMap.Add(engineName, o);
        }

        /// <summary>
        /// Bool variant with a fixed Dimensionless unit; only IsInitialResult is registered through
        /// it.
        /// </summary>
        private static void AddVariablesInfoBool(string engineName, string displayName)
        {
            displayName = RemoveNewLineChar(displayName); // displayName may contain \n, \t, \r charecters. They need to be trimmed since UI is trimming these too.
            var o = new ResultVariableInfo(engineName, engineName, displayName, engineName, "Dimensionless", true, engineName)
            { 
                DataType = typeof(bool),
                EquipmentTypeName = "DataMatchingOperation",
            };

            VariablesMap.Add(engineName, o);
        }

        /// <summary>
        /// Each lookup scans the cached list and returns null when no short name matches, so each
        /// literal must equal the engine name given in PopulateEspVars. Before Populate runs,
        /// Variables is null and FirstOrDefault throws ArgumentNullException.
        /// </summary>
        public static VariableInfo CalibratedVerticalHoldupFactor => Variables.FirstOrDefault(v => v.ShortName.Equals("CalibratedVerticalHoldupFactor"));
        public static VariableInfo CalibratedVerticalFrictionFactor => Variables.FirstOrDefault(v => v.ShortName.Equals("CalibratedVerticalFrictionFactor"));
        public static VariableInfo CalibratedHorizontalFrictionFactor => Variables.FirstOrDefault(v => v.ShortName.Equals("CalibratedHorizontalFrictionFactor"));
        public static VariableInfo CalibratedHorizontalHoldupFactor => Variables.FirstOrDefault(v => v.ShortName.Equals("CalibratedHorizontalHoldupFactor"));
        public static VariableInfo CalibratedUValueMultiplier => Variables.FirstOrDefault(v => v.ShortName.Equals("CalibratedUValueMultiplier"));
        public static VariableInfo CalibratedTotalRMS => Variables.FirstOrDefault(v => v.ShortName.Equals("CalibratedTotalRMS"));
        public static VariableInfo InitialTotalRMS => Variables.FirstOrDefault(v => v.ShortName.Equals("InitialTotalRMS"));
        public static VariableInfo InitialPressureRMS => Variables.FirstOrDefault(v => v.ShortName.Equals("InitialPressureRMS"));
        public static VariableInfo CalibratedPressureRMS => Variables.FirstOrDefault(v => v.ShortName.Equals("CalibratedPressureRMS"));
        public static VariableInfo InitialTemperatureRMS => Variables.FirstOrDefault(v => v.ShortName.Equals("InitialTemperatureRMS"));
        public static VariableInfo CalibratedTemperatureRMS => Variables.FirstOrDefault(v => v.ShortName.Equals("CalibratedTemperatureRMS"));
        public static VariableInfo InitialHoldupRMS => Variables.FirstOrDefault(v => v.ShortName.Equals("InitialHoldupRMS"));
        public static VariableInfo CalibratedHoldupRMS => Variables.FirstOrDefault(v => v.ShortName.Equals("CalibratedHoldupRMS"));
        public static VariableInfo HorizontalCorrelationName => Variables.FirstOrDefault(v => v.ShortName.Equals("HorizontalCorrelationName"));
        public static VariableInfo VerticalCorrelationName => Variables.FirstOrDefault(v => v.ShortName.Equals("VerticalCorrelationName"));
        public static VariableInfo Status => Variables.FirstOrDefault(v => v.ShortName.Equals("Status"));
        public static VariableInfo IsInitialResult => Variables.FirstOrDefault(v => v.ShortName.Equals("IsInitialResult"));

        /// <summary>
        /// Deletes newline, tab and carriage-return characters without inserting spaces, so
        /// "Calibrated\r\nFactor" becomes "CalibratedFactor"; other whitespace is kept. A null
        /// input throws NullReferenceException.
        /// </summary>
        private static string RemoveNewLineChar(string s)
        {
            return s.Replace("\n", string.Empty).Replace("\t", string.Empty).Replace("\r", string.Empty);
        }

        private static void PopulateEspVars()
        {
            // Display names come from CoreStrings resources and are cleaned by RemoveNewLineChar
            // inside the helpers; every double entry here uses a Dimensionless unit.
            VariablesMap = new Dictionary<string, ResultVariableInfo>();

            AddVariablesInfoString("HorizontalCorrelationName", CoreStrings.HorizontalMultiphaseCorrelation);
            AddVariablesInfoString("VerticalCorrelationName", CoreStrings.VerticalMultiphaseCorrelation);
            AddVariablesInfoDouble("CalibratedVerticalFrictionFactor", CoreStrings.CalibratedVerticalFrictionFactor, "Dimensionless");
            AddVariablesInfoDouble("CalibratedVerticalHoldupFactor", CoreStrings.CalibratedVerticalHoldupFactor, "Dimensionless");
            AddVariablesInfoDouble("CalibratedHorizontalFrictionFactor", CoreStrings.CalibratedHorizontalFrictionFactor, "Dimensionless");
            AddVariablesInfoDouble("CalibratedHorizontalHoldupFactor", CoreStrings.CalibratedHorizontalHoldupFactor, "Dimensionless");
            AddVariablesInfoDouble("CalibratedUValueMultiplier", CoreStrings.CalibratedUValueMultiplier, "Dimensionless");
            AddVariablesInfoDouble("InitialPressureRMS", CoreStrings.InitialPressureRMS, "Dimensionless");
            AddVariablesInfoDouble("CalibratedPressureRMS", CoreStrings.CalibratedPressureRMS, "Dimensionless");
            AddVariablesInfoDouble("InitialTemperatureRMS", CoreStrings.InitialTemperatureRMS, "Dimensionless");
            AddVariablesInfoDouble("CalibratedTemperatureRMS", CoreStrings.CalibratedTemperatureRMS, "Dimensionless");
            AddVariablesInfoDouble("InitialHoldupRMS", CoreStrings.InitialHoldupRMS, "Dimensionless");
            AddVariablesInfoDouble("CalibratedHoldupRMS", CoreStrings.CalibratedHoldupRMS, "Dimensionless");
            AddVariablesInfoDouble("InitialTotalRMS", CoreStrings.InitialTotalRMS, "Dimensionless");
            AddVariablesInfoDouble("CalibratedTotalRMS", CoreStrings.CalibratedTotalRMS, "Dimensionless");
            AddVariablesInfoString("Status", CoreStrings.Status);
            AddVariablesInfoBool("IsInitialResult", CoreStrings.IsDataMatchingInitialResult);
        }
    }
}
