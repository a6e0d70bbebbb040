/*
 * Translates between the simulation engine's equipment results and the model's equipment objects,
 * and turns the engine's raw numeric result structures into SI-valued result entries. An engine
 * equipment type string selects two things: the engine getter that fetches a per-case result, and
 * the model equipment type used to find the matching network or downhole item by name. Result
 * structures are read by reflection. Every public Double property whose name appears in a
 * ResultMapping table is converted with that table's ResultVariableInfo and stored under the
 * mapped name and unit. The name lookups shared by these parsers search a mapping dictionary by
 * key first and by the stored names after.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public static partial class ResultsHelper
    {
        #region Overall Results Functions (fluid result, equipment result)

        /// <summary>
        /// Dispatches on the engine type string to the IEngine getter for that equipment family,
        /// passing the case index and engine id through unchanged. Several type strings share one
        /// getter; for example ADDER, MULTIPLIER and ADDER_MULTIPLIER all go to
        /// GetAdderMultiplierResult. Sinks, pipes, tubing, tubing sections and any type not listed
        /// return null, so callers must expect null rather than an empty result.
        /// </summary>
        private static EquipmentResult GetEquipResult(IEngine engine, String equipType, Int32 caseIndex, Int32 equipEngineId)
        {
            switch (equipType)
            {
                case GenId.CHOKE:
                    return engine.GetChokeResult(caseIndex, equipEngineId);
                case GenId.PIPELINE:
                    return engine.GetCompletionResult(caseIndex, equipEngineId);
                case GenId.HORIZONTAL_PIPELINE:
                    return engine.GetHorizontalCompletionResult(caseIndex, equipEngineId);
                case GenId.ADDER_MULTIPLIER:
                case GenId.MULTIPLIER:
                case GenId.ADDER:
                    return engine.GetAdderMultiplierResult(caseIndex, equipEngineId);
                case GenId.COMPRESSOR:
                case GenId.FACILITYMAPPINGPROCESSDEVICE:
                case GenId.GENERIC_PUMP:
                case GenId.ESP:
                case GenId.PCP:
                    return engine.GetFMDResult(caseIndex, equipEngineId);
                case GenId.IGLIFT:
                    return engine.GetRecipResult(caseIndex, equipEngineId);
                case GenId.RODPUMP:
                    return engine.GetPCPResult(caseIndex, equipEngineId);
                case GenId.SEPARATOR:
                    return engine.GetSeparatorResult(caseIndex, equipEngineId);
                case GenId.INJECTOR:
                case GenId.SOURCE:
                case GenId.INJECTION_POINT:
                    return engine.GetInjectorResult(caseIndex, equipEngineId);
                case GenId.HEAT_EXCHANGER:
                case GenId.GENERIC_EQUIPMENT:
                    return engine.GetGenericEquipmentResult(caseIndex, equipEngineId);
                case GenId.GENERIC_MULTI_PHASE_BOOSTER:
                case GenId.MULTI_PHASE_BOOSTER:
                    return engine.GetBoosterResult(caseIndex, equipEngineId);
                case GenId.MELTETO_BOOSTER:
                    return engine.GetMelteToBoosterResult(caseIndex, equipEngineId);
                case GenId.MELTETO_WETGAS_COMPRESSOR:
                    return engine.GetMelteToWetGasCompressorResult(caseIndex, equipEngineId);
                case GenId.SPOT_REPORT:
                    return engine.GetSpotReportResult(caseIndex, equipEngineId);
                case GenId.FLOW_CONTROL_VALVE:
                    return engine.GetFlowControlValveResult(caseIndex, equipEngineId);
                case GenId.SINK:
                case GenId.PIPE:
                case GenId.TUBING:
                case GenId.TUBING_SECTION:
                case "":
                default:
                    return null;
            }
        }

        #endregion Overall Results Functions (fluid result, equipment result)

        #region Helper Functions for identification of Equipment

        /// <summary>
        /// Resolves an engine equipment name and type to a model object. With no well, it searches
        /// the default network's equipment. With a well, it walks each well string of the well's
        /// default borehole in order and returns the first hit, so an equal name and type in two
        /// strings resolves to the earlier string. Null means no match was found anywhere searched.
        /// </summary>
        private static INamedExtension FindEquipmentByNameAndType(IOperation operation, string equipName, string equipType, WellHead well)
        {
            var isWellBased = well != null;
            // The engine type is converted once up front, and the resulting model type is what
            // every search compares against; an unknown engine type becomes Undefined and is still
            // used in the comparison.
            var equipmentDataType = ConvertFromEngineEquipmentType(equipType);

            if (!isWellBased)
            {
                var equipment = FindEquipmentByNameAndType(equipName, equipmentDataType,
                    operation.Model.DefaultNetwork.Equipment);
                return equipment;
            }

            // Reached only for a non-null well; if DataHelper still reports it as a null object,
            // the search stops with null instead of reading its borehole.
            if (DataHelper.IsNullObject(well))
            {
                return null;
            }

            var wellStrings = well.DefaultBorehole.WellStrings;

            foreach (var wellString in wellStrings)
            {
                INamedExtension equipment;
                // Tubing is held in the sections of a well string rather than in its downhole
                // equipment list. For example, a TUBING engine type, converted to Tubing, is
                // matched against GetSections() and never against DownholeEquipment, while every
                // other type is matched against DownholeEquipment only.
                if (equipmentDataType.IsEquivalentTo(EquipmentDataType.Tubing))
                {
                    equipment = FindEquipmentByNameAndType(equipName, equipmentDataType, wellString.GetSections());
                }
                else
                {
                    equipment = FindEquipmentByNameAndType(equipName, equipmentDataType,
                        wellString.DownholeEquipment);
                }
                if (equipment != null)
                {
                    return equipment;
                }
            }

            return null;
        }

        private static INamedExtension FindEquipmentByNameAndType<T>(
            string equipmentName,
            EquipmentDataType equipmentType,
            IEnumerable<T> equipmentCollection)
            where T : INamedExtension
        {
            // Only the candidate's name is trimmed, so equipName must already be free of
            // surrounding whitespace to match. Type equality goes through IsEquivalentTo on the
            // candidate's derived data type, and the first match in collection order wins.
            return equipmentCollection.FirstOrDefault(x =>
                x.Name.Trim() == equipmentName &&
                EquipmentDataTypeExtensions.GetEquipmentDataType(x).IsEquivalentTo(equipmentType));
        }

        /// <summary>
        /// Maps an engine type string to the model's equipment data type used when locating
        /// equipment. The mapping is many-to-one: PIPELINE and HORIZONTAL_PIPELINE both yield
        /// Completion, and COMPRESSOR and IGLIFT both yield Compressor, so a name-and-type search
        /// cannot tell those engine types apart. Unlisted types, sinks and tubing sections all give
        /// Undefined.
        /// </summary>
        public static EquipmentDataType ConvertFromEngineEquipmentType(string equipType)
        {
            switch (equipType)
            {
                case GenId.CHOKE:
                    return EquipmentDataType.Choke;
                case GenId.FLOW_CONTROL_VALVE:
                    return EquipmentDataType.FCV;
                case GenId.PIPELINE:
                    return EquipmentDataType.Completion;
                case GenId.HORIZONTAL_PIPELINE:
                    return EquipmentDataType.Completion;//Returning Completion since UI doesn't have a horizontal pipe equipment
                case GenId.ADDER_MULTIPLIER:
                case GenId.MULTIPLIER:
                case GenId.ADDER:
                    return EquipmentDataType.MultiplierAdder;
                case GenId.COMPRESSOR:
                    return EquipmentDataType.Compressor;
                case GenId.FACILITYMAPPINGPROCESSDEVICE:
                    return EquipmentDataType.Expander;
                case GenId.GENERIC_PUMP:
                    return EquipmentDataType.GenericPump;
                case GenId.ESP:
                    return EquipmentDataType.ESP;
                case GenId.IGLIFT:
                    return EquipmentDataType.Compressor;
                case GenId.RODPUMP:
                    return EquipmentDataType.PCP;
                case GenId.SEPARATOR:
                    return EquipmentDataType.SinglephaseSeparator;
                case GenId.INJECTOR:
                case GenId.SOURCE:
                case GenId.INJECTION_POINT:
                    return EquipmentDataType.Injector;
                case GenId.HEAT_EXCHANGER:
                    return EquipmentDataType.HeatExchanger;
                case GenId.GENERIC_EQUIPMENT:
                    return EquipmentDataType.GenericEquipment;
                case GenId.GENERIC_MULTI_PHASE_BOOSTER:
                case GenId.MULTI_PHASE_BOOSTER:
                    return EquipmentDataType.GenericMultiPhaseBooster;
                case GenId.MELTETO_BOOSTER:
                    return EquipmentDataType.MelteToMultiPhaseBooster;
                case GenId.MELTETO_WETGAS_COMPRESSOR:
                    return EquipmentDataType.MelteToWetGasCompressor;
                case GenId.SINK:
                    return EquipmentDataType.Undefined;
                case GenId.PIPE:
                    return EquipmentDataType.Flowline;
                case GenId.RISER:
                    return EquipmentDataType.Riser;
                case GenId.PCP:
                    return EquipmentDataType.RodPump;
                case GenId.TUBING:
                    return EquipmentDataType.Tubing;
                case GenId.SPOT_REPORT:
                    return EquipmentDataType.SpotReport;
                case GenId.TUBING_SECTION:
                case "":
                    return EquipmentDataType.Undefined;
                default:
                    return EquipmentDataType.Undefined;
            }
        }

        #endregion Helper Functions for identification of Equipment

        #region Helper methods for parsing results from engine "fstream" structures

        /// <summary>
        /// Adds one fluid result per mapped Double property of the stream to the design result,
        /// tagged with the case index and the given position label. It returns false only for a
        /// null stream; a stream with no mapped properties still returns true, having added
        /// nothing.
        /// </summary>
        private static bool ParseFStream(
            Int32 caseIndex, String position, ESPDesignResult result,
            Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.fman_stream_type fstream)
        {
            if (fstream == null)
            {
                return false;
            }

            // Fluid results in "fstream" structures are not being SI converted by the engine.
            // They need to be converted manually to SI and imported.
            foreach (PropertyInfo property in fstream.GetType().GetProperties())
            {
                // The check is for exact Double, so nullable or other numeric properties are
                // skipped even if their names are mapped.
                if (property.PropertyType == typeof(Double))
                {
                    ResultVariableInfo info = GetFluidVarInfo(property.Name);
                    if (info != null)
                    {
                        Double rawValue = (Double)property.GetValue(fstream, null);

                        // When "NaN" is null, we need to convert it to NaN
                        rawValue = IsEmptyEngineValue(rawValue) ? Double.NaN : info.ConvertEngineValueToSI(rawValue);

                        // Values flagged by IsEmptyEngineValue are stored as NaN with no
                        // conversion applied; all others go through the mapping's engine-to-SI
                        // conversion before being stored with the mapped unit.
                        result.AddFluidResult(caseIndex, info.Name, position, info.UnitMeasurement, rawValue);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Public variant that builds scalar data items for the result service instead of writing
        /// into a design result. A null stream gives an empty list rather than null, and each
        /// mapped Double property adds exactly one item carrying the given result type.
        /// </summary>
        public static List<DataItem> ParseFStream(
            string restype,
            IResultService resultService,
            fman_stream_type fstream,
            bool isFacilityMapped,
            bool isSurfaceBCsUsed)
        {
            var dataItems = new List<DataItem>();
            if (fstream == null)
                return dataItems;

            // Facility based Fluid results in "fstream" structures are not being SI converted by the engine.
            // They need to be converted manually to SI and imported.
            foreach (var property in fstream.GetType().GetProperties())
            {
                if (property.PropertyType == typeof(Double))
                {
                    ResultVariableInfo info = GetFluidVarInfo(property.Name);
                    if (info != null)
                    {
                        // The facility key stays null unless the results are facility mapped. When
                        // they are, isSurfaceBCsUsed picks which of two ResultMapping tables
                        // translates the mapped name. A name missing from the chosen table leaves
                        // the key null, because TryGetValue sets its out value to default.
                        string facilityKey = null;
                        if (isFacilityMapped)
                        {
                            if (isSurfaceBCsUsed)
                            {
                                ResultMapping.NetSimSurfaceDictionaryKeysMap.TryGetValue(info.Name, out facilityKey);
                            }
                            else
                            {
                                ResultMapping.Surface2NetSimSurfaceKeysMap.TryGetValue(info.Name, out facilityKey);
                            }
                        }

                        var rawValue = (Double)property.GetValue(fstream, null);

                        // When "NaN" is null, we need to convert it to NaN
                        rawValue = IsEmptyEngineValue(rawValue) ? Double.NaN : info.ConvertEngineValueToSI(rawValue);

                        // The value passed here is already either SI or NaN, matching the unit
                        // taken from the same mapping entry, and the facility key may be null as
                        // described above.
                        dataItems.Add(resultService.CreateScalarDataItem(
                            info.Name,
                            restype,
                            null,
                            facilityKey,
                            info.UnitMeasurement,
                            rawValue));
                    }
                }
            }

            return dataItems;
        }

        #endregion Helper methods for parsing results from engine "fstream" structures

        #region Accessing result variable mapping.

        // These methods search the "ResultVariableMap" component mapping
        // objects for the mapping info that relates to the engine's and ToolKit's variable names.

        private static ResultVariableInfo FindVarInfoByName(string name, Dictionary<string, ResultVariableInfo> varMap)
        {
            // Three lookups run in order: the dictionary key, then the Name of each stored entry,
            // then each entry's EngineVarName. Only the first is a hashed lookup; the other two
            // scan every value and return the first match in enumeration order, so when several
            // entries share a Name or engine name, that order decides which is returned. A name
            // found by none of them yields null, which every caller in this file treats as not a
            // result variable and skips.
            if (varMap.TryGetValue(name, out ResultVariableInfo varInfo))
            {
                return varInfo;
            }

            // Couldn't find in the component's table by ToolKit Name.
            // It might be a pre-R2.15 call that is using the engine's name.
            // Search the table again using the engine's name.

            // Find the RC key storing the engine name.
            varInfo = varMap.Values.FirstOrDefault(x => x.Name == name);
            if (varInfo != null)
            {
                return varInfo;
            }

            // Still can't find a match, search by engine variable name.
            return varMap.Values.FirstOrDefault(x => x.EngineVarName == name);
        }

        /// <summary>
        /// Each getter in this group applies the same three-stage lookup to one ResultMapping
        /// table, so a property name is recognised only in the table for its own result kind; a
        /// name present only in another table returns null here.
        /// </summary>
        private static ResultVariableInfo GetBranchVarInfo(string name)
        {
            return FindVarInfoByName(name, ResultMapping.BranchResultVarMap);
        }

        /// <summary>
        /// Both stream parsers use this table, so a stream property counts as a fluid result only
        /// if this map knows its name, engine name or key.
        /// </summary>
        private static ResultVariableInfo GetFluidVarInfo(string name)
        {
            return FindVarInfoByName(name, ResultMapping.FluidStreamVarMap);
        }

        private static ResultVariableInfo GetChokeVarInfo(string name)
        {
            return FindVarInfoByName(name, ResultMapping.ChokeVarMap);
        }

        private static ResultVariableInfo GetFCVVarInfo(string name)
        {
            return FindVarInfoByName(name, ResultMapping.FlowControlValveVarMap);
        }

        private static ResultVariableInfo GetCompletionVarInfo(string name)
        {
            return FindVarInfoByName(name, ResultMapping.CompletionVarMap);
        }

        private static ResultVariableInfo GetSeparatorVarInfo(string name)
        {
            return FindVarInfoByName(name, ResultMapping.SeparatorVarMap);
        }

        private static ResultVariableInfo GetAdderMultiplierVarInfo(string name)
        {
            return FindVarInfoByName(name, ResultMapping.AdderMultiplierVarMap);
        }

        private static ResultVariableInfo GetFMDVarInfo(string name)
        {
            return FindVarInfoByName(name, ResultMapping.FMDVarMap);
        }

        private static ResultVariableInfo GetPCPVarInfo(string name)
        {
            return FindVarInfoByName(name, ResultMapping.PCPVarMap);
        }

        private static ResultVariableInfo GetRecipVarInfo(string name)
        {
            return FindVarInfoByName(name, ResultMapping.RecipVarMap);
        }

        private static ResultVariableInfo GetHorizontalCompletionVarInfo(string name)
        {
            return FindVarInfoByName(name, ResultMapping.HorizontalCompletionVarMap);
        }

        private static ResultVariableInfo GetBoosterVarInfo(string name)
        {
            return FindVarInfoByName(name, ResultMapping.BoosterVarMap);
        }

        private static ResultVariableInfo GetMelteToBoosterVarInfo(string name)
        {
            return FindVarInfoByName(name, ResultMapping.MelteToBoosterVarMap);
        }

        private static ResultVariableInfo GetMelteToWetGasCompressorVarInfo(string name)
        {
            return FindVarInfoByName(name, ResultMapping.MelteToWetGasCompressorVarMap);
        }

        private static ResultVariableInfo GetGenericEquipmentVarInfo(string name)
        {
            return FindVarInfoByName(name, ResultMapping.GenericEquipmentVarMap);
        }

        private static ResultVariableInfo GetInjectorVarInfo(string name)
        {
            return FindVarInfoByName(name, ResultMapping.InjectorVarMap);
        }

        #endregion Accessing result variable mapping.

        #region Methods for parsing branch scalar results from the engine.

        /// <summary>
        /// Writes every mapped Double property of the branch's BranchResult into the design result
        /// as a branch scalar under the fixed label "B1". Unlike the stream parsers, it applies no
        /// IsEmptyEngineValue check, so each mapped value goes through the SI conversion exactly as
        /// read.
        /// </summary>
        private static void ParseBranchScalars(ESPDesignResult result, BranchData engineBranch)
        {
            BranchResult engineResult = engineBranch.BranchResult;

            foreach (PropertyInfo property in engineResult.GetType().GetProperties())
            {
                if (property.PropertyType == typeof(double))
                {
                    var info = GetBranchVarInfo(property.Name);
                    if (info != null)
                    {
                        // Engine does not perform any unit conversion.
                        // Use the mapping information from the ToolKit to convert.
                        Double valueSI = info.ConvertEngineValueToSI((Double)property.GetValue(engineResult, null));

                        // Branch scalars are added without a case index, unlike the fluid results
                        // written by the design-result ParseFStream overload.
                        result.AddBranchScalar(info.Name, "B1", info.UnitMeasurement, valueSI);
                    }
                }
            }
        }

        #endregion Methods for parsing branch scalar results from the engine.
    }
}
