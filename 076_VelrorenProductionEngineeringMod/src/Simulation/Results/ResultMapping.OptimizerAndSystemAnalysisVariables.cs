/*
 * Lazily builds three static lookup tables that describe simulation result variables, each keyed
 * by variable name and holding a ResultVariableInfo with its tooltip, report name, unit type, grid
 * visibility and data type. Each builder returns at once if its target field is already set;
 * otherwise it fills a local dictionary and then assigns it to the shared static field. The well
 * optimizer and combine-multiple builders do that work under their own lock objects, and the first
 * builder runs without a lock. Each builder uses its own helper, and the helpers differ in how the
 * data type is given: a System.Type set after construction, or a type-name string passed to the
 * constructor.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public partial class ResultMapping : ResultConstants
    {
        /// <summary>
        /// Fills optimizerVarMap with the well optimizer's result columns. Every entry goes through
        /// AddResultVariable, so each one is tagged as a virtual column and carries a System.Type
        /// rather than a type-name string.
        /// </summary>
        private static void ConstructResultVariableDictionary()
        {
            // Once the map has been published, later calls return without rebuilding it, so
            // callers can invoke this before every lookup.
            if (optimizerVarMap != null)
            {
                return;
            }

            // Entries are collected in a local dictionary and assigned only at the end, so
            // optimizerVarMap changes from null straight to a complete map. If an Add throws
            // partway through, the field stays null and the next call starts over.
            var tempDictionary = new Dictionary<string, ResultVariableInfo>();
            // The arguments are name, tooltip, report name, unit type, grid flag, target
            // dictionary and CLR type. The first argument becomes the dictionary key, so a lookup
            // must use exactly the string passed in that position; for most rows below, that is
            // the tooltip resource rather than the short label.
            AddResultVariable(CoreResourceStrings.WellOptimizerGasliftRate, CoreResourceStrings.WellOptimizerGasliftRateTooltip, CoreResourceStrings.WellOptimizerGasliftRate, UnitConstants.VolumeRate, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerTotalGasRateTooltip, CoreResourceStrings.WellOptimizerTotalGasRateTooltip, CoreResourceStrings.WellOptimizerTotalGasRate, UnitConstants.VolumeRate, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerBeanSizeTooltip, CoreResourceStrings.WellOptimizerBeanSizeTooltip, CoreResourceStrings.WellOptimizerBeanSize, UnitConstants.None, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerOilRateTooltip, CoreResourceStrings.WellOptimizerOilRateTooltip, CoreResourceStrings.WellOptimizerOilRate, UnitConstants.VolumeRate, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerLiquidRateTooltip, CoreResourceStrings.WellOptimizerLiquidRateTooltip, CoreResourceStrings.WellOptimizerLiquidRate, UnitConstants.VolumeRate, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerWaterRateTooltip, CoreResourceStrings.WellOptimizerWaterRateTooltip, CoreResourceStrings.WellOptimizerWaterRate, UnitConstants.VolumeRate, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerTHPTooltip, CoreResourceStrings.WellOptimizerTHPTooltip, CoreResourceStrings.WellOptimizerTHP, UnitConstants.Pressure, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerWHTTooltip, CoreResourceStrings.WellOptimizerWHTTooltip, CoreResourceStrings.WellOptimizerWHT, UnitConstants.Temperature, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerCHPTooltip, CoreResourceStrings.WellOptimizerCHPTooltip, CoreResourceStrings.WellOptimizerCHP, UnitConstants.Pressure, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerEVRMaxTooltip, CoreResourceStrings.WellOptimizerEVRMaxTooltip, CoreResourceStrings.WellOptimizerEVRMax, UnitConstants.Dimensionless, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerDrawdownTooltip, CoreResourceStrings.WellOptimizerDrawdownTooltip, CoreResourceStrings.WellOptimizerDrawdown, UnitConstants.PressureDrop, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerBubblePointTooltip, CoreResourceStrings.WellOptimizerBubblePointTooltip, CoreResourceStrings.WellOptimizerBubblePoint, UnitConstants.PressureDrop, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerH2SMaxTooltip, CoreResourceStrings.WellOptimizerH2SMaxTooltip, CoreResourceStrings.WellOptimizerH2SMax, UnitConstants.None, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerCO2MaxTooltip, CoreResourceStrings.WellOptimizerCO2MaxTooltip, CoreResourceStrings.WellOptimizerCO2Max, UnitConstants.None, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerGORMaxTooltip, CoreResourceStrings.WellOptimizerGORMaxTooltip, CoreResourceStrings.WellOptimizerGORMaxTooltip, UnitConstants.GOR, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerSpeedTooltip, CoreResourceStrings.WellOptimizerSpeedTooltip, CoreResourceStrings.WellOptimizerSpeed, UnitConstants.RotationalSpeed, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerFrequencyTooltip, CoreResourceStrings.WellOptimizerFrequencyTooltip, CoreResourceStrings.WellOptimizerFrequency, UnitConstants.Frequency, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerPowerTooltip, CoreResourceStrings.WellOptimizerPowerTooltip, CoreResourceStrings.WellOptimizerPower, UnitConstants.Power, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerEfficiencyTooltip, CoreResourceStrings.WellOptimizerEfficiencyTooltip, CoreResourceStrings.WellOptimizerEfficiency, UnitConstants.None, true, tempDictionary, typeof(double));
            // From here the same resource string is passed as name, tooltip and report name, so
            // the key, the tooltip text and the report heading are identical for these totals and
            // percentages.
            AddResultVariable(CoreResourceStrings.WellOptimizerTotalOilRate, CoreResourceStrings.WellOptimizerTotalOilRate, CoreResourceStrings.WellOptimizerTotalOilRate, UnitConstants.VolumeRate, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerTotalWaterRate, CoreResourceStrings.WellOptimizerTotalWaterRate, CoreResourceStrings.WellOptimizerTotalWaterRate, UnitConstants.VolumeRate, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerPercentOilRate, CoreResourceStrings.WellOptimizerPercentOilRate, CoreResourceStrings.WellOptimizerPercentOilRate, UnitConstants.None, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerPercentGasRate, CoreResourceStrings.WellOptimizerPercentGasRate, CoreResourceStrings.WellOptimizerPercentGasRate, UnitConstants.None, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerPercentWaterRate, CoreResourceStrings.WellOptimizerPercentWaterRate, CoreResourceStrings.WellOptimizerPercentWaterRate, UnitConstants.None, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerTotalGasInjected, CoreResourceStrings.WellOptimizerTotalGasInjected, CoreResourceStrings.WellOptimizerTotalGasInjected, UnitConstants.VolumeRate, true, tempDictionary, typeof(double));
            AddResultVariable(CoreResourceStrings.WellOptimizerTotalPowerUsed, CoreResourceStrings.WellOptimizerTotalPowerUsed, CoreResourceStrings.WellOptimizerTotalPowerUsed, UnitConstants.Power, true, tempDictionary, typeof(double));
            // This is the only entry whose data type is bool; every other entry in this map is
            // double, so code reading DataType must handle both.
            AddResultVariable(CoreResourceStrings.WellOptimizerWellIsShutOffTooltip, CoreResourceStrings.WellOptimizerWellIsShutOffTooltip, CoreResourceStrings.WellOptimizerWellIsShutOffTooltip, UnitConstants.None, true, tempDictionary, typeof(bool));
            // This is the single publishing step. Any code that checks optimizerVarMap for null
            // sees either nothing or the fully built set.
            optimizerVarMap = tempDictionary;
        }

        /// <summary>
        /// Passes name as both of the first two constructor arguments. In
        /// AddCombineMultipleResultVariable, that second position receives a separate engine name,
        /// so here the engine-side name is always the same as the key.
        /// </summary>
        private static void AddResultVariable(string name, string tooltip, string reportName, string unitType, bool showInResultGrid, IDictionary<string, ResultVariableInfo> variableInfo, System.Type dataType)
        {
            // DataType is set through the object initializer as a System.Type, while the other two
            // helpers pass a type-name string to the constructor. EquipmentTypeName is set to
            // VirtualColumn for every entry built here.
            var resultVariableInfo = new ResultVariableInfo(name, name, tooltip, reportName, unitType, showInResultGrid)
                                     {
                                         DataType = dataType,
                                         EquipmentTypeName = EquipmentConstants.VirtualColumn
                                     };
            // Dictionary.Add throws ArgumentException on a duplicate key. If two rows resolve to
            // the same resource string, the whole build aborts before the map is published.
            variableInfo.Add(name, resultVariableInfo);
        }

        #region Well Optimizer Result Variable List

        /// <summary>
        /// Builds pipelineSegmentHeatLossVarMap from profile-style columns: equipment, type,
        /// distance, elevation, pressure, temperature, velocity, holdup, erosion ratio and flow
        /// regime numbers. The build runs inside the s_syncRoot01 lock.
        /// </summary>
        private static void ConstructResultVariableDictionaryForWellOptimizer()
        {
            lock (s_syncRoot01)
            {
                // The null check happens inside the lock. A thread that was waiting on the lock
                // therefore sees the map the first thread published and returns, instead of
                // building a second copy.
                if (pipelineSegmentHeatLossVarMap != null)
                {
                    return;
                }
                var tempDictionary = new Dictionary<string, ResultVariableInfo>();
                // The arguments are name, tooltip, report name, unit type, grid flag, type-name
                // string and target dictionary. The type string comes before the dictionary here,
                // which is the reverse of AddResultVariable's order.
                AddResultVariableForWellOptimizer(QuantityConstants.Equipment, CoreResourceStrings.Equipment, CoreResourceStrings.Equipment, UnitConstants.None, true, StringConstants.StringType, tempDictionary);
                AddResultVariableForWellOptimizer(QuantityConstants.Type, CoreResourceStrings.Type, CoreResourceStrings.Type, UnitConstants.None, true, StringConstants.StringType, tempDictionary);
                AddResultVariableForWellOptimizer(QuantityConstants.TotalDistance, CoreResourceStrings.TotalDistance, CoreResourceStrings.TotalDistance, UnitConstants.Distance, true, StringConstants.DoubleType, tempDictionary);
                // The unit-type argument for elevation, pressure, temperature and velocity is a
                // QuantityConstants value rather than a UnitConstants value. It is passed to
                // ResultVariableInfo unchanged.
                AddResultVariableForWellOptimizer(QuantityConstants.Elevation, CoreResourceStrings.Elevation, CoreResourceStrings.Elevation, QuantityConstants.Elevation, true, StringConstants.DoubleType, tempDictionary);
                AddResultVariableForWellOptimizer(QuantityConstants.Pressure, CoreResourceStrings.Pressure, CoreResourceStrings.Pressure, QuantityConstants.Pressure, true, StringConstants.DoubleType, tempDictionary);
                AddResultVariableForWellOptimizer(QuantityConstants.Temperature, CoreResourceStrings.Temperature, CoreResourceStrings.Temperature, QuantityConstants.Temperature, true, StringConstants.DoubleType, tempDictionary);
                AddResultVariableForWellOptimizer(QuantityConstants.FluidVelocity, CoreResourceStrings.OV_Fluid_Mean_Velocity, CoreResourceStrings.OV_Fluid_Mean_Velocity_SN, QuantityConstants.FluidVelocity, true, StringConstants.DoubleType, tempDictionary);
                AddResultVariableForWellOptimizer(QuantityConstants.LiquidHoldUpFraction, CoreResourceStrings.OV_Liquid_Holdup_fraction, CoreResourceStrings.OV_Liquid_Holdup_fraction_SN, UnitConstants.HoldUpFraction, true, StringConstants.DoubleType, tempDictionary);
                AddResultVariableForWellOptimizer(QuantityConstants.EROSIONRATIO, CoreResourceStrings.OV_Erosional_Velocity_Ratio, CoreResourceStrings.OV_Erosional_Velocity_Ratio_SN, UnitConstants.None, true, StringConstants.DoubleType, tempDictionary);
                // The two flow regime entries are the only integer-typed columns. Equipment and
                // type are strings, and every other entry in this map is double.
                AddResultVariableForWellOptimizer(QuantityConstants.FlowRegimeNumberGL, CoreResourceStrings.OV_Flow_Regime_Number_GL, CoreResourceStrings.OV_Flow_Regime_Number_GL_SN, UnitConstants.None, true, StringConstants.IntType, tempDictionary);
                AddResultVariableForWellOptimizer(QuantityConstants.FlowRegimeNumberOW, CoreResourceStrings.OV_Flow_Regime_Number_OW, CoreResourceStrings.OV_Flow_Regime_Number_OW_SN, UnitConstants.None, true, StringConstants.IntType, tempDictionary);

                // The assignment happens before the lock is released, so the next thread to enter
                // the lock finds the field non-null.
                pipelineSegmentHeatLossVarMap = tempDictionary;
            }
        }

        /// <summary>
        /// Uses the constructor overload that takes a data-type string. Name is passed twice, so
        /// the engine name matches the key, and no EquipmentTypeName is set.
        /// </summary>
        private static void AddResultVariableForWellOptimizer(string name, string tooltip, string reportName, string unitType, bool showInResultGrid, string dataType, IDictionary<string, ResultVariableInfo> variableInfo)
        {
            var resultVariableInfo = new ResultVariableInfo(name, name, tooltip, reportName, unitType, showInResultGrid, dataType);
            variableInfo.Add(name, resultVariableInfo);
        }

        #endregion

        #region Combine Multiple Result Variable List

        /// <summary>
        /// Builds systemAnalysisSystemVarMap from whole-system outlet results such as pressure
        /// loss, temperature change, stock-tank rates at the outlet, GOR, watercut and the maximum
        /// erosion ratio. It uses the same check-then-publish pattern under the s_syncRoot10 lock.
        /// </summary>
        private static void ConstructCombineMultipleResultVariableDictionary()
        {
            lock (s_syncRoot10)
            {
                // As in the well optimizer builder, the check sits inside the lock, so at most one
                // thread fills the map per publication.
                if (systemAnalysisSystemVarMap != null)
                {
                    return;
                }
                // The local dictionary keeps a half-filled map from being visible if one of the
                // Add calls below throws.
                var tempDictionary = new Dictionary<string, ResultVariableInfo>();
                //add result variables
                AddCombineMultipleResultVariable(QuantityConstants.SystemPressureLoss, QuantityConstants.SystemPressureLoss, CoreResourceStrings.OV_System_Pressure_Loss, CoreResourceStrings.OV_System_Pressure_Loss_SN, QuantityConstants.PressureDelta, true, StringConstants.DoubleType, tempDictionary);
                // The unit type for delta T is the Temperature quantity constant, while pressure
                // loss uses PressureDelta.
                AddCombineMultipleResultVariable(QuantityConstants.DeltaT, QuantityConstants.DeltaT, CoreResourceStrings.OV_Delta_T, CoreResourceStrings.OV_Delta_T_SN, QuantityConstants.Temperature, true, StringConstants.DoubleType, tempDictionary);
                AddCombineMultipleResultVariable(QuantityConstants.STLiquidFlowRateatOutlet, QuantityConstants.STLiquidFlowRateatOutlet, CoreResourceStrings.OV_Stock_tank_Liquid_Flowrate_at_Outlet, CoreResourceStrings.OV_Stock_tank_Liquid_Flowrate_at_Outlet_SN, UnitConstants.VolumeRate, true, StringConstants.DoubleType, tempDictionary);
                AddCombineMultipleResultVariable(QuantityConstants.STOilatOutlet, QuantityConstants.STOilatOutlet, CoreResourceStrings.OV_Stock_tank_Oil_at_Outlet, CoreResourceStrings.OV_Stock_tank_Oil_at_Outlet_SN, UnitConstants.LiquidRate, true, StringConstants.DoubleType, tempDictionary);
                AddCombineMultipleResultVariable(QuantityConstants.STWaterAtOutlet, QuantityConstants.STWaterAtOutlet, CoreResourceStrings.OV_Stock_tank_Water_at_Outlet, CoreResourceStrings.OV_Stock_tank_Water_at_Outlet_SN, UnitConstants.LiquidRate, true, StringConstants.DoubleType, tempDictionary);
                AddCombineMultipleResultVariable(QuantityConstants.STGasAtOutlet, QuantityConstants.STGasAtOutlet, CoreResourceStrings.OV_Stock_tank_Gas_at_Outlet, CoreResourceStrings.OV_Stock_tank_Gas_at_Outlet_SN, UnitConstants.VolumeRate, true, StringConstants.DoubleType, tempDictionary);
                AddCombineMultipleResultVariable(QuantityConstants.STGORAtOutlet, QuantityConstants.STGORAtOutlet, CoreResourceStrings.OV_Stock_tank_GOR_at_outlet, CoreResourceStrings.OV_Stock_tank_GOR_at_outlet_SN, UnitConstants.GOR, true, StringConstants.DoubleType, tempDictionary);
                AddCombineMultipleResultVariable(QuantityConstants.STWatercutAtOutlet, QuantityConstants.STWatercutAtOutlet, CoreResourceStrings.OV_Stock_tank_Watercut_at_outlet, CoreResourceStrings.OV_Stock_tank_Watercut_at_outlet_SN, UnitConstants.WaterCut, true, StringConstants.DoubleType, tempDictionary);
                AddCombineMultipleResultVariable(QuantityConstants.OverallEROSIONRatio, QuantityConstants.OverallEROSIONRatio, CoreResourceStrings.OV_Erosional_Velocity_Ratio_maximum, CoreResourceStrings.OV_Erosional_Velocity_Ratio_maximum_SN, UnitConstants.Speed, true, StringConstants.DoubleType, tempDictionary);

                // The map is published while the lock is still held.
                systemAnalysisSystemVarMap = tempDictionary;
            }
        }

        /// <summary>
        /// This is the only helper that accepts an engine name separate from the key. Every call in
        /// this file passes the same constant for both, so for now name and engineName are equal.
        /// </summary>
        private static void AddCombineMultipleResultVariable(string name, string engineName, string tooltip, string reportName, string unitType, bool showInResultGrid, string dataType, IDictionary<string, ResultVariableInfo> variableInfo)
        {
            // Dictionary.Add throws on a repeated name, which aborts the build and leaves
            // systemAnalysisSystemVarMap null until the next call.
            variableInfo.Add(name, new ResultVariableInfo(name, engineName, tooltip, reportName, unitType, showInResultGrid, dataType));
        }

        #endregion
    }
}
