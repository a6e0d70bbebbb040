/*
 * Builds three static lookup tables, for pump, compressor and progressive cavity pump results,
 * each mapping a result variable name to a ResultVariableInfo record. Each Initialize method is
 * idempotent: it takes its own lock, returns at once if its map field is already set, and
 * otherwise fills a local dictionary through the shared Add helper. Only then does it assign the
 * finished dictionary to the field. The three maps use separate lock objects, so initializing one
 * never waits on another.
 */
using System.Collections.Generic;

using Velroren.Production.Engineering.Model.Core;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    /// <summary>
    /// Contains mapping between result variable name and meta-information about it.
    /// </summary>
    public partial class ResultMapping : ResultConstants
    {
        #region Pumps

        /// <summary>
        /// Initializes the pumps.
        /// </summary>
        private static void InitializePumps()
        {
            // Each table has its own lock object, so two threads can initialize the pump map and
            // the compressor map at the same time. Only callers racing on this same map are
            // serialized.
            lock (s_syncRoot25)
            {
                // The null test runs inside the lock. A thread that waited while another thread
                // built the map sees the assigned field here and returns, so the dictionary is
                // built once.
                if (pumpVarMap != null)
                {
                    return;
                }

                // Entries go into a local dictionary first, so the shared field never points at a
                // partly filled map while Add calls are still running.
                var newPumps = new Dictionary<string, ResultVariableInfo>();

                // The pump table holds a single entry: a double-typed variable whose key and
                // engine name are the same constant. Its EquipmentTypeName is the Name of the type
                // passed last.
                Add(ResultPaths.Pump.ElevationDeltaHeadAbbrev, ResultPaths.Pump.ElevationDeltaHeadAbbrev, CoreResourceStrings.DerivativeForJacobian, string.Empty, true, true, newPumps, typeof (double), typeof (System.Web.UI.WebControls.HotSpot));

                // The field is assigned only after every entry has been added. From this point,
                // later calls take the early return above.
                pumpVarMap = newPumps;
            }
        }
        #endregion

        /// <summary>
        /// Builds one ResultVariableInfo and stores it under name in the given map. The record
        /// carries name, engine name, description, resource key and auto-plot flag, with a fixed
        /// empty string in the fifth position. The data type and the equipment type's simple name
        /// are set through the object initializer.
        /// </summary>
        private static void Add(string name, string engineName, string description, string resourceKey, bool doAutoPlot, bool canConvert, IDictionary<string, ResultVariableInfo> map, System.Type dataType, System.Type equipmentType)
        {
            // The indexer assignment replaces any entry already under the same key rather than
            // throwing. If two constants passed as name share a value, the later Add wins.
            // EquipmentTypeName uses Type.Name, which has no namespace, so typeof(Compressor)
            // yields "Compressor".
            map[name] = new ResultVariableInfo(name, engineName, description, resourceKey, string.Empty, doAutoPlot) { DataType = dataType, EquipmentTypeName = equipmentType.Name };
        }

        #region Compressors
        /// <summary>
        /// Initializes the compressors.
        /// </summary>
        private static void InitializeCompressors()
        {
            // This lock guards fmdVarMap, the compressor table, and is independent of the pump and
            // progressive cavity pump locks.
            lock (s_syncRoot14)
            {
                // Same early exit as the pump initializer: once fmdVarMap is set, the table is
                // never rebuilt.
                if (fmdVarMap != null)
                {
                    return;
                }

                // Every entry below passes typeof(Compressor) as the equipment type, so each
                // record in this map gets EquipmentTypeName "Compressor".
                var newCompressors = new Dictionary<string, ResultVariableInfo>();

                // Many compressor entries reuse ResultPaths.Pump constants as keys, so these keys
                // are drawn from the same pool as the pump table's. Any lookup by key therefore
                // has to choose the right map by equipment kind.
                Add(ResultPaths.Pump.ElevationDeltaHeadAbbrev, ResultPaths.Pump.ElevationDeltaHeadAbbrev, CoreResourceStrings.DerivativeForJacobian, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Pump.TotalDeltaHeadAbbrev, ResultPaths.Pump.TotalDeltaHeadAbbrev,CoreResourceStrings.DerivativeForJacobian , string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                // This entry passes an empty engine name, unlike the neighbouring entries, where
                // the engine name equals the key. The PCP table's efficiency entry, by contrast,
                // gives the key as its engine name.
                Add(ResultPaths.Pump.EfficiencyAbbrev, string.Empty, CoreResourceStrings.Efficiency, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Pump.ElevationPressureDifferenceAbbrev,ResultPaths.Pump.ElevationPressureDifferenceAbbrev,CoreResourceStrings.ElevationPressureDifference, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Pump.FluidMeanDensityAbbrev, ResultPaths.Pump.FluidMeanDensityAbbrev, CoreResourceStrings.FluidMeanDensity, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Pump.FrictionPressureDifferenceAbbrev, ResultPaths.Pump.FrictionPressureDifferenceAbbrev, CoreResourceStrings.FrictionPressureDifference, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Pump.HeadAbbrev, ResultPaths.Pump.HeadAbbrev, CoreResourceStrings.Head, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                // This entry and the next two declare bool as their data type, so the stored
                // DataType here is bool while most entries are double.
                Add(ResultPaths.Pump.FlowRateBeyondCurveMaxRateAbbrev, ResultPaths.Pump.FlowRateBeyondCurveMaxRateAbbrev, CoreResourceStrings.FlowRateBeyondCurveMaxRate, string.Empty, true, true, newCompressors, typeof(bool), typeof(Compressor));
                Add(ResultPaths.Pump.PressureReductionPerStageAbbrev, ResultPaths.Pump.PressureReductionPerStageAbbrev, CoreResourceStrings.PressureReductionPerStage, string.Empty, true, true, newCompressors, typeof(bool), typeof(Compressor));
                Add(ResultPaths.Pump.StonewallLimitExceededAbbrev, ResultPaths.Pump.StonewallLimitExceededAbbrev, CoreResourceStrings.StonewallLimitExceeded, string.Empty, true, true, newCompressors, typeof(bool), typeof(Compressor));
                Add(ResultPaths.Pump.PowerAbbrev, ResultPaths.Pump.PowerAbbrev, CoreResourceStrings.Power, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                // The description for surface power comes from Properties.CoreStrings, not from
                // CoreResourceStrings as the other descriptions do.
                Add(ResultPaths.Pump.SurfacePowerAbbrev, ResultPaths.Pump.SurfacePowerAbbrev, Properties.CoreStrings.EspSurfacePower, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Pump.SpeedAbbrev, ResultPaths.Pump.SpeedAbbrev, CoreResourceStrings.Speed, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                // Stages is the only entry typed int. Keys from ResultPaths.Compressor and
                // ResultPaths.Pump are mixed freely in the same table.
                Add(ResultPaths.Compressor.StagesAbbrev, ResultPaths.Compressor.StagesAbbrev, CoreResourceStrings.Stages, string.Empty, true, true, newCompressors, typeof(int), typeof(Compressor));
                Add(ResultPaths.Pump.StaticPressureDifferenceAbbrev, ResultPaths.Pump.StaticPressureDifferenceAbbrev, CoreResourceStrings.StaticPressureDifference, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Pump.SuctionInletGasVolumePercentAbbrev, ResultPaths.Pump.SuctionInletGasVolumePercentAbbrev, CoreResourceStrings.SuctionInletGasVolumePercent, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Pump.SuctionPressureDownstreamOfInletChokeAbbrev, ResultPaths.Pump.SuctionPressureDownstreamOfInletChokeAbbrev, CoreResourceStrings.SuctionPressureDownstreamOfInletChoke, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                // Key and engine name differ here. The record is stored under DeltaHeadAbbrev, but
                // its engine name is TotalPressureDifferenceAbbrev, matching the
                // TotalPressureDifference description.
                Add(ResultPaths.Pump.DeltaHeadAbbrev, ResultPaths.Pump.TotalPressureDifferenceAbbrev, CoreResourceStrings.TotalPressureDifference, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Pump.ViscosityCorrelationFactorForEfficiencyAbbrev, ResultPaths.Pump.ViscosityCorrelationFactorForEfficiencyAbbrev, CoreResourceStrings.ViscosityCorrelationFactorForEfficiency, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Pump.ViscosityCorrelationFactorForFlowrateAbbrev, string.Empty, CoreResourceStrings.ViscosityCorrelationFactorForFlowrate, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Pump.ViscosityCorrelationFactorForHeadAbbrev, string.Empty, CoreResourceStrings.ViscosityCorrelationFactorForHead, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Pump.ViscosityCorrelationFactorForPowerAbbrev, ResultPaths.Pump.ViscosityCorrelationFactorForPowerAbbrev, CoreResourceStrings.ViscosityCorrelationFactorForPower, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                // The three Compressor-specific temperature and pressure entries from here on all
                // pass an empty engine name.
                Add(ResultPaths.Compressor.DifferentialTemperatureAbbrev, string.Empty, CoreResourceStrings.DifferentialTemperature, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Compressor.InletPressureAbbrev, string.Empty, CoreResourceStrings.InletPressure, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Compressor.OutletPressureAbbrev, string.Empty, CoreResourceStrings.OutletPressure, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                // Route, limiting factor and curve identifiers are typed string rather than
                // numeric.
                Add(ResultPaths.Pump.RouteAbbrev, ResultPaths.Pump.RouteAbbrev, CoreResourceStrings.Route, string.Empty, true, true, newCompressors, typeof(string), typeof(Compressor));
                Add(ResultPaths.Pump.LimitedByAbbrev, ResultPaths.Pump.LimitedByAbbrev, CoreResourceStrings.LimitedBy, string.Empty, true, true, newCompressors, typeof(string), typeof(Compressor));
                Add(ResultPaths.Pump.CurveAbbrev, ResultPaths.Pump.CurveAbbrev, CoreResourceStrings.Curve, string.Empty, true, true, newCompressors, typeof(string), typeof(Compressor));
                // The four inlet and outlet flow-rate entries here reuse the same two
                // descriptions, so records under different keys can carry identical description
                // text.
                Add(ResultPaths.Pump.Inlet_Q_SCFD_Abbrev, string.Empty, CoreResourceStrings.InletFlowrate_Abbreviation, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Pump.Outlet_Q_SCFD_Abbrev, string.Empty, CoreResourceStrings.OutletFlowrate_Abbreviation, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Pump.InletQAbbrev, string.Empty, CoreResourceStrings.InletFlowrate_Abbreviation, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Compressor.FlowingLiquidFlowRateFromFlash, string.Empty, CoreResourceStrings.OV_Flowing_Liquid_Flowrate, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Pump.OutletQAbbrev, string.Empty, CoreResourceStrings.OutletFlowrate_Abbreviation, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Compressor.HeadAbbrev, ResultPaths.Compressor.HeadAbbrev, CoreResourceStrings.Head, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                // ResultPaths.Compressor.Curve is keyed separately from the Pump.CurveAbbrev entry
                // above but uses Pump.CurveAbbrev as its engine name. It passes an empty
                // description and declares bool as its data type, where the earlier curve entry is
                // string.
                Add(ResultPaths.Compressor.Curve, ResultPaths.Pump.CurveAbbrev, string.Empty, string.Empty, true, true, newCompressors, typeof(bool), typeof(Compressor));
                // The total flow and motor and cable electrical entries that follow all pass empty
                // engine names and double data types.
                Add(ResultPaths.Compressor.EquipmentTotalFlowRate, string.Empty,  CoreResourceStrings.EquipmentResult_TotalFlowrate, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Compressor.MotorLoad, string.Empty,  CoreResourceStrings.MotorLoad, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Compressor.MotorEfficiency, string.Empty, CoreResourceStrings.MotorEfficiency, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Compressor.MotorCurrent, string.Empty, CoreResourceStrings.MotorCurrent, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Compressor.MotorVoltage, string.Empty,  CoreResourceStrings.MotorVoltage, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Compressor.MotorPowerFactor, string.Empty, CoreResourceStrings.MotorPowerFactor, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                Add(ResultPaths.Compressor.CableVoltageDrop, string.Empty, CoreResourceStrings.CableVoltageDrop, string.Empty, true, true, newCompressors, typeof(double), typeof(Compressor));
                // The compressor table is published to fmdVarMap only after all entries are in
                // place.
                fmdVarMap = newCompressors;
            }
        }
        #endregion

        #region PCP

        /// <summary>
        /// Initializes the progressive cavity pumps.
        /// </summary>
        private static void InitializePcPumps()
        {
            // s_syncRoot15 guards only pcpVarMap, keeping progressive cavity pump initialization
            // independent of the other two tables.
            lock (s_syncRoot15)
            {
                // Returns early if an earlier call has already published the PCP table.
                if (pcpVarMap != null)
                {
                    return;
                }

                // The PCP table is filled locally and published only at the end, the same pattern
                // as the other two initializers.
                var newPumps = new Dictionary<string, ResultVariableInfo>();

                // All six PCP entries are double-typed and tagged with typeof(PCP), so their
                // EquipmentTypeName is "PCP".
                Add(ResultPaths.Pump.HeadAbbrev, ResultPaths.Pump.HeadAbbrev, CoreResourceStrings.Head, string.Empty, true, true, newPumps, typeof(double), typeof(PCP));
                // Like the compressor DeltaHead entry, this record is stored under
                // DeltaPressureAbbrev but carries TotalPressureDifferenceAbbrev as its engine
                // name.
                Add(ResultPaths.Pump.DeltaPressureAbbrev, ResultPaths.Pump.TotalPressureDifferenceAbbrev, CoreResourceStrings.PressureDifference, string.Empty, true, true, newPumps, typeof(double), typeof(PCP));
                Add(ResultPaths.Pump.EfficiencyAbbrev, ResultPaths.Pump.EfficiencyAbbrev, CoreResourceStrings.Efficiency, string.Empty, true, true, newPumps, typeof(double), typeof(PCP));
                Add(ResultPaths.Pump.PowerAbbrev, ResultPaths.Pump.PowerAbbrev, CoreResourceStrings.Power, string.Empty, true, true, newPumps, typeof(double), typeof(PCP));
                // Torque is the only key here taken from ResultPaths.PCP; the rest reuse
                // ResultPaths.Pump constants shared with the other tables.
                Add(ResultPaths.PCP.TorqueAbbrev, ResultPaths.PCP.TorqueAbbrev, CoreResourceStrings.PCP_Torque, string.Empty, true, true, newPumps, typeof(double), typeof(PCP));
                Add(ResultPaths.Pump.SpeedAbbrev, ResultPaths.Pump.SpeedAbbrev, CoreResourceStrings.Speed, string.Empty, true, true, newPumps, typeof(double), typeof(PCP));

                // Publishing the finished dictionary makes later calls return at the null check
                // without locking work beyond the lock itself.
                pcpVarMap = newPumps;
            }
        }
        #endregion
    }
}
