/*
 * Supplies the result key names for one nodal-analysis operating line, and the fixed sequence of
 * per-equipment result variable maps. NodalOperatingLine builds each flowrate key by appending a
 * ResultConstants suffix to the line name. ResultMaps lets a caller scan every equipment map in
 * turn when looking up a variable.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using System.Windows.Forms;
using PipesimCSLink;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using System.ComponentModel;


namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public partial class ResultMapping : ResultConstants
    {
        public partial class NodalOperatingLine
        {
            /// <summary>
            /// Each flowrate key is the line name followed by a suffix, so a line named "L1" gets
            /// GasFlowrate = "L1" + _GAS_FLOWRATE_SUFFIX. The two pressure names are the bare
            /// suffixes and do not include lineName, so they are the same for every line.
            /// displayName is stored as given.
            /// </summary>
            public NodalOperatingLine(string lineName, string displayName)
            {
                this.GasFlowrate = lineName + _GAS_FLOWRATE_SUFFIX;
                this.GasFlowrateP = lineName + _GAS_FLOWRATE_P_SUFFIX;
                this.OilFlowrate = lineName + _OIL_FLOWRATE_SUFFIX;
                this.OilFlowrateP = lineName + _OIL_FLOWRATE_P_SUFFIX;
                this.LiquidFlowrate = lineName + _LIQUID_FLOWRATE_SUFFIX;
                this.LiquidFlowrateP = lineName + _LIQUID_FLOWRATE_P_SUFFIX;
                this.MassFlowrate = lineName + _MASS_FLOWRATE_SUFFIX;
                this.MassFlowrateP = lineName + _MASS_FLOWRATE_P_SUFFIX;
                this.DisplayName = displayName;
                this.PressureName = _PRESSURE_SUFFIX;
                this.PressureShortName = _PRESSURE_SHORT_SUFFIX;
            }

            public string GasFlowrate { get; set; }
            public string GasFlowrateP { get; set; }
            public string LiquidFlowrate { get; set; }
            public string LiquidFlowrateP { get; set; }
            public string MassFlowrate { get; set; }
            public string MassFlowrateP { get; set; }
            public string DisplayName { get; set; }
            public string PressureName { get; set; }
            public string PressureShortName { get; set; }
            public string OilFlowrate { get; set; }
            public string OilFlowrateP { get; set; }

        }

        /// <summary>
        /// This is an iterator: each enumeration yields the sixteen maps in this fixed order. A map
        /// is read only when enumeration reaches it, so a caller that stops at its first match
        /// never reads the later maps.
        /// </summary>
        public static IEnumerable<Dictionary<string, ResultVariableInfo>> ResultMaps
        {
            get
            {
                yield return PNSVarMap;
                yield return ChokeVarMap;
                yield return CompletionVarMap;
                yield return SeparatorVarMap;
                yield return AdderMultiplierVarMap;
                yield return SpotReportVarMap;
                yield return FMDVarMap;
                yield return PCPVarMap;
                yield return RecipVarMap;
                yield return HorizontalCompletionVarMap;
                yield return InjectorVarMap;
                yield return BoosterVarMap;
                yield return MelteToBoosterVarMap;
                yield return GenericEquipmentVarMap;
                yield return FluidStreamVarMap;
                yield return MelteToWetGasCompressorVarMap;
            }
        }
    }
}
