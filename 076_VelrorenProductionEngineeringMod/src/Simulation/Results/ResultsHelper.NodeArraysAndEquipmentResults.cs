/*
 * Turns simulator output into result items for a result service. GenerateNodeNameAndIdArrays maps
 * per-item equipment descriptions onto node-indexed name, type and id vectors. It carries the last
 * inflow equipment type forward over unset entries through SetLastValid, then appends three
 * vectors to the caller's list; CreateStagingCaseFlowDimensionItemItems sends staged flows through
 * it. The two GetEquipmentResultItems overloads read each public property of an equipment result
 * by reflection, look up its variable info by the result's runtime type with a fluid lookup as
 * fallback, and convert doubles to SI; one records them in an ESP design result, the other returns
 * scalar data items. AddAssociatedFluidResult fills an injector result's injection type and fluid
 * name, which the list overload later posts, and GetFowardflowDirectionValue maps a branch's
 * numeric flow direction to a name.
 */
using Velroren.Production.Common.Radix.Impl;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public static partial class ResultsHelper
    {
        /// <summary>
        /// vectorids and equipmentDescriptions are read in parallel: the description at item i is
        /// written at node index (int)vectorids[i]. Only the first min(length) items are used, and
        /// items whose index falls outside 0 to nodeCount - 1 are dropped. Nodes never addressed
        /// keep an empty name and id and a type of -1. If two items map to the same node, the later
        /// one wins. The returned array is the same equipmentNames instance that is posted as the
        /// EquipmentNames vector.
        /// </summary>
        internal static string[] GenerateNodeNameAndIdArrays(double[] vectorids, IReadOnlyList<IEquipmentDescription> equipmentDescriptions, int nodeCount, 
                                                             IResultService resultService, List<ArrayDimension> dataItems)
        {
            // lastName persists across items, so in a run of consecutive items with the same name
            // only the first keeps it: W1, W1, W2 becomes W1, empty, W2. A null description leaves
            // lastName unchanged, so W1, null, W1 becomes W1, empty, empty.
            string lastName          = string.Empty;
            // Remembers the most recent inflow type, meaning a type in InFlowEquipmentData or a
            // distributed Perforation's type, so later untyped items can inherit it; it stays
            // NotSet until the first such item.
            var    inflowEquipmentID = EquipmentDataType.NotSet;
            var    vectorItemCount   = Math.Min(vectorids.Length, equipmentDescriptions.Count);

            //allocate array
            var    equipmentNames          = new string[nodeCount];
            var    EquipmentTypes          = new double[nodeCount];
            // Filled alongside EquipmentTypes and only read by SetLastValid; this column is never
            // added to dataItems.
            var    InflowEquipmentTypes    = new double[nodeCount];
            var    equipmentIDs            = new string[nodeCount];

            // -1 marks a node with no equipment; SetLastValid does not begin filling until it
            // reaches the first non-negative type.
            for (var i = 0; i < nodeCount; i++)
            {
                equipmentNames[i]       = string.Empty;
                EquipmentTypes[i]       = -1;
                InflowEquipmentTypes[i] = -1;
                equipmentIDs[i]         = string.Empty;
            }
            //assign 
            for (var i = 0; i < vectorItemCount; i++)
            {
                // The ids arrive as doubles and the cast truncates toward zero, so 2.7 addresses
                // node 2.
                var ni = (int)vectorids[i];
                if (ni >= 0 && ni < nodeCount)
                {
                    var e = EquipmentDataType.NotSet;
                    var name = string.Empty;
                    var id = string.Empty;
                    var isDistributedPerforation = false;
                    // The description is taken at the item position i, not at the node index ni.
                    var desc = equipmentDescriptions[i];
                    if (desc != null)
                    {
                        name = desc.Name;
                        if (lastName == name)
                        {
                            name = string.Empty;
                        }
                        else
                        {
                            lastName = name;
                        }

                        e = desc.Type;
                        // A Perforation with a Distributed fluid entry counts as an inflow even
                        // when its type is not in InFlowEquipmentData.
                        Perforation perf = desc as Perforation;
                        if (perf != null)
                        {
                            isDistributedPerforation = (perf.FluidEntryType == FluidEntryType.Distributed);
                        }
                        // The vector id is DurableId.Instance, whereas the scalar EquipmentId item
                        // built by the list overload of GetEquipmentResultItems uses
                        // DurableId.ToString().
                        id = desc.DurableId.Instance;
                    }
                    
                    // An item with no type, including one with a null description, inherits the
                    // last inflow type, or stays NotSet if none has been seen yet. Example: types
                    // Completion, NotSet, Choke give Completion, Completion, Choke, and the inflow
                    // column reads Completion for all three.
                    if (e == EquipmentDataType.NotSet)
                    {
                        //reset to the previous
                        e = inflowEquipmentID;
                    }
                    else
                    {
                        //save it
                        if (InFlowEquipmentData.Contains(e) || isDistributedPerforation)
                        {
                            inflowEquipmentID = e;
                        }
                    }

                    // InflowEquipmentTypes records the inflow type in force after this item, which
                    // SetLastValid later uses as its fill value.
                    equipmentNames[ni] = name;
                    EquipmentTypes[ni] = (int)e;
                    InflowEquipmentTypes[ni] = (int)inflowEquipmentID;
                    equipmentIDs[ni] = id;
                }
            }

            // Must run before the vectors are created, so the posted EquipmentTypes already has
            // its NotSet gaps filled.
            SetLastValid(EquipmentTypes, InflowEquipmentTypes);
            // Three vectors are appended in the order names, types, ids; the inflow column is not
            // posted.
            dataItems.Add(resultService.CreateStringVector(@"EquipmentNames", null, @"EquipmentName", null, equipmentNames));
            dataItems.Add(resultService.CreateDoubleVector(@"EquipmentTypes", null, @"EquipmentType", null, EquipmentTypes));
            dataItems.Add(resultService.CreateStringVector(@"EquipmentIds", null, @"EquipmentId", null, equipmentIDs));

            return equipmentNames;
        }

        /// <summary>
        /// Typically network branches will be the first type not set to something and they will continue to be reported as that until a different type is encountered
        /// This method applies equipment types and inflow types sequentially through to the end of the array - replacing NotSet types in all but the first position in the array
        /// NotSet types in the first position are not replaced
        /// </summary>
        /// <param name="types">The equipment types this will be modified</param>
        /// <param name="InflowTypes">The inflow equipment types that will also be modified</param>

        /// <summary>The name, type and id vectors of the equipment along a staged case's flows.</summary>
        internal static string[] CreateStagingCaseFlowDimensionItemItems(double[] multiphaseFlows, IReadOnlyList<IEquipmentDescription> equipmentDescriptions, int caseId,
                                                                       IResultService resultService, List<ArrayDimension> dataItems)
        {
            // The flow array serves as both the index vector and the node count, so each flow
            // value is truncated to an index, and only values from 0 up to Length - 1 place a
            // description.
            return GenerateNodeNameAndIdArrays(multiphaseFlows, equipmentDescriptions, multiphaseFlows.Length, resultService, dataItems);
        }

        /// <summary>The equipment through which fluid enters a branch.</summary>
        private static readonly HashSet<EquipmentDataType> InFlowEquipmentData = new HashSet<EquipmentDataType>
        {
            EquipmentDataType.Completion,
            EquipmentDataType.Source,
            EquipmentDataType.Injector,
            EquipmentDataType.GasLiftInjection
        };

        /// <summary>
        /// Finds the first position holding a non-negative type. From the next position on, it
        /// replaces each NotSet type with the inflow type of the most recent position that was not
        /// NotSet, starting with the first position's. Positions before that first type, and arrays
        /// with no non-negative value, stay as they are; InflowTypes is only read. Example: types
        /// [-1, A, NotSet, B, NotSet] with inflow [-1, p, p, q, q] become [-1, A, p, B, q].
        /// </summary>
        private static void SetLastValid(double[] types, double[] InflowTypes)
        {
            for (int i = 0; i < types.Length; i++)
            {
                //look for the first equipment type that wasn't not set
                if (types[i] >= 0)
                {
                    Double previousInflowTypeValue = InflowTypes[i];
                    //apply that equipment type to all subsequent positions
                    for (int j = i + 1; j < types.Length; j++)
                    {
                        // The double is cast back to the enum for the comparison; any value other
                        // than NotSet resets the fill value to that position's inflow type.
                        if ((EquipmentDataType)types[j] == EquipmentDataType.NotSet)
                        {
                            types[j] = previousInflowTypeValue;
                        }
                        else
                        {
                            previousInflowTypeValue = InflowTypes[j];
                        }
                    }
                    // One forward pass from the first valid position covers the rest of the array,
                    // so the outer loop stops here.
                    break;
                }
            }
        }

        /// <summary>
        /// Does nothing unless results is an InjectorResult. The values set here are what the list
        /// overload of GetEquipmentResultItems posts as InjectionType and InjectionFluid. The
        /// associated fluid is looked up against the model of WorkspaceDataRoot.Current, so a
        /// current workspace is needed.
        /// </summary>
        private static void AddAssociatedFluidResult(INamedExtension inameextension, EquipmentResult results)
        {
            InjectorResult iResult = results as InjectorResult;

            if (iResult != null)
            {
                Injector injector = inameextension as Injector;

                // An Injector with no associated fluid falls through to the gas-lift branch, as
                // does any extension that is not an Injector.
                if ((injector != null) && (injector.GetAssociatedFluid(WorkspaceDataRoot.Current.Model) != null))
                {
                    iResult.FluidName = injector.GetAssociatedFluid(WorkspaceDataRoot.Current.Model).Name;
                }
                else
                {
                    GasLiftInjection glInjection = inameextension as GasLiftInjection;
                    if (glInjection != null)
                    {
                        // The injection type comes from the parent well head. The gas lift valve
                        // check comes first, so a well head that uses a valve reports GasLiftValve
                        // even if it is also of an advanced type.
                        WellHead WellHeadObject = glInjection.ParentWellHead;
                        if (WellHeadObject.UseGasliftValve)
                        {
                            iResult.InjectionType = WellInjectionType.GasLiftValve.ToString();
                        }
                        else if (WellHeadObject.IsAdvancedType())
                        {
                            iResult.InjectionType = WellInjectionType.AdvanceGasLiftInjection.ToString();
                            // Only the advanced case sets a fluid name, taken from the casing well
                            // string outlet; the other gas-lift cases leave FluidName as it was.
                            Fluid aggregateFluid = WellHeadObject.CasingWellStringStreamOutlet.GetAssociatedFluid((WorkspaceDataRoot.Current.Model));
                            if (aggregateFluid != null)
                            {
                                iResult.FluidName = aggregateFluid.Name;
                            }
                        }
                        else
                        {
                            iResult.InjectionType = WellInjectionType.GasLiftInjection.ToString();
                        }
                    }
                }
            }
        }

        /// <summary> 
        /// Get mapped value of flow direction
        /// </summary>
        /// <param name="branchData">The branch data</param>
        private static string GetFowardflowDirectionValue(BranchData branchData)
        {
            FlowDirection flowDirection;
            // A missing branch or branch result, or a negative status, is reported as unknown
            // without reading FlowDirection.
            if (branchData == null || branchData.BranchResult == null || (branchData.BranchResult.Status < 0))
            {
                flowDirection = FlowDirection.unknown;
                return flowDirection.ToString(); // no valid status
            }
            // FlowDirection -1 maps to backward and 1 maps to forward; 0 or any other value maps
            // to unknown. The enum member's name is returned, so 1 gives "forward".
            switch (branchData.BranchResult.FlowDirection)
            {
                case -1:
                    {
                        flowDirection = FlowDirection.backward;
                        return flowDirection.ToString();
                    }

                case 1:
                    {
                        flowDirection = FlowDirection.forward;
                        return flowDirection.ToString();
                    }
                default:
                    {
                        flowDirection = FlowDirection.unknown;
                        return flowDirection.ToString();
                    }
            }
        }

        /// <summary>
        /// Records each supported property of equipmentResults into result for caseIndex, keyed by
        /// the variable info name, followed by three entries for name, type and id that pass no
        /// value. The property list comes from the runtime type, so properties declared on base
        /// result types are visited too.
        /// </summary>
        private static void GetEquipmentResultItems(ESPDesignResult result, int caseIndex, EquipmentResult equipmentResults, IEquipmentDescription equipmentDescription, string description)
        {
            PropertyInfo[] myResultPropertyInfo = equipmentResults.GetType().GetProperties();
            foreach (PropertyInfo propInfo in myResultPropertyInfo)
            {
                ResultVariableInfo variableInfo = null;
                // The checks run in order and the first matching type wins, so a result type
                // derived from one listed earlier is handled by the earlier lookup. A lookup that
                // returns null for a property falls back to GetFluidVarInfo below.
                if (equipmentResults is ChokeResult)
                {
                    variableInfo = GetChokeVarInfo(propInfo.Name);
                }
                else if (equipmentResults is FlowControlValveResult)
                {
                    variableInfo = GetFCVVarInfo(propInfo.Name);
                }
                else if (equipmentResults is CompletionResult)
                {
                    variableInfo = GetCompletionVarInfo(propInfo.Name);
                }
                else if (equipmentResults is SeparatorResult)
                {
                    variableInfo = GetSeparatorVarInfo(propInfo.Name);
                }
                else if (equipmentResults is AdderMultiplierResult)
                {
                    variableInfo = GetAdderMultiplierVarInfo(propInfo.Name);
                }
                else if (equipmentResults is FMDResult)
                {
                    variableInfo = GetFMDVarInfo(propInfo.Name);
                }
                else if (equipmentResults is PCPResult)
                {
                    variableInfo = GetPCPVarInfo(propInfo.Name);
                }
                else if (equipmentResults is RecipResult)
                {
                    variableInfo = GetRecipVarInfo(propInfo.Name);
                }
                else if (equipmentResults is HorizontalCompletionResult)
                {
                    variableInfo = GetHorizontalCompletionVarInfo(propInfo.Name);
                }
                else if (equipmentResults is InjectorResult)
                {
                    variableInfo = GetInjectorVarInfo(propInfo.Name);
                }
                else if (equipmentResults is MultiPhaseBoosterResult)
                {
                    variableInfo = GetBoosterVarInfo(propInfo.Name);
                }
                else if (equipmentResults is GenericEquipmentResult)
                {
                    // ExtraOutput expands into one entry per element, named Var. followed by the
                    // element's name, so an element named Torque becomes Var.Torque. Its unit
                    // class is passed through PipesimToModelErrorString first.
                    if (propInfo.Name == "ExtraOutput")
                    {
                        GenericEquipmentResult genericResult = (GenericEquipmentResult)equipmentResults;

                        if (genericResult.ExtraOutput != null)
                        {
                            for (int i = 0; i < genericResult.ExtraOutput.Count(); ++i)
                            {
                                string name = "Var." + genericResult.ExtraOutput[i].Name;
                                double data = genericResult.ExtraOutput[i].Data;
                                var unitClass = PipesimToModelErrorString(genericResult.ExtraOutput[i].UnitClass);
                                variableInfo = new ResultVariableInfo(name, name, name, name, unitClass, true);

                                // Values that IsEmptyEngineValue flags are stored as NaN; all
                                // other values are converted from engine units to SI using the
                                // variable's unit.
                                data = IsEmptyEngineValue(data) ? Double.NaN : variableInfo.ConvertEngineValueToSI(data);

                                result.AddEquipmentResult(caseIndex, equipmentDescription, variableInfo.Name, description, variableInfo.UnitMeasurement, data);
                            }
                        }
                        // continue skips the ExtraOutput property itself, which would otherwise
                        // reach the fluid lookup and the type switch below.
                        continue;
                    }
                    else
                    {
                        variableInfo = GetGenericEquipmentVarInfo(propInfo.Name);
                    }
                }

                // Properties that no type-specific lookup knows are tried as fluid variables;
                // those still unresolved are skipped.
                if (variableInfo == null)
                {
                    variableInfo = GetFluidVarInfo(propInfo.Name);
                }

                if (variableInfo != null)
                {
                    // Only double, string, int and bool properties are recorded, and only doubles
                    // are unit-converted; a property of any other type is ignored even if it has
                    // variable info.
                    if (propInfo.PropertyType == typeof(double))
                    {
                        double data = (double)propInfo.GetValue(equipmentResults, null);
                        data = IsEmptyEngineValue(data) ? Double.NaN : variableInfo.ConvertEngineValueToSI(data);

                        result.AddEquipmentResult(caseIndex, equipmentDescription, variableInfo.Name, description, variableInfo.UnitMeasurement, data);
                    }
                    else if (propInfo.PropertyType == typeof(string))
                    {
                        string data = (string)propInfo.GetValue(equipmentResults, null);
                        result.AddEquipmentResult(caseIndex, equipmentDescription, variableInfo.Name, description, variableInfo.UnitMeasurement, data);
                    }
                    else if (propInfo.PropertyType == typeof(int))
                    {
                        int data = (int)propInfo.GetValue(equipmentResults, null);
                        result.AddEquipmentResult(caseIndex, equipmentDescription, variableInfo.Name, description, variableInfo.UnitMeasurement, data);
                    }
                    else if (propInfo.PropertyType == typeof(bool))
                    {
                        bool data = (bool)propInfo.GetValue(equipmentResults, null);
                        result.AddEquipmentResult(caseIndex, equipmentDescription, variableInfo.Name, description, variableInfo.UnitMeasurement, data);
                    }
                }
            }

            //adding equipment name and id and type
            result.AddEquipmentResult(caseIndex, equipmentDescription, "EquipmentName", description);
            // These identity entries, together with EquipmentName above, are added on every call,
            // whether or not any property matched.
            result.AddEquipmentResult(caseIndex, equipmentDescription, "EquipmentType", description);
            result.AddEquipmentResult(caseIndex, equipmentDescription, "EquipmentId", description);
        }

        /// <summary>
        /// Builds scalar data items owned by equipment.Name for each supported property. It uses
        /// the same runtime-type lookup, ExtraOutput expansion, fluid fallback and SI conversion as
        /// the ESP overload, plus two MelteTo result types that overload does not test for. It then
        /// appends name, type and id items and any type-specific extras, and returns a new list on
        /// every call.
        /// </summary>
        private static List<DataItem> GetEquipmentResultItems(IResultService resultService, EquipmentResult equipmentResults, IEquipmentDescription equipment, string description)
        {
            String name = equipment.Name;
            List<DataItem> dataItems = new List<DataItem>();
            
            //generator of results for each of the different result objects.
            PropertyInfo[] MyResultPropertyInfo = equipmentResults.GetType().GetProperties();
            foreach (PropertyInfo propInfo in MyResultPropertyInfo)
            {
                ResultVariableInfo variableInfo = null;
                if (equipmentResults is ChokeResult)
                {
                    variableInfo = GetChokeVarInfo(propInfo.Name);
                }
                else if (equipmentResults is FlowControlValveResult)
                {
                    variableInfo = GetFCVVarInfo(propInfo.Name);
                }
                else if (equipmentResults is CompletionResult)
                {
                    variableInfo = GetCompletionVarInfo(propInfo.Name);
                }
                else if (equipmentResults is SeparatorResult)
                {
                    variableInfo = GetSeparatorVarInfo(propInfo.Name);
                }
                else if (equipmentResults is AdderMultiplierResult)
                {
                    variableInfo = GetAdderMultiplierVarInfo(propInfo.Name);
                }
                else if (equipmentResults is FMDResult)
                {
                    variableInfo = GetFMDVarInfo(propInfo.Name);
                }
                else if (equipmentResults is PCPResult)
                {
                    variableInfo = GetPCPVarInfo(propInfo.Name);
                }
                else if (equipmentResults is RecipResult)
                {
                    variableInfo = GetRecipVarInfo(propInfo.Name);
                }
                else if (equipmentResults is HorizontalCompletionResult)
                {
                    variableInfo = GetHorizontalCompletionVarInfo(propInfo.Name);
                }
                else if (equipmentResults is InjectorResult)
                {
                    variableInfo = GetInjectorVarInfo(propInfo.Name);
                }
                else if (equipmentResults is MultiPhaseBoosterResult)
                {
                    variableInfo = GetBoosterVarInfo(propInfo.Name);
                }
                else if (equipmentResults is MelteToMultiPhaseBoosterResult)
                {
                    variableInfo = GetMelteToBoosterVarInfo(propInfo.Name);
                }
                else if (equipmentResults is MelteToWetGasCompressorResult)
                {
                    variableInfo = GetMelteToWetGasCompressorVarInfo(propInfo.Name);
                }
                else if (equipmentResults is GenericEquipmentResult)
                {
                    if (propInfo.Name == "ExtraOutput")
                    {
                        GenericEquipmentResult genericResult = (GenericEquipmentResult)equipmentResults;

                        if (genericResult.ExtraOutput != null)
                        {
                            for (int i = 0; i < genericResult.ExtraOutput.Count(); ++i)
                            {
                                string itemName = "Var." + genericResult.ExtraOutput[i].Name;
                                double data = genericResult.ExtraOutput[i].Data;
                                var unitClass = PipesimToModelErrorString(genericResult.ExtraOutput[i].UnitClass);
                                variableInfo = new ResultVariableInfo(itemName, itemName, itemName, itemName, unitClass, true);

                                data = IsEmptyEngineValue(data) ? Double.NaN : variableInfo.ConvertEngineValueToSI(data);

                                dataItems.Add(resultService.CreateScalarDataItem(variableInfo.Name, name, description, null, variableInfo.UnitMeasurement, data));
                            }
                        }
                        continue;
                    }
                    else
                    {
                        variableInfo = GetGenericEquipmentVarInfo(propInfo.Name);
                    }
                }

                if (variableInfo == null)
                {
                    variableInfo = GetFluidVarInfo(propInfo.Name);
                }

                if (variableInfo != null)
                {
                    if (propInfo.PropertyType == typeof(double))
                    {
                        double data = (double)propInfo.GetValue(equipmentResults, null);
                        data = IsEmptyEngineValue(data) ? Double.NaN : variableInfo.ConvertEngineValueToSI(data);

                        dataItems.Add(resultService.CreateScalarDataItem(variableInfo.Name, name, description, null, variableInfo.UnitMeasurement, data));
                    }
                    else if (propInfo.PropertyType == typeof(string))
                    {
                        string data = (string)propInfo.GetValue(equipmentResults, null);

                        dataItems.Add(resultService.CreateScalarDataItem(variableInfo.Name, name, description, null, variableInfo.UnitMeasurement, data));
                    }
                    else if (propInfo.PropertyType == typeof(int))
                    {
                        int data = (int)propInfo.GetValue(equipmentResults, null);

                        dataItems.Add(resultService.CreateScalarDataItem(variableInfo.Name, name, description, null, variableInfo.UnitMeasurement, data));
                    }
                    else if (propInfo.PropertyType == typeof(bool))
                    {
                        bool data = (bool)propInfo.GetValue(equipmentResults, null);

                        dataItems.Add(resultService.CreateScalarDataItem(variableInfo.Name, name, description, null, variableInfo.UnitMeasurement, data));
                    }
                }
            }

            //adding equipment name and id and type
            dataItems.Add(resultService.CreateScalarDataItem("EquipmentName", name, description, null, null, name));
            // The type is posted as its integer value widened to double, matching the numeric
            // EquipmentTypes vector; the id uses DurableId.ToString().
            dataItems.Add(resultService.CreateScalarDataItem("EquipmentType", name, description, null, null, (double)(int)equipment.Type));
            dataItems.Add(resultService.CreateScalarDataItem("EquipmentId", name, description, null, null, equipment.DurableId.ToString()));

            if (equipmentResults is MelteToMultiPhaseBoosterResult)
            {
                // The equipment is resolved again by DurableId; the as-cast yields null when the
                // resolved equipment is not a MultiphaseBooster.
                MultiphaseBooster multiphaseBooster = FacadeAccessor.Resolve<Equipment>(equipment.DurableId) as MultiphaseBooster;
                List<DataItem> response = MultiphaseBoosterResultsHelper.BuildMelteToBoosterSimpleInputsPosting(resultService, multiphaseBooster, (MelteToMultiPhaseBoosterResult)equipmentResults, description);
                // Two sets of items are built: simple inputs, which also read the booster, and
                // inputs built from the result alone. Both are appended after the identity items.
                List<DataItem> intakes = MultiphaseBoosterResultsHelper.BuildMelteToBoosterInputsPosting(resultService, (MelteToMultiPhaseBoosterResult)equipmentResults, description);

                dataItems.AddRange(response);
                dataItems.AddRange(intakes);
            }
            // Handled like the booster case, but for a wet gas compressor result, whose equipment
            // also resolves to a MultiphaseBooster.
            if (equipmentResults is MelteToWetGasCompressorResult)
            {
                MultiphaseBooster multiphaseBooster = FacadeAccessor.Resolve<Equipment>(equipment.DurableId) as MultiphaseBooster;
                List<DataItem> response = MultiphaseBoosterResultsHelper.BuildMelteToWetGasCompressorSimpleInputsPosting(resultService, multiphaseBooster, (MelteToWetGasCompressorResult)equipmentResults, description);
                List<DataItem> intakes = MultiphaseBoosterResultsHelper.BuildMelteToWetGasCompressorInputsPosting(resultService, (MelteToWetGasCompressorResult)equipmentResults, description);

                dataItems.AddRange(response);
                dataItems.AddRange(intakes);
            }
            // InjectionType and InjectionFluid are posted as the strings the result holds, which
            // are the values AddAssociatedFluidResult set if it ran on this result.
            InjectorResult injResult = equipmentResults as InjectorResult;
            if (injResult != null)
            {
                dataItems.Add(resultService.CreateScalarDataItem("InjectionType", name, description, null, null, injResult.InjectionType));
                dataItems.Add(resultService.CreateScalarDataItem("InjectionFluid", name, description, null, null, injResult.FluidName));
            }
            return dataItems;
        }
    }
}
