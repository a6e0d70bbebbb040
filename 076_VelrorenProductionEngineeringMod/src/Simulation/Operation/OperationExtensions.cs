/*
 * Validates simulation operations and builds the sub code keywords used for their engine input.
 * GetOperationStatus dispatches on the operation's runtime type to a private check list that
 * returns the first failure it meets, or an all-fine status with code 0; failures carry code -1.
 * AddSubCodeKeyword stores each keyword under a lowercased "id.main.sub" key. The operation-level
 * and well inflow helpers all go through it, so they share its rule that the first writer of a key
 * wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    internal static class OperationExtensions
    {
        /// <summary>
        /// Only pressure-temperature profile and nodal analysis operations are checked. Any other
        /// type, and a null operation, gets an invalid status saying the check is not implemented.
        /// </summary>
        public static OperationStatus GetOperationStatus(this Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            if (operation is PressureTempProfileOperation)
            {
                PressureTempProfileOperation op = operation as PressureTempProfileOperation;
                // The variable is typed as the derived operation, so overload resolution picks the
                // private, more specific GetOperationStatus below rather than calling this method
                // again.
                return op.GetOperationStatus(sensitivities);
            }
            else if (operation is NodalAnalysisOperation)
            {
                NodalAnalysisOperation op = operation as NodalAnalysisOperation;
                return op.GetOperationStatus(sensitivities);
            }

            return new OperationStatus(false, -1, @"Operation status not implemented.", null, operation);
        }

        /// <summary>
        /// Checks run in a fixed order and the first one that fails decides the message: producer,
        /// then measurement point, then outlet pressure, where NaN marks an unset value. The
        /// sensitivities are not looked at.
        /// </summary>
        private static OperationStatus GetOperationStatus(this NodalAnalysisOperation operation, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            if (DataHelper.IsNullObject(operation.Producer))
            {
                return new OperationStatus(false, -1, CoreResourceStrings.OperationStatus_Invalid_Operation, null, operation);
            }
            else if (operation.MeasurementPoint == null)
            {
                return new OperationStatus(false, -1, @"Operation is invalid. Measurement point is not specified.", null, operation);
            }
            else if (double.IsNaN(operation.OutletPressure))
            {
                return new OperationStatus(false, -1, CoreResourceStrings.OperationStatus_Outlet_Pressure_Is_Not_Set, null, operation);
            }
            else if (DataHelper.IsNullObject(operation.Producer))
            {
                return new OperationStatus(false, -1, CoreResourceStrings.OperationStatus_Producer_Is_Not_Specified, null, operation);
            }

            var operationStatus = new OperationStatus(true, 0, CoreResourceStrings.OperationStatus_All_Fine, null, operation);
            return operationStatus;
        }

        /// <summary>
        /// Same first-failure rule: producer first, then outlet pressure only when the operation
        /// says it needs one, then the inputs the chosen calculation variable depends on, and last
        /// a clash between the sensitivity and the calculation variable.
        /// </summary>
        private static OperationStatus GetOperationStatus(this PressureTempProfileOperation operation, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            if (DataHelper.IsNullObject(operation.Producer))
            {
                return new OperationStatus(false, -1, CoreResourceStrings.OperationStatus_Producer_Is_Not_Specified, null, operation);
            }
            else if (operation.NeedOutletPressure() && DataHelper.IsNaN(operation.OutletPressure))
            {
                return new OperationStatus(false, -1, @"Operation is invalid. Outlet pressure is not specified.", null, operation);
            }

            // Any calculation variable type not listed here needs no further input and falls
            // through to the sensitivity check.
            switch (operation.CalculationVariableType)
            {
                case CalcVariableType.calcFlowrate:
                    if (double.IsNaN(operation.InletPressure))
                    {
                        return new OperationStatus(false, -1, @"Operation is invalid. Inlet pressure is not specified.", null, operation);
                    }

                    break;
                case CalcVariableType.calcInletPressure:
                    // A rate counts as missing only when liquid, mass and gas rate are all NaN;
                    // for example, liquid 100 with mass and gas NaN passes.
                    if (double.IsNaN(operation.LiquidFlowRate) && double.IsNaN(operation.MassFlowRate) && double.IsNaN(operation.GasFlowRate))
                    {
                        return new OperationStatus(false, -1, @"Operation is invalid. Liquid, Total or gas rate is not specified.", null, operation);
                    }

                    break;
                // Solving for outlet pressure, and the custom case, need both a rate and the inlet
                // pressure; if either is missing the operation fails.
                case CalcVariableType.calcOutletPressure:
                    if ((double.IsNaN(operation.LiquidFlowRate) && double.IsNaN(operation.MassFlowRate) && double.IsNaN(operation.GasFlowRate)) || double.IsNaN(operation.InletPressure))
                    {
                        return new OperationStatus(false, -1, @"Operation is not valid. Liquid, Total or gas rate and inlet pressure is not specified.", null, operation);
                    }

                    break;
                case CalcVariableType.calcCustom:
                    if ((double.IsNaN(operation.LiquidFlowRate) && double.IsNaN(operation.MassFlowRate) && double.IsNaN(operation.GasFlowRate)) || double.IsNaN(operation.InletPressure))
                    {
                        return new OperationStatus(false, -1, @"Operation is not valid. Liquid, Total or gas rate and inlet pressure is not specified.", null, operation);
                    }

                    break;
            }

            // Only the first sensitivity is compared, and sensitivities must not be null because
            // FirstOrDefault throws on a null source. The operation is rejected only when both
            // display names are non-blank, equal under invariant-culture comparison, and refer to
            // equal base objects. CalcVariable is read as soon as that first sensitivity has a
            // non-blank name, so it must be set then.
            var sensitiveSetting = sensitivities.FirstOrDefault();

            //// Check for the sensitity calc variable. 
            if (sensitiveSetting != null && !string.IsNullOrWhiteSpace(sensitiveSetting.DisplayName) && 
                !string.IsNullOrWhiteSpace(operation.CalcVariable.DisplayName) && 
                string.Compare(sensitiveSetting.DisplayName, operation.CalcVariable.DisplayName, StringComparison.InvariantCulture) == 0 &&
                sensitiveSetting.BaseObject.Equals(operation.CalcVariable.BaseObject))
            {
                return new OperationStatus(false, -1, @"Operation is invalid. Sensitivity setting variable and Calculation variable are same.", null, operation);
            }

            var operationStatus = new OperationStatus(true, 0, CoreResourceStrings.OperationStatus_All_Fine, null, operation);
            return operationStatus;
        }

        /// <summary>
        /// A null dictionary makes this a no-op. The key is the equipment id, the lowercased main
        /// code and the lowercased sub code joined by dots. The value is subCodevalue followed by
        /// the engine display symbol of the unit. For example, id 12, main "Manifold" and sub
        /// "FixedPressure" give the key "12.manifold.fixedpressure".
        /// </summary>
        public static void AddSubCodeKeyword(this IDictionary<string, string> subCodekeywords, int equipmentId, string unitMeasurementName, string mainCode, string subCode, string subCodevalue)
        {
            if (subCodekeywords != null)
            {
                string value = string.Format("{0}{1}", subCodevalue, Helper.GetEngineDisplaySymbol(unitMeasurementName));
                // mainCode and subCode are lowercased before the blank check below, so they must
                // not be null; blank ones are then skipped.
                string key = equipmentId.ToString() + "." + mainCode.ToLower() + "." + subCode.ToLower();

                // An existing key is kept and the new value dropped, so the first call for a given
                // equipment and code pair wins.
                if (!string.IsNullOrWhiteSpace(mainCode) && !string.IsNullOrWhiteSpace(subCode) && !subCodekeywords.ContainsKey(key))
                {
                    subCodekeywords.Add(equipmentId.ToString() + "." + mainCode.ToLower() + "." + subCode.ToLower(), value);
                }
            }
        }

        /// <summary>
        /// Keeps the sub code keyword also under the operation itself, where the operation's own
        /// lines (the tracked pressure, the nodal analysis header, the sensitivity lines) look it up.
        /// </summary>
        public static void AddTrackPressureLine(Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IBaseVariable variable,
            IDictionary<string, string> subCodekeywords, string mainCode, string subCode, string subCodevalue)
        {
            // A null variable is allowed and passes an empty unit name; the key uses the
            // operation's own id.
            AddSubCodeKeyword(subCodekeywords, operation.Id, variable?.UnitMeasurementName ?? string.Empty, mainCode, subCode, subCodevalue);
        }

        /// <inheritdoc cref="AddTrackPressureLine"/>
        public static void AddSensitivitySubCodeKeyword(Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IBaseVariable variable,
            IDictionary<string, string> subCodekeywords, string mainCode, string subCode, string subCodevalue)
        {
            AddTrackPressureLine(operation, variable, subCodekeywords, mainCode, subCode, subCodevalue);
        }

        /// <inheritdoc cref="AddTrackPressureLine"/>
        public static void AddSubCodeKeywordForNodalHeader(Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IBaseVariable variable,
            IDictionary<string, string> subCodekeywords, string mainCode, string subCode, string subCodevalue)
        {
            AddTrackPressureLine(operation, variable, subCodekeywords, mainCode, subCode, subCodevalue);
        }

        /// <summary>
        /// Adds well inflow entries for one sensitivity, or for the calculation variable when no
        /// sensitivity is given, and only when the producer is a wellhead; any other producer adds
        /// nothing.
        /// </summary>
        internal static void SetWellInflowControlParam(SingleBranchOperation operation, ISensitivityVariableExtension sens, IDictionary<string, string> subCodekeywords, string main, string sub, string subValue)
        {
            if (!(operation.Producer is WellHead))
            {
                return;
            }

            var producer = operation.Producer as WellHead;
            // An injector only takes a surface pressure sensitivity whose sub code is "manifold".
            // That entry is stored under the wellhead's id with the given main code and
            // "fixedPressure".
            if (producer.IsInjection)
            {
                //// Well is injector.  Add multiple sensitivities to MANIFOLD pc.
                //// If sensitivity applies to the manifold, add to manifold
                if (sens != null && sens.PropertyName == "Surface pressure" && string.Compare(sub.ToLower(), @"manifold") == 0)
                {
                    AddSubCodeKeyword(subCodekeywords, producer.Id, sens.UnitMeasurementName, main, "fixedPressure", subValue);
                }
            }
            else
            {
                //// Add multiple sensitivities to first active well inflow choke.
                //// get last well link.  If sensitivity and applies to well inflow choke, add to well inflow choke
                FluidLink fl = producer.FindDeepestActiveInflow();

                // A sensitivity on any other object adds nothing, since the calculation-variable
                // branch runs only when no sensitivity is given. In both branches the main code is
                // fixed to "wellinflow", the key uses the inflow link's id, and the passed main
                // code is not used.
                if (sens != null && fl.Id == sens.BaseObject.Id)
                {
                    //// If sensitivity applies to WellInflowDiameter, the manifold statement should
                    //// define either the wellInflowDiameter, or the rate, depending on the user selection of Calculation variable
                    if (sens.PropertyName == "Inflow diameter" && string.Compare(sub.ToLower(), @"wellinflow", true) == 0)
                    {
                        // Sub codes are compared ignoring case: inflow diameter pairs with
                        // "wellinflow", and inflow rate with "flowrate".
                        AddSubCodeKeyword(subCodekeywords, sens.BaseObject.Id, sens.UnitMeasurementName, @"wellinflow", @"diameter", subValue);
                    }
                    else if (sens.PropertyName == "Inflow rate" && string.Compare(sub.ToLower(), @"flowrate", true) == 0)
                    {
                        AddSubCodeKeyword(subCodekeywords, sens.BaseObject.Id, sens.UnitMeasurementName, @"wellinflow", @"flowrate", subValue);
                    }
                }
                else if (sens == null && operation.CalcVariable != null && fl.Id == operation.CalcVariable.BaseObject.Id)
                {
                    //// this is not supported in nodal analysis operation.
                    if (operation is NodalAnalysisOperation)
                    {
                        // Calculation-variable inflow entries are never added for nodal analysis
                        // operations.
                        return;
                    }

                    // Property names and sub codes pair up as in the sensitivity branch above,
                    // with the calculation variable's unit and base object id used instead.
                    if (operation.CalcVariable.PropertyName == "Inflow diameter" && string.Compare(sub.ToLower(), @"wellinflow", true) == 0)
                    {
                        AddSubCodeKeyword(subCodekeywords, operation.CalcVariable.BaseObject.Id, operation.CalcVariable.UnitMeasurementName, @"wellinflow", @"diameter", subValue);
                    }
                    else if (operation.CalcVariable.PropertyName == "Inflow rate" && string.Compare(sub.ToLower(), @"flowrate", true) == 0)
                    {
                        AddSubCodeKeyword(subCodekeywords, operation.CalcVariable.BaseObject.Id, operation.CalcVariable.UnitMeasurementName, @"wellinflow", @"flowrate", subValue);
                    }
                }
            }
        }
    }
}
