/*
 * Builds, once per process, the static lookup that maps each fluid-stream result key to a
 * ResultVariableInfo record. InitializeFluidStreamVarMap takes a lock, returns early if the static
 * field fluidStreamVarMap is already set, fills a local dictionary through 36 calls to the Add
 * helper, then stores that dictionary in the field as its last step. Each call passes the result
 * key first, the dictionary next, then typeof(double) and typeof(Fluid), so every entry registered
 * here describes a double-valued result of a Fluid. The lock object s_syncRoot04 and
 * fluidStreamVarMap are static state of ResultMapping, used without an instance.
 */
using Newtonsoft.Json;
using Velroren.Production.Common.Diagnostics;
using System;
using System.Collections.Generic;
using System.IO.Compression;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public partial class ResultMapping : ResultConstants
    {
        /// <summary>
        /// Can be called any number of times: only a call that finds the field null does any work,
        /// and every later call returns after the null check.
        /// </summary>
        private static void InitializeFluidStreamVarMap()
        {
            // Holding s_syncRoot04 for the whole build means two threads making the first call at
            // once cannot both build; the second waits, then finds the field set and returns.
            lock (s_syncRoot04)
            {
                // This check sits inside the lock, so it sees the result of any build that has
                // already finished; without it, every call would rebuild and replace the map.
                if (fluidStreamVarMap != null)
                {
                    return;
                }

                // Entries go into a local dictionary rather than the field, so the field holds
                // either null or the full set of rows. If an Add call throws, the exception leaves
                // the lock with the field still null, and a later call starts over with a fresh
                // dictionary.
                Dictionary<string, ResultVariableInfo> temp = new Dictionary<string, ResultVariableInfo>();

                ///
                /// Fluid
                ///
                Add(FluidResultConstants.OutletPressure, Constants.Fluid.FlowAPressure_bar, CoreResourceStrings.OV_Pressure_Out, CoreResourceStrings.OV_Pressure_Out_SN, FluidResultConstants.OutletPressure, true, temp, typeof(double), typeof(Fluid));
                // The fourth argument is not uniform across rows: the outlet pressure row above
                // passes a CoreResourceStrings value ending in _SN there, while this row repeats
                // its Constants.Fluid value from the second position.
                Add(FluidResultConstants.OutletTemperature, Constants.Fluid.FlowATemperature_C, CoreResourceStrings.OV_Temperature_Out, Constants.Fluid.FlowATemperature_C, FluidResultConstants.OutletTemperature, true, temp, typeof(double), typeof(Fluid));
                // The boolean in the sixth position varies by row; this enthalpy row passes false
                // while both outlet rows above pass true.
                Add(FluidResultConstants.StockTankEnthalpy, Constants.Fluid.FlowAEnthalpy_kJ_per_kg, CoreResourceStrings.Enthalpy, Constants.Fluid.FlowAEnthalpy_kJ_per_kg, Constants.Fluid.FlowAEnthalpy_kJ_per_kg, false, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.StockTankOilVolumeFlowRate, Constants.Fluid.FlowAOilFlowrate_m3_per_h, CoreResourceStrings.StockTankOilVolumeFlowRate, Constants.Fluid.FlowAOilFlowrate_m3_per_h, Constants.Fluid.FlowAOilFlowrate_m3_per_h, false, temp, typeof(double), typeof(Fluid));
                // The fifth argument need not match the second: this water row passes the oil
                // volume constant there, as do the liquid row below and several mass and density
                // rows. Editing one shared Constants.Fluid value therefore affects every row that
                // passes it.
                Add(FluidResultConstants.StockTankWaterVolumeFlowRate, Constants.Fluid.FlowAWaterFlowrate_m3_per_h, CoreResourceStrings.StockTankWaterVolumeFlowRate, Constants.Fluid.FlowAWaterFlowrate_m3_per_h, Constants.Fluid.FlowAOilFlowrate_m3_per_h, false, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.StockTankLiquidVolumeFlowRate, Constants.Fluid.FlowALiquidFlowrate_m3_per_h, CoreResourceStrings.StockTankLiquidVolumeFlowRate, Constants.Fluid.FlowALiquidFlowrate_m3_per_h, Constants.Fluid.FlowAOilFlowrate_m3_per_h, true, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.StockTankGasVolumeFlowRate, Constants.Fluid.FlowAGasFlowrateM3PerHourStandard, CoreResourceStrings.StockTankGasVolumeFlowRate, Constants.Fluid.FlowAGasFlowrateM3PerHourStandard, Constants.Fluid.FlowAGasFlowrateM3PerHourStandard, true, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.StockTankOilMassFlowRate, Constants.Fluid.FlowAOilFlowrate_kg_per_h, CoreResourceStrings.StockTankOilMassFlowRate, Constants.Fluid.FlowAOilFlowrate_kg_per_h, Constants.Fluid.FlowAOilFlowrate_kg_per_h, false, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.StockTankWaterMassFlowRate, Constants.Fluid.FlowAWaterFlowrate_kg_per_h, CoreResourceStrings.StockTankWaterMassFlowRate, Constants.Fluid.FlowAWaterFlowrate_kg_per_h, Constants.Fluid.FlowAOilFlowrate_kg_per_h, false, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.StockTankGasMassFlowRate, Constants.Fluid.FlowAGasFlowrateKgPerHour, CoreResourceStrings.StockTankGasMassFlowRate, Constants.Fluid.FlowAGasFlowrateKgPerHour, Constants.Fluid.FlowAOilFlowrate_kg_per_h, false, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.StockTankMassFlowRate, Constants.Fluid.FlowAMassFlowrateKgPerHour, CoreResourceStrings.StockTankMassFlowRate, Constants.Fluid.FlowAMassFlowrateKgPerHour, Constants.Fluid.FlowAOilFlowrate_kg_per_h, true, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.FlowingLiquidVolumeFlowRate, Constants.Fluid.FlowAVolumeLiquidFlowrateM3PerDay, CoreResourceStrings.FlowingLiquidVolumeFlowRate, Constants.Fluid.FlowAVolumeLiquidFlowrateM3PerDay, Constants.Fluid.FlowAVolumeLiquidFlowrateM3PerDay, false, temp, typeof(double), typeof(Fluid));
                // This row passes the same second, fourth and fifth values as the stock-tank gas
                // volume row above; the two entries differ only in key, resource string and
                // boolean.
                Add(FluidResultConstants.FlowingGasStandardVolumeFlowRate, Constants.Fluid.FlowAGasFlowrateM3PerHourStandard, CoreResourceStrings.OV_Flowing_Gas_Flowrate_Standard, Constants.Fluid.FlowAGasFlowrateM3PerHourStandard, Constants.Fluid.FlowAGasFlowrateM3PerHourStandard, false, temp, typeof(double), typeof(Fluid));
                // This row and the next pass the same FlowAGORGORStockTank value in their second,
                // fourth and fifth positions and the same boolean, differing only in key and
                // resource string.
                Add(FluidResultConstants.StockTankGasLiquidRatio, Constants.Fluid.FlowAGORGORStockTank, CoreResourceStrings.StockTankGLR, Constants.Fluid.FlowAGORGORStockTank, Constants.Fluid.FlowAGORGORStockTank, true, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.StockTankGasOilRatio, Constants.Fluid.FlowAGORGORStockTank, CoreResourceStrings.StockTankGOR, Constants.Fluid.FlowAGORGORStockTank, Constants.Fluid.FlowAGORGORStockTank, true, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.StockTankLiquidGasRatio, Constants.Fluid.FlowALGRLGRStockTank, CoreResourceStrings.StockTankLGR, Constants.Fluid.FlowALGRLGRStockTank, Constants.Fluid.FlowALGRLGRStockTank, true, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.StockTankWatercut, Constants.Fluid.FlowAWatercut, CoreResourceStrings.StockTankWatercut, Constants.Fluid.FlowAWatercut, Constants.Fluid.FlowAWatercut, true, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.FlowingWatercut, Constants.Fluid.FlowAWatercut, CoreResourceStrings.FlowingWaterCut, Constants.Fluid.FlowAWatercut, Constants.Fluid.FlowAWatercut, true, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.StockTankOilDensity, Constants.Fluid.FlowAOilDensity_kg_per_m3, CoreResourceStrings.StockTankOilDensity, Constants.Fluid.FlowAOilDensity_kg_per_m3, Constants.Fluid.FlowAOilDensity_kg_per_m3, false, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.StockTankGasDensity, Constants.Fluid.FlowAGasDensity_kg_per_m3, CoreResourceStrings.StockTankGasDensity, Constants.Fluid.FlowAGasDensity_kg_per_m3, Constants.Fluid.FlowAOilDensity_kg_per_m3, false, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.StockTankWaterDensity, Constants.Fluid.FlowAWaterDensity_kg_per_m3, CoreResourceStrings.StockTankWaterDensity, Constants.Fluid.FlowAWaterDensity_kg_per_m3, Constants.Fluid.FlowAOilDensity_kg_per_m3, false, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.StockTankGasSpecificGravity, Constants.Fluid.FlowAGasSpecificGravity, CoreResourceStrings.StockTankGasSpecificGravity, Constants.Fluid.FlowAGasSpecificGravity, Constants.Fluid.FlowAGasSpecificGravity, false, temp, typeof(double), typeof(Fluid));
                // From here through the max erosion ratio row, the second argument is the
                // FluidResultConstants key itself instead of a Constants.Fluid value, with
                // ErosionRatio as the one exception.
                Add(FluidResultConstants.LiquidVelocity, FluidResultConstants.LiquidVelocity, CoreResourceStrings.LiquidVelocity, Constants.Fluid.FlowALiquidVelocity, Constants.Fluid.FlowALiquidVelocity, true, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.GasVelocity, FluidResultConstants.GasVelocity, CoreResourceStrings.GasVelocity, Constants.Fluid.FlowAGasVelocity, Constants.Fluid.FlowALiquidVelocity, true, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.ErosionVelocity, FluidResultConstants.ErosionVelocity, CoreResourceStrings.ErosionVelocity, Constants.Fluid.FlowAErosionVelocity, Constants.Fluid.FlowALiquidVelocity, true, temp, typeof(double), typeof(Fluid));
                // The ratio rows here pass FlowAGasSpecificGravity in the fifth position, the
                // value the specific gravity row uses, while the velocity rows in this block pass
                // FlowALiquidVelocity.
                Add(FluidResultConstants.ErosionRatio, Constants.Fluid.FlowAErosionVelocityRatio, CoreResourceStrings.ErosionRatio, Constants.Fluid.FlowAErosionVelocityRatio, Constants.Fluid.FlowAGasSpecificGravity, true, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.MaxLiquidVelocity, FluidResultConstants.MaxLiquidVelocity, CoreResourceStrings.MaxLiquidVelocity, Constants.Fluid.FlowAMaxLiquidVelocity, Constants.Fluid.FlowALiquidVelocity, false, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.MaxGasVelocity, FluidResultConstants.MaxGasVelocity, CoreResourceStrings.MaxGasVelocity, Constants.Fluid.FlowAMaxGasVelocity, Constants.Fluid.FlowALiquidVelocity, false, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.MaxErosionVelocity, FluidResultConstants.MaxErosionVelocity, CoreResourceStrings.MaxErosionVelocity, Constants.Fluid.FlowAMaxErosionVelocity, Constants.Fluid.FlowALiquidVelocity, true, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.MaxErosionVelocityRatio, FluidResultConstants.MaxErosionVelocityRatio, CoreResourceStrings.MaxErosionVelocityRatio, Constants.Fluid.FlowAMaxErosionVelocityRatio, Constants.Fluid.FlowAGasSpecificGravity, true, temp, typeof(double), typeof(Fluid));
                // In the last six rows the fifth argument moves between day-based flow rate and
                // ratio constants, and four of them pass a _SN resource string in the fourth
                // position.
                Add(FluidResultConstants.FlowingOilStockTankFlowrate, Constants.Fluid.FlowAOilFlowrate_m3_per_d, CoreResourceStrings.OV_Flowing_Oil_Flowrate, CoreResourceStrings.OV_Flowing_Oil_Flowrate_SN, Constants.Fluid.FlowAVolumeLiquidFlowrateM3PerDay, true, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.FlowingWaterStockTankFlowrate, Constants.Fluid.FlowAWaterFlowrate_m3_per_d, CoreResourceStrings.OV_Flowing_Water_Flowrate, CoreResourceStrings.OV_Flowing_Water_Flowrate_SN, Constants.Fluid.FlowAVolumeLiquidFlowrateM3PerDay, true, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.FlowingGasOilRatio, Constants.Fluid.FlowAGORGORFlowMod, CoreResourceStrings.OV_Stocktank_OGR, CoreResourceStrings.OV_Stocktank_OGR_SN, Constants.Fluid.FlowALGRLGRStockTank, false, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.FlowingWaterGasRatio, Constants.Fluid.FlowAWGRGWRFlowMod, CoreResourceStrings.OV_Stocktank_WGR, Constants.Fluid.FlowAWGRGWRFlowMod, Constants.Fluid.FlowALGRLGRStockTank, false, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.FlowingGasWaterRatio, Constants.Fluid.FlowAWGRGWRStockTank, CoreResourceStrings.OV_Stocktank_GWR, CoreResourceStrings.OV_Stocktank_GWR_SN, Constants.Fluid.FlowAGORGORStockTank, false, temp, typeof(double), typeof(Fluid));
                Add(FluidResultConstants.FlowingGasInSituFlowRate, Constants.Fluid.FlowAGasFlowrate_m3_per_d, CoreResourceStrings.OV_Flowing_Gas_Flowrate_In_Situ, Constants.Fluid.FlowAGasFlowrate_m3_per_d, Constants.Fluid.FlowAGasFlowrate_m3_per_d, false, temp, typeof(double), typeof(Fluid));
                // Assigning the field is the final step, after all 36 entries are in temp.
                // Assigning it earlier would leave a permanently partial map if a later Add threw,
                // because the null check would then skip every rebuild.
                fluidStreamVarMap = temp;
            }
        }

    }
}
