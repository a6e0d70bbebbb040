/*
 * Holds static lookup tables for simulation results. Two immutable maps translate cross-section
 * result keys into network-simulation keys, and an immutable list names the variables that belong
 * only to nodal analysis. A set of prebuilt nodal operating lines pairs each line key with its
 * display text. A lazily built dictionary of ResultVariableInfo describes the system-performance
 * variables that can be paired with a sensitivity. InitializeVariablesDictionary fills
 * systemPerformanceWithSensitivityVarMap once, under s_resultVariableInfoSyncRoot, and later calls
 * return at once, so code that reads that field relies on this method having run.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Collections.Immutable;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    /// <summary>
    /// Utility class for describing results.
    /// </summary>
    public partial class ResultMapping : ResultConstants
    {
        #region Property and Member Variables

        /// <summary>
        /// Map of surface result keys to network simulation surface keys.
        /// </summary>
        internal static readonly ImmutableDictionary<string, string> Surface2NetSimSurfaceKeysMap = new Dictionary<string, string>
        {
            {NCrossFlowDirection, NReservoirPressureLine},
            {NCrossTemperature, NNetSimTemperature},
            {NCrossVolumetricFlowRate, NNetSimVolumetricFlowRate},
            {NCrossVelocity_AVGMIX, NNetSimVelocity_AVGMIX},
            {NCrossVelocity_AVGL, NNetSimVelocity_AVGL},
            {NCrossVelocity_AVGG, NNetSimVelocity_AVGG},
            {NCrossVelocity_AVGWATER, NNetSimVelocity_AVGWATER},
            {NCrossVelocity_AVGOIL, NNetSimVelocity_AVGOIL},
            {NCrossErosionalVelocityRatio, NNetSimErosionalVelocityRatio},
        }.ToImmutableDictionary();
        /// <summary>
        /// Map of surface result keys to network simulation surface dictionary keys.
        /// </summary>
        public static readonly ImmutableDictionary<string, string> NetSimSurfaceDictionaryKeysMap = new Dictionary<string, string>
        {
            {NCrossFlowDirection, NNetSimErosionalVelocityRatio},
            {NCrossTemperature, NNetSimDictionaryTemperature},
            {NCrossVolumetricFlowRate, NNetSimVolumetricFlowRate},
            {NCrossVelocity_AVGMIX, NNetSimVelocity_AVGMIX},
            {NCrossVelocity_AVGL, NNetSimVelocity_AVGL},
            {NCrossVelocity_AVGG, NNetSimVelocity_AVGG},
            {NCrossVelocity_AVGWATER, NNetSimVelocity_AVGWATER},
            {NCrossVelocity_AVGOIL, NNetSimVelocity_AVGOIL},
            {NCrossErosionalVelocityRatio, NNetSimErosionalVelocityRatio},
        }.ToImmutableDictionary();

        /// <summary>
        /// Variables specific to nodal analysis.
        /// </summary>
        public static readonly ImmutableList<string> NodalAnalysisSpecificVariables =
        new List<string>
        {
            NPredictedLiquidHoldup,
            NErosionalVelocityRatio,

            NLoadingVelocity,
            NLoadingVelocityRatio,
            NAOFP,
            NPredictedOilHoldup,
            NLiquidHoldupVelocityRatio,
            NData_FlowRate_Liquid,
            NData_FlowRate_Gas,

            NInflowFlowingPressure,
            NInflowNodePressure,
            NOutflowFlowingPressure,
            NOutflowNodePressure,
            NInflowNodeFlowrate,
            NOutflowNodeFlowrate,
            NDeliverabilityNodeFlowrate,
            NDeliverabilityNodePressure,
            NNodalOperatingPoint,
        }.ToImmutableList();

        private static readonly object s_syncRoot01 = new object();
        private static readonly object s_syncRoot02 = new object();
        private static readonly object s_syncRoot03 = new object();
        private static readonly object s_syncRoot04 = new object();
        private static readonly object s_syncRoot05 = new object();
        private static readonly object s_syncRoot06 = new object();
        private static readonly object s_syncRoot07 = new object();
        private static readonly object s_syncRoot08 = new object();
        private static readonly object s_syncRoot09 = new object();
        private static readonly object s_syncRoot10 = new object();
        private static readonly object s_syncRoot11 = new object();
        private static readonly object s_syncRoot12 = new object();
        private static readonly object s_syncRoot13 = new object();
        private static readonly object s_syncRoot14 = new object();
        private static readonly object s_syncRoot15 = new object();
        private static readonly object s_syncRoot16 = new object();
        private static readonly object s_syncRoot17 = new object();
        private static readonly object s_syncRoot18 = new object();
        private static readonly object s_syncRoot19 = new object();
        private static readonly object s_syncRoot20 = new object();
        private static readonly object s_syncRoot21 = new object();
        private static readonly object s_syncRoot22 = new object();
        private static readonly object s_syncRoot23 = new object();

        /// <summary>
        /// Each operating line pairs a line key constant with its localized caption from
        /// CoreResourceStrings. It is created once when the type initializes and shared by every
        /// caller. The erosional-velocity line reuses the caption of the maximum erosional velocity
        /// ratio output variable.
        /// </summary>
        private static readonly NodalOperatingLine s_minimumFlowingPressureLine = new NodalOperatingLine(NMinimumFlowingPressureLine, CoreResourceStrings.MinimumFlowingPressure);
        private static readonly NodalOperatingLine s_erosionalVelocityRatioLine = new NodalOperatingLine(NErosionalVelocityRatioLine, CoreResourceStrings.OV_Erosional_Velocity_Ratio_maximum);
        private static readonly NodalOperatingLine s_inversionPointLine = new NodalOperatingLine(NInversionPointLine, CoreResourceStrings.InversionPoint);
        private static readonly NodalOperatingLine s_liquidLoadingLine = new NodalOperatingLine(NLiquidLoadingLine, CoreResourceStrings.LiquidLoading);
        /// <summary>
        /// The AOFP line takes its caption from the resource entry aofpLine.
        /// </summary>
        private static readonly NodalOperatingLine s_aofpLine = new NodalOperatingLine(NAofpLine, CoreResourceStrings.aofpLine);
        /// <summary>
        /// The reservoir pressure line is captioned with the reservoir pressure
        /// sensitivity-variable string.
        /// </summary>
        private static readonly NodalOperatingLine s_reservoirPressureLine = new NodalOperatingLine(NReservoirPressureLine, CoreResourceStrings.SV_Reservoir_Pressure);

        private static readonly object s_syncRoot24 = new object();
        private static readonly object s_syncRoot25 = new object();
        private static readonly object s_syncRoot26 = new object();
        /// <summary>
        /// This is the lock that guards the one-time build of
        /// systemPerformanceWithSensitivityVarMap in InitializeVariablesDictionary.
        /// </summary>
        private static readonly object s_resultVariableInfoSyncRoot = new object();

        /// <summary>
        /// Builds the system-performance variable table once and publishes it through
        /// systemPerformanceWithSensitivityVarMap. Calling it again is cheap and has no effect. If
        /// an AddVariable call throws, for example on a duplicate key, the field stays null and the
        /// next call tries the full build again.
        /// </summary>
        static void InitializeVariablesDictionary()
        {
            // The null check runs inside the lock, so two threads that arrive together cannot both
            // build the table. The second thread waits, then sees the assigned field and returns.
            lock (s_resultVariableInfoSyncRoot)
            {
                if (null != systemPerformanceWithSensitivityVarMap) return;

                // Entries go into a local dictionary first. The shared field is assigned only
                // after all ten entries are added, so no reader ever sees a partly filled table.
                var variablesDictionary = new Dictionary<string, ResultVariableInfo>();

                // Flow direction uses the same CoreStrings.FlowDirection text for id, key,
                // resource, display name and associated variable. It is marked as not calculated.
                AddVariable(
                    CoreStrings.FlowDirection,
                    CoreStrings.FlowDirection,
                    CoreStrings.FlowDirection,
                    CoreStrings.FlowDirection,
                    NFlowDirectionEndpoint,
                    false,
                    CoreStrings.FlowDirection,
                    variablesDictionary);

                // This entry and the five after it pass true for isCalculated: pressure,
                // temperature and the four stock-tank flowrates. Pressure is linked to the system
                // pressure loss output variable.
                AddVariable(
                    NPressure,
                    NPressure,
                    CoreResourceStrings.OV_System_Pressure_Loss,
                    CoreResourceStrings.OV_System_Pressure_Loss_SN,
                    NPressureEndpoint,
                    true,
                    OutputVariables.SystemPressureLoss.VariableKey,
                    variablesDictionary);

                // Temperature is linked to NTemperatureVariable rather than to an OutputVariables
                // key. Its captions come from the delta-T resource strings.
                AddVariable(
                    NTemperature,
                    NTemperature,
                    CoreResourceStrings.OV_Delta_T,
                    CoreResourceStrings.OV_Delta_T_SN,
                    NTemperatureEndpoint,
                    true,
                    NTemperatureVariable,
                    variablesDictionary);

                // The liquid, oil and water stock-tank flowrates all share NStockTankEndpoint.
                // Each is linked to its own outlet output variable.
                AddVariable(
                    NStockTankLiquidFlowrate,
                    NStockTankLiquidFlowrate,
                    CoreResourceStrings.OV_Stock_tank_Liquid_Flowrate_at_Outlet,
                    CoreResourceStrings.OV_Stock_tank_Liquid_Flowrate_at_Outlet_SN,
                    NStockTankEndpoint,
                    true,
                    OutputVariables.StocktankLiquidFlowrateatOutlet.VariableKey,
                    variablesDictionary);

                AddVariable(
                NStockTankOilFlowrate,
                NStockTankOilFlowrate,
                CoreResourceStrings.OV_Stock_tank_Oil_at_Outlet,
                CoreResourceStrings.OV_Stock_tank_Oil_at_Outlet_SN,
                NStockTankEndpoint,
                true,
                OutputVariables.StocktankOilatOutlet.VariableKey,
                variablesDictionary);

                AddVariable(
               NStockTankWaterFlowrate,
               NStockTankWaterFlowrate,
               CoreResourceStrings.OV_Stock_tank_Water_at_Outlet,
               CoreResourceStrings.OV_Stock_tank_Water_at_Outlet_SN,
               NStockTankEndpoint,
               true,
               OutputVariables.StocktankWateratOutlet.VariableKey,
               variablesDictionary);

                // Gas is the only stock-tank flowrate with its own endpoint,
                // NStockTankGasEndpoint.
                AddVariable(
                NStockTankGasFlowrate,
                NStockTankGasFlowrate,
                CoreResourceStrings.OV_Stock_tank_Gas_at_Outlet,
                CoreResourceStrings.OV_Stock_tank_Gas_at_Outlet_SN,
                NStockTankGasEndpoint,
                true,
                OutputVariables.StocktankGasatOutlet.VariableKey,
                variablesDictionary);

                // GOR, watercut and maximum erosional ratio pass false for isCalculated. Each has
                // a dedicated endpoint constant.
                AddVariable(
                NStockTankGOR,
                NStockTankGOR,
                CoreResourceStrings.OV_Stock_tank_GOR_at_outlet,
                CoreResourceStrings.OV_Stock_tank_GOR_at_outlet_SN,
                NStockTankGOREndpoint,
                false,
                OutputVariables.StocktankGORAtOutlet.VariableKey,
                variablesDictionary);

                AddVariable(
                NStockTankWatercut,
                NStockTankWatercut,
                CoreResourceStrings.OV_Stock_tank_Watercut_at_outlet,
                CoreResourceStrings.OV_Stock_tank_Watercut_at_outlet_SN,
                NStockTankWatercutEndpoint,
                false,
                OutputVariables.StocktankWatercutatoutlet.VariableKey,
                variablesDictionary);

                // This is the last of the ten entries. Its captions match the ones used by
                // s_erosionalVelocityRatioLine.
                AddVariable(
                    NMaxErosionalRatio,
                    NMaxErosionalRatio,
                    CoreResourceStrings.OV_Erosional_Velocity_Ratio_maximum,
                    CoreResourceStrings.OV_Erosional_Velocity_Ratio_maximum_SN,
                    NMaxErosionalRatioEndpoint,
                    false,
                    OutputVariables.ErosionalVelocityRatiomaximum.VariableKey,
                    variablesDictionary);

                // The table becomes visible here, only after every AddVariable call has succeeded.
                systemPerformanceWithSensitivityVarMap = variablesDictionary;
            }
        }

        /// <summary>
        /// Wraps one variable description in a ResultVariableInfo and stores it in the given
        /// dictionary. Every call in this file passes the same value for id and plottableDataKey,
        /// so the table's key always equals the entry's id.
        /// </summary>
        static void AddVariable(string id,
            string plottableDataKey,
            string resourceString,
            string displayName,
            string endpointName,
            bool isCalculated,
            string associatedResultVariable,
        IDictionary<string, ResultVariableInfo> dictToUpdate)
        {
            // The arguments are forwarded in declaration order. The caller must keep
            // resourceString and displayName in their separate positions, because both have the
            // same type and the compiler cannot catch a swap.
            var resultVariableInfo = new ResultVariableInfo(id, plottableDataKey, resourceString, displayName, endpointName, isCalculated, associatedResultVariable);
            // The key is plottableDataKey. Dictionary.Add throws ArgumentException if that key is
            // already present, so two entries cannot share a plottable key.
            dictToUpdate.Add(plottableDataKey, resultVariableInfo);
        }

        #endregion
    }
}
