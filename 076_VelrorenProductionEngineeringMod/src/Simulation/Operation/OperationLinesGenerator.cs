/*
 * Builds the text of a simulation engine operation file for a nodal analysis or a
 * pressure/temperature profile operation, and collects the matching sub-code keyword entries into
 * a dictionary returned to the caller. A public entry, taking either an operation or an
 * OperationHandler, checks the runtime type and calls a per-type generator. That generator picks a
 * network and calls a per-type writer. Each writer appends lines to one StringBuilder in a fixed
 * order: a header, then limit or flow lines, then the calculation line, then one line per usable
 * sensitivity, and for nodal analysis a closing outlet pressure line. The dictionary created by
 * the generator is passed down and filled through SubCodeKeywordHelper as lines are written, so
 * the returned text and the returned keys come from the same pass.
 */
using System;
using System.Collections;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using System.Transactions;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Holds no state; every call builds its own StringBuilder and dictionary, so calls do not
    /// affect each other.
    /// </summary>
    internal static class OperationLinesGenerator
    {
        /// <summary>
        /// Public extension on the base Operation that chooses a generator by runtime type. The
        /// as-cast gives the argument the static type of the derived class, so overload resolution
        /// binds to the matching private overload instead of this one. Supporting a new operation
        /// kind needs a new branch here plus its own generator and writer.
        /// </summary>
        public static string GenerateOperationLines(this Velroren.Production.Engineering.Model.StandardDomain.Operation operation, out IDictionary<string, string> mainCodeItems, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            if (operation is PressureTempProfileOperation)
            {
                return GenerateOperationLines(operation as PressureTempProfileOperation, out mainCodeItems, sensitivities);
            }
            else if (operation is NodalAnalysisOperation)
            {
                return GenerateOperationLines(operation as NodalAnalysisOperation, out mainCodeItems, sensitivities);
            }
            else
            {
                // Any other Operation subclass ends here with InvalidOperationException, and so
                // does a null operation, because both is tests fail for null; mainCodeItems is not
                // assigned on this path.
                throw new InvalidOperationException(JetBrains.Annotations.dh17u8.mf5ztghr(@"ǴǉǜǪǍǘǗǜǌǟǙǍFǟǌǜǍǎDǟǘǍǘǎǙǃǜǅǌǟZǄǞǟǎǃǖǟxǃǞǉpǝǑǑǃǎǃǅǑǄǜUǍǘǚǅǝǌǃkǍǉǀǞǝǅǜǑǑǉǌǟ", 42883));
            }
        }

        /// <summary>
        /// Generates Simulation Engine operation file content as string 
        /// for a NodalAnalysisOperation type operation.
        /// </summary>
        /// <param name="operation">Operation object of NodalAnalysisOperation type.</param>
        /// <param name="mainCodeItems">Dictionary of written main-code keywords and values (output).</param>
        /// <param name="sensitivities">Sensitivity variables enabled for this NodalAnalysisOperation operation</param>
        /// <returns></returns>
        private static string GenerateOperationLines(this NodalAnalysisOperation operation, out IDictionary<string, string> mainCodeItems, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            // Created before the network lookup, so the out parameter holds an empty dictionary
            // even when no network is found and an empty string is returned.
            mainCodeItems = new Dictionary<string, string>();
            // Unlike the profile generator, which takes the model's DefaultNetwork, the network
            // here is looked up from the operation's measurement point.
            Network net = operation.Model.FindNetwork(operation.MeasurementPoint);

            if (net != null)
            {
                // The measurement point goes in element 0 of optionalParams; the writer tests that
                // element for MeasurementPoint before it searches the path for an injection
                // wellhead. The same dictionary instance is passed, so entries the writer adds are
                // visible through mainCodeItems.
                return WriteSpecificOperationFile(operation, net, new object[] { operation.MeasurementPoint, operation.BranchTerminator }, mainCodeItems, sensitivities);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes operation file content as string.
        /// All simulation engine keywords/settings written in the operation file should be in place.
        /// </summary>
        /// <param name="operation">Operation object of NodalAnalysisOperation type.</param>
        /// <param name="network">Network containing producer of analysis operation and branch terminator of the operation</param>
        /// <param name="optionalParams">Optional parameters (array of objects) to be available for calculating flowrate (e.g. FTP for gas wells)</param>
        /// <param name="subCodeKeywordItems">Optional list to be filled with sub codes (for INJ codes) (output).</param>
        /// <param name = "sensitivities">Enabled sub operations</param>
        /// <returns></returns>
        private static string WriteSpecificOperationFile(NodalAnalysisOperation operation, Network network, object[] optionalParams, IDictionary<string, string> subCodeKeywordItems, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {

            // Replaces only a null argument; the generator always passes the dictionary it
            // returns, so the writer fills that instance.
            subCodeKeywordItems = subCodeKeywordItems ?? new Dictionary<string, string>();

            // Following variable is ONLY used to provide custom x variable for GraphVline compatibility.
            string writeFileLineAfterEndCharacter = null;

            StringBuilder fileLinesBuilder = new StringBuilder();
            // The header line is always the first line of the output, ahead of the limits line.
            fileLinesBuilder.AppendLine(JetBrains.Annotations.dh17u8.mf5ztghr("", 64351));

            // Operation Type
            string lineFormatString = JetBrains.Annotations.dh17u8.mf5ztghr("", 20845);


            // If the user does not check one of the operating constraint items in the Analyses Operation Edit page:
            // - inflow or outflow points change
            // - inflow or outflow limit - set to false
            // - Max. outflow pressure - set to false

            if (!double.IsNaN(operation.Limits.InflowPoints))
            {
                // NaN marks an unset point count, and nothing is written for it. The int cast
                // truncates, so a stored 25.9 is written as 25; InvariantCulture keeps the digits
                // independent of the machine locale.
                lineFormatString = lineFormatString + string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 24446),
                                                                       (int)operation.Limits.InflowPoints);
            }

            // Same rule as the inflow count: skipped when NaN, otherwise truncated to an int.
            if (!double.IsNaN(operation.Limits.OutflowPoints))
            {
                lineFormatString = lineFormatString + string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                                                        JetBrains.Annotations.dh17u8.mf5ztghr("", 38271),
                                                                        (int)operation.Limits.OutflowPoints);
            }

            // Each limit flag is always written as one of two fixed texts. Both flags use the same
            // pair of texts, so only their format strings tell them apart.
            lineFormatString = lineFormatString + string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                                                JetBrains.Annotations.dh17u8.mf5ztghr("", 14909),
                                                                   (operation.Limits.LimitInflow ? JetBrains.Annotations.dh17u8.mf5ztghr("", 26874)
                                                                   : JetBrains.Annotations.dh17u8.mf5ztghr("", 42682)));

            lineFormatString = lineFormatString + string.Format(System.Globalization.CultureInfo.InvariantCulture, JetBrains.Annotations.dh17u8.mf5ztghr("", 16224),
                                                               (operation.Limits.LimitOutflow ? JetBrains.Annotations.dh17u8.mf5ztghr("", 26874)
                                                               : JetBrains.Annotations.dh17u8.mf5ztghr("", 42682)));


            // The maximum outflow pressure part is appended every time, even when both limit flags
            // are off; how a NaN pressure comes out is decided by EngineHelper.Format.
            lineFormatString = lineFormatString + EngineHelper.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 50541),
                                                                          JetBrains.Annotations.dh17u8.mf5ztghr("", 6124), true,
                                                                          operation.Limits.MaxOutflowPressure);


            fileLinesBuilder.AppendLine(lineFormatString);

            // If the user checks Inflow or Outflow Limit, and specifies a value ("MaxRate"), generate in the .OPS for the selected operation in the Ops file:
            LimitsMaxRate lmr = new LimitsMaxRate(operation.Limits);
            // LimitsMaxRate takes the whole Limits object and exposes one rate value and its
            // measurement. When that value is NaN the max-rate line is left out entirely.
            double engValue = lmr.MaxRateValue;

            if (!double.IsNaN(engValue))
            {
                // Get the measurement type - for example Rate, MassFlowRate, or EnergyFlowRate
                string measure = lmr.MaxRateMeasurement;

                // The line names the flow rate type and the display symbol of the measurement. The
                // value is then converted from the model unit to the engine unit by the function
                // that ToEngineConverter returns for that measurement, and it is appended with
                // invariant formatting.
                lineFormatString = string.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 13227),
                    Helper.ConvertFlowrateTypeToString(operation.Limits.MaxFlowRateType), Helper.GetEngineDisplaySymbol(measure));

                lineFormatString += string.Format(System.Globalization.CultureInfo.InvariantCulture, JetBrains.Annotations.dh17u8.mf5ztghr("", 20919),
                (ModelUnitConverterFactory.ToEngineConverter(measure))(engValue));

                fileLinesBuilder.AppendLine(lineFormatString);
            }

            // Starts false, so the outlet pressure value is written unless an injection wellhead
            // is found.
            bool hasWellheadInjectorInBetween = false; // Only applicable for MeasurementPoint evaluation
            // Only the nodal generator puts a MeasurementPoint in element 0, so this test limits
            // the path search to measurement-point analyses; a null array skips the search.
            if (optionalParams != null && optionalParams[0] is MeasurementPoint)
            {
                // Looks along the paths that connect producer and branch terminator for any active
                // wellhead flagged as injection. One such node anywhere on those paths is enough
                // to leave the pressure value out of the closing line.
                hasWellheadInjectorInBetween = network.FindPathsConnectingNodes(operation.Producer, operation.BranchTerminator, true)
                                                        .Any(x => x.IsActive && (x is WellHead) && (x as WellHead).IsInjection);
            }
            // With an injector the part is empty. Otherwise it is the outlet pressure formatted in
            // its unit, followed by that unit's display symbol. EngineHelper.Format gets false and
            // an empty string here, unlike the limit values above.
            string outletPressureLine = hasWellheadInjectorInBetween ?
                                                            string.Empty //OP interpreter in ALS determines the target
                                                            : EngineHelper.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 41935), JetBrains.Annotations.dh17u8.mf5ztghr("", 6124), operation.OutletPressure, false, string.Empty) + Helper.GetEngineDisplaySymbol(JetBrains.Annotations.dh17u8.mf5ztghr("", 6124)); // value must be set for EngineHelper.Format method

            // if more than 1 sub-operation is used, OutletPressure will be replaced by Seperator keyword
            ISensitivityVariableExtension two_phase_separator_sensitivity = sensitivities.FirstOrDefault(item => item.VariableType == SensitivityVariableType.varOutflow);
            // Only the first outflow sensitivity is examined. When its property name matches the
            // one the profile writer looks up for outlet pressure, and its base object is a
            // system-data SpecialSensObject, the outlet pressure part is replaced by a different
            // text that carries only the unit display symbol and no pressure value.
            if (two_phase_separator_sensitivity != null &&
                two_phase_separator_sensitivity.PropertyName == JetBrains.Annotations.dh17u8.mf5ztghr("", 37596))
            {
                if (two_phase_separator_sensitivity.BaseObject is SpecialSensObject && (two_phase_separator_sensitivity.BaseObject as SpecialSensObject).SensitivityType == SpecialSensObjectType.SystemData)
                {
                    outletPressureLine = string.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 34753), Helper.GetEngineDisplaySymbol(JetBrains.Annotations.dh17u8.mf5ztghr("", 6124)));
                }
            }
            // Built here but appended only after the sensitivity loop, so the outlet pressure line
            // always closes the nodal file.
            string outletPressureLastLine = string.Format(System.Globalization.CultureInfo.InvariantCulture, JetBrains.Annotations.dh17u8.mf5ztghr("", 64499), outletPressureLine);

            // Loop through sensitivity objects (inflow and outflow only)
            // First: find the inflow sensitivity to include the temperature for the special keyword
            foreach (ISensitivityVariableExtension sensObject in sensitivities)
            {

                // Sensitivities are handled in list order. Entries with a null base object (as
                // DataHelper judges it) or a blank display name are skipped, and only inflow and
                // outflow types produce output in this writer.
                if (!DataHelper.IsNullObject(sensObject.BaseObject))
                {
                    if (!string.IsNullOrWhiteSpace(sensObject.DisplayName))
                    {
                        string gkw;
                        string fty;

                        // Inflow
                        if (sensObject.VariableType ==
                            SensitivityVariableType.varInflow)
                        {
                            // GetEngineKeywords supplies the engine keyword gkw and fluid type fty
                            // that every sub-code entry below uses. When it returns false the
                            // entry is dropped before any line is written.
                            if (!Helper.GetEngineKeywords(sensObject, network, out gkw, out fty))
                            {
                                continue;
                            }

                            // A null property name is passed, whereas the profile writer builds
                            // one from the base object name. A blank result means there are no
                            // values to write, so the entry is dropped before any line or key is
                            // added.
                            string sensFormated = EngineHelper.FormatSensitivityValuesEng(sensObject, null);
                            // If sens object is not set finish handling it.
                            if (string.IsNullOrWhiteSpace(sensFormated))
                            {
                                continue;
                            }


                            // Written before the base object type is checked, so every inflow
                            // sensitivity that has values gets at least this line.
                            string sensLine = string.Format(
                                System.Globalization.CultureInfo.InvariantCulture, JetBrains.Annotations.dh17u8.mf5ztghr("", 59857), sensFormated);
                            fileLinesBuilder.AppendLine(sensLine);

                            // if inflow object is separator gas-water sub keyword shall be added as single line.  
                            TwoPhaseSeparator tps = sensObject.BaseObject as TwoPhaseSeparator;
                            // Separators have their own path. Both branches register the sub code
                            // under the separator's id and then continue, so separators never
                            // reach the fluid or fluid-properties handling below.
                            if (tps != null)
                            {
                                if (tps.SeparatedFluid == SeparatorFluidType.gasWater)
                                {
                                    SubCodeKeywordHelper.AddSubCodeKeyword(subCodeKeywordItems,
                                    (sensObject.BaseObject).Id,
                                       sensObject.UnitMeasurementName,
                                           gkw,
                                              fty,
                                              JetBrains.Annotations.dh17u8.mf5ztghr("", 64500));
                                    continue;
                                }
                                else
                                {
                                    SubCodeKeywordHelper.AddSubCodeKeyword(subCodeKeywordItems,
                                    (sensObject.BaseObject).Id,
                                       sensObject.UnitMeasurementName,
                                           gkw,
                                              fty,
                                              JetBrains.Annotations.dh17u8.mf5ztghr("", 64500));

                                    fileLinesBuilder.AppendLine(sensLine);
                                    continue;
                                }
                            }

                            // For fluid sensitivities, link sub-code to variable within type 'FLUID'.
                            SpecialSensObject ssObject = sensObject.BaseObject as SpecialSensObject;
                            // A fluid-type special object gets no ordinary sub code here. It is
                            // keyed only by the fluid-properties entry further down, and only when
                            // its property is in that list.
                            bool isFluidType = (ssObject != null) && (ssObject.SensitivityType == SpecialSensObjectType.Fluid);

                            // Other inflow sensitivities register a sub code and a track-pressure
                            // entry, both with the same trailing code text as the separator keys.
                            if (!isFluidType)
                            {
                                // Add to sub keyword dictionary for shared .OUT file loaders
                                SubCodeKeywordHelper.AddSubCodeKeyword(subCodeKeywordItems,
                                       (sensObject.BaseObject).Id,
                                       sensObject.UnitMeasurementName,
                                       gkw,
                                       fty,
                                       JetBrains.Annotations.dh17u8.mf5ztghr("", 64500));

                                SubCodeKeywordHelper.AddTrackPressureLine(operation, sensObject, subCodeKeywordItems, gkw, fty,
                                                     JetBrains.Annotations.dh17u8.mf5ztghr("", 64500));
                            }

                            // add FLUID PROPERTIES Line
                            if (!SensitivityVariable.FluidProperties.Contains(sensObject.PropertyName))
                            {
                                // A property outside SensitivityVariable.FluidProperties ends its
                                // handling here. Only fluid-property sensitivities get the second
                                // line and the encoded key.
                                continue;
                            }

                            // The second line uses the same format as outflow lines. Its key uses
                            // the fluid type passed through Helper.EncodeCommonObject together
                            // with the code text that outflow keys also use.
                            sensLine = string.Format(
                               System.Globalization.CultureInfo.InvariantCulture, JetBrains.Annotations.dh17u8.mf5ztghr("", 56742), sensFormated);
                            fileLinesBuilder.AppendLine(sensLine);

                            SubCodeKeywordHelper.AddSubCodeKeyword(subCodeKeywordItems,
                                              (sensObject.BaseObject).Id,
                                              sensObject.UnitMeasurementName,
                                              gkw,
                                              Helper.EncodeCommonObject(fty),
                                              JetBrains.Annotations.dh17u8.mf5ztghr("", 56395));

                            // This is break, not continue, so the whole loop ends here. No
                            // sensitivity after a fluid-property inflow, whether inflow or
                            // outflow, is written or keyed.
                            break;
                        }

                        // Outflow
                        if (sensObject.VariableType ==
                            SensitivityVariableType.varOutflow)
                        {
                            // Outflow entries pass the same filters as inflow ones: a failed
                            // keyword lookup or blank formatted values drop the entry.
                            if (!Helper.GetEngineKeywords(sensObject, network, out gkw, out fty))
                            {
                                continue;
                            }

                            string sensFormated = EngineHelper.FormatSensitivityValuesEng(sensObject, null);
                            // If sens object is not set finish handling it.
                            if (string.IsNullOrWhiteSpace(sensFormated))
                            {
                                continue;
                            }

                            // Every outflow sensitivity that has values writes one line.
                            // Fluid-type ones write this line but get no key.
                            string sensLine = string.Format(System.Globalization.CultureInfo.InvariantCulture, JetBrains.Annotations.dh17u8.mf5ztghr("", 56742), sensFormated);
                            fileLinesBuilder.AppendLine(sensLine);

                            // For fluid sensitivities, link sub-code to variable within type 'FLUID'.
                            SpecialSensObject ssObject = sensObject.BaseObject as SpecialSensObject;
                            bool isFluidType = (ssObject != null) && (ssObject.SensitivityType == SpecialSensObjectType.Fluid);

                            if (!isFluidType)
                            {
                                //Reset the dictionary key if the out.pressure is is linked to inflow temp
                                ISensitivityVariableExtension inflowTemp = sensitivities.First(x => x.VariableType == SensitivityVariableType.varInflow);
                                // inflowTemp is the first inflow sensitivity in the list. When it
                                // and this outflow point at the same durable object and the same
                                // property, the key is stored under the inflow object's id and
                                // unit with the encoded fluid type. For example, if inflow and
                                // outflow both target property P on object X, one key with X's
                                // inflow id is written, in the same shape as the fluid-properties
                                // key.
                                if (((OdtDomainObjectBase)inflowTemp.BaseObject).DurableId == ((OdtDomainObjectBase)sensObject.BaseObject).DurableId
                                   && inflowTemp.PropertyName == sensObject.PropertyName)
                                {
                                    SubCodeKeywordHelper.AddSubCodeKeyword(subCodeKeywordItems,
                                     inflowTemp.BaseObject.Id,
                                        inflowTemp.UnitMeasurementName,
                                         gkw,
                                            Helper.EncodeCommonObject(fty),
                                            JetBrains.Annotations.dh17u8.mf5ztghr("", 56395));
                                }
                                else
                                {
                                    // Otherwise the key uses this outflow's own object id, unit
                                    // and plain fluid type.
                                    SubCodeKeywordHelper.AddSubCodeKeyword(subCodeKeywordItems,
                                        (sensObject.BaseObject).Id,
                                        sensObject.UnitMeasurementName,
                                           gkw,
                                              fty,
                                              JetBrains.Annotations.dh17u8.mf5ztghr("", 56395));
                                }
                            }
                        }
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(writeFileLineAfterEndCharacter))
            {
                fileLinesBuilder.AppendLine(writeFileLineAfterEndCharacter);
            }

            fileLinesBuilder.AppendLine(outletPressureLastLine);

            return fileLinesBuilder.ToString();

        }

        /// <summary>
        /// Generates Simulation Engine operation file content as string for a
        /// PressureTempProfileOperation type operation.
        /// </summary>
        /// <param name="operation">Operation object of PressureTempProfileOperation type.</param>
        /// <param name="mainCodeItems">Dictionary of written main-code keywords and values (output).</param>
        /// <param name="sensitivities">Sensitivities allowed for operation.</param>
        /// <returns></returns>
        private static string GenerateOperationLines(this PressureTempProfileOperation operation, out IDictionary<string, string> mainCodeItems, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {

            // As in the nodal generator, the out dictionary exists even when an empty string is
            // returned for a model without a default network.
            mainCodeItems = new Dictionary<string, string>();
            Network net = operation.Model.DefaultNetwork;

            if (net != null)
            {
                // The producer goes in element 0 of optionalParams. The writer checks it for an
                // injection wellhead and passes it to SensitivityPropertyName.
                return WriteSpecificOperationFile(operation, net, new object[] { operation.Producer }, mainCodeItems, sensitivities);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes operation file content as string.
        /// All simulation engine keywords/settings written in the operation file should be in place.
        /// </summary>
        /// <param name="operation">Operation object of PressureTempProfileOperation type.</param>
        /// <param name="network">Network of operation</param>
        /// <param name="optionalParams">Optional parameters (array of objects) to be available for calculating flowrate (FTP)</param>
        /// <param name="subCodeKeywordItems">Optional list to be filled with sub codes (for INJ codes) (output).</param>
        /// <param name="sensitivities">Enabled sensitivities</param>
        /// <returns></returns>
        private static string WriteSpecificOperationFile(
               PressureTempProfileOperation operation,
               Network network,
               object[] optionalParams,
               IDictionary<string, string> subCodeKeywordItems,
               IEnumerable<ISensitivityVariableExtension> sensitivities)
        {

            subCodeKeywordItems = subCodeKeywordItems ?? new Dictionary<string, string>();

            // Following variable is ONLY used to provide custom x variable for GraphVline compatibility.
            string writeFileLineAfterEndCharacter = null;

            StringBuilder fileLinesBuilder = new StringBuilder();
            // The header line comes first, before the optional flow line.
            fileLinesBuilder.AppendLine(JetBrains.Annotations.dh17u8.mf5ztghr("", 44231));

            // add flowrate condition first, to avoid auto calculations destroying results
            if (!(operation.CalculationVariableType == CalcVariableType.calcFlowrate))
            {

                // When flowrate is not the calculated variable, only the branch that matches
                // FlowRateType is tried, and only when its value is not NaN. The unit comes from
                // the UnitMeasurementAttribute on the operation property, found by reflection.
                // Without that attribute the flow line is left out.
                if (operation.FlowRateType == FlowRateType.GasFlowRate && !double.IsNaN(operation.GasFlowRate))
                {

                    object[] memberInfo = operation.GetType().GetProperty(JetBrains.Annotations.dh17u8.mf5ztghr("", 38253)).GetCustomAttributes(typeof(UnitMeasurementAttribute), false);
                    if (memberInfo.Length > 0)
                    {
                        UnitMeasurementAttribute unitMeasurementAttribute = (UnitMeasurementAttribute)memberInfo[0];
                        // GetFlowingLine picks the flowing or the plain form from
                        // FlowRateCondition.
                        fileLinesBuilder.AppendLine(GetFlowingLine(operation, JetBrains.Annotations.dh17u8.mf5ztghr("", 64743), operation.GasFlowRate,
                                                           unitMeasurementAttribute.UnitMeasurementName));
                    }

                }
                else if (operation.FlowRateType == FlowRateType.LiquidFlowRate && !double.IsNaN(operation.LiquidFlowRate))
                {

                    object[] memberInfo = operation.GetType().GetProperty(JetBrains.Annotations.dh17u8.mf5ztghr("", 7883)).GetCustomAttributes(typeof(UnitMeasurementAttribute), false);
                    if (memberInfo.Length > 0)
                    {
                        UnitMeasurementAttribute unitMeasurementAttribute = (UnitMeasurementAttribute)memberInfo[0];
                        fileLinesBuilder.AppendLine(GetFlowingLine(operation, JetBrains.Annotations.dh17u8.mf5ztghr("", 57663), operation.LiquidFlowRate,
                                                           unitMeasurementAttribute.UnitMeasurementName));
                    }

                }
                else if (operation.FlowRateType == FlowRateType.MassFlowRate && !double.IsNaN(operation.MassFlowRate))
                {

                    object[] memberInfo = operation.GetType().GetProperty(JetBrains.Annotations.dh17u8.mf5ztghr("", 43655)).GetCustomAttributes(typeof(UnitMeasurementAttribute), false);
                    if (memberInfo.Length > 0)
                    {
                        UnitMeasurementAttribute unitMeasurementAttribute = (UnitMeasurementAttribute)memberInfo[0];
                        fileLinesBuilder.AppendLine(GetFlowingLine(operation, JetBrains.Annotations.dh17u8.mf5ztghr("", 3377), operation.MassFlowRate,
                                                           unitMeasurementAttribute.UnitMeasurementName));
                    }

                }

            }

            // fileLine starts with fixed text and gains a calculation part chosen by
            // CalculationVariableType. It is appended below only when outlet pressure is not the
            // calculated variable.
            string fileLine = JetBrains.Annotations.dh17u8.mf5ztghr("", 49524);
            switch (operation.CalculationVariableType)
            {
                case CalcVariableType.calcFlowrate:

                    // For a flowrate calculation the added text depends on the flow rate type. A
                    // type other than the three listed adds nothing.
                    if (operation.FlowRateType == FlowRateType.LiquidFlowRate)
                    {


                        fileLine = fileLine + JetBrains.Annotations.dh17u8.mf5ztghr("", 25478);


                    }
                    else if (operation.FlowRateType == FlowRateType.GasFlowRate)
                    {

                        fileLine = fileLine + JetBrains.Annotations.dh17u8.mf5ztghr("", 31305);

                    }
                    else if (operation.FlowRateType == FlowRateType.MassFlowRate)
                    {

                        fileLine = fileLine + JetBrains.Annotations.dh17u8.mf5ztghr("", 13939);

                    }

                    break;

                case CalcVariableType.calcInletPressure:


                    // Inlet pressure calculation adds one fixed text and needs no values.
                    fileLine = fileLine + JetBrains.Annotations.dh17u8.mf5ztghr("", 61053);

                    break;
                case CalcVariableType.calcCustom:
                    // A custom calculation adds a direct or inverse proportionality text, then the
                    // calc variable's minimum and maximum formatted in its own unit, then the base
                    // object name and property name between two fixed texts. For example, object
                    // "Sep1" with property "Pressure" gives "Sep1 Pressure" in that spot.
                    fileLine = fileLine +
                        JetBrains.Annotations.dh17u8.mf5ztghr("", 55990) +
                        (operation.CalcVariable.IsDirectProportionality ? JetBrains.Annotations.dh17u8.mf5ztghr("", 33655) : JetBrains.Annotations.dh17u8.mf5ztghr("", 62752));

                    fileLine += string.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 31982),
                            EngineHelper.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 1263),
                            operation.CalcVariable.UnitMeasurementName, operation.CalcVariable.MinValue, false, string.Empty),
                            EngineHelper.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 14704),
                            operation.CalcVariable.UnitMeasurementName, operation.CalcVariable.MaxValue, false, string.Empty));

                    fileLine = fileLine + JetBrains.Annotations.dh17u8.mf5ztghr("", 51628) +
                        operation.CalcVariable.BaseObject.Name + " " + operation.CalcVariable.PropertyName + JetBrains.Annotations.dh17u8.mf5ztghr("", 1906);

                    break;
            }
            // The switch has no case for outlet pressure. When outlet pressure is the calculated
            // variable, the whole calculation line is skipped.
            if (operation.CalculationVariableType != CalcVariableType.calcOutletPressure)
            {

                // && binds tighter than ||, so this is true when element 0 is an injection
                // wellhead or when the branch terminator is one. Either case leaves the outlet
                // pressure out of the line.
                bool hasWellheadInjectorInBetween = optionalParams != null && optionalParams[0] is WellHead && (optionalParams[0] as WellHead).IsInjection
                                                    || operation.BranchTerminator is WellHead && (operation.BranchTerminator as WellHead).IsInjection;

                // in case a wellhead/injector node is in the network, the header-node-pressure will be instead associated with it
                if (!hasWellheadInjectorInBetween && !double.IsNaN(operation.OutletPressure))
                {

                    // Outlet pressure is appended only when it is not NaN. Its unit is read from
                    // the attribute on the property with this name; a missing attribute leaves it
                    // out.
                    PropertyInfo outletPropInfo = operation.GetType().GetProperty(JetBrains.Annotations.dh17u8.mf5ztghr("", 37596));
                    object[] memberInfo = outletPropInfo.GetCustomAttributes(typeof(UnitMeasurementAttribute), false);
                    if (memberInfo.Length > 0)
                    {
                        UnitMeasurementAttribute unitMeasurementAttribute = (UnitMeasurementAttribute)memberInfo[0];
                        fileLine = fileLine + string.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 41935),
                            EngineHelper.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 41589), unitMeasurementAttribute.UnitMeasurementName, true, operation.OutletPressure));
                    }
                }

                fileLinesBuilder.AppendLine(fileLine);
            }

            if (operation.CalculationVariableType == CalcVariableType.calcCustom)
            {
                string destinationEngineKeyword = null, destinationFluidType = null;

                // This GetEngineKeywords overload takes no network. When it returns false, the
                // custom variable gets no keys and no trailing line.
                if (Helper.GetEngineKeywords(operation.CalcVariable, out destinationEngineKeyword, out destinationFluidType))
                {
                    // The trailing line is built only when the keyword matches this one text,
                    // ignoring case. For any other keyword only the sub-code entries are added.
                    if (string.Compare(destinationEngineKeyword, JetBrains.Annotations.dh17u8.mf5ztghr("", 8346),
                                       StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        writeFileLineAfterEndCharacter = string.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 28992),
                            destinationEngineKeyword, destinationFluidType, JetBrains.Annotations.dh17u8.mf5ztghr("", 65116),
                                 Helper.GetEngineDisplaySymbol(operation.CalcVariable.UnitMeasurementName));
                    }

                    // Add to code key dictionary for shared .OUT file loaders
                    if (operation.CalcVariable.BaseObject is TwoPhaseSeparator)
                    {
                        // A separator gets only the sub code. Other objects also get a
                        // track-pressure entry, with null in place of a sensitivity because the
                        // source is the calc variable itself.
                        SubCodeKeywordHelper.AddSubCodeKeyword(subCodeKeywordItems,
                        (operation.CalcVariable.BaseObject).Id,
                            operation.CalcVariable.UnitMeasurementName,
                                destinationEngineKeyword,
                                   destinationFluidType,
                                   JetBrains.Annotations.dh17u8.mf5ztghr("", 65116));
                    }
                    else
                    {
                        SubCodeKeywordHelper.AddSubCodeKeyword(subCodeKeywordItems,
                        (operation.CalcVariable.BaseObject).Id,
                            operation.CalcVariable.UnitMeasurementName,
                                destinationEngineKeyword,
                                   destinationFluidType,
                                   JetBrains.Annotations.dh17u8.mf5ztghr("", 65116));

                        SubCodeKeywordHelper.AddTrackPressureLine(operation, null, subCodeKeywordItems, destinationEngineKeyword,
                                            destinationFluidType, JetBrains.Annotations.dh17u8.mf5ztghr("", 65116));
                    }

                    // The trailing line is appended right after the calculation line and before
                    // any sensitivity lines.
                    if (!string.IsNullOrWhiteSpace(writeFileLineAfterEndCharacter))
                    {
                        fileLinesBuilder.AppendLine(writeFileLineAfterEndCharacter);
                    }
                }
            }


            // Cleared so that the check after the loop does not append the same trailing line a
            // second time.
            writeFileLineAfterEndCharacter = null;
            // Loop through sensitivity objects
            foreach (ISensitivityVariableExtension sensObject in sensitivities)
            {

                // Only varSensitivity entries with a base object and a non-blank display name are
                // used. Inflow and outflow types are ignored by this writer.
                if (sensObject.BaseObject != null)
                {
                    if (!string.IsNullOrWhiteSpace(sensObject.DisplayName))
                    {
                        if (sensObject.VariableType ==
                            SensitivityVariableType.varSensitivity)
                        {
                            string gkw;
                            string fty;

                            // A failed keyword lookup drops the sensitivity before any line or key
                            // is written.
                            if (!Helper.GetEngineKeywords(sensObject, network, out gkw, out fty))
                            {
                                continue;
                            }
                            // The name passed to the formatter is the base object name, a space
                            // and the sensitivity property name, which SensitivityPropertyName may
                            // correct when the producer is a wellhead. For example, object "W1"
                            // with property "Choke" gives "W1 Choke".
                            string propertyName = sensObject.BaseObject.Name + " " + SensitivityPropertyName(sensObject, optionalParams);
                            string sensFormated = EngineHelper.FormatSensitivityValuesEng(sensObject, propertyName);
                            // If sens object is not set finish handling it.
                            if (string.IsNullOrWhiteSpace(sensFormated))
                            {
                                continue;
                            }


                            // One line is written per sensitivity that has values, before its key
                            // is added.
                            string sensLine = string.Format(
                                    System.Globalization.CultureInfo.InvariantCulture, JetBrains.Annotations.dh17u8.mf5ztghr("", 57662), sensFormated);
                            fileLinesBuilder.AppendLine(sensLine);

                            // A separator registers a sub code only, with the code text shared by
                            // all sensitivity keys in this writer.
                            if (sensObject.BaseObject is TwoPhaseSeparator)
                            {
                                SubCodeKeywordHelper.AddSubCodeKeyword(subCodeKeywordItems,
                                 (sensObject.BaseObject).Id,
                                    sensObject.UnitMeasurementName,
                                        gkw,
                                           fty,
                                           JetBrains.Annotations.dh17u8.mf5ztghr("", 53701));
                            }
                            else
                            {
                                bool isSystemDataType = false;
                                bool isFluidType = false;

                                // For system-data sensitivities, apply unuused code key
                                SpecialSensObject ssObject = sensObject.BaseObject as SpecialSensObject;
                                // ssObject is null for ordinary domain objects. Both flags then
                                // stay false, and the entry gets the regular sub code and
                                // track-pressure entry.
                                if ((ssObject != null) && (ssObject.SensitivityType == SpecialSensObjectType.SystemData))
                                {
                                    isSystemDataType = true;
                                }

                                // For fluid sensitivities, link sub-code to variable within type 'FLUID'.
                                if ((ssObject != null) && (ssObject.SensitivityType == SpecialSensObjectType.Fluid))
                                {
                                    isFluidType = true;
                                }

                                // A system-data sensitivity writes an extra line built from gkw,
                                // fty and the unit display symbol, and adds nothing to the
                                // dictionary. A fluid sensitivity gets neither an extra line nor a
                                // key.
                                if (isSystemDataType)
                                {
                                    // Need to ensure 'gkw' is a valid, but otherwise unused main keyword code (key) to GraphVLine can line up sub-keys
                                    sensLine = string.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 26236), gkw, fty, Helper.GetEngineDisplaySymbol(sensObject.UnitMeasurementName));
                                    fileLinesBuilder.AppendLine(sensLine);
                                }
                                else if (!isFluidType)
                                {
                                    // Sub code and track-pressure entries are added together, in
                                    // this order, as in the nodal writer.
                                    SubCodeKeywordHelper.AddSubCodeKeyword(subCodeKeywordItems,
                                    (sensObject.BaseObject).Id,
                                       sensObject.UnitMeasurementName,
                                           gkw,
                                              fty,
                                              JetBrains.Annotations.dh17u8.mf5ztghr("", 53701));

                                    SubCodeKeywordHelper.AddTrackPressureLine(operation, sensObject, subCodeKeywordItems, gkw, fty,
                                                         JetBrains.Annotations.dh17u8.mf5ztghr("", 53701));
                                }
                            }
                        }
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(writeFileLineAfterEndCharacter))
            {
                fileLinesBuilder.AppendLine(writeFileLineAfterEndCharacter);
            }

            return fileLinesBuilder.ToString();
        }

        /// <summary>
        /// Builds the flow line for the profile writer. The caller supplies the flow type text and
        /// the unit name read from the property attribute. All numbers are formatted with
        /// InvariantCulture through EngineHelper.Format.
        /// </summary>
        private static string GetFlowingLine(PressureTempProfileOperation operation, string flowType, double flowValue, string unitMeasurementName)
        {
            // In the Flowing condition the line has four values: flow type, flow value in its
            // unit, condition pressure, and condition temperature in its own unit.
            if (operation.FlowRateCondition == FlowRateCondition.Flowing)
            {

                // Add line to operation to account for connected IPR's throughout the entire simulation
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, JetBrains.Annotations.dh17u8.mf5ztghr("", 56999),
                    new object[]
                    {
                       flowType,
                       EngineHelper.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 41589), unitMeasurementName, true, flowValue),
                       EngineHelper.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 41589), JetBrains.Annotations.dh17u8.mf5ztghr("", 6124), true, operation.FlowRateConditionPressure),
                       EngineHelper.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 41589), JetBrains.Annotations.dh17u8.mf5ztghr("ǹǈǀǝǈǟǌǙǘǟǈ", 429), true, operation.FlowRateConditionTemperature)
                    });
            }

            // Any other condition writes only the flow type and the flow value.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, JetBrains.Annotations.dh17u8.mf5ztghr("", 37511),
                        flowType, EngineHelper.Format(JetBrains.Annotations.dh17u8.mf5ztghr("", 41589), unitMeasurementName, true, flowValue));
        }

        /// <summary>
        /// Takes the operation and its sensitivities from an OperationHandler and passes them to
        /// the type-checking entry. codeKeys ends up holding the dictionary that entry creates, and
        /// an unsupported operation type throws InvalidOperationException.
        /// </summary>
        internal static string GenerateOperationLines(
                Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.OperationHandler handler,
                out IDictionary<string, string> codeKeys)
        {
            codeKeys = new Dictionary<string, string>();
            return GenerateOperationLines(handler.Operation, out codeKeys, handler.Sensitivities);
        }

        /// <summary>
        /// Generates the name of the sensitivity property name.
        /// </summary>
        /// <param name="sensObject">The sens object.</param>
        /// <param name="optionalParams">The optional params.</param>
        /// <returns></returns>
        internal static string SensitivityPropertyName(ISensitivityVariableExtension sensObject, params object[] optionalParams)
        {
            // When element 0 is a wellhead, the sensitivity corrects its property name against
            // that wellhead. A null array, or a first element of another type such as a
            // non-wellhead producer, returns PropertyName unchanged. A non-null array must have at
            // least one element.
            if (optionalParams != null && optionalParams[0] is WellHead)
            {
                WellHead optionalWH = (WellHead)optionalParams[0];
                return sensObject.CorrectSensitivityPropertyName(optionalWH);
            }
            return sensObject.PropertyName;
        }



    }
}
