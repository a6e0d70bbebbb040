using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Components.Unit;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Reporting;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Equipment.Pumps;
using System.Windows.Forms;
using Velroren.Production.Engineering.Model.StandardDomain.Data;
using Velroren.Production.Radix.Utils;
using PipesimCSLink;
using Velroren.Production.Engineering.Model.StandardDomain.Configuration;
using Velroren.Production.Engineering.Model.StandardDomain.Joins;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SporadicOperatingConditions;
using Velroren.Production.Engineering.Model.Infrastructure.Network;
using Velroren.Production.Engineering.Simulation.MPFM.Snap;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Structures;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Simulation.Equation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Structures.Network;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Structures.Visitor;
using Velroren.Production.Engineering.Components.ServiceWatcher;
using Velroren.Production.Engineering.Model.StandardDomain.Data.InputVariables;
using Velroren.Production.Engineering.Model.StandardDomain.Components.Gather.FieldGroup;
using Velroren.Production.Engineering.Model.StandardDomain.Components.Gather.ICV;
using Velroren.Production.Engineering.Model.StandardDomain.Components.Gather.WellHead;
using Velroren.Production.Engineering.Model.StandardDomain.Components.Gather.Well;
using Velroren.Production.Engineering.Model.StandardDomain.Components.Unit.Well;
using Velroren.Production.Engineering.Model.StandardDomain.Components.Unit.WellHead.Enums;
using Velroren.Production.Engineering.Model.StandardDomain.Components.Unit.WellHead;
using Velroren.Production.Engineering.Model.StandardDomain.Operations.Utilities;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Equipment.Transformers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Equipment;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Equipment.Nodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Equipment.Transformers.FluidStream;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Structures.Define;
using Velroren.Production.Engineering.CommonInterfaces.Extensions.Simulator.Enums;
using Velroren.Production.Radix;
using Velroren.Production.Radix.LinqUtils;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.Celery;
using Velroren.Production.Engineering.Model.StandardDomain.Data.InputVariables.ESPDesign;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.StandardDomain.Data.SparseData;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Gas_Lift_with_Esp;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.NewResults;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.NewResults.NodalAnalysis;
using Velroren.Production.Engineering.Model.StandardDomain.Joins.Base;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.Import.Utils;


namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public partial class ResultMapping : ResultConstants
    {
        public class NodalOperatingLine
        {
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
