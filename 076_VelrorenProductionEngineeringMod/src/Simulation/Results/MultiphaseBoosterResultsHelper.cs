/*
 * Turns the outcome of a multiphase booster calculation into flat lists of named scalar data
 * items, for two kinds of result: booster results and wet gas compressor results. Each Build
 * method starts a new list and asks the result service to create one scalar item per value. Every
 * call passes the same dotted name three times, the caller's source ID, a unit string and the
 * value, and the list comes back in a fixed order. The two simple-inputs builders also read the
 * booster's selected parameter bag for the pump model and data file, while the inlet builders read
 * only the result object. No state is shared between calls; the only static data is the name list
 * behind PreservedProfileNames.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

    /// <summary>
    /// This is the helper for method creation of MultiphaseBooster model results postings.
    /// </summary>
    public class MultiphaseBoosterResultsHelper
    {
        /// <summary>
        /// Data container profile names to preserve.
        /// </summary>
        private static readonly List<string> preservedProfileNames = new List<string>
        {
            "MelteToBoosterParameterBag.PumpModel",
            "MelteToBoosterParameterBag.PumpDataFile",
            "MelteToBoosterSimpleInputs.NumberOfPumpsInParallel",
            "MelteToBoosterSimpleInputs.DifferentialPressureLimit",
            "MelteToBoosterSimpleInputs.PowerLimit",
            "MelteToBoosterSimpleInputs.SpeedLimit",
            "MelteToBoosterSimpleInputs.RecirculationFlowrate",
            "MelteToBoosterSimpleInputs.TuningFactor",
        };

        /// <summary>
        /// Gets the data container profile names to preserve.
        /// </summary>
        public static IEnumerable<string> PreservedProfileNames
        {
            // The getter is typed as IEnumerable<string> and hands out a read-only wrapper, so
            // callers can enumerate the names but are not given the mutable list itself.
            get
            {
                // AsReadOnly wraps the same list rather than copying it, and each call makes a new
                // wrapper. Callers cannot add or remove names through it, even by casting, because
                // the wrapper is a ReadOnlyCollection and not the List. The eight names match, in
                // spelling and order, the eight names posted by
                // BuildMelteToBoosterSimpleInputsPosting. The names posted by the wet gas
                // compressor builders start with a different prefix and are not in this list.
                return preservedProfileNames.AsReadOnly();
            }
        }

        /// <summary>
        /// Generate the inputs sets for MelteToBoosterResult.
        /// </summary>
        /// <param name="resultService"> Result Service. </param>
        /// <param name="multiphaseBooster"> Multiphase booster </param>
        /// <param name="result"> The MelteToBoosterResult object. </param>
        /// <param name="sourceId"> The source ID. </param>
        /// <returns> Generate the inputs sets. </returns>
        internal static List<DataItem> BuildMelteToBoosterSimpleInputsPosting(
            IResultService resultService,
            MultiphaseBooster multiphaseBooster,
            MelteToMultiPhaseBoosterResult result,
            string sourceId)
        {
            // A fresh list is made on every call and handed to the caller, so nothing is shared
            // between postings. Every item gets the same sourceId. The items are added in this
            // order: pump model, pump data file, pumps in parallel, differential pressure limit,
            // power limit, speed limit, recirculation flowrate and tuning factor. That is the same
            // order as preservedProfileNames.
            var inputsPosting = new List<DataItem>();

            // The bag is fetched once, typed as the booster parameter bag, and used only for the
            // first two items; the other six values come from result. There is no null check, so
            // if the bag comes back null, reading PumpModel throws and no list is returned.
            var parameterBag = multiphaseBooster.GetSelectedParameterBag<MelteToBoosterParameterBag>();

            ////Add pump model Id
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterParameterBag.PumpModel",
                "MelteToBoosterParameterBag.PumpModel",
                sourceId,
                "MelteToBoosterParameterBag.PumpModel",
                string.Empty,
                parameterBag.PumpModel));

            ////Add pump data file
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterParameterBag.PumpDataFile",
                "MelteToBoosterParameterBag.PumpDataFile",
                sourceId,
                "MelteToBoosterParameterBag.PumpDataFile",
                string.Empty,
                parameterBag.PumpDataFile));

            /// number pumps in parallel
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterSimpleInputs.NumberOfPumpsInParallel",
                "MelteToBoosterSimpleInputs.NumberOfPumpsInParallel",
                sourceId,
                "MelteToBoosterSimpleInputs.NumberOfPumpsInParallel",
                string.Empty,
                result.NumberPumpsInParallel));

            /// differntial pressure limit
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterSimpleInputs.DifferentialPressureLimit",
                "MelteToBoosterSimpleInputs.DifferentialPressureLimit",
                sourceId,
                "MelteToBoosterSimpleInputs.DifferentialPressureLimit",
                "barg",
                result.DifferentialPressureLimit));

            /// power limit
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterSimpleInputs.PowerLimit",
                "MelteToBoosterSimpleInputs.PowerLimit",
                sourceId,
                "MelteToBoosterSimpleInputs.PowerLimit",
                "kW",
                result.PowerLimit));

            /// speed limit
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterSimpleInputs.SpeedLimit",
                "MelteToBoosterSimpleInputs.SpeedLimit",
                sourceId,
                "MelteToBoosterSimpleInputs.SpeedLimit",
                "rev/mi",
                result.SpeedLimit));

            /// recirculation flowrate
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterSimpleInputs.RecirculationFlowrate",
                "MelteToBoosterSimpleInputs.RecirculationFlowrate",
                sourceId,
                "MelteToBoosterSimpleInputs.RecirculationFlowrate",
                "m3/d",
                result.RecirculationFlowrate));

            /// Tuning factor
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterSimpleInputs.TuningFactor",
                "MelteToBoosterSimpleInputs.TuningFactor",
                sourceId,
                "MelteToBoosterSimpleInputs.TuningFactor",
                string.Empty,
                result.TuningFactor));

            // The returned list always holds exactly eight items. No value is filtered or checked
            // for null or zero first; each is passed to CreateScalarDataItem as it stands, and the
            // unit is string.Empty for the pump model, data file, pump count and tuning factor.
            return inputsPosting;
        }

        /// <summary>
        /// Generate the inputs sets for MelteToBoosterResult.
        /// </summary>
        /// <param name="resultService"> Result Service. </param>
        /// <param name="result"> The MelteToBoosterResult object. </param>
        /// <param name="sourceId"> The active result ID. </param>
        /// <returns> Generate the inputs sets. </returns>
        internal static List<DataItem> BuildMelteToBoosterInputsPosting(
            IResultService resultService,
            MelteToMultiPhaseBoosterResult result,
            string sourceId)
        {
            // Posts the inlet conditions held on the result, fourteen items in all, and needs no
            // parameter bag. The unit strings are: "MSm3/d" for the three flowrates, "kg/m3" for
            // the three densities, "cP" for viscosity, "C" for temperature, "barg" for pressure
            // and "J/kg.K" for both heat capacities. Liquid fraction, water cut and the gas ratio
            // of specific heats pass string.Empty. None of these "MelteToBoosterInlet." names
            // appear in preservedProfileNames.
            var inputsPosting = new List<DataItem>();
            /// gas flowrate
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.GasFlowrate",
                "MelteToBoosterInlet.GasFlowrate",
                sourceId,
                "MelteToBoosterInlet.GasFlowrate",
                "MSm3/d",
                result.InletGasFlowrate));

            /// oil flowrate
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.OilFlowrate",
                "MelteToBoosterInlet.OilFlowrate",
                sourceId,
                "MelteToBoosterInlet.OilFlowrate",
                "MSm3/d",
                result.InletOilFlowrate));

            /// Water flowrate
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.WaterFlowrate",
                "MelteToBoosterInlet.WaterFlowrate",
                sourceId,
                "MelteToBoosterInlet.WaterFlowrate",
                "MSm3/d",
                result.InletWaterFlowrate));

            /// gas density
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.GasDensity",
                "MelteToBoosterInlet.GasDensity",
                sourceId,
                "MelteToBoosterInlet.GasDensity",
                "kg/m3",
                result.InletGasDensity));

            /// oil density
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.OilDensity",
                "MelteToBoosterInlet.OilDensity",
                sourceId,
                "MelteToBoosterInlet.OilDensity",
                "kg/m3",
                result.InletOilDensity));

            /// water density
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.WaterDensity",
                "MelteToBoosterInlet.WaterDensity",
                sourceId,
                "MelteToBoosterInlet.WaterDensity",
                "kg/m3",
                result.InletWaterDensity));

            /// Liquid viscosity
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.LiquidViscosity",
                "MelteToBoosterInlet.LiquidViscosity",
                sourceId,
                "MelteToBoosterInlet.LiquidViscosity",
                "cP",
                result.InletLiquidViscosity));

            /// Temperature
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.Temperature",
                "MelteToBoosterInlet.Temperature",
                sourceId,
                "MelteToBoosterInlet.Temperature",
                "C",
                result.InletTemperature));

            /// Pressure
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.Pressure",
                "MelteToBoosterInlet.Pressure",
                sourceId,
                "MelteToBoosterInlet.Pressure",
                "barg",
                result.InletPressure));

            /// inlet gas heat capacity
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.GasHeatCapacity",
                "MelteToBoosterInlet.GasHeatCapacity",
                sourceId,
                "MelteToBoosterInlet.GasHeatCapacity",
                "J/kg.K",
                result.InletGasHeatCapacity));

            /// inlet Liquid Heat Capacity
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.LiquidHeatCapacity",
                "MelteToBoosterInlet.LiquidHeatCapacity",
                sourceId,
                "MelteToBoosterInlet.LiquidHeatCapacity",
                "J/kg.K",
                result.InletLiquidHeatCapacity));

            /// inlet liquid fraction
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.LiquidFraction",
                "MelteToBoosterInlet.LiquidFraction",
                sourceId,
                "MelteToBoosterInlet.LiquidFraction",
                string.Empty,
                result.InletLiquidFraction));

            /// inlet water cut
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.WaterCut",
                "MelteToBoosterInlet.WaterCut",
                sourceId,
                "MelteToBoosterInlet.WaterCut",
                string.Empty,
                result.InletWaterCut));

            /// inlet gas ratio of spercific heats
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.GasRatioOfSpecificHeats",
                "MelteToBoosterInlet.GasRatioOfSpecificHeats",
                sourceId,
                "MelteToBoosterInlet.GasRatioOfSpecificHeats",
                string.Empty,
                result.InletGasRatioOfSpecificHeats));
            // The list always holds fourteen items, in the order they were added above, with every
            // value copied from result without checks.
            return inputsPosting;
        }

        /// <summary>
        /// Generate the inputs sets for MelteToWetGasCompressorResult.
        /// </summary>
        /// <param name="resultService"> Result Service. </param>
        /// <param name="multiphaseBooster"> Multiphase booster </param>
        /// <param name="result"> The MelteToWetGasCompressorResult object. </param>
        /// <param name="sourceId"> The source ID. </param>
        /// <returns> Generate the inputs sets. </returns>
        internal static List<DataItem> BuildMelteToWetGasCompressorSimpleInputsPosting(
            IResultService resultService,
            MultiphaseBooster multiphaseBooster,
            MelteToWetGasCompressorResult result,
            string sourceId)
        {
            // Builds the same eight kinds of items as BuildMelteToBoosterSimpleInputsPosting, with
            // the same units. Here every name starts with "MelteToWetGasCompressorParameterBag.",
            // including the six whose values come from result rather than from the bag. Because
            // preservedProfileNames holds only "MelteToBooster" names, none of the names posted
            // here appear in PreservedProfileNames.
            var inputsPosting = new List<DataItem>();

            // The bag is fetched as the wet gas compressor parameter bag. Unlike the booster
            // version, the data file item is not taken from a stored property. It is obtained by
            // passing the bag's current PumpModel to GetModelDataFile, so the posted file is
            // derived from whatever model value the bag holds at call time. PumpModel is read
            // twice, once for each of the first two items.
            var parameterBag = multiphaseBooster.GetSelectedParameterBag<MelteToWetGasCompressorParameterBag>();

            ////Add pump model Id
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToWetGasCompressorParameterBag.PumpModel",
                "MelteToWetGasCompressorParameterBag.PumpModel",
                sourceId,
                "MelteToWetGasCompressorParameterBag.PumpModel",
                string.Empty,
                parameterBag.PumpModel));

            ////Add pump data file
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToWetGasCompressorParameterBag.PumpDataFile",
                "MelteToWetGasCompressorParameterBag.PumpDataFile",
                sourceId,
                "MelteToWetGasCompressorParameterBag.PumpDataFile",
                string.Empty,
                parameterBag.GetModelDataFile(parameterBag.PumpModel)));

            /// number pumps in parallel
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToWetGasCompressorParameterBag.NumberOfPumpsInParallel",
                "MelteToWetGasCompressorParameterBag.NumberOfPumpsInParallel",
                sourceId,
                "MelteToWetGasCompressorParameterBag.NumberOfPumpsInParallel",
                string.Empty,
                result.NumberPumpsInParallel));

            /// differential pressure limit
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToWetGasCompressorParameterBag.DifferentialPressureLimit",
                "MelteToWetGasCompressorParameterBag.DifferentialPressureLimit",
                sourceId,
                "MelteToWetGasCompressorParameterBag.DifferentialPressureLimit",
                "barg",
                result.DifferentialPressureLimit));

            /// power limit
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToWetGasCompressorParameterBag.PowerLimit",
                "MelteToWetGasCompressorParameterBag.PowerLimit",
                sourceId,
                "MelteToWetGasCompressorParameterBag.PowerLimit",
                "kW",
                result.PowerLimit));

            /// speed limit
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToWetGasCompressorParameterBag.SpeedLimit",
                "MelteToWetGasCompressorParameterBag.SpeedLimit",
                sourceId,
                "MelteToWetGasCompressorParameterBag.SpeedLimit",
                "rev/mi",
                result.SpeedLimit));

            /// recirculation flowrate
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToWetGasCompressorParameterBag.RecirculationFlowrate",
                "MelteToWetGasCompressorParameterBag.RecirculationFlowrate",
                sourceId,
                "MelteToWetGasCompressorParameterBag.RecirculationFlowrate",
                "m3/d",
                result.RecirculationFlowrate));

            /// Tuning factor
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToWetGasCompressorParameterBag.TuningFactor",
                "MelteToWetGasCompressorParameterBag.TuningFactor",
                sourceId,
                "MelteToWetGasCompressorParameterBag.TuningFactor",
                string.Empty,
                result.TuningFactor));

            // The returned list always holds exactly eight items, in the same order as the booster
            // simple inputs, with no value checked before posting.
            return inputsPosting;
        }

        /// <summary>
        /// Generate the inputs sets for MelteToWetGasCompressorResult.
        /// </summary>
        /// <param name="resultService"> Result Service. </param>
        /// <param name="result"> The MelteToWetGasCompressorResult object. </param>
        /// <param name="sourceId"> The active result ID. </param>
        /// <returns> Generate the inputs sets. </returns>
        internal static List<DataItem> BuildMelteToWetGasCompressorInputsPosting(
            IResultService resultService,
            MelteToWetGasCompressorResult result,
            string sourceId)
        {
            // Posts the same fourteen names, units and order as BuildMelteToBoosterInputsPosting,
            // still with the "MelteToBoosterInlet." prefix. Only the type of the result object
            // differs, so inlet items from either kind of result carry identical names. Renaming
            // an item or changing a unit in only one of the two methods would make them post
            // different names or units for the same quantity.
            var inputsPosting = new List<DataItem>();
            /// gas flowrate
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.GasFlowrate",
                "MelteToBoosterInlet.GasFlowrate",
                sourceId,
                "MelteToBoosterInlet.GasFlowrate",
                "MSm3/d",
                result.InletGasFlowrate));

            /// oil flowrate
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.OilFlowrate",
                "MelteToBoosterInlet.OilFlowrate",
                sourceId,
                "MelteToBoosterInlet.OilFlowrate",
                "MSm3/d",
                result.InletOilFlowrate));

            /// Water flowrate
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.WaterFlowrate",
                "MelteToBoosterInlet.WaterFlowrate",
                sourceId,
                "MelteToBoosterInlet.WaterFlowrate",
                "MSm3/d",
                result.InletWaterFlowrate));

            /// gas density
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.GasDensity",
                "MelteToBoosterInlet.GasDensity",
                sourceId,
                "MelteToBoosterInlet.GasDensity",
                "kg/m3",
                result.InletGasDensity));

            /// oil density
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.OilDensity",
                "MelteToBoosterInlet.OilDensity",
                sourceId,
                "MelteToBoosterInlet.OilDensity",
                "kg/m3",
                result.InletOilDensity));

            /// water density
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.WaterDensity",
                "MelteToBoosterInlet.WaterDensity",
                sourceId,
                "MelteToBoosterInlet.WaterDensity",
                "kg/m3",
                result.InletWaterDensity));

            /// Liquid viscosity
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.LiquidViscosity",
                "MelteToBoosterInlet.LiquidViscosity",
                sourceId,
                "MelteToBoosterInlet.LiquidViscosity",
                "cP",
                result.InletLiquidViscosity));

            /// Temperature
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.Temperature",
                "MelteToBoosterInlet.Temperature",
                sourceId,
                "MelteToBoosterInlet.Temperature",
                "C",
                result.InletTemperature));

            /// Pressure
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.Pressure",
                "MelteToBoosterInlet.Pressure",
                sourceId,
                "MelteToBoosterInlet.Pressure",
                "barg",
                result.InletPressure));

            /// inlet gas heat capacity
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.GasHeatCapacity",
                "MelteToBoosterInlet.GasHeatCapacity",
                sourceId,
                "MelteToBoosterInlet.GasHeatCapacity",
                "J/kg.K",
                result.InletGasHeatCapacity));

            /// inlet Liquid Heat Capacity
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.LiquidHeatCapacity",
                "MelteToBoosterInlet.LiquidHeatCapacity",
                sourceId,
                "MelteToBoosterInlet.LiquidHeatCapacity",
                "J/kg.K",
                result.InletLiquidHeatCapacity));

            /// inlet liquid fraction
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.LiquidFraction",
                "MelteToBoosterInlet.LiquidFraction",
                sourceId,
                "MelteToBoosterInlet.LiquidFraction",
                string.Empty,
                result.InletLiquidFraction));

            /// inlet water cut
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.WaterCut",
                "MelteToBoosterInlet.WaterCut",
                sourceId,
                "MelteToBoosterInlet.WaterCut",
                string.Empty,
                result.InletWaterCut));

            /// inlet gas ratio of spercific heats
            inputsPosting.Add(resultService.CreateScalarDataItem(
                "MelteToBoosterInlet.GasRatioOfSpecificHeats",
                "MelteToBoosterInlet.GasRatioOfSpecificHeats",
                sourceId,
                "MelteToBoosterInlet.GasRatioOfSpecificHeats",
                string.Empty,
                result.InletGasRatioOfSpecificHeats));
            // The list always holds fourteen items, each value copied from result as it stands,
            // and the caller takes ownership of it.
            return inputsPosting;
        }
    }
}
