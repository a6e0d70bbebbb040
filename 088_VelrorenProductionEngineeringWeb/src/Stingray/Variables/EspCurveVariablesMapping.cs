/*
 * Builds a fixed catalogue of ESP pump variables and turns it into VariableInfo objects for the
 * API. The static constructor fills EspVariables with one ResultVariableInfo per constant, keyed
 * by engine name. Populate then converts those entries once, caches the list in EspCurveVariables
 * and returns that cached list on every later call. The lookup properties search the cached list
 * by short name, so they work only after Populate has run at least once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.WebApi.Stingray.Units;

namespace Velroren.Production.Engineering.WebApi.Stingray.Variables
{
    public class EspCurveVariablesMapping : VariablesMappingHelper
    {
        /// <summary>
        /// Each constant is used as engine name and short name when the catalogue is built, and as
        /// the search text in the lookup properties below, so changing a value changes both the
        /// dictionary key and which variable a property finds.
        /// </summary>
        const string SpeedCurveFlowrate = "SpeedCurveFlowrate";
        const string SpeedCurveHead = "SpeedCurveHead";
        const string SpeedCurveHeadMinEfficiency = "SpeedCurveHeadMinEfficiency";
        const string SpeedCurveHeadMidEfficiency = "SpeedCurveHeadMidEfficiency";
        const string SpeedCurveHeadMaxEfficiency = "SpeedCurveHeadMaxEfficiency";
        const string SpeedCurveFlowrateMinEfficiency = "SpeedCurveFlowrateMinEfficiency";
        const string SpeedCurveFlowrateMidEfficiency = "SpeedCurveFlowrateMidEfficiency";
        const string SpeedCurveFlowrateMaxEfficiency = "SpeedCurveFlowrateMaxEfficiency";
        const string PerformanceCurveFlowrate = "PerformanceCurveFlowrate";
        const string PerformanceCurveHead = "PerformanceCurveHead";
        const string PerformanceCurveEfficiency = "PerformanceCurveEfficiency";
        const string PerformanceCurvePower = "PerformanceCurvePower";
        const string EspPerformanceCurveFlowrate = "EspPerformanceCurveFlowrate";
        const string EspFrequency = "EspFrequency";
        const string EspHead = "EspHead";
        const string EspSpeed = "EspSpeed";
        /// <summary>
        /// Unlike the other constants, this value has no Esp prefix, so the engine name, short name
        /// and key registered for it are all the bare FlowingLiquidVolumeFlowRate.
        /// </summary>
        const string EspFlowingLiquidVolumeFlowRate = "FlowingLiquidVolumeFlowRate";
        const string EspMinFlowrate = "EspMinFlowrate";
        const string EspMaxFlowrate = "EspMaxFlowrate";
        const string EspBaseStages = "EspBaseStages";
        const string EspManufacturer = "EspManufacturer";
        const string EspModel = "EspModel";
        /// <summary>
        /// Keyed by engine name; filled once by the static constructor and not replaced afterwards.
        /// </summary>
        public static Dictionary<string, ResultVariableInfo> EspVariables { get; private set; }
        /// <summary>
        /// Null until the first Populate call; after that it holds the converted list and is
        /// returned unchanged.
        /// </summary>
        public static IEnumerable<VariableInfo> EspCurveVariables { get; private set; }

        /// <summary>
        /// Runs before any static member is first used, so EspVariables is already filled when
        /// Populate enumerates it.
        /// </summary>
        static EspCurveVariablesMapping()
        {
            PopulateEspVars();
        }

        /// <summary>
        /// Each of these properties scans the cached list linearly on every access and returns null
        /// when no short name matches. Populate must have run first: while EspCurveVariables is
        /// null, FirstOrDefault throws ArgumentNullException.
        /// </summary>
        public static VariableInfo EspFrequencyVariable => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(EspFrequency));
        public static VariableInfo EspHeadVariable => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(EspHead));
        public static VariableInfo EspSpeedVariable => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(EspSpeed));
        public static VariableInfo EspFlowingLiquidVolumeFlowRateVariable => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(EspFlowingLiquidVolumeFlowRate));
        public static VariableInfo EspMinFlowrateVariable => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(EspMinFlowrate));
        public static VariableInfo EspMaxFlowrateVariable => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(EspMaxFlowrate));
        public static VariableInfo EspBaseStagesVariable => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(EspBaseStages));
        public static VariableInfo EspManufacturerVariable => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(EspManufacturer));
        public static VariableInfo EspModelVariable => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(EspModel));
        public static VariableInfo SpeedCurveFlowrateVariable => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(SpeedCurveFlowrate));
        public static VariableInfo SpeedCurveHeadVariable => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(SpeedCurveHead));
        public static VariableInfo SpeedCurveFlowrateMinVariable => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(SpeedCurveFlowrateMinEfficiency));
        public static VariableInfo SpeedCurveHeadVariableMin => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(SpeedCurveHeadMinEfficiency));
        public static VariableInfo SpeedCurveFlowrateMidVariable => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(SpeedCurveFlowrateMidEfficiency));
        public static VariableInfo SpeedCurveHeadVariableMid => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(SpeedCurveHeadMidEfficiency));
        public static VariableInfo SpeedCurveFlowrateMaxVariable => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(SpeedCurveFlowrateMaxEfficiency));
        public static VariableInfo SpeedCurveHeadVariableMax => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(SpeedCurveHeadMaxEfficiency));
        public static VariableInfo PerformanceCurveFlowrateVariable => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(PerformanceCurveFlowrate));
        public static VariableInfo PerformanceCurveHeadVariable => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(PerformanceCurveHead));

        /// <summary>
        /// Same lookup pattern; the efficiency and power entries are registered with the Efficiency
        /// and Power unit measurements.
        /// </summary>
        public static VariableInfo PerformanceCurveEfficiencyVariable => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(PerformanceCurveEfficiency));
        public static VariableInfo PerformanceCurvePowerVariable => EspCurveVariables.FirstOrDefault(v => v.ShortName.Equals(PerformanceCurvePower));

        private static void PopulateEspVars()
        {
            // The map starts empty and each AddEspVariablesInfo call below adds one entry, so the
            // catalogue ends with 21 variables.
            EspVariables = new Dictionary<string, ResultVariableInfo>();

            AddEspVariablesInfo(SpeedCurveFlowrate, "ESP Speed Curve Flowrate", SpeedCurveFlowrate, "Flowing_Liquid_Flowrate", true, "EspSpeedCurveFlowrate", EspVariables);
            AddEspVariablesInfo(SpeedCurveHead, "ESP Speed Curve Head", SpeedCurveHead, "Distance", true, "EspSpeedCurveHead", EspVariables);
            // The min, mid and max efficiency variants reuse the display name and variable key of
            // the plain speed curve pair; only the engine and short names differ, which keeps
            // their dictionary keys distinct and lets the lookup properties tell them apart.
            AddEspVariablesInfo(SpeedCurveFlowrateMinEfficiency, "ESP Speed Curve Flowrate", SpeedCurveFlowrateMinEfficiency, "Flowing_Liquid_Flowrate", true, "EspSpeedCurveFlowrate", EspVariables);
            AddEspVariablesInfo(SpeedCurveHeadMinEfficiency, "ESP Speed Curve Head", SpeedCurveHeadMinEfficiency, "Distance", true, "EspSpeedCurveHead", EspVariables);
            AddEspVariablesInfo(SpeedCurveFlowrateMidEfficiency, "ESP Speed Curve Flowrate", SpeedCurveFlowrateMidEfficiency, "Flowing_Liquid_Flowrate", true, "EspSpeedCurveFlowrate", EspVariables);
            AddEspVariablesInfo(SpeedCurveHeadMidEfficiency, "ESP Speed Curve Head", SpeedCurveHeadMidEfficiency, "Distance", true, "EspSpeedCurveHead", EspVariables);
            AddEspVariablesInfo(SpeedCurveFlowrateMaxEfficiency, "ESP Speed Curve Flowrate", SpeedCurveFlowrateMaxEfficiency, "Flowing_Liquid_Flowrate", true, "EspSpeedCurveFlowrate", EspVariables);
            AddEspVariablesInfo(SpeedCurveHeadMaxEfficiency, "ESP Speed Curve Head", SpeedCurveHeadMaxEfficiency, "Distance", true, "EspSpeedCurveHead", EspVariables);
            // The key here is the EspPerformanceCurveFlowrate constant, whose value follows the
            // same Esp-prefixed pattern as the literal keys of the other performance curve
            // entries.
            AddEspVariablesInfo(PerformanceCurveFlowrate, "ESP Performance Curve Flowrate", PerformanceCurveFlowrate, "Flowing_Liquid_Flowrate", true, EspPerformanceCurveFlowrate, EspVariables);
            AddEspVariablesInfo(PerformanceCurveHead, "ESP Performance Curve Head", PerformanceCurveHead, "Distance", true, "EspPerformanceCurveHead", EspVariables);
            AddEspVariablesInfo(PerformanceCurveEfficiency, "ESP Performance Curve Efficiency", PerformanceCurveEfficiency, "Efficiency", true, "EspPerformanceCurveEfficiency", EspVariables);
            AddEspVariablesInfo(PerformanceCurvePower, "ESP Performance Curve Power", PerformanceCurvePower, "Power", true, "EspPerformanceCurvePower", EspVariables);
            AddEspVariablesInfo(EspFrequency, "ESP operating frequency", EspFrequency, "Frequency", true, EspFrequency, EspVariables);
            AddEspVariablesInfo(EspSpeed, "ESP speed", EspSpeed, "Motor_Speed", true, EspSpeed, EspVariables);
            AddEspVariablesInfo(EspHead, "ESP head", EspHead, "Length", true, EspHead, EspVariables);
            AddEspVariablesInfo(EspFlowingLiquidVolumeFlowRate, "ESP FlowingLiquidVolumeFlowRate", EspFlowingLiquidVolumeFlowRate, "Flowing_Liquid_Flowrate", true, EspFlowingLiquidVolumeFlowRate, EspVariables);
            AddEspVariablesInfo(EspMinFlowrate, "ESP min flowrate", EspMinFlowrate, "Flowing_Liquid_Flowrate", true, EspMinFlowrate, EspVariables);
            AddEspVariablesInfo(EspMaxFlowrate, "ESP max flowrate", EspMaxFlowrate, "Flowing_Liquid_Flowrate", true, EspMaxFlowrate, EspVariables);
            // These last three entries override the default double type: manufacturer and model
            // are strings and base stages an int, all with a Dimensionless measurement.
            AddEspVariablesInfo(EspManufacturer, "ESP manufacturer", EspManufacturer, "Dimensionless", true, EspManufacturer, EspVariables, typeof(string));
            AddEspVariablesInfo(EspModel, "ESP manufacturer", EspModel, "Dimensionless", true, EspModel, EspVariables, typeof(string));
            AddEspVariablesInfo(EspBaseStages, "ESP manufacturer", EspBaseStages, "Dimensionless", true, EspBaseStages, EspVariables, typeof(int));
        }

        /// <summary>
        /// Builds one ResultVariableInfo and adds it to varMap under engineName, passing the engine
        /// name twice to the constructor and using the simple class name of GLDesignOperation as
        /// equipment type name. Dictionary.Add throws ArgumentException if engineName is already
        /// present, so each constant can be registered only once.
        /// </summary>
        private static void AddEspVariablesInfo(string engineName, string displayName, string shortName,
            string unitMeasurement, bool showDefault, string variableKey, IDictionary<string, ResultVariableInfo> varMap, Type dataType = null)
        {
            // A null dataType means double; for example the EspHead call passes none and gets
            // typeof(double), while EspBaseStages passes typeof(int).
            var t = dataType ?? typeof(double);
            var o = new ResultVariableInfo(engineName, engineName, displayName, shortName, unitMeasurement, showDefault, variableKey)
            { DataType = t, EquipmentTypeName = typeof(GLDesignOperation).Name };

            varMap.Add(engineName, o);
        }

        /// <summary>
        /// Converts the catalogue to VariableInfo objects on the first call and caches them. The
        /// units argument only matters on that first call; later calls return the cached list
        /// whatever they pass.
        /// </summary>
        public static IEnumerable<VariableInfo> Populate(Interfaces.IUnitsMeasurements unitsAndMeasurements)
        {
            if (EspCurveVariables != null)
                return EspCurveVariables;

            var vari = new List<VariableInfo>();

            // Ids are "Esp" plus a running counter starting at 1, assigned in the order
            // EspVariables.Values enumerates, so the first entry gets "Esp1", the second "Esp2",
            // and so on up to "Esp21".
            var prefix = "Esp";
            var i = 1;
            foreach (ResultVariableInfo v in EspVariables.Values)
            {
                var id = prefix + i++;
                // The data type is passed as its full type name, for example "System.Double" for
                // the default or "System.String" for manufacturer and model.
                var info = VariableInfoFromResultVariableInfo(v, v.DataType.ToString(), unitsAndMeasurements, id, VariableType.EspCurve, "EspCurve");

                vari.Add(info);
            }

            // Storing the list here makes the null check at the top return it on every later call.
            EspCurveVariables = vari;
            return EspCurveVariables;
        }
    }
}
