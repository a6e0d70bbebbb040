/*
 * Builds the text input deck for a network simulation from a NetworkSimOperation and stores it in
 * the shared OperationInput. Sections go out in a fixed order: metadata header, network options,
 * sub-model lines, well headers, a RESULT block, and finally the result section produced by the
 * output writer. Fluid and equipment priming start as background tasks at the beginning. They are
 * awaited only before the well and sub-model writers run, so the option lines are written
 * meanwhile. Keyword info and referenced files from the writers are copied into the
 * OperationInput, whose Body receives the finished text.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using System.Text;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using System.Threading.Tasks;
using System;
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    internal class SimpleNetworkSimulationEngine : OperationHandler<NetworkSimOperation>
    {
        /// <summary>
        /// Reports success with code 0 for every operation; sensitivities are not inspected, and
        /// the operation is handed back inside the status.
        /// </summary>
        protected override OperationStatus Validate(NetworkSimOperation operation, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            return new OperationStatus(true, 0, "Operation is valid", null, operation);
        }

        protected override OperationInput GenerateOperationInput(NetworkSimOperation operation, string currentWorkingDirectory,
            IEnumerable<ISensitivityVariableExtension> sensitivities, IEnumerable<IBoundaryPairExtension> boundaries)
        {
            OperationInput operationInput = new OperationInput();
            // The returned string is discarded here because GenerateOperationFile also stores the
            // text in operationInput.Body.
            GenerateOperationFile(operation, currentWorkingDirectory, operationInput, boundaries, operation.IgnoreInactive);
            return operationInput;
        }

        /// <summary>
        /// Generates the network simulation input and stores it in the operation input.
        /// </summary>
        /// <param name="operation">current operation</param>
        /// <param name="operationInput">state of the running operation. Usefull to retreive generated files</param>
        /// <param name="currentWorkingDirectory">Used to determine the absolute path of pvt references</param>
        /// <returns>generated input body</returns>
        protected string GenerateOperationFile(NetworkSimOperation operation, string currentWorkingDirectory, OperationInput operationInput,
            IEnumerable<IBoundaryPairExtension> boundaries, bool ignoreInactive)
        {
            // Both priming tasks run in parallel with the header and option writing below, and are
            // awaited before the writers that read the primed model.
            var wellIndependantSetterTask = Task.Factory.StartNew(() => ModelPriming.PrimeFluids(operation.Model));
            var wellRelatedSetterTask = Task.Factory.StartNew(() => ModelPriming.PrimeEquipment(operation.Model));

            var sb = new StringBuilder();

            sb.Append(GenerateOperationFileBeginHeader(operation));

            sb.AppendLine("BEGIN NETWORK");

            // The line is written only for an explicit true; an unset option (null) or false
            // leaves it out.
            var effectivePressureBalance = operation.Model.GetBoolOption(EngineOptionKeywords.EFF_PBAL);
            if (effectivePressureBalance.HasValue && effectivePressureBalance.Value)
                sb.AppendLine("USE EFFECTIVE PRESSURE");

            sb.AppendLine(new OptionWriter(operation).GetOptionLine());

            // A missing option defaults to 0, and the cast truncates toward zero, so a stored 1.7
            // becomes 1.
            var geothermalOption = (int)operation.Model.GetDefaultOption(EngineOptionKeywords.GEOTHERMAL, 0d);
            EngineWriterHelper.WriteGeothermalOption(sb, geothermalOption);

            var unitSystem = ModelUnitConverterFactory.CurrentUnitSystem;
            var unitLine = EngineWriterHelper.GetUnitSystemLine(unitSystem, false);
            sb.AppendLine(unitLine);

            // Only the black-oil fluid mode gives DEAD_OIL; every other mode writes LIVE_OIL.
            sb.AppendLine(operation.Model.FluidType == FluidMode.fluidBlackOil ? "DEAD_OIL" : "LIVE_OIL");

            sb.AppendLine("NO PRESSURE PRINTOUT");

            var tolerance = operation.Model.NetTolerance;
            var maxIterations = operation.Model.NetMaxIterations;
            // The invariant culture keeps the line independent of the machine locale; with 50
            // iterations the tail reads "(Max Iterations = 50)".
            var tolLine = string.Format(CultureInfo.InvariantCulture, "TOLERANCE {0} (Max Iterations = {1})", EngineHelper.Format("TOLERANCE", tolerance, false, ""), maxIterations.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine(tolLine);
            var solver = operation.Model.NetSolver;
            var solverline = solver == NetSolver.Advanced ? "ADVANCED" : "ORIGINAL";
            sb.AppendLine(solverline);

            // The well-curves setting is written only for the original solver; a UseWellCurves
            // value missing from UseWellCurvesDic would throw KeyNotFoundException.
            if (solver != NetSolver.Advanced)
            {
                sb.AppendFormat("(USE WELLCURVES = {0})", UseWellCurvesDic[operation.Model.UseWellCurves]);
                sb.AppendLine();
            }

            sb.AppendLine();

            var writer = new SubModelHeaderWriter(operation, currentWorkingDirectory, operation.IgnoreInactive);

            // If fluid priming failed, Wait throws and the method returns an empty string without
            // setting operationInput.Body or awaiting equipment priming.
            try
            {
                wellIndependantSetterTask.Wait();
            }
            catch
            {
                return string.Empty;
            }
            // A failure in equipment priming is not caught, so its exception leaves the method.
            wellRelatedSetterTask.Wait();

            string wellBeginHeader;
            string wellEndHeader;
            // The output writer fills this set through ref, and the sub-model writer then receives
            // it. The output writer must therefore run first.
            var wellFluids = new HashSet<Fluid>();

            var wellUnitInputWriter = new OutputWriter(operation, OutputVariables, boundaries, ignoreInactive);
            wellUnitInputWriter.GenerateNetworkSimulationInputLines(out wellEndHeader, out wellBeginHeader, ref wellFluids, out var resultSectionStartWithEmptyValue);
            foreach (var keyValue in wellUnitInputWriter.KeywordInfoMap)
                operationInput.KeywordInfoMap.Add(keyValue.Key, keyValue.Value);
            // Sub-model lines come after the option block and before the well headers.
            sb.Append(writer.GenerateInputLines(operation.Model, wellFluids));
            foreach (var file in writer.RefrencedFiles)
                operationInput.RefrencedFiles.Add(file);
            // The end header is emitted before the begin header, after the sub-model lines.
            sb.AppendLine(wellEndHeader);
            sb.AppendLine(wellBeginHeader);

            sb.Append(GenerateOperationFileEndHeader(operation));

            // This section comes from the output writer and is placed after END RESULT.
            sb.Append(resultSectionStartWithEmptyValue);

            operationInput.Body = sb.ToString();
            return operationInput.Body;
        }

        protected virtual string GenerateOperationFileBeginHeader(StandardDomain.Operation operation)
        {
            var sb = new System.Text.StringBuilder();
            // The local date and time are embedded, so two otherwise identical runs produce
            // different text.
            sb.AppendLine($"#[BEGIN_HIDDEN_METADATA] src=PERFORMANCE version={Helper.VersionInfo} date={DateTime.Now.ToLongDateString()} time={DateTime.Now.ToLongTimeString()}");
            var usrKeywordLine = operation.Model.NetTopKeywords;
            if (!string.IsNullOrWhiteSpace(usrKeywordLine))
            {
                // Appending a newline keeps the END_HIDDEN_METADATA marker on its own line after
                // user-supplied top keywords.
                if (!usrKeywordLine.EndsWith(EngineWriterHelper.NewLine))
                {
                    usrKeywordLine = $"{usrKeywordLine}{EngineWriterHelper.NewLine}";
                }
                sb.Append(usrKeywordLine);
            }
            sb.Append("#[END_HIDDEN_METADATA]" + Environment.NewLine + "#[METADATA:ANALYSIS_CASE ");
            sb.Append(operation.Model.Name);
            sb.AppendLine("]");
            sb.AppendLine($"#[METADATA:DESIGN_CASE {operation.Model.Name}]");
            // When the operation has no usable name, the sensitivity label falls back to the
            // runtime type name of the operation.
            sb.AppendLine($"#[METADATA:SENSITIVITY {(string.IsNullOrWhiteSpace(operation.Name) ? operation.GetType().Name : operation.Name)}]");

            ModelMetadataWriter.Append(operation.Model, sb, 1);

            return sb.ToString();
        }

        /// <summary>Write extra system output variables to the mdl file</summary>
        /// <returns>string presenting the mdl file header</returns>
        protected virtual string GenerateOperationFileEndHeader(StandardDomain.Operation operation)
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine().AppendLine("RESULT");

            // Profile variables go to the 2D section and System variables to the 1D section; other
            // variable types are not listed in either.
            var outputVariables2D = OutputVariables.Where(x => x.VariableType == OutputVariableType.Profile);
            GenerateResultLines(Section.System2d, sb, outputVariables2D);

            var outputVariables1D = OutputVariables.Where(x => x.VariableType == OutputVariableType.System);
            GenerateResultLines(Section.System1d, sb, outputVariables1D);

            //write extra keyword due to the output variable definition
            var engineExtraOutputService = ServiceDirectory.GetService<IEngineExtraOutputService>();
            // The service may add keywords required by the chosen output variables; the profile
            // lines are written before the system lines.
            foreach (var line in engineExtraOutputService.ExtraLinesDueToOutputVariables(OutputVariableType.Profile, outputVariables2D)
                    .Concat(engineExtraOutputService.ExtraLinesDueToOutputVariables(OutputVariableType.System, outputVariables1D)))
            {
                sb.AppendLine(line);
            }

            string usrBottomKeywordLine = operation.Model.NetBottomKeywords;
            if (!string.IsNullOrWhiteSpace(usrBottomKeywordLine))
            {
                // The newline guarantees that the following blank line and END RESULT start on
                // their own lines.
                if (!usrBottomKeywordLine.EndsWith(EngineWriterHelper.NewLine))
                {
                    usrBottomKeywordLine = $"{usrBottomKeywordLine}{EngineWriterHelper.NewLine}";
                }
                sb.Append(usrBottomKeywordLine);
            }

            sb.AppendLine().AppendLine("END RESULT").AppendLine();

            return sb.ToString();
        }

        /// <summary>
        /// Writes one or more "Output =" lines for a section and writes nothing for an empty
        /// sequence. Codes are concatenated with no separator. Before each code is added, the line
        /// is flushed and restarted with the prefix if its current length plus the code length
        /// exceeds 255. For example, a line at 250 characters followed by an 8-character code gives
        /// 258, so the code starts a new line. A single code longer than the limit still yields a
        /// line over 255 characters.
        /// </summary>
        private static void GenerateResultLines(string sectionName, StringBuilder sb, IEnumerable<IOutputVariable> dimVariables)
        {
            if (dimVariables.Any())
            {
                var lineBuilder = new StringBuilder();
                lineBuilder.Append("    " + sectionName + "Output =");
                foreach (var v in dimVariables)
                {
                    if (lineBuilder.Length + v.Code.Length > 255)
                    {
                        sb.AppendLine(lineBuilder.ToString());
                        lineBuilder.Clear();
                        lineBuilder.Append("    " + sectionName + "Output =");
                    }
                    lineBuilder.Append(v.Code);
                }
                sb.AppendLine(lineBuilder.ToString());
            }
        }

        /// <summary>
        /// Supplies the text written inside "(USE WELLCURVES = ...)" for each of the three setting
        /// values.
        /// </summary>
        private Dictionary<UseWellCurves, string> UseWellCurvesDic = new Dictionary<UseWellCurves, string>()
        {
            { UseWellCurves.No, "No" },
            { UseWellCurves.AsRequired, "As Required" },
            { UseWellCurves.Always, "Always"},
        };
    }
}
