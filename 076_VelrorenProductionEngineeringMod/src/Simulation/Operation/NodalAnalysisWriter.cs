/*
 * Checks that a nodal analysis operation is complete and turns it into engine input text. Validate
 * tests the measurement point, outlet pressure and producer in that order. GenerateOperationInput
 * calls GenerateOperationLines, which finds the network holding the measurement point and has
 * WriteSpecificOperationFile build the operation block while filling a main-code keyword
 * dictionary. The wet-gas compressor helper then adds to that dictionary, and OperationFileWriter
 * joins it with the block into the final lines. The result is returned as an OperationInput
 * together with the writer's keyword map and referenced files.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using System;
using System.Collections.Generic;
using System.Globalization;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// NodalAnalysisWriter
    /// </summary>
    internal class NodalAnalysisWriter : OperationHandler<NodalAnalysisOperation>
    {
        #region Method

        #region OperationInputWriting
        

        /// <summary>
        /// The checks stop at the first failure, so only one error is reported even when several
        /// settings are missing. Each failure returns code -1 and success returns code 0. The
        /// sensitivities argument is not read here.
        /// </summary>
        protected override OperationStatus Validate(NodalAnalysisOperation operation, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            OperationStatus validationStatus = null;
            // show an error message and stop the calculation.
            if (operation.MeasurementPoint == null)
            {
                validationStatus = new OperationStatus(false, -1, StandardDomainStrings.icw_OP_WriterErrorMessageMPNotSet, null, operation);
                return validationStatus;
            }
            // NaN marks an unset outlet pressure, so zero or negative pressures pass this check.
            if (double.IsNaN(operation.OutletPressure))
            {
                validationStatus = new OperationStatus(false, -1, StandardDomainStrings.NodalAnalysisWriterErrorMessageSuppressedPressureNotSet, null, operation);
                return validationStatus;
            }
            if (DataHelper.IsNullObject(operation.Producer))
            {
                validationStatus = new OperationStatus(false, -1, StandardDomainStrings.NodalAnalysisWriterErrorMessageProducerNotSet, null, operation);
                return validationStatus;
            }

            return new OperationStatus(true, 0, StandardDomainStrings.NodalAnalysisValidationSuccess, null, operation);
        }

        /// <summary>
        /// GenerateOperationLines must run first because it creates the main-code dictionary. The
        /// wet-gas helper then extends that dictionary, and only afterwards is it handed to the
        /// file writer as read-only. NumCases comes from the same sensitivities that drive the
        /// operation block.
        /// </summary>
        protected override OperationInput GenerateOperationInput(NodalAnalysisOperation operation, string currentWorkingDirectory, IEnumerable<ISensitivityVariableExtension> sensitivities, IEnumerable<IBoundaryPairExtension> boundaries)
        {
            IDictionary<string, string> mainCodeKeywordItems; // main section of code file (.main)
            var operationLines = GenerateOperationLines(operation, out mainCodeKeywordItems, sensitivities);
            var identicalSensitivityHelper = new WetgasCompressorMultipleSensitivityHelper();
            // The extra items go into the same dictionary before it is wrapped as read-only, so
            // the file writer sees them.
            identicalSensitivityHelper.AddExtraMainItemsForWetGasCompressors(operation, mainCodeKeywordItems, sensitivities);
            var operationFileWriter =
                new OperationFileWriter(operation, mainCodeKeywordItems.AsReadOnly(), OutputVariables, false)
                {
                    NumCases = operation.GetNumCases(sensitivities),
                    CurrentWorkingDirectory = currentWorkingDirectory
                };
            // The operation block text and the measurement point are passed to the writer, which
            // produces the complete input lines.
            var lines = operationFileWriter.GenerateNodalAnalysisInputLines(operation.MeasurementPoint, operationLines, true);

            // The keyword info map and referenced files are read from the writer only after
            // GenerateNodalAnalysisInputLines has run.
            var inputInformation = new OperationInput(operationFileWriter.KeywordInfoMap, operationFileWriter.RefrencedFiles, lines);
            return inputInformation;
        }

        /// <summary>
        /// mainCodeItems always gets a fresh empty dictionary. If the measurement point belongs to
        /// no network, the method returns an empty string and the dictionary stays empty.
        /// </summary>
        protected string GenerateOperationLines(NodalAnalysisOperation operation, out IDictionary<string, string> mainCodeItems, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            mainCodeItems = new Dictionary<string, string>();
            var network = operation.Model.FindNetwork(operation.MeasurementPoint);
            if (network != null)
            {
                // Need to check and filter out the corresponding Node and collection,
                // otherwise, when the flowline names are the same, the analysis result will be incorrect.
                return WriteSpecificOperationFile(network, operation, new object[] { operation.MeasurementPoint, operation.BranchTerminator }, mainCodeItems, sensitivities);
            }
            return string.Empty;
        }

        /// <summary>
        /// The block is built in a fixed order: the start marker, the setup line with limits, an
        /// optional max flow rate line, lines for the sensitivities, and the inflow line last.
        /// Keyword entries for the sensitivities are recorded in subCodeKeywordItems as the lines
        /// are written.
        /// </summary>
        protected string WriteSpecificOperationFile(Network network, NodalAnalysisOperation operation, object[] optionalParams, IDictionary<string, string> subCodeKeywordItems, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            // A null dictionary is replaced by an empty one so the AddSubCodeKeyword calls below
            // always have a target.
            if (subCodeKeywordItems == null)
            {
                subCodeKeywordItems = new Dictionary<string, string>();
            }
            var writer = new StringBuilder();
            writer.AppendLine(StandardDomainStrings.OP_Operation_Start); // Operation start
            var line = BasicTemplates.FormattableOperationSetupText;
            // A NaN point count leaves its setting out of the setup line. A set count is truncated
            // to an integer, so 10.7 is written as 10.
            if (!double.IsNaN(operation.Limits.InflowPoints))
            {
                line += string.Format(CultureInfo.InvariantCulture, BasicTemplates.FormattableOperationSetupInflowPoints, (int)operation.Limits.InflowPoints);
            }
            if (!double.IsNaN(operation.Limits.OutflowPoints))
            {
                line += string.Format(CultureInfo.InvariantCulture, BasicTemplates.FormattableOperationSetupOutflowPoints, (int)operation.Limits.OutflowPoints);
            }
            // The boolean limits are written with the template's true and false tokens, not with
            // .NET's True and False.
            line += string.Format(CultureInfo.InvariantCulture, BasicTemplates.FormattableOperationSetupLimitInflow, operation.Limits.LimitInflow ? BasicTemplates.SingleTrue : BasicTemplates.SingleFalse);
            line += string.Format(CultureInfo.InvariantCulture, BasicTemplates.FormattableOperationSetupLimitOutflow, operation.Limits.LimitOutflow ? BasicTemplates.SingleTrue : BasicTemplates.SingleFalse);
            line += EngineHelper.Format(BasicTemplates.FormattableOperationSetupMaxOutflowPressure, BasicTemplates.EngineQuantityPressure, true, operation.Limits.MaxOutflowPressure);
            writer.AppendLine(line);

            var nodalLimitHelper = new OperationLimitHelper(operation.Limits);
            // A NaN rate limit from the helper means no max flow rate line is written.
            double rateLimit = nodalLimitHelper.MaxRateValue;

            if (!double.IsNaN(rateLimit))
            {
                var rateDisplayScale = nodalLimitHelper.MaxRateMeasurement;
                line = string.Format(BasicTemplates.FormattableOperationSetupMaxFlowRate, Helper.ConvertFlowrateTypeToString(operation.Limits.MaxFlowRateType), Helper.GetEngineDisplaySymbol(rateDisplayScale));
                // The limit is converted with the converter for the helper's display measurement,
                // so the number and the symbol written above match.
                line += string.Format(CultureInfo.InvariantCulture, BasicTemplates.Value, ModelUnitConverterFactory.ToEngineConverter(rateDisplayScale).Invoke(rateLimit));
                writer.AppendLine(line);
            }

            var printKeywordPatternIsNeeded = false;
            // This check only runs when the first optional parameter is a measurement point; a
            // null first entry fails the type test. If any active injection wellhead lies on a
            // path from the producer to the branch terminator, the producer outlet pressure is
            // left out of the inflow line.
            if(optionalParams != null && optionalParams[0] is MeasurementPoint)
            {
                printKeywordPatternIsNeeded = network.FindPathsConnectingNodes(operation.Producer, operation.BranchTerminator, true).Any(x => x.IsActive && x is WellHead && (x as WellHead).IsInjection);
            }
            var producerPressure = printKeywordPatternIsNeeded ? String.Empty : EngineHelper.Format(BasicTemplates.FormattableOperationSetupProdOutletPressure, BasicTemplates.EngineQuantityPressure, operation.OutletPressure, false, string.Empty) + Helper.GetEngineDisplaySymbol(BasicTemplates.EngineQuantityPressure);
            
            // Only the first outflow sensitivity is considered. If it varies the suppressed
            // pressure of a system-data special object, the system-data template replaces the
            // pressure text, including the empty text from the injection case.
            var pressureSensitivity = sensitivities.FirstOrDefault(item => item.VariableType == SensitivityVariableType.varOutflow);
            if (pressureSensitivity != null && pressureSensitivity.PropertyName == BasicTemplates.ParameterSuppressedPressure && pressureSensitivity.BaseObject is SpecialSensObject && (pressureSensitivity.BaseObject as SpecialSensObject).SensitivityType == SpecialSensObjectType.SystemData)
            {
                producerPressure = string.Format(BasicTemplates.FormattableOperationSetupSystemDataSuppressedPressure, Helper.GetEngineDisplaySymbol(BasicTemplates.EngineQuantityPressure));
            }
            // The inflow line is built here but appended only after the sensitivity lines, so it
            // always ends the block.
            var inflow = string.Format(CultureInfo.InvariantCulture, BasicTemplates.FormattableOperationSetupInflow, producerPressure);

            foreach (var parameter in sensitivities)
            {
                // Sensitivities without a base object or with a blank display name produce no
                // lines and no keywords.
                if (DataHelper.IsNullObject(parameter.BaseObject) || string.IsNullOrWhiteSpace(parameter.DisplayName))
                {
                    continue;
                }
                if (parameter.VariableType == SensitivityVariableType.varInflow)
                {
                    string keyword; // keyword representing the sensitivity during engine read.
                    string engineKeywordId; //id is used to reference the unique object present in the code file. Generally for Unit we always have ID needed.
                    // Inflow sensitivities for which no engine keyword can be resolved are skipped
                    // completely.
                    if (!Helper.GetEngineKeywords(parameter, network, out keyword, out engineKeywordId))
                    {
                        continue;
                    }
                    var value = EngineHelper.FormatSensitivityValuesEng(parameter, null);

                    // If the formatted value is blank, no initial guess line is written and no
                    // keyword is recorded.
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        continue;
                    }

                    var initialGuessText = string.Format(CultureInfo.InvariantCulture, BasicTemplates.FormattableOperationSetupInitialGuess, value);
                    writer.AppendLine(initialGuessText);

                    // Separator sensitivities register their keyword as Enabled and never reach
                    // the fluid-property handling further down.
                    var separator = parameter.BaseObject as TwoPhaseSeparator;
                    if (separator != null)
                    {
                        if(separator.SeparatedFluid == SeparatorFluidType.gasWater)
                        {
                            OperationInputFileWriter.AddSubCodeKeyword(subCodeKeywordItems, parameter.BaseObject.Id, parameter.UnitMeasurementName, keyword, engineKeywordId, BasicTemplates.Enabled);
                        }
                        else
                        {
                            OperationInputFileWriter.AddSubCodeKeyword(subCodeKeywordItems, parameter.BaseObject.Id, parameter.UnitMeasurementName, keyword, engineKeywordId, BasicTemplates.Enabled);
                            writer.AppendLine(initialGuessText);
                        }
                    }
                    else
                    {
                        // Special objects of the fluid type get no Enabled keyword and no nodal
                        // header entry, but they can still reach the inlet stream step below.
                        var fluidWriter = parameter.BaseObject as SpecialSensObject;
                        var isFluidItem = fluidWriter != null && fluidWriter.SensitivityType == SpecialSensObjectType.Fluid;
                        if (!isFluidItem)
                        {
                            OperationInputFileWriter.AddSubCodeKeyword(subCodeKeywordItems, parameter.BaseObject.Id, parameter.UnitMeasurementName, keyword, engineKeywordId, BasicTemplates.Enabled);
                            OperationInputFileWriter.AddSubCodeKeywordForNodalHeader(operation, parameter, subCodeKeywordItems, keyword, engineKeywordId, BasicTemplates.Enabled);
                        }
                        // Only fluid-property sensitivities go on to the inlet stream line. All
                        // others end with the keywords registered above.
                        if (!SensitivityVariable.FluidProperties.Contains(parameter.PropertyName))
                        {
                            continue;
                        }
                        initialGuessText = string.Format(CultureInfo.InvariantCulture, BasicTemplates.FormattableOperationSetupInletStream, value);
                        writer.AppendLine(initialGuessText);
                        // The id is encoded through Helper.EncodeCommonObject and registered as a
                        // stream property constraint rather than as Enabled.
                        OperationInputFileWriter.AddSubCodeKeyword(subCodeKeywordItems, parameter.BaseObject.Id, parameter.UnitMeasurementName, keyword, Helper.EncodeCommonObject(engineKeywordId), BasicTemplates.StreamPropertyConstraint);
                        // This exits the whole foreach, so no sensitivity after the first
                        // fluid-property inflow is processed, outflow ones included. The inflow
                        // line is still appended after the loop.
                        break;
                    }
                }
                else if (parameter.VariableType == SensitivityVariableType.varOutflow)
                {
                    string keyword; // keyword representing the sensitivity during engine read.
                    string engineKeywordId; //id is used to reference the unique object present in the code file. Generally for Unit we always have ID needed.
                    // Outflow sensitivities write an inlet stream line and never leave the loop
                    // early.
                    if (Helper.GetEngineKeywords(parameter, network, out keyword, out engineKeywordId))
                    {                        
                        var value = EngineHelper.FormatSensitivityValuesEng(parameter, null);                       
                        if (!string.IsNullOrWhiteSpace(value))
                        {
                            var initialGuessText = string.Format(CultureInfo.InvariantCulture, BasicTemplates.FormattableOperationSetupInletStream, value);
                            writer.AppendLine(initialGuessText);
                            var fluidWriter = parameter.BaseObject as SpecialSensObject;
                            var isFluidItem = fluidWriter != null && fluidWriter.SensitivityType == SpecialSensObjectType.Fluid;
                            if (!isFluidItem)
                            {                            
                                // This reads operation.SensitivityList rather than the
                                // sensitivities argument. First throws InvalidOperationException
                                // if that list holds no inflow sensitivity, and both casts below
                                // throw if either base object is not an OdtDomainObjectBase.
                                var producerSensitivity = operation.SensitivityList.First(x=> x.VariableType == SensitivityVariableType.varInflow);
                                // If the outflow sensitivity targets the same object and property
                                // as the producer's inflow sensitivity, the keyword uses the
                                // producer's id and unit with an encoded id. Otherwise it uses the
                                // parameter's own id and the id as given.
                                if(((OdtDomainObjectBase)producerSensitivity.BaseObject).DurableId == ((OdtDomainObjectBase)parameter.BaseObject).DurableId && producerSensitivity.PropertyName == parameter.PropertyName)
                                {
                                    OperationInputFileWriter.AddSubCodeKeyword(subCodeKeywordItems, producerSensitivity.BaseObject.Id, producerSensitivity.UnitMeasurementName, keyword, Helper.EncodeCommonObject(engineKeywordId), BasicTemplates.StreamPropertyConstraint);
                                }
                                else
                                {
                                    OperationInputFileWriter.AddSubCodeKeyword(subCodeKeywordItems, parameter.BaseObject.Id, parameter.UnitMeasurementName, keyword, engineKeywordId, BasicTemplates.StreamPropertyConstraint);
                                }                              
                            }
                        }
                    }
                }
            }

            writer.AppendLine(inflow);
            return writer.ToString();
        }

        #endregion
        #endregion
    }
}
