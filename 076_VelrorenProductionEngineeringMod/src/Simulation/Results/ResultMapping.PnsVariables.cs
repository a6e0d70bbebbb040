/*
 * Builds, once per process, a shared lookup table of result variables keyed by short result ID,
 * each holding a display name, a unit suffix, a grouping name, a default flag and a value type of
 * double. InitializePnsVarMap fills a local dictionary through repeated AddMapping calls under a
 * lock, then publishes it to both mapping and pnsVarMap in one assignment. The null check on
 * mapping makes later calls do nothing.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.EngineService.Client;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public partial class ResultMapping : ResultConstants
    {
        #region Fields
        /// <summary>
        /// Stays null until InitializePnsVarMap finishes; null is the only signal that the table
        /// still needs building.
        /// </summary>
        static Dictionary<string, ResultVariableInfo> mapping = null;

        /// <summary>
        /// Shared by every caller of InitializePnsVarMap so that only one thread builds the table
        /// while others wait.
        /// </summary>
        static readonly object syncLock = new object();
        #endregion

        #region Mapping
        /// <summary>
        /// The null check sits inside the lock, so a second thread that waited on the lock sees the
        /// finished table and skips the rebuild. Calling it again after a build has no effect.
        /// </summary>
        private static void InitializePnsVarMap()
        {
            lock (syncLock)
            {
                if (mapping == null)
                {
                    // Entries go into a local dictionary first, so mapping and pnsVarMap are never
                    // left pointing at a half-filled table. If an Add throws, both stay unassigned
                    // and mapping stays null.
                    var localMapping =
                    new Dictionary<string, ResultVariableInfo>();
                    // Units begin with a space. The degree, percent and cubed signs are written as
                    // Unicode escapes. Compressor power and the two pressure drops get an empty
                    // unit.
                    AddMapping("P", CoreResourceStrings.Pressure, " psi", "P", true, localMapping, typeof(double));
                    AddMapping("T", CoreResourceStrings.Temperature, " \x00B0F", "T", true, localMapping, typeof(double));
                    AddMapping("H", CoreResourceStrings.Enthalpy, " BTU/lb", "H", false, localMapping, typeof(double));
                    // Related IDs can share a fourth argument while keeping separate keys. For
                    // example, QSTo, QSTw and QSTl all pass "QSTwo", and MSTo, MSTw, MSTg and MST
                    // all pass "MSTo".
                    AddMapping("QSTo", CoreResourceStrings.StockTankOilVolumeFlowRate, " stb/day", "QSTwo", false, localMapping, typeof(double));
                    AddMapping("QSTw", CoreResourceStrings.StockTankWaterVolumeFlowRate, " stb/day", "QSTwo", false, localMapping, typeof(double));
                    AddMapping("QSTl", CoreResourceStrings.StockTankLiquidVolumeFlowRate, " stb/day", "QSTwo", true, localMapping, typeof(double));
                    AddMapping("QSTg", CoreResourceStrings.StockTankGasVolumeFlowRate, " mscf/day", "QSTg", true, localMapping, typeof(double));
                    AddMapping("MSTo", CoreResourceStrings.StockTankOilMassFlowRate, " lb/day", "MSTo", false, localMapping, typeof(double));
                    AddMapping("MSTw", CoreResourceStrings.StockTankWaterMassFlowRate, " lb/day", "MSTo", false, localMapping, typeof(double));
                    AddMapping("MSTg", CoreResourceStrings.StockTankGasMassFlowRate, " lb/day", "MSTo", false, localMapping, typeof(double));
                    AddMapping("MST", CoreResourceStrings.StockTankMassFlowRate, " lb/day", "MSTo", true, localMapping, typeof(double));
                    AddMapping("QFl", CoreResourceStrings.FlowingLiquidVolumeFlowRate, " bbl/day", "QFl", false, localMapping, typeof(double));
                    AddMapping("QFg", CoreResourceStrings.FlowingGasVolumeFlowRate, " mscf/day", "QSTg", false, localMapping, typeof(double));
                    AddMapping("YLST", CoreResourceStrings.StockTankGLR, " scf/stb", "GOR", true, localMapping, typeof(double));
                    AddMapping("GOR", CoreResourceStrings.StockTankGOR, " scf/stb", "GOR", true, localMapping, typeof(double));
                    AddMapping("GLR", CoreResourceStrings.StockTankLGR, " bbl/mscf", "LGR", true, localMapping, typeof(double));
                    AddMapping("WCUT", CoreResourceStrings.StockTankWatercut, " \x0025", "WCUT", true, localMapping, typeof(double));
                    AddMapping("DSTo", CoreResourceStrings.StockTankOilDensity, " lb/ft\x00B3", "DBPx", false, localMapping, typeof(double));
                    AddMapping("DSTg", CoreResourceStrings.StockTankGasDensity, " lb/ft\x00B3", "DBPx", false, localMapping, typeof(double));
                    AddMapping("DSTw", CoreResourceStrings.StockTankWaterDensity, " lb/ft\x00B3", "DBPx", false, localMapping, typeof(double));
                    AddMapping("H2S", CoreResourceStrings.H2SContaminants, " moles", "H2S", false, localMapping, typeof(double));
                    AddMapping("CO2", CoreResourceStrings.CO2Contaminants, " moles", "H2S", false, localMapping, typeof(double));
                    AddMapping("N2", CoreResourceStrings.N2Contaminants, " moles", "H2S", false, localMapping, typeof(double));
                    AddMapping("SG", CoreResourceStrings.StockTankGasSpecificGravity, " ", "H2S", false, localMapping, typeof(double));
                    AddMapping("API", CoreResourceStrings.StockTankOilAPIGravity, " degrees(API)", "API", false, localMapping, typeof(double));
                    AddMapping("velMean", CoreResourceStrings.MeanVelocity, " ft/s", "velMean", true, localMapping, typeof(double));
                    AddMapping("velL", CoreResourceStrings.LiquidVelocity, " ft/s", "velMean", true, localMapping, typeof(double));
                    AddMapping("velG", CoreResourceStrings.GasVelocity, " ft/s", "velMean", true, localMapping, typeof(double));
                    AddMapping("erosionVelocity", CoreResourceStrings.ErosionVelocity, " ft/s", "velMean", true, localMapping, typeof(double));
                    AddMapping("erosionRatio", CoreResourceStrings.ErosionRatio, " ", "H2S", true, localMapping, typeof(double));
                    AddMapping("maxVelMean", CoreResourceStrings.MaxMeanVelocity, " ft/s", "velMean", false, localMapping, typeof(double));
                    AddMapping("maxVelL", CoreResourceStrings.MaxLiquidVelocity, " ft/s", "velMean", false, localMapping, typeof(double));
                    AddMapping("maxVelG", CoreResourceStrings.MaxGasVelocity, " ft/s", "velMean", false, localMapping, typeof(double));
                    AddMapping("maxErosionVelocity", CoreResourceStrings.MaxErosionVelocity, " ft/s", "velMean", true, localMapping, typeof(double));
                    AddMapping("maxErosionVelocityRatio", CoreResourceStrings.MaxErosionVelocityRatio, " ", "H2S", true, localMapping, typeof(double));
                    AddMapping("maxPressure", CoreResourceStrings.MaxPressure, " psi", "P", false, localMapping, typeof(double));
                    AddMapping("POWR", CoreResourceStrings.CompressorPower, string.Empty, "POWR", false, localMapping, typeof(double));
                    AddMapping("chokePressureDrop", CoreResourceStrings.ChokePressureDrop, string.Empty, "chokePressureDrop", true, localMapping, typeof(double));
                    AddMapping("pressureDrop", CoreResourceStrings.BranchPressureDrop, string.Empty, "chokePressureDrop", true, localMapping, typeof(double));
                    // Both static fields receive the same dictionary instance, so entries reached
                    // through either field are the same objects.
                    pnsVarMap = mapping = localMapping;
                }
            }
        }

        /// <summary>
        /// Stores resultID as both of the first two constructor arguments. It also uses resultID as
        /// the dictionary key, so two calls with the same ID make Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        private static void AddMapping(String resultID, String name, String unit, String equipmentTypeName, bool isDefault, IDictionary<String, ResultVariableInfo> resultVariableInfoDict, Type itemtype)
        {
            // The object initializer runs after the constructor. EquipmentTypeName therefore
            // always ends up as ResultVariableConstants.networkEquipmentTypeName, whatever
            // equipmentTypeName was passed in.
            ResultVariableInfo aContainer = new ResultVariableInfo(resultID, resultID, name, unit, equipmentTypeName, isDefault)
            {
                DataType = itemtype,
                EquipmentTypeName = ResultVariableConstants.networkEquipmentTypeName
            };
            // Adds to the caller's dictionary rather than to mapping, so it works on the
            // not-yet-published local table during initialization.
            resultVariableInfoDict.Add(resultID, aContainer);
        }
        #endregion

    }
}
