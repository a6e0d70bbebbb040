/*
 * Builds the lists of sensitivity variables that can be shown and changed for an operation, and
 * the branch equipment lists they come from. GetSensitivities picks a builder from a static table
 * by the operation's exact runtime type. Most builders walk the first network's path from the
 * producer to the terminator through a GenerateTerminatedEquipmentList overload, which expands
 * wellheads and flowlines into their parts and appends special sensitivity objects. Each item then
 * goes through GenerateDisplaySensitivityList and GetDisplaySensitivities, which read attributed
 * properties by reflection, go one level into child equipment, and let owner-specific validation
 * filter the result. Other helpers find measurement points on a branch, split a branch into inflow
 * and outflow, and store a chosen custom variable inside a transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using System.Text;
using System.Linq.Expressions;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Sensitivity
{
    ///<summary>This class implements a helper class to support the display and management of sensitivity variables for operations, sensitivity cases, etc.
    ///</summary>
    public static class DisplaySensitivitiesHelper
    {
        #region DisplaySensitivities

        /// <summary>
        /// Maps each supported operation type to its builder. The lookup uses the exact runtime
        /// type as the key, so a type derived from one of these operations finds no entry unless it
        /// is added here itself.
        /// </summary>
        private static readonly Dictionary<Type, Func<IOperation, IStatus, IStrictOption<IEnumerable<SensitivityVariableDisplay>>>> generator =
            new Dictionary<Type, Func<IOperation, IStatus, IStrictOption<IEnumerable<SensitivityVariableDisplay>>>>
                {
                    {typeof (PressureTempProfileOperation), PressureTempProfileSensVars},
                    {typeof (NodalAnalysisOperation), NodalAnalysisSensVars},
                    {typeof (WellCurvesOperation), WellCurveSensVars},
                    { typeof (SystemAnalysisOperation), SystemAnalysisSensVars},
                    { typeof (GLDiagnosticsOperation), GLDiagnosticsSensVars},
                    { typeof (VFPTablesOperation), VfpDisplaySensitivitiesHelper.VfpTablesSensVars}, // VFP operation
                };

        /// <summary>
        /// This API is used to get the list of SensitivityVariableDisplay for the related operation and Status
        /// </summary>
        /// <param name="operation">Operation for which the sensitivity variables to be retrieved</param>
        /// <param name="status">the out parameter for Status</param>
        /// <returns>SensitivityVariableDisplay list for the operation</returns>
        public static IStrictOption<IEnumerable<SensitivityVariableDisplay>> GetSensitivities(IOperation operation, IStatus status)
        {
            // An operation type with no builder signals an error on status and returns None.
            // Callers must check the option, because they get no empty list in this case.
            if (!generator.ContainsKey(operation.GetType()))
            {
                status.SignalError("");
                return StrictOption.None<IEnumerable<SensitivityVariableDisplay>>();
            }
            // The key match guarantees the runtime type, so the `as` cast at the start of each
            // builder does not yield null for operations routed through here.
            return generator[operation.GetType()].Invoke(operation, status);
        }

        private static IStrictOption<IEnumerable<SensitivityVariableDisplay>> PressureTempProfileSensVars(IOperation operation, IStatus status)
        {
            // Builds the profile operation's variables from one branch list and then removes
            // whatever the operation solves for. If there is no producer it returns None without
            // signalling an error, unlike an unmapped type in GetSensitivities.
            var ptOperation = operation as PressureTempProfileOperation;

            if (ptOperation.Producer == null)
                return StrictOption.None<IEnumerable<SensitivityVariableDisplay>>();

            // An injection wellhead is walked from its outlet equipment back to the wellhead, so
            // producer and terminator swap roles. For an injecting WellHead W, producer becomes
            // W.WellOutletEquipment and terminator becomes W. A non-injecting W keeps producer W
            // and terminator BranchTerminator.
            bool bIsInjection = ptOperation.Producer is WellHead && (ptOperation.Producer as WellHead).IsInjection;
            Equipment producer = bIsInjection ? (ptOperation.Producer as WellHead).WellOutletEquipment : ptOperation.Producer;
            Equipment terminator = bIsInjection ? ptOperation.Producer : ptOperation.BranchTerminator;
            // Only Networks[0] is searched. The inflow system object and the gas-lift object are
            // appended after the equipment. Null objects are skipped, and the gas-lift object is
            // also dropped for a wellhead producer that has no gas-lift injections.
            var nodes = GenerateTerminatedEquipmentList(ptOperation, ptOperation.Model.Networks[0], SensitivityVariableType.varInflow, producer, terminator, false, new SpecialSensObject[] { ptOperation.InflowSystemSensitivity, ptOperation.GasliftSensitivity });

            var sensList = new List<SensitivityVariableDisplay>();
            foreach (var item in nodes)
            {
                // Each item's list comes back sorted by display name. Concatenating them gives an
                // order that follows the branch first and the names second.
                var singlelist = GenerateDisplaySensitivityList(item, SensitivityVariableType.varSensitivity, ptOperation.Model, ptOperation);
                sensList.AddRange(singlelist);
            }

            // These names are compared with each entry's PropertyName in the switch below. They
            // come from property-access expressions rather than string literals.
            var gasFlowName = Expressions.GetPropertyName((SpecialSensObject s) => s.GasFlowRate);
            var liquidFlowName = Expressions.GetPropertyName((SpecialSensObject s) => s.LiquidFlowRate);
            var massFlowName = Expressions.GetPropertyName((SpecialSensObject s) => s.MassFlowRate);

            var inletPressureName = Expressions.GetPropertyName((SpecialSensObject s) => s.InletPressure);
            var outletPressureName = Expressions.GetPropertyName((SpecialSensObject s) => s.OutletPressure);
            var reservoirPressureName = Expressions.GetPropertyName((FluidLink s) => s.ReservoirPressure);

            // The variable the operation calculates cannot also be a sensitivity. With
            // calcFlowrate, every GasFlowRate, LiquidFlowRate and MassFlowRate entry is dropped
            // from every owner, because the match uses the property name only. With
            // calcInletPressure, fluid-link reservoir pressure goes as well. calcCustom and any
            // other value leave the list unchanged.
            switch (ptOperation.CalculationVariableType)
            {
                case CalcVariableType.calcFlowrate:
                    sensList.RemoveAll(s => s.PropertyName == gasFlowName || s.PropertyName == liquidFlowName || s.PropertyName == massFlowName);
                    break;
                case CalcVariableType.calcInletPressure:
                    sensList.RemoveAll(s => s.PropertyName == inletPressureName || s.PropertyName == reservoirPressureName);
                    break;
                case CalcVariableType.calcOutletPressure:
                    sensList.RemoveAll(s => s.PropertyName == outletPressureName);
                    break;
                case CalcVariableType.calcCustom:
                    break;
            }

            return StrictOption.Some(sensList);
        }

        /// <summary>
        /// Lists the property names that NodalAnalysisSensVars strips from the outflow system
        /// object's entries, through the exclusion dictionary keyed by that object's name. The
        /// method is a lazy iterator, so each enumeration yields the same four names again.
        /// </summary>
        public static IEnumerable<string> GetInflowExcludedSystemSensitivities()
        {
            yield return "GasFlowRate";
            yield return "LiquidFlowRate";
            yield return "MassFlowRate";
            yield return "Uid";
        }

        /// <summary>
        /// Yields the same four names as the inflow list. NodalAnalysisSensVars uses it for the
        /// outflow side.
        /// </summary>
        public static IEnumerable<string> GetOutflowExcludedSystemSensitivities()
        {
            yield return "GasFlowRate";
            yield return "LiquidFlowRate";
            yield return "MassFlowRate";
            yield return "Uid";

        }

        /// <summary>
        /// Set custom variable used for Pressure/Temperature profile operation
        /// </summary>
        /// <param name="variable">SensitivityVariableDisplay to set on operation</param>
        /// <param name="operation">Operation where the sensitivity variable is to be set</param>
        /// <param name="status"> message the set was successful or not</param>
        public static IStrictOption<bool> SetCustomVariable(SensitivityVariableDisplay variable, IOperation operation, IStatus status, double minValue = double.NaN, double maxValue = double.NaN)
        {
            // The operation must be a PressureTempProfileOperation, since the cast result is
            // dereferenced at once. Without a producer the method returns None and changes
            // nothing.
            var ptOperation = operation as PressureTempProfileOperation;
            if (ptOperation.Producer == null)
                return StrictOption.None<bool>();

            try
            {
                // All edits happen in one transaction, with CalcVariable locked before it is
                // written. Any exception inside, Commit included, sends its message to status and
                // returns None instead of Some(true).
                using (INuTransaction t = NuDataManager.NewTransaction())
                {
                    t.Lock(ptOperation.CalcVariable);

                    // These fields are cleared first so that a null variable resets the selection
                    // to no name, no property and no unit, with both limits set to NaN.
                    ptOperation.CalcVariable.DisplayName = null;
                    ptOperation.CalcVariable.PropertyName = null;
                    ptOperation.CalcVariable.UnitMeasurementName = null;

                    ptOperation.CalcVariable.MinValue = double.NaN;
                    ptOperation.CalcVariable.MaxValue = double.NaN;
                    if (!(variable is null))
                    {
                        ptOperation.CalcVariable.DisplayName = variable.DisplayName;
                        ptOperation.CalcVariable.PropertyOwner = variable.PropertyOwner;
                        ptOperation.CalcVariable.PropertyName = variable.PropertyName;
                        ptOperation.CalcVariable.UnitMeasurementName = variable.UnitMeasurementName;
                        // The limits default to NaN when the caller passes none, so a selection
                        // made without limits stores NaN just as the reset does.
                        ptOperation.CalcVariable.MinValue = minValue;
                        ptOperation.CalcVariable.MaxValue = maxValue;
                        ptOperation.CalcVariable.BaseObject = variable.BaseObject;

                    }
                    t.Commit();
                }
            }
            catch (Exception ex)
            {
                status.SignalError(ex.Message);
                return StrictOption.None<bool>();
            }
            // Some(true) is returned for both a real selection and a reset to null.
            return StrictOption.Some(true);
        }

        /// <summary>
        /// Get SensitivityEquipment for custom PT model for a PT operation
        /// </summary>
        /// <param name="operation">Operation to get the SensitivityEquipment for</param>
        /// <param name="status"> message the set was successful or not</param>
        /// <returns>the list of named item for SensivitiyVariable in a PT operation</returns>
        public static IStrictOption<IEnumerable<INamedItem>> SingleBranchCustomVariableEquipmentList(IOperation operation, IStatus status)
        {
            // Lists the equipment on a single branch that has at least one variable to offer as a
            // custom variable. The operation must be a SingleBranchOperation, and without a
            // producer the method returns None.
            var ptOperation = operation as SingleBranchOperation;
            if (ptOperation.Producer == null)
                return StrictOption.None<IEnumerable<INamedItem>>();

            // The path runs from the operation's Context, read as Equipment, to the branch
            // terminator. This overload keeps junctions only when TreatAsSource is set, removes
            // sinks, and adds no system sensitivity objects.
            var allEqip = GenerateTerminatedEquipmentList(ptOperation.Model.Networks[0], ptOperation.Context as Equipment, ptOperation.BranchTerminator);
            if (ptOperation.Context != ptOperation.Producer)
            {
                // When the path starts somewhere other than the producer, the producer is added so
                // that it can still be chosen. When Context is the producer it is already in the
                // list, and adding it here would duplicate it.
                allEqip.Add(ptOperation.Producer);
            }
            // An item is kept only if it yields at least one entry with type varNone, no operation
            // and fluid properties excluded. Because the operation is null, a well string yields
            // nothing here: GetWellStringSensitivities returns empty for any operation that is not
            // a SystemPerformanceOperation.
            var equipList = allEqip.Where(item => GenerateDisplaySensitivityList(item, SensitivityVariableType.varNone, ptOperation.Model, null, true).Any()).ToList();
            return StrictOption.Some((IEnumerable<INamedItem>)equipList);
        }

        /// <summary>
        /// Get SensitivityVariableDisplay for custom PT model for a PT operation
        /// </summary>
        /// <param name="namedItem">NamedItem object to get the SensitivityVariableDisplay for PT Operation</param>
        /// <param name="operation">Operation to get the custom sensitivities for</param>
        /// <param name="status"> message the set was successful or not</param>
        /// <returns>the list of sensitivity variable display for custom PT operation</returns>
        public static IStrictOption<IEnumerable<SensitivityVariableDisplay>> SingleBranchCustomVariableList(NamedItem namedItem, IOperation operation, IStatus status)
        {
            var ptOperation = operation as SingleBranchOperation;
            if (ptOperation.Producer == null)
                return StrictOption.None<IEnumerable<SensitivityVariableDisplay>>();

            // Returns the custom choices for one chosen item, with fluid properties excluded. Here
            // the real operation is passed, so a well string can offer its five stream variables
            // when the operation is a SystemPerformanceOperation.
            var sensList = GenerateDisplaySensitivityList(namedItem, SensitivityVariableType.varNone, ptOperation.Model, ptOperation, exlcudeFluidProperties: true).ToList();
            return StrictOption.Some((IEnumerable<SensitivityVariableDisplay>)sensList);
        }

        private static IStrictOption<IEnumerable<SensitivityVariableDisplay>> WellCurveSensVars(IOperation operation, IStatus status)
        {
            // Uses the same injection swap and branch walk as the profile builder, but appends
            // only the gas-lift object and removes no calculated variable.
            var wcOperation = operation as WellCurvesOperation;

            if (wcOperation.Producer == null)
                return StrictOption.None<IEnumerable<SensitivityVariableDisplay>>();

            bool bIsInjection = wcOperation.Producer is WellHead && (wcOperation.Producer as WellHead).IsInjection;
            Equipment producer = bIsInjection ? (wcOperation.Producer as WellHead).WellOutletEquipment : wcOperation.Producer;
            Equipment terminator = bIsInjection ? wcOperation.Producer : wcOperation.BranchTerminator;
            var nodes = GenerateTerminatedEquipmentList(wcOperation, wcOperation.Model.Networks[0], SensitivityVariableType.varInflow, producer, terminator, false,
                                                     new SpecialSensObject[] { wcOperation.GasliftSensitivity });

            var sensList = new List<SensitivityVariableDisplay>();
            foreach (var item in nodes)
            {
                var singlelist = GenerateDisplaySensitivityList(item, SensitivityVariableType.varSensitivity, wcOperation.Model, wcOperation);
                sensList.AddRange(singlelist);
            }
            return StrictOption.Some(sensList);
        }
        private static IStrictOption<IEnumerable<SensitivityVariableDisplay>> SystemAnalysisSensVars(IOperation operation, IStatus status)
        {
            // Uses the same walk as the profile builder, with both the inflow system object and
            // the gas-lift object, and then removes the variable that the operation calculates.
            var saOperation = operation as SystemAnalysisOperation;

            if (saOperation.Producer == null)
                return StrictOption.None<IEnumerable<SensitivityVariableDisplay>>();

            bool bIsInjection = saOperation.Producer is WellHead && (saOperation.Producer as WellHead).IsInjection;
            Equipment producer = bIsInjection ? (saOperation.Producer as WellHead).WellOutletEquipment : saOperation.Producer;
            Equipment terminator = bIsInjection ? saOperation.Producer : saOperation.BranchTerminator;
            var nodes = GenerateTerminatedEquipmentList(saOperation, saOperation.Model.Networks[0], SensitivityVariableType.varInflow, producer, terminator, false, new SpecialSensObject[] { saOperation.InflowSystemSensitivity, saOperation.GasliftSensitivity });

            var sensList = new List<SensitivityVariableDisplay>();
            foreach (var item in nodes)
            {
                var singlelist = GenerateDisplaySensitivityList(item, SensitivityVariableType.varSensitivity, saOperation.Model, saOperation);
                sensList.AddRange(singlelist);
            }

            #region Remove Duplicates

            var gasFlowName = Expressions.GetPropertyName((SpecialSensObject s) => s.GasFlowRate);
            var liquidFlowName = Expressions.GetPropertyName((SpecialSensObject s) => s.LiquidFlowRate);
            var massFlowName = Expressions.GetPropertyName((SpecialSensObject s) => s.MassFlowRate);

            var inletPressureName = Expressions.GetPropertyName((SpecialSensObject s) => s.InletPressure);
            var outletPressureName = Expressions.GetPropertyName((SpecialSensObject s) => s.OutletPressure);
            var reservoirPressureName = Expressions.GetPropertyName((FluidLink s) => s.ReservoirPressure);

            switch (saOperation.CalculationVariableType)
            {
                case CalcVariableType.calcFlowrate:
                    sensList.RemoveAll(s => s.PropertyName == gasFlowName || s.PropertyName == liquidFlowName || s.PropertyName == massFlowName);
                    break;
                case CalcVariableType.calcInletPressure:
                    sensList.RemoveAll(s => s.PropertyName == inletPressureName || s.PropertyName == reservoirPressureName);
                    break;
                case CalcVariableType.calcOutletPressure:
                    sensList.RemoveAll(s => s.PropertyName == outletPressureName);
                    break;
                case CalcVariableType.calcCustom:
                    break;
            }
            #endregion

            return StrictOption.Some(sensList);
        }

        private static IStrictOption<IEnumerable<SensitivityVariableDisplay>> NodalAnalysisSensVars(IOperation operation, IStatus status)
        {
            // Splits the branch at the operation's measurement point into inflow and outflow
            // lists. Entries are tagged varInflow or varOutflow so the display can tell the two
            // sides apart. Without a producer the method returns None.
            var naOperation = operation as NodalAnalysisOperation;

            if (naOperation.Producer == null)
                return StrictOption.None<IEnumerable<SensitivityVariableDisplay>>();

            var inflowEquipts = new List<NamedItem>();
            var outflowEquipts = new List<NamedItem>();

            var wellhead = naOperation.Producer as WellHead;
            bool isInjectionNA = naOperation.IsInjectionNA();

            // The branch is walked from the producer unless the producer is an injecting wellhead,
            // in which case it starts from that well's outlet equipment. The gas-lift object is
            // also passed separately, and IsGasLiftInjectionFirstValve decides which side it
            // joins.
            if (DataHelper.IsNullObject(wellhead) || !isInjectionNA)
            {
                GenerateTerminatedEquipmentList(operation.Model.Networks[0], naOperation.MeasurementPoint, naOperation.Producer, naOperation.BranchTerminator, new[] { naOperation.InflowSystemSensitivity }, naOperation.OutflowSystemSensitivity, inflowEquipts, outflowEquipts, naOperation.GasliftSensitivity);
                // Removes from inflow the first item whose Name equals the outflow system object's
                // name. If no item matches, FirstOrDefault gives null and Remove(null) changes
                // nothing.
                var toolExcludeItem = inflowEquipts.FirstOrDefault(s => s.Name == naOperation.OutflowSystemSensitivity.Name);
                inflowEquipts.Remove(toolExcludeItem);
            }
            else
            {
                GenerateTerminatedEquipmentList(naOperation.Model.Networks[0], naOperation.MeasurementPoint, wellhead.WellOutletEquipment, naOperation.BranchTerminator, new[] { naOperation.InflowSystemSensitivity, naOperation.GasliftSensitivity }, naOperation.OutflowSystemSensitivity, inflowEquipts, outflowEquipts, naOperation.GasliftSensitivity);
            }

            var sensList = new List<SensitivityVariableDisplay>();

            // The key is an item name. GenerateDisplaySensitivityList looks it up with its first
            // entry's BaseObject.Name, so only the item with this name loses its GasFlowRate,
            // LiquidFlowRate, MassFlowRate and Uid entries, and all other items keep theirs.
            var excludeInflowSensitivites = new Dictionary<string, IList<string>>();
            excludeInflowSensitivites.Add(naOperation.OutflowSystemSensitivity.Name, new List<string>(GetInflowExcludedSystemSensitivities()));

            foreach (var item in inflowEquipts)
            {
                var singlelist = GenerateDisplaySensitivityList(item, SensitivityVariableType.varInflow,
                                                                naOperation.Model, naOperation,
                                                                excludeSensitivites: excludeInflowSensitivites);
                sensList.AddRange(singlelist);
            }

            // The outflow side gets its own dictionary built from the outflow name list, keyed by
            // the same object name.
            var excludeOutflowSensitivites = new Dictionary<string, IList<string>>();
            excludeOutflowSensitivites.Add(naOperation.OutflowSystemSensitivity.Name, new List<string>(GetOutflowExcludedSystemSensitivities()));

            foreach (var item in outflowEquipts)
            {
                var singlelist = GenerateDisplaySensitivityList(item, SensitivityVariableType.varOutflow,
                                                                naOperation.Model, naOperation,
                                                                excludeSensitivites: excludeOutflowSensitivites);
                sensList.AddRange(singlelist);
            }

            #region Remove Duplicates

            var gasFlowName = Expressions.GetPropertyName((SpecialSensObject s) => s.GasFlowRate);
            var liquidFlowName = Expressions.GetPropertyName((SpecialSensObject s) => s.LiquidFlowRate);
            var massFlowName = Expressions.GetPropertyName((SpecialSensObject s) => s.MassFlowRate);

            var inletPressureName = Expressions.GetPropertyName((SpecialSensObject s) => s.InletPressure);
            var outletPressureName = Expressions.GetPropertyName((SpecialSensObject s) => s.OutletPressure);
            var reservoirPressureName = Expressions.GetPropertyName((FluidLink s) => s.ReservoirPressure);

            // The calculated variable is removed across both sides together, by property name
            // alone, as in the profile builder.
            switch (naOperation.CalculationVariableType)
            {
                case CalcVariableType.calcFlowrate:
                    sensList.RemoveAll(s => s.PropertyName == gasFlowName || s.PropertyName == liquidFlowName || s.PropertyName == massFlowName);
                    break;
                case CalcVariableType.calcInletPressure:
                    sensList.RemoveAll(s => s.PropertyName == inletPressureName || s.PropertyName == reservoirPressureName);
                    break;
                case CalcVariableType.calcOutletPressure:
                    sensList.RemoveAll(s => s.PropertyName == outletPressureName);
                    break;
                case CalcVariableType.calcCustom:
                    break;
            }
            #endregion

            return StrictOption.Some(sensList);
        }

        private static IStrictOption<IEnumerable<SensitivityVariableDisplay>> GLDiagnosticsSensVars(IOperation operation, IStatus status)
        {
            // Uses the same walk as the profile builder, with the inflow system and gas-lift
            // objects, and removes no calculated variable.
            var glOperation = operation as GLDiagnosticsOperation;

            if (glOperation.Producer == null)
                return StrictOption.None<IEnumerable<SensitivityVariableDisplay>>();

            bool bIsInjection = glOperation.Producer is WellHead && (glOperation.Producer as WellHead).IsInjection;
            Equipment producer = bIsInjection ? (glOperation.Producer as WellHead).WellOutletEquipment : glOperation.Producer;
            Equipment terminator = bIsInjection ? glOperation.Producer : glOperation.BranchTerminator;
            var nodes = GenerateTerminatedEquipmentList((Operation)glOperation, glOperation.Model.Networks[0], SensitivityVariableType.varInflow, producer, terminator, false, new SpecialSensObject[] { glOperation.InflowSystemSensitivity, glOperation.GasliftSensitivity });

            var sensList = new List<SensitivityVariableDisplay>();
            foreach (var item in nodes)
            {
                var singlelist = GenerateDisplaySensitivityList(item, SensitivityVariableType.varSensitivity, glOperation.Model, glOperation);
                sensList.AddRange(singlelist);
            }
            return StrictOption.Some(sensList);
        }

        /// <summary>
        /// Indicates whether a property is excluded from sensitivity analysis.
        /// </summary>
        internal static bool IsExcludedFromSensitivity(string propertyName)
        {
            // The match is exact and case-sensitive. These names are skipped both when reading
            // attributed properties and when choosing child equipment to recurse into, so a child
            // reached only through an excluded property never contributes entries.
            switch (propertyName)
            {
                case "Name":
                case "Case":
                case "Sensitivity":
                case "Stream":
                case "TableType":
                case "Producer":
                case "Pattern":
                case "Completion":
                case "Event":
                case "Uid":
                case "SystemPerformanceOperations":
                case "BasePorts":
                case "ActualTemperature":
                case "UpperHeatTransferCoefficient":
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Collects each distinct fluid tied to the fluid links, sources and injectors in the list,
        /// ignoring every other item type. A fluid link resolves its fluid against the current
        /// workspace model, or against null when there is no workspace. Sources and injectors use
        /// their own network's model. Contains uses equality, so a fluid shared by several items
        /// appears once.
        /// </summary>
        public static List<Fluid> GetAllFluidsForSensitivity(List<NamedItem> eqlist)
        {
            var fluidlist = new List<Fluid>();
            foreach (var item in eqlist)
            {
                if (item is FluidLink)
                {
                    var fl = item as FluidLink;
                    if (!fluidlist.Contains(fl.GetAssociatedFluid(WorkspaceDataRoot.Current != null ? WorkspaceDataRoot.Current.Model : null)))
                    {
                        fluidlist.Add(fl.GetAssociatedFluid(WorkspaceDataRoot.Current != null ? WorkspaceDataRoot.Current.Model : null));
                    }
                }
                else if (item is Source)
                {
                    var fl = item as Source;
                    if (!fluidlist.Contains(fl.GetAssociatedFluid(fl.Network.Model)))
                    {
                        fluidlist.Add(fl.GetAssociatedFluid(fl.Network.Model));
                    }
                }
                else if (item is Injector)
                {
                    var fl = item as Injector;
                    if (!fluidlist.Contains(fl.GetAssociatedFluid(fl.Network.Model)))
                    {
                        fluidlist.Add(fl.GetAssociatedFluid(fl.Network.Model));
                    }
                }
            }
            return fluidlist;
        }

        public static List<SensitivityVariableDisplay> GenerateDisplaySensitivityList(NamedItem obj, SensitivityVariableType type, Model model, Operation operation = null, bool exlcudeFluidProperties = false, IDictionary<string, IList<string>> excludeSensitivites = null)
        {
            // The item acts as both the parent, which becomes BaseObject, and the first owner to
            // reflect over. The walk starts at level 0 with no visited map.
            var list = new List<SensitivityVariableDisplay>(
                GetDisplaySensitivities(obj, type, obj, null, model, exlcudeFluidProperties, operation)
            );

            //Filtering items that needs to be filtered from being displayed as a list of modifiable operation when a given parent item is selected.
            if (excludeSensitivites != null && excludeSensitivites.Any())
            {
                IList<string> sensVarsToBeRemoved = null;

                // Entries built for this item carry it as BaseObject, so the first entry's name
                // selects one exclusion list for the whole list. An empty list has no first entry,
                // and nothing is removed.
                var firstSens = list.FirstOrDefault();
                if (firstSens != null)
                    excludeSensitivites.TryGetValue(firstSens.BaseObject.Name, out sensVarsToBeRemoved);

                list.RemoveAll(x => sensVarsToBeRemoved != null && sensVarsToBeRemoved.Contains(x.PropertyName));
            }

            // The sort is ordinal, so uppercase sorts before lowercase; for example "Zeta" comes
            // before "alpha". List.Sort is not stable, so entries with the same display name can
            // appear in any order.
            list.Sort(CompareByDisplayName);

            // When the model's fluid type is not black oil, compositional-filtered properties are
            // removed. A null model skips this step.
            if (model != null && model.FluidType != FluidMode.fluidBlackOil)
            {
                list.RemoveAll(x => SensitivityVariable.FilteredCompositionalFluidProperties.Contains(x.PropertyName));
            }

            return list;
        }

        /// <summary>
        /// Builds five fixed entries for a well string: liquid, gas and mass flow rate, pressure
        /// and temperature. A null well string gives an empty list. So does any operation that is
        /// not a SystemPerformanceOperation, including null, because `is` is false for null.
        /// </summary>
        public static IList<SensitivityVariableDisplay> GetWellStringSensitivities(WellString wellString, Operation operation)
        {
            var display = new List<SensitivityVariableDisplay>();

            if (wellString == null)
            {
                return display;
            }

            //return so as to not show modifiable sensitivity variables for Fault diagnosis and Temp/pressure operations
            if (!(operation is SystemPerformanceOperation))
            {
                return display;
            }

            // Each entry lists the well string as BaseObject, but PropertyOwner is its
            // StreamOutlet, so the values belong to the outlet stream.
            var sourceEquip = wellString.StreamOutlet;
            var sourceSensVar = new SensitivityVariableDisplay();

            sourceSensVar.DisplayName = CoreResourceStrings.SV_Liquid_flowrate;
            sourceSensVar.BaseObject = wellString;
            sourceSensVar.UnitMeasurementName = "Volume Flow Rate";
            sourceSensVar.VariableType = SensitivityVariableType.varSensitivity;
            sourceSensVar.PropertyOwner = sourceEquip;
            sourceSensVar.PropertyName = "LiquidFlowRate";
            sourceSensVar.VariableResourceKey = "SV_Liquid_flowrate";
            display.Add(sourceSensVar);

            sourceSensVar = new SensitivityVariableDisplay();
            sourceSensVar.DisplayName = CoreResourceStrings.SV_Gas_flowrate;
            sourceSensVar.BaseObject = wellString;
            sourceSensVar.UnitMeasurementName = "Surface Gas Volume Flow Rate";
            sourceSensVar.VariableType = SensitivityVariableType.varSensitivity;
            sourceSensVar.PropertyOwner = sourceEquip;
            sourceSensVar.PropertyName = "GasFlowRate";
            sourceSensVar.VariableResourceKey = "SV_Gas_flowrate";
            display.Add(sourceSensVar);

            sourceSensVar = new SensitivityVariableDisplay();
            sourceSensVar.DisplayName = CoreResourceStrings.SV_Mass_flowrate;
            sourceSensVar.BaseObject = wellString;
            sourceSensVar.UnitMeasurementName = "Mass Flow Rate";
            sourceSensVar.VariableType = SensitivityVariableType.varSensitivity;
            sourceSensVar.PropertyOwner = sourceEquip;
            sourceSensVar.PropertyName = "MassFlowRate";
            sourceSensVar.VariableResourceKey = "SV_Mass_flowrate";
            display.Add(sourceSensVar);

            sourceSensVar = new SensitivityVariableDisplay();
            sourceSensVar.DisplayName = CoreResourceStrings.SV_Pressure;
            sourceSensVar.BaseObject = wellString;
            sourceSensVar.UnitMeasurementName = "Pressure";
            sourceSensVar.VariableType = SensitivityVariableType.varSensitivity;
            sourceSensVar.PropertyOwner = sourceEquip;
            sourceSensVar.PropertyName = "Pressure";
            sourceSensVar.VariableResourceKey = "SV_Pressure";
            display.Add(sourceSensVar);

            sourceSensVar = new SensitivityVariableDisplay();
            sourceSensVar.DisplayName = CoreResourceStrings.SV_Temperature;
            sourceSensVar.BaseObject = wellString;
            sourceSensVar.UnitMeasurementName = "Temperature";
            sourceSensVar.VariableType = SensitivityVariableType.varSensitivity;
            sourceSensVar.PropertyOwner = sourceEquip;
            sourceSensVar.PropertyName = "Temperature";
            sourceSensVar.VariableResourceKey = "SV_Temperature";
            display.Add(sourceSensVar);

            // The well string's own validation may drop or change entries, and its result replaces
            // the fixed list.
            display = new List<SensitivityVariableDisplay>(wellString.ValidateDisplaySensitivities(wellString, SensitivityVariableType.varSensitivity, display, operation.Model, false, operation));
            return display;
        }
        /// <summary>
        /// Reads properties marked with SensitivityAttribute on owner and reports them under
        /// parent. At level 0 it also descends once into child equipment held in properties, at
        /// level 1, and a visited map prevents repeat visits. Owner-specific validation then
        /// filters the list at each level.
        /// </summary>
        public static IList<SensitivityVariableDisplay> GetDisplaySensitivities(NamedItem parent, SensitivityVariableType type, ModelItem owner, Dictionary<object, bool> visitedMap, Model model, bool excludeFluidProperties, Operation operation, int level = 0)
        {
            var wellString = parent as WellString;
            // A well string parent always returns the fixed stream list, whatever the owner or
            // level.
            if (!(wellString is null))
            {
                return GetWellStringSensitivities(wellString, operation);
            }

            #region Extract class properties with SensitivityAttribute

            var display = new List<SensitivityVariableDisplay>();

            if (DataHelper.IsNullObject(owner))
                return display;

            var type1 = owner.GetType();
            var properties = type1.GetProperties();

            var resourcemanager = CoreResourceStrings.ResourceManager;
            // For these property names the display name comes from the resource manager under the
            // property name instead of from a DescriptionAttribute. If no resource exists, the
            // entry survives only if it has a resource key.
            var noUnitsMeasurementRelatedSpecialCases = new string[] { "BoosterCompressionOption", "Direction", "CompressionUnit", "EquipmentChokeModel", "EquipmentHeatModel", "EntrainmentRatio", "UT" };

            var booster = owner as MultiphaseBooster;

            foreach (var prop in properties)
            {
                // Properties whose type is not publicly visible, or whose name is excluded, are
                // skipped before any attribute is read.
                if (!prop.PropertyType.IsVisible || prop.PropertyType.IsNotPublic || IsExcludedFromSensitivity(prop.Name))
                    continue;

                object[] attr = prop.GetCustomAttributes(typeof(SensitivityAttribute), false);
                if (attr.Length > 0)
                {

                    string unitsMeasurementName;
                    string resourceKey;
                    string displayedName;

                    if (noUnitsMeasurementRelatedSpecialCases.Contains(prop.Name))
                    {
                        string resstring = resourcemanager.GetString(prop.Name);
                        displayedName = resstring;
                    }
                    else
                    {
                        // Any other attributed property that lacks a DescriptionAttribute is
                        // skipped entirely, even though it carries SensitivityAttribute.
                        attr = prop.GetCustomAttributes(typeof(DescriptionAttribute), false);
                        if (attr.Length == 0)
                        {
                            continue;
                        }
                        displayedName = ((DescriptionAttribute)attr[0]).Description;
                    }

                    // OutletMasterVariable always gets the Pressure unit, whatever attribute it
                    // carries.
                    if (prop.Name == "OutletMasterVariable")
                    {
                        unitsMeasurementName = "Pressure";
                    }
                    else
                    {
                        attr = prop.GetCustomAttributes(typeof(Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute), false);
                        if (attr.Length == 0)
                        {
                            // An empty unit name marks a property with no unit attribute.
                            unitsMeasurementName = string.Empty;
                        }
                        else
                        {
                            unitsMeasurementName = ((Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute)attr[0]).UnitMeasurementName;
                        }
                    }

                    attr = prop.GetCustomAttributes(typeof(SensitivityResourceKeyAttribute), false);
                    if (attr.Length == 0)
                    {
                        resourceKey = string.Empty;
                    }
                    else
                    {
                        resourceKey = ((SensitivityResourceKeyAttribute)attr[0]).ResourceKey;
                    }

                    // An entry is kept when either its display name or its resource key is not
                    // blank.
                    if (!string.IsNullOrWhiteSpace(displayedName) || !string.IsNullOrWhiteSpace(resourceKey))
                    {
                        if (booster != null)
                        {
                            // For these two booster types, the entry named "Design Efficiency"
                            // gets the resource key SVX_DesignEfficiency in place of any key from
                            // its attribute.
                            if (booster.BoosterType == BoosterType.melteToBooster || booster.BoosterType == BoosterType.melteToWetGasCompressor)
                            {
                                if (displayedName == "Design Efficiency")
                                {
                                    resourceKey = "SVX_DesignEfficiency";
                                }
                            }
                        }

                        var display1 = new SensitivityVariableDisplay();
                        display1.DisplayName = displayedName;
                        display1.BaseObject = parent;
                        display1.UnitMeasurementName = unitsMeasurementName;
                        display1.VariableType = type;
                        display1.PropertyOwner = owner;
                        display1.PropertyName = prop.Name;
                        display1.VariableResourceKey = resourceKey;

                        display.Add(display1);
                    }
                }
            }

            // The top call creates the map that the recursive calls then share. Marking owner here
            // stops a child property from leading back to it.
            if (visitedMap == null)
                visitedMap = new Dictionary<object, bool>();
            visitedMap[owner] = true;

            // Only level 0 recurses, and children are called with level 1, so the search goes at
            // most one level below the item.
            if (level == 0)
            {

                foreach (var prop in properties)
                {
                    if (!prop.PropertyType.IsVisible || prop.PropertyType.IsNotPublic) continue;
                    if (IsExcludedFromSensitivity(prop.Name)) continue;
                    var propNamespace = prop.PropertyType.Namespace;

                    // Only properties declared with a type in the Equipments namespace are
                    // followed. Connections are excluded both by their declared type and by their
                    // runtime value.
                    if (propNamespace != "Velroren.Production.Engineering.Model.StandardDomain.Equipments") continue;
                    if (typeof(Connection).IsAssignableFrom(prop.PropertyType)) continue;

                    var propertyValue = prop.GetValue(owner, null) as ModelItem;
                    if (propertyValue == null)
                        continue;

                    if (propertyValue is Connection)
                    {
                        continue;
                    }

                    if (DataHelper.IsNullObject(propertyValue))
                        continue;

                    // A child that has already been visited is not read again. Child entries keep
                    // the original parent as BaseObject. A child entry is dropped if one with the
                    // same PropertyName and DisplayName is already present; for example, a child's
                    // Diameter is skipped when the parent already lists Diameter under that name.
                    if (!visitedMap.ContainsKey(propertyValue) || !visitedMap[propertyValue])
                    {
                        visitedMap[propertyValue] = true;
                        foreach (var item in GetDisplaySensitivities(parent, type, propertyValue, visitedMap, model, excludeFluidProperties, operation, 1))
                        {
                            if (!display.Any(x => x.PropertyName == item.PropertyName && x.DisplayName == item.DisplayName))
                            {
                                display.Add(item);
                            }

                        }
                    }
                }
            }

            // NamedItem validation is checked first, so an owner that is a NamedItem never reaches
            // the branches below. Completion and pipe heat transfer owners use their own extension
            // validators.
            if (owner is NamedItem)
                display = new List<SensitivityVariableDisplay>(((NamedItem)owner).ValidateDisplaySensitivities(parent, type, display, model, excludeFluidProperties, operation));
            else if (owner is CompletionModel)
                display = new List<SensitivityVariableDisplay>(CompletionExtension.ValidateDisplaySensitivities((CompletionModel)owner, display));
            else if (owner is PipeHeatTransfer)
                display = new List<SensitivityVariableDisplay>(PipeHeatTransferExtension.ValidateDisplaySensitivities((PipeHeatTransfer)owner, display, parent, model));

            else if (owner is ESPCatalogData)
            {
                // For ESP catalog data, the EquipmentName entry is removed when this catalog owns
                // it.
                display.RemoveAll(delegate (SensitivityVariableDisplay sensVar)
                {
                    if (sensVar.PropertyOwner is ESPCatalogData && sensVar.PropertyName == "EquipmentName")
                    {
                        return true;
                    }
                    return false;
                });
            }

            else if (owner is PCPCatalogData)
            {
                // For PCP catalog data, the EquipmentName entry owned by the catalog is removed in
                // the same way.
                display.RemoveAll(delegate (SensitivityVariableDisplay sensVar)
                {
                    if (sensVar.PropertyOwner is PCPCatalogData && sensVar.PropertyName == "EquipmentName")
                    {
                        return true;
                    }
                    return false;
                });
            }

            #endregion Extract class properties with SensitivityAttribute
            return display;
        }

        /// <summary>
        /// Compares display names ordinally and returns 1 whenever either entry is null.
        /// </summary>
        private static int CompareByDisplayName(SensitivityVariableDisplay first, SensitivityVariableDisplay second)
        {
            if (first != null && second != null)
            {
                return string.Compare(first.DisplayName, second.DisplayName, StringComparison.Ordinal);
            }
            return 1;
        }
        #endregion

        #region BranchMethods
        ///<summary>
        ///This function returns true if the wellhead is in the wellbore. 
        ///</summary>
        public static bool IsInWellbore(this WellHead wellhead, MeasurementPoint nodalPoint)
        {
            // Returns true only when the chain from measurement point to well string to borehole
            // exists and leads to this wellhead. Any null link in that chain gives false.
            if (nodalPoint == null)
                return false;

            var wellString = nodalPoint.WellString;
            if (wellString == null)
                return false;

            var borehole = wellString.Borehole;
            if (borehole == null)
                return false;

            return borehole.WellHead == wellhead;
        }

        public static IList<NamedItem> GetFlowlineEquipmentList(Flowline flowline)
        {
            // A flowline is represented in sensitivity lists only by its Section.
            var list = new List<NamedItem>(); //must return NamedItem as the whole  sensitivity framework is built on this

            list.Add(flowline.Section);
            return list;
        }

        /// <summary>
        /// returns all possible measurement points in <paramref name="network"/>, which is located in a well
        /// string of well connection, defined by a producing equipment, either upstream or downstream
        /// </summary>
        /// <remarks>
        /// If <paramref name="terminator"/> and/or <paramref name="producer"/> is/are null, it get operation regular  branch measurement points ignores null
        /// item (closed branch), if it is a well, only gets the measurement points. (open branch)
        /// </remarks>
        public static List<MeasurementPoint> FindMeasurementPointsForBranch(Network network, Equipment producer, Equipment terminator)
        {

            // Collects measurement points in three steps: find the path from the producer to the
            // terminator, keep surface points on that path, then add suitable downhole points of
            // the active wellheads on it. A null network gives an empty list, and a null producer
            // leaves the path empty.
            var measurementPoints = new List<MeasurementPoint>();

            if (!DataHelper.IsNullObject(network))
            {
                var items = new List<NamedItem>();
                WellHead wellhead = producer as WellHead;
                if (producer != null)
                {
                    // Only an injecting wellhead that has outlet equipment is walked from that
                    // outlet. Every other producer is walked from itself.
                    if (DataHelper.IsNullObject(wellhead) || DataHelper.IsNullObject(wellhead.WellOutletEquipment) || !wellhead.IsInjection)
                    {
                        items.AddRange(network.FindPathsConnectingNodes(producer, terminator, true));
                    }
                    else
                    {
                        items.AddRange(network.FindPathsConnectingNodes(wellhead.WellOutletEquipment, terminator, true));
                    }

                }

                foreach (var point in network.SurfaceMeasurementPoints)
                {
                    if (point.ConnectionPoint != null)
                    {
                        var startEquipment = point.ConnectionPoint.StartEquipment;
                        var endEquipment = point.ConnectionPoint.EndEquipment;

                        // If the path is just the wellhead, only surface points whose connection
                        // touches the wellhead are kept. No other test applies in that case.
                        if (items.Count == 1 && items.First() == wellhead)
                        {
                            if (startEquipment == wellhead || endEquipment == wellhead)
                                measurementPoints.Add(point);
                            continue;
                        }

                        // A surface point is kept when its start equipment lies on the path and
                        // its end is either null or also on the path. A point whose end leaves the
                        // path is not added.
                        if (startEquipment != null && items.Contains(startEquipment))
                        {
                            if (endEquipment == null || items.Contains(endEquipment))
                            {
                                if (!measurementPoints.Contains(point))
                                {
                                    measurementPoints.Add(point);
                                }
                            }
                        }
                    }
                }

                // For each active wellhead on the path, points along its longest flow path are
                // split into inflow and outflow. A point is added when the side selected by the
                // well's mode holds no FluidLink: outflow for a producing well, inflow for an
                // injecting one.
                foreach (var item in items)
                {
                    var eachWellhead = item as WellHead;
                    if (eachWellhead != null && eachWellhead.IsActive)
                    {
                        var flowPath = eachWellhead.GetLongestFlowPath();
                        if (flowPath != null)
                        {
                            var nodesForWell = eachWellhead.FindAllMeasurementPoints(flowPath);

                            foreach (var node in nodesForWell)
                            {
                                var inflow = new List<NamedItem>();
                                var outflow = new List<NamedItem>();
                                eachWellhead.SplitWellEquipment(node, inflow, outflow);

                                if (!measurementPoints.Contains(node))
                                {
                                    var terminatedList = eachWellhead.IsInjection ? inflow : outflow;
                                    if (terminatedList.OfType<FluidLink>().Count() == 0)
                                    {
                                        measurementPoints.Add(node);
                                    }
                                }
                            }

                        }
                    }
                }

            }

            return measurementPoints;
        }

        public static List<NamedItem> FindActiveBranchEquipmentsIfNotNull(this Network network, Equipment producer, Equipment terminator = null)
        {
            // A null network gives a new empty list instead of calling into the network.
            return DataHelper.IsNullObject(network) ? new List<NamedItem>() : network.FindActiveBranchEquipments(producer, terminator);
        }

        public static List<NamedItem> GenerateTerminatedEquipmentList(Network network, Equipment producer, NamedItem terminator)
        {
            var fposnodes = new List<NamedItem>();

            if (!DataHelper.IsNullObject(producer))
            {
                // Every path item must be Equipment, because the foreach below casts each one. A
                // null producer leaves the path empty.
                fposnodes = network.FindPathsConnectingNodes(producer, terminator as Equipment).ToList();
            }

            var list = new List<NamedItem>();

            foreach (Equipment item in fposnodes)
            {
                if (item is WellHead)
                {
                    list.AddRange(((WellHead)item).GetWellEquipmentList());
                }
                else if (item is Flowline)
                {
                    list.AddRange(GetFlowlineEquipmentList((Flowline)item));
                }
                else
                {
                    list.Add(item);
                }
            }

            // Junctions survive only when TreatAsSource is set, and every sink is removed.
            list.RemoveAll(item => item is Junction && !((Junction)item).TreatAsSource);
            list.RemoveAll(item => item is Sink);
            
            return list;
        }

        public static void GenerateTerminatedEquipmentList(Network network, bool isInjectionNa, MeasurementPoint point, Equipment producer, List<NamedItem> inflow, List<NamedItem> outflow)
        {
            // Delegates with no terminator, system sensitivity objects or gas-lift object, so only
            // equipment is split.
            GenerateTerminatedEquipmentList(network, point, producer, null, null, null, inflow, outflow, null);
        }

        public static void GenerateTerminatedEquipmentList(Network network, bool isInjectionNa, MeasurementPoint point, Equipment producer, NamedItem terminator, List<NamedItem> inflow, List<NamedItem> outflow)
        {
            // Delegates like the overload above, but limits the walk to the given terminator.
            GenerateTerminatedEquipmentList(network, point, producer, terminator, null, null, inflow, outflow, null);
        }

        //GasLiftValve is always on production... except in few cases, in such cases place GLV at the end of inflow terminated list
        private static bool IsGasLiftInjectionFirstValve(WellHead wellhead, MeasurementPoint point)
        {
            // Returns true when the gas-lift object belongs to the inflow side. It needs a
            // wellhead producer that uses gas-lift valves.
            if (wellhead == null)
                return false;
            if (!wellhead.UseGasliftValve)
                return false;
            var downholeLocation = point.Location as DownholeLocation;
            if (downholeLocation == null)
            {
                // A surface point counts when its connection touches the wellhead at either end.
                var refPointConnection = point.ConnectionPoint;
                return refPointConnection.EndEquipment == wellhead || (refPointConnection.StartEquipment == wellhead);
            }
            if (!wellhead.GasliftInjections.Any())
                return false;
            foreach (var eachGlP in wellhead.GasliftInjections)
            {
                var eachGlDownholeLocation = eachGlP.Location as DownholeLocation;
                if (eachGlDownholeLocation == null)
                    continue;
                // A downhole point counts only if no downhole injection lies above it. For
                // example, a point at 1000 with injections at 1500 and 2000 gives true, while an
                // injection at 800 gives false. Injections without a downhole location are
                // ignored.
                if (downholeLocation.TopMeasuredDepth > eachGlDownholeLocation.TopMeasuredDepth)
                    return false;
            }
            return true;
        }

        public static void GenerateTerminatedEquipmentList(Network network, MeasurementPoint point, Equipment producer, NamedItem terminator,
            IEnumerable<SpecialSensObject> inflowSystemsens, SpecialSensObject outflowSystemsens, List<NamedItem> inflow, List<NamedItem> outflow, SpecialSensObject gasLift = null)
        {
            // A null measurement point returns at once and leaves both lists unchanged.
            if (DataHelper.IsNullObject(point))
                return;

            var fposnodes = new List<NamedItem>();

            if (!DataHelper.IsNullObject(producer))
            {
                fposnodes = network.FindPathsConnectingNodes(producer, terminator as Equipment, true).ToList();
            }

            var connectedList = new List<NamedItem>();
            // Stays true while the walk is upstream of the measurement point. Once it is false,
            // expanded items go to outflow.
            var hasAssignedFluid = true;

            #region FormListForSensitivities
            foreach (var item in fposnodes)
            {
                // Inactive items add no equipment, but they still reach the end-of-loop check and
                // can switch the side.
                if (item.IsActive)
                {
                    if (item is WellHead)
                    {
                        var well = item as WellHead;
                        // When the point lies in this well's wellbore, the well's own equipment is
                        // split at the point directly into inflow and outflow, and every later
                        // item goes to outflow.
                        if (IsInWellbore(well, point))
                        {
                            well.SplitWellEquipment(point, inflow, outflow);
                            hasAssignedFluid = false;
                            continue;
                        }
                    }

                    var eqlist = new List<NamedItem>();

                    if (item is WellHead)
                    {
                        eqlist.AddRange(((WellHead)item).GetWellEquipmentList());
                    }
                    else if (item is Flowline)
                    {
                        eqlist.AddRange(GetFlowlineEquipmentList((Flowline)item));
                    }
                    else
                    {
                        eqlist.Add(item);
                    }

                    if (hasAssignedFluid)
                    {
                        connectedList.AddRange(eqlist);
                    }
                    else
                    {
                        outflow.AddRange(eqlist);
                    }
                }
                // The item at either end of the point's connection has already been placed on the
                // current side before the switch. For a path Source S, Flowline F, Separator P
                // with the point on F→P, S and F's section go to inflow, the switch happens at F,
                // and P goes to outflow.
                if (point.ConnectionPoint.EndEquipment == item || point.ConnectionPoint.StartEquipment == item)
                {
                    hasAssignedFluid = false;
                }
            }

            // Upstream surface items are appended after any inflow items that a wellbore split
            // added earlier, so those split items come first.
            inflow.AddRange(connectedList);

            // Unlike the three-argument overload, this removes junctions even when they are
            // treated as sources.
            inflow.RemoveAll(item => item is Junction || item is Sink);
            outflow.RemoveAll(item => item is Junction || item is Sink);
            var fluidList = GetAllFluidsForSensitivity(inflow);
            fluidList.AddRange(GetAllFluidsForSensitivity(outflow));
            
            fluidList.RemoveAll(item => DataHelper.IsNullObject(item));

            // System objects are added after the junction and sink filter, so that filter never
            // removes them. Null inflow objects are skipped.
            if (inflowSystemsens != null)
            {
                inflow.AddRange(inflowSystemsens.Where(s => s != null));
            }

            if (!DataHelper.IsNullObject(outflowSystemsens))
            {
                outflow.Add(outflowSystemsens);
            }
            

            if (gasLift != null)
            {
                // For a producer that is not a wellhead, the check returns false, so the gas-lift
                // object goes to outflow.
                if (IsGasLiftInjectionFirstValve(producer as WellHead, point))
                    inflow.Add(gasLift);
                else
                    outflow.Add(gasLift);
            }

            #endregion
        }

        /// <summary>
        /// returns all possible items in <paramref name="network"/>, that are part either upstream or downstream of the node_producer item
        /// </summary>
        /// <remarks>
        /// <paramref name="terminator"/> and/or <paramref name="producer"/> can be null which gets all branch items,
        /// ignoring null item (closed branch), or in the case of wells, there will only be items added for wellbore.
        /// </remarks>
        public static IEnumerable<ModelItem> GenerateBranchModelItems(Network network, Equipment producer, Equipment terminator)
        {
            // Returns the path items plus the model when default settings are in use. A null
            // producer returns null, not an empty list.
            IEnumerable<ModelItem> fposnodes = null;

            if (!DataHelper.IsNullObject(producer))
            {
                fposnodes = network.FindPathsConnectingNodes(producer, terminator);
            }

            if (fposnodes == null)
                return null;

            var items = fposnodes.ToList();

            var list = new List<ModelItem>(items);

            Model model = network.Model;
            if(model != null)
            {

                // The model is added once the option is set, or once any wellhead or flowline on
                // the path uses its default correlation.
                var overrideFluidModels = model.GetBoolOption("Use Default Fluid Properties");
                if (Convert.ToBoolean(overrideFluidModels))
                {
                    if (!list.Contains(model))
                        list.Add(model);
                }
                else
                {
                    var useFlowLineCorrelation = items.Any(
                        x =>
                        (x is WellHead && ((WellHead)x).UseDefaultCorrelation) ||
                        (x is Flowline && ((Flowline)x).UseDefaultCorrelation));

                    if (useFlowLineCorrelation && !list.Contains(model))
                        list.Add(model);
                }

                // The second block repeats the test with the default heat-transfer flags. Contains
                // stops the model from being listed twice when both blocks qualify.
                var overrideThermalModels = model.GetBoolOption("Use Default Fluid Properties");
                if (Convert.ToBoolean(overrideThermalModels))
                {
                    if (!list.Contains(model))
                        list.Add(model);
                }
                else
                {
                    var useThermalModel = items.Any(
                        x =>
                        (x is WellHead && ((WellHead)x).UseDefaultHeatTransfer) ||
                        (x is Flowline && ((Flowline)x).UseDefaultHeatTransfer));

                    if (useThermalModel && !list.Contains(model))
                        list.Add(model);
                }
            }
            return list;
        }

        #endregion

        #region Sensitivity Methods

        public static List<NamedItem> GenerateTerminatedEquipmentList(SingleBranchOperation operation, NamedItem terminator)
        {
            // Walks the operation's first network from its producer to the given terminator and
            // appends only the inflow system object.
            return GenerateTerminatedEquipmentList(operation, operation.Model.Networks[0], SensitivityVariableType.varInflow, operation.Producer, terminator, false,
                                                new SpecialSensObject[] { operation.InflowSystemSensitivity });
        }

        /// <summary>
        /// Generate list of items connected to a single branch which are involved in sensitivity analysis.
        /// </summary>
        ///<param name="operation">Operation which needs sensitivity generating on it.</param>
        /// <param name="network">Network where the operation is.</param>
        /// <param name="sensType">SensitivityVariableType to identify items being used in sensitivity; range includes none, inflow, outflow, custom.</param>
        /// <param name="producer">The producing equipment/location where the operation is.</param>
        /// <param name="terminator">The phasepoint where the operation is.</param>
        /// <param name="checkOnly">Check to determine if operation has input or output from sensitivity</param>
        /// <param name="systemSensitivities">List of system sensitivity domain objects</param>
        /// <returns>list of items in the operation(equipments and/or description of equipments) involved in a single branch sensitivity.</returns>
        public static List<NamedItem> GenerateTerminatedEquipmentList(Operation operation, Network network, SensitivityVariableType sensType, Equipment producer, NamedItem terminator, bool checkOnly = false, params SpecialSensObject[] systemSensitivities)
        {
            // Expands every path item whatever its active state, removes junctions and sinks, and
            // then appends the non-null system objects in the order given. A null producer leaves
            // only those objects.
            var fposnodes = new List<NamedItem>();

            if (!DataHelper.IsNullObject(producer))
            {
                fposnodes = network.FindPathsConnectingNodes(producer, terminator as Equipment).ToList();
            }

            var list = new List<NamedItem>();

            foreach (var item in fposnodes)
            {
                var eqlist = new List<NamedItem>();

                if (item is WellHead)
                {
                    eqlist.AddRange(((WellHead)item).GetWellEquipmentList());
                }
                else if (item is Flowline)
                {
                    eqlist.AddRange(GetFlowlineEquipmentList((Flowline)item));
                }
                else
                {
                    eqlist.Add(item);
                }

                list.AddRange(eqlist);
            }

            list.RemoveAll(item => item is Junction || item is Sink);

            var isGlresponseop = operation != null && operation is GLResponseOperation;

            foreach (var sysSens in systemSensitivities.Where(s => s != null))
            {
                // A gas-lift object is dropped for a wellhead producer with no gas-lift
                // injections, unless the operation is a GLResponseOperation. A producer that is
                // not a wellhead always keeps it.
                if (sysSens.SensitivityType == SpecialSensObjectType.GasliftData) //Only add the dummy Gas lift sensitivity if the well has gas lift injection points
                {
                    var wellNode = producer as WellHead;
                    if (!(wellNode is null) && !isGlresponseop && !wellNode.GasliftInjections.Any()) continue; //if glresponse op then user can add later
                }
                list.Add(sysSens);
            }

            return list;
        }

        #endregion
    }
}
