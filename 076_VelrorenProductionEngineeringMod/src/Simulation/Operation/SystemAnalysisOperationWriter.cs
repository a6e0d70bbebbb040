/*
 * Validates a system analysis operation and turns it into a single-branch engine input. Validate
 * runs first and returns a failed OperationStatus for the first missing input it finds.
 * GenerateOperationInput builds the branch text from the producer on the model's default network.
 * While doing so it fills a shared dictionary of extra main-section keyword lines, which the
 * wet-gas helper extends before OperationInputWriter assembles the final lines. The branch text is
 * an ordered sequence: a /CALCULATE line, an optional inlet-rate line, an optional /LIMITS line,
 * then /VARIATION lines ordered by the sensitivity method.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Writer for SystemAnalysisOperation
    /// </summary>
    internal class SystemAnalysisOperationWriter : Engineering.Model.StandardDomain.Simulation.Operation.OperationHandler<SystemAnalysisOperation>
    {
        /// <summary>
        /// Checks inputs in a fixed order and stops at the first failure, returning status code -1
        /// with a message. Only full success returns code 0. The checks run producer, then outlet
        /// pressure, then the inputs each calculation type needs, then a conflict between the
        /// calculated variable and the first sensitivity variable.
        /// </summary>
        protected override OperationStatus Validate(SystemAnalysisOperation operation, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            OperationStatus retVal = null;
            if (DataHelper.IsNullObject(operation.Producer))
            {
                retVal = new OperationStatus(false, -1, "No producer specified.", null, operation, Guid.Empty);
                return retVal;
            }
            // The outlet pressure is only required when NeedOutletPressure says the operation uses
            // it, so a NaN outlet pressure is accepted otherwise.
            if (operation.NeedOutletPressure() && DataHelper.IsNaN(operation.OutletPressure))
            {
                return new OperationStatus(false, -1, "The outlet pressure is not valid.", null, operation, Guid.Empty);
            }

            switch (operation.CalculationVariableType)
            {
                // Solving for flow rate needs only the inlet pressure; the flow rates are the
                // unknown here and are not checked.
                case CalcVariableType.calcFlowrate:
                    if (Double.IsNaN(operation.InletPressure))
                    {
                        retVal = new OperationStatus(false, -1, "The flow rate or inlet pressure is not valid."
                                                     , null, operation, Guid.Empty);
                        return retVal;
                    }
                    break;
                case CalcVariableType.calcInletPressure:
                    // One non-NaN rate of any kind is enough. All three must be NaN for this to
                    // fail, so liquid NaN with gas 500 passes.
                    if (Double.IsNaN(operation.LiquidFlowRate) && Double.IsNaN(operation.MassFlowRate) && Double.IsNaN(operation.GasFlowRate))
                    {
                        retVal = new OperationStatus(false, -1, "The flow rate or inlet pressure is not valid."
                                                     , null, operation, Guid.Empty);
                        return retVal;
                    }
                    break;
                case CalcVariableType.calcOutletPressure:
                    // Solving for outlet pressure needs both a flow rate (any one of the three)
                    // and an inlet pressure.
                    if ((Double.IsNaN(operation.LiquidFlowRate) && Double.IsNaN(operation.MassFlowRate) && Double.IsNaN(operation.GasFlowRate)) || Double.IsNaN(operation.InletPressure))
                    {
                        retVal = new OperationStatus(false, -1, "The flow rate or inlet pressure is not valid."
                                                     , null, operation, Guid.Empty);
                        return retVal;
                    }
                    break;
                case CalcVariableType.calcCustom:
                    // Custom calculation has the same requirements as outlet pressure: at least
                    // one rate and an inlet pressure.
                    if ((Double.IsNaN(operation.LiquidFlowRate) && Double.IsNaN(operation.MassFlowRate) && Double.IsNaN(operation.GasFlowRate)) || Double.IsNaN(operation.InletPressure))
                    {
                        retVal = new OperationStatus(false, -1, "The flow rate or inlet pressure is not valid."
                                                     , null, operation, Guid.Empty);
                        return retVal;
                    }
                    break;
            }

            // check constraints regarding Calculate variable
            SensitivityVariable sensitivityVar1 = operation.SensitivityList.First();
            // Relies on SensitivityList holding at least one entry, because First throws on an
            // empty sequence. A clash needs both names non-blank and equal by ordinal-style
            // CompareTo, and the same base object. Matching names on different objects are
            // allowed.
            if (!string.IsNullOrWhiteSpace(sensitivityVar1.DisplayName)
                   && !string.IsNullOrWhiteSpace(operation.CalcVariable.DisplayName)
                   && sensitivityVar1.DisplayName.CompareTo(operation.CalcVariable.DisplayName) == 0
                   && sensitivityVar1.BaseObject.Equals(operation.CalcVariable.BaseObject)
                )
            {
                retVal = new OperationStatus(false, -1, "Input variable of calculation cannot be used as sensitivity variable of calculation."
                                             , null, operation, Guid.Empty);
                return retVal;
            }

            retVal = new OperationStatus(true, 0, "Success generation of input data"
                                         , null
                                         , operation
                                         , Guid.Empty);
            return retVal;
        }

        /// <summary>
        /// extraMainLines starts empty in GetBranchLine and collects keyword lines while the branch
        /// is generated. The wet-gas helper then adds its own entries to it before the writer reads
        /// it. The writer gets a read-only view, so every addition must happen before this point.
        /// </summary>
        protected override OperationInput GenerateOperationInput(SystemAnalysisOperation operation, string currentWorkingDirectory, IEnumerable<ISensitivityVariableExtension> sensitivities, IEnumerable<IBoundaryPairExtension> boundaries)
        {
            IDictionary<string, string> extraMainLines;
            string branchLine = GetBranchLine(operation, out extraMainLines);

            WetgasCompressorMultipleSensitivityHelper wetGasHelper = new WetgasCompressorMultipleSensitivityHelper();
            wetGasHelper.AddExtraMainItemsForWetGasCompressors(operation, extraMainLines, sensitivities);

            OperationInputWriter inputWriter = new OperationInputWriter(operation, extraMainLines.AsReadOnly(), this.OutputVariables, false);
            // The case count comes from the operation and the sensitivity extensions, not from the
            // number of /VARIATION lines written into the branch.
            inputWriter.NumCases = operation.GetNumCases(sensitivities);
            inputWriter.CurrentWorkingDirectory = currentWorkingDirectory;

            string mainLines = inputWriter.GenerateSingleBranchInputLines(branchLine, true);

            OperationInput operatonInput = new OperationInput(inputWriter.KeywordInfoMap, inputWriter.RefrencedFiles, mainLines);

            return operatonInput;
        }

        #region Generate
        /// <summary>
        /// extraMainLines is always assigned, even when there is no default network, so callers can
        /// read it safely. In that case the branch line is an empty string and no keywords are
        /// collected.
        /// </summary>
        private string GetBranchLine(SystemAnalysisOperation operation, out  IDictionary<string, string> extraMainLines)
        {
            extraMainLines = new Dictionary<string, string>();
            Network topNetwork = operation.Model.DefaultNetwork;
            if (topNetwork != null)
            {
                // The producer is the only starting node, so startingNodes[0] in
                // CreateSingleBranch is always the producer.
                return CreateSingleBranch(operation, topNetwork, new object[] { operation.Producer }, extraMainLines);
            }
            return String.Empty;
        }

        /// <summary>
        /// Builds the branch text in four parts, in this order: the calculation keyword, the inlet
        /// rate, the limits, and the sensitivity variations. Engine keywords that belong in the
        /// main section are not written here; they go into extraMainLines through
        /// OperationInputHelper.
        /// </summary>
        private string CreateSingleBranch(SystemAnalysisOperation operation, Network network, object[] startingNodes, IDictionary<string, string> extraMainLines)
        {
            StringBuilder lines = new StringBuilder();

            string calcVar = string.Empty;

            // Maps the calculation type to the engine's /CALCULATE keyword. Any type not listed
            // leaves calcVar empty, giving a bare "  /CALCULATE " line.
            switch (operation.CalculationVariableType)
            {
                case CalcVariableType.calcInletPressure:
                    calcVar = "PRESSURE-INTAKE";
                    break;
                case CalcVariableType.calcOutletPressure:
                    calcVar = "PRESSURE-NODAL";
                    break;
                case CalcVariableType.calcFlowrate:
                    {
                        // For an injection wellhead the solved flow is an outlet flow, and
                        // FlowRateType picks which one. An unrecognised rate type falls back to
                        // liquid. Every other producer is solved as an intake rate.
                        if (operation.Producer is WellHead && (operation.Producer as WellHead).IsInjection)
                        {
                            switch (operation.FlowRateType)
                            {
                                case FlowRateType.LiquidFlowRate:
                                    calcVar = "OUTLET-LIQUID-FLOWRATE";
                                    break;
                                case FlowRateType.GasFlowRate:
                                    calcVar = "OUTLET-GAS-FLOWRATE";
                                    break;
                                case FlowRateType.MassFlowRate:
                                    calcVar = "OUTLET-TOTAL-FLOWRATE";
                                    break;
                                default:
                                    calcVar = "OUTLET-LIQUID-FLOWRATE";
                                    break;
                            }
                        }
                        else
                        {
                            calcVar = "RATE-INTAKE";
                        }
                    }
                    break;
                case CalcVariableType.calcCustom:
                    calcVar = "CUSTOM";
                    break;
            }

            // Caclculate Variable
            lines.AppendLine("  /CALCULATE " + calcVar);

            //Inlet Limit
            if (operation.CalculationVariableType != CalcVariableType.calcFlowrate)
            {
                if (operation.FlowRateType == FlowRateType.GasFlowRate && !Double.IsNaN(operation.GasFlowRate))
                {
                    // The unit name is read by reflection from the UnitMeasurementAttribute on the
                    // property. If the attribute is missing, the rate line is silently left out.
                    var propertyInfo = operation.GetType().GetProperty("GasFlowRate");
                    var attributes = propertyInfo.GetCustomAttributes(typeof(UnitMeasurementAttribute), false);
                    if (attributes.Length != 0)
                    {
                        UnitMeasurementAttribute unitInfo = (UnitMeasurementAttribute)attributes[0];
                        // The true argument to EngineHelper.Format appears in every inlet and
                        // outlet value written here. The "0.##" pattern keeps at most two
                        // decimals, so 1234.567 is written as 1234.57.
                        string rateline = string.Format("/INLET GAS-RATE = {0}", EngineHelper.Format("0.##", unitInfo.UnitMeasurementName, true, operation.GasFlowRate));
                        lines.AppendLine(rateline);
                    }
                }
                else if (operation.FlowRateType == FlowRateType.LiquidFlowRate && !Double.IsNaN(operation.LiquidFlowRate))
                {
                    var propertyInfo = operation.GetType().GetProperty("LiquidFlowRate");
                    var attributes = propertyInfo.GetCustomAttributes(typeof(UnitMeasurementAttribute), false);
                    if (attributes.Length != 0)
                    {
                        UnitMeasurementAttribute unitInfo = (UnitMeasurementAttribute)attributes[0];

                        string rateline = string.Format(CultureInfo.InvariantCulture, "/INLET LIQUID-RATE = {0}", EngineHelper.Format("0.##", unitInfo.UnitMeasurementName, true, operation.LiquidFlowRate));
                        lines.AppendLine(rateline);
                    }
                }
                else if (operation.FlowRateType == FlowRateType.MassFlowRate && !Double.IsNaN(operation.MassFlowRate))
                {
                    var propertyInfo = operation.GetType().GetProperty("MassFlowRate");
                    var attributes = propertyInfo.GetCustomAttributes(typeof(UnitMeasurementAttribute), false);
                    if (attributes.Length != 0)
                    {
                        UnitMeasurementAttribute unitInfo = (UnitMeasurementAttribute)attributes[0];
                        string rateline = string.Format(CultureInfo.InvariantCulture, "/INLET TOTAL-RATE = {0}", EngineHelper.Format("0.##", unitInfo.UnitMeasurementName, true, operation.MassFlowRate));
                        lines.AppendLine(rateline);
                    }
                }
            }

            // Each calculation type adds its own qualifier to /LIMITS. Outlet-pressure calculation
            // adds nothing here, and its limits line is never appended further down.
            string limits = "  /LIMITS";
            switch (operation.CalculationVariableType)
            {
                case CalcVariableType.calcFlowrate:
                    // If FlowRateType matches none of the three rates, the line stays as a bare "
                    // /LIMITS" with only the optional outlet limit.
                    if (operation.FlowRateType == FlowRateType.LiquidFlowRate)
                    {
                        limits += " LIQUID-RATE";
                    }
                    else if (operation.FlowRateType == FlowRateType.GasFlowRate)
                    {
                        limits += " GAS-RATE";
                    }
                    else if (operation.FlowRateType == FlowRateType.MassFlowRate)
                    {
                        limits += " TOTAL-RATE";
                    }
                    break;
                case CalcVariableType.calcInletPressure:
                    limits += " INTAKE-P";
                    break;
                case CalcVariableType.calcCustom:
                    // Custom limits say whether the target rises with the adjusted property
                    // (DIRECT) or falls (INVERSE). They also give the search range and the object
                    // property the engine sets. For example, a base object named P1 with property
                    // Speed ends in " SET VALUE P1 Speed".
                    limits = limits + " USER =" + (operation.CalcVariable.IsDirectProportionality ? " DIRECT" : " INVERSE");
                    // add min and max limits
                    limits += string.Format(" MIN = {0} MAX = {1}", EngineHelper.Format("0.#################", operation.CalcVariable.UnitMeasurementName, operation.CalcVariable.MinValue, false, ""),
                        EngineHelper.Format("0.#################", operation.CalcVariable.UnitMeasurementName, operation.CalcVariable.MaxValue, false, ""));
                    limits += string.Format(" SET VALUE {0} {1}", operation.CalcVariable.BaseObject.Name, operation.CalcVariable.PropertyName);
                    break;
            }

            if (operation.CalculationVariableType != CalcVariableType.calcOutletPressure)
            {
                // The branch counts as injection if either end is an injection wellhead: the
                // starting producer or the branch terminator.
                bool isInjection = (startingNodes != null && startingNodes[0] is WellHead && (startingNodes[0] as WellHead).IsInjection) ||
                    (operation.BranchTerminator is WellHead && (operation.BranchTerminator as WellHead).IsInjection);

                // outlet pressure limit
                if (!isInjection && !Double.IsNaN(operation.OutletPressure))
                {
                    var propertyInfo = operation.GetType().GetProperty("OutletPressure");
                    var attributes = propertyInfo.GetCustomAttributes(typeof(UnitMeasurementAttribute), false);
                    if (attributes.Length != 0)
                    {
                        UnitMeasurementAttribute unitInfo = (UnitMeasurementAttribute)attributes[0];
                        limits += string.Format(" OUTLET = {0}", EngineHelper.Format("0.##", unitInfo.UnitMeasurementName, true, operation.OutletPressure));

                    }
                }
                lines.AppendLine(limits);
            }

            string customKeyWord, customProperty;
            // The custom calculated variable needs its engine keyword registered in the main
            // section. This only happens when engine keywords can be found for it; the empty last
            // argument means it gets no SUBCODE.
            if (operation.CalculationVariableType == CalcVariableType.calcCustom && Helper.GetEngineKeywords(operation.CalcVariable, out customKeyWord, out customProperty))
            {
                OperationInputHelper.AddSubCodeKeyword(extraMainLines, operation.CalcVariable.BaseObject.Id, operation.CalcVariable.UnitMeasurementName, customKeyWord, customProperty, "");
                OperationInputHelper.AddSensitivitySubCodeKeyword(operation, null, extraMainLines, customKeyWord, customProperty, "");
            }

            string subCode1 = string.Empty;
            string terminator = string.Empty;
            // Each list entry holds the non-terminator variation lines produced by one sensitivity
            // variable. The entries are ordered later by AddSensitivityLines.
            List<string> sensitivityMainLines = new List<string>();
            for (int index = 0; index < operation.SensitivityList.Count; index++)
            {
                StringBuilder inputOnSensitvity = new StringBuilder();
                // Permuted sensitivity uses at most the first five variables (indexes 0 to 4).
                // Later entries are ignored, not rejected.
                if (operation.SensitivityMethod == SystemSensitivityMethod.Permuted && index == 5)
                    break;

                SensitivityVariable sensitivityVar = operation.SensitivityList[index];
                // Inactive entries, entries without a base object, entries with blank names and
                // entries without engine keywords are skipped. Their index still counts toward the
                // subcode and the index-1 axis rule.
                if (sensitivityVar.IsActive && sensitivityVar.BaseObject != null && !string.IsNullOrWhiteSpace(sensitivityVar.DisplayName))
                {
                    string keyWord, property;
                    string propertyName = null;
                    if (!Helper.GetEngineKeywords(sensitivityVar, network, out keyWord, out property))
                    {
                        continue;
                    }

                    //Converting and constructing subcode  
                    string subCode = operation.GetSensSubcode(sensitivityVar, index);

                    //Get sensitivity method depending on VariableType and index
                    string sensitivityMethod = GetSensitivityMethod(operation.SensitivityMethod, sensitivityVar.VariableType, index == 1);
                    if (sensitivityMethod == "$PERMUTED$")
                    {
                        // Permuted values are labelled with the object name and the sensitivity
                        // property name, joined by a colon, for example "P1:Speed". Other methods
                        // pass a null label.
                        propertyName = sensitivityVar.BaseObject.Name + ":" + OperationLinesGenerator.SensitivityPropertyName(sensitivityVar, startingNodes);
                    }

                    string variableValues = EngineHelper.FormatSensitivityValuesEng(sensitivityVar, propertyName);
                    // A variable with no formatted values produces no variation line and no
                    // keyword registration.
                    if (string.IsNullOrWhiteSpace(variableValues)) continue;

                    string input = string.Format(CultureInfo.InvariantCulture, "  /VARIATION {0} {1} = {2}", sensitivityMethod, subCode, variableValues);

                    // The variation that uses the first subcode is held back as the terminator
                    // rather than queued. If several variables share that subcode, only the last
                    // one is kept.
                    if (subCode == operation.SensitivitySubcodes[0])
                    {
                        terminator = input;
                    }
                    else
                    {
                        inputOnSensitvity.AppendLine(input);
                    }

                    // A separator only registers its main-section keyword with a SUBCODE tag. It
                    // gets no sensitivity subcode keyword.
                    if (sensitivityVar.BaseObject is TwoPhaseSeparator)
                    {
                        OperationInputHelper.AddSubCodeKeyword(extraMainLines, operation.SensitivityList[index].BaseObject.Id, operation.SensitivityList[index].UnitMeasurementName, keyWord, property, "SUBCODE=" + subCode);
                    }
                    else
                    {
                        bool isSystemData = false, isPvtData = false;
                        SpecialSensObject specialBaseObj = sensitivityVar.BaseObject as SpecialSensObject;
                        if (specialBaseObj != null)
                        {
                            isSystemData = specialBaseObj.SensitivityType == SpecialSensObjectType.SystemData;
                            isPvtData = specialBaseObj.SensitivityType == SpecialSensObjectType.Fluid;
                        }

                        // System-data variables get a second variation line made of keyword,
                        // property, a literal 1, the subcode and the engine unit symbol. It is
                        // ordered like the first line: with the first subcode it becomes subCode1,
                        // otherwise it is queued.
                        if (isSystemData == true)
                        {
                            input = string.Format("  /VARIATION {0} {1} 1 {2} = {3}", keyWord, property, subCode, Helper.GetEngineDisplaySymbol(sensitivityVar.UnitMeasurementName));
                            if (subCode == operation.SensitivitySubcodes[0])
                            {
                                subCode1 = input;
                            }
                            else
                            {
                                inputOnSensitvity.AppendLine(input);
                            }
                        }
                        else if (isPvtData == false)
                        {
                            OperationInputHelper.AddSubCodeKeyword(extraMainLines, operation.SensitivityList[index].BaseObject.Id, operation.SensitivityList[index].UnitMeasurementName, keyWord, property, "SUBCODE=" + subCode);
                            OperationInputHelper.AddSensitivitySubCodeKeyword(operation, operation.SensitivityList[index], extraMainLines, keyWord, property, "SUBCODE=" + subCode);
                        }
                    }

                }

                // A variable whose lines were all held as terminator or subCode1 leaves this
                // builder empty, so no blank entry is added.
                if (!string.IsNullOrWhiteSpace(inputOnSensitvity.ToString()))
                {
                    sensitivityMainLines.Add(inputOnSensitvity.ToString());
                }
            }

            AddSensitivityLines(operation.SensitivityMethod, terminator, subCode1, lines, sensitivityMainLines);

            return lines.ToString();
        }


        /// <summary>
        /// Fixes the order of the variation block. With StepWithXAxis the terminator comes first,
        /// followed by the queued lines in reverse. Every other method writes the queued lines in
        /// order and the terminator last. For example, queued A, B with terminator T gives T, B, A
        /// under StepWithXAxis and A, B, T otherwise.
        /// </summary>
        private static void AddSensitivityLines(SystemSensitivityMethod sensMethod, string terminator, string subCode1, StringBuilder sb, List<string> sensitivityLines)
        {
            if (sensMethod == SystemSensitivityMethod.StepWithXAxis)
            {
                AddTerminator(terminator, subCode1, sb);
                // Reverse reorders the caller's list in place; the list is not used after this
                // call.
                sensitivityLines.Reverse();
                // Append, not AppendLine, is right here because each queued entry already ends
                // with the newline added by AppendLine.
                sensitivityLines.ForEach(x => sb.Append(x));
                return;
            }
            sensitivityLines.ForEach(x => sb.Append(x));
            AddTerminator(terminator, subCode1, sb);
        }

        /// <summary>
        /// Writes the terminator before its system-data companion, and writes each one only if it
        /// is non-blank. If neither was set, nothing is written.
        /// </summary>
        private static void AddTerminator(string terminator, string subCode1, StringBuilder sb)
        {
            if (!string.IsNullOrWhiteSpace(terminator))
            {
                sb.AppendLine(terminator);
            }
            if (!string.IsNullOrWhiteSpace(subCode1))
            {
                sb.AppendLine(subCode1);
            }
        }

        /// <summary>
        /// Returns the method token for one variable. Permuted always gives "$PERMUTED$".
        /// StepWithVariable1 gives it to the index-1 variable or an X-axis variable. StepWithXAxis
        /// gives it only to an X-axis variable. Every other variable gets STEPWISE, and a method
        /// not listed gives an empty string.
        /// </summary>
        private string GetSensitivityMethod(SystemSensitivityMethod sensMethod, SensitivityVariableType variableType, bool haveInvistedAxis)
        {
            string sensitivityMethod = "";

            switch (sensMethod)
            {
                case SystemSensitivityMethod.Permuted:
                    sensitivityMethod = "$PERMUTED$";
                    break;
                // The flag is true only for the variable at list index 1, so under this method
                // that variable is permuted whatever its VariableType.
                case SystemSensitivityMethod.StepWithVariable1:
                    if (haveInvistedAxis || variableType == SensitivityVariableType.varXAxis)
                    {
                        sensitivityMethod += "$PERMUTED$";
                    }
                    else
                    {
                        sensitivityMethod += "STEPWISE";
                    }
                    break;
                case SystemSensitivityMethod.StepWithXAxis:
                    if (variableType == SensitivityVariableType.varXAxis)
                    {
                        sensitivityMethod += "$PERMUTED$";
                    }
                    else
                    {
                        sensitivityMethod += "STEPWISE";
                    }
                    break;
            }
            return sensitivityMethod;
        }
        #endregion
    }
}
