/*
 * Produces engine input for one ESP design sub-operation and can save it to a uniquely named file.
 * The static GenerateOperationLines picks an [OPERATIONS] block by sub-operation type: a flow rate
 * alone, a flow rate with a NUMBER_OF_STAGES line for the given ESP, or an EDIT_ONLY block with a
 * THPRESSURE line, optionally followed by a four-frequency performance chart request. An instance
 * holds an ESPDesignContext and EngineSettings. Its GenerateInputLines builds the block, registers
 * the context's user-defined nodes on an OperationInputWriter and has the writer wrap the block
 * into a single-branch input. WriteInputFile writes that text into the working directory and
 * creates the directory first when it is missing.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    internal class ESPDesignSubOperationInputWriter
    {
        /// <summary>
        /// Supplies the design operation, the sub-operation type, the ESP description and the
        /// user-defined nodes that GenerateInputLines reads.
        /// </summary>
        private readonly Operation.ESPDesignContext subOperationContext;

        private readonly EngineSettings settings;

        public ESPDesignSubOperationInputWriter(Operation.ESPDesignContext context, EngineSettings engineSettings)
        {
            subOperationContext = context;
            settings = engineSettings;
        }

        public static string GenerateOperationLines(
            ESPDesignOperation operation, Operation.ESPSubOperationType espDesignOperationType,
            IImplESPDescription espDescription)
        {
            // InitialNodalOperation and NodalOperationAtPumpIntake share one block, and any other
            // type throws InvalidOperationException. espDescription is only used for
            // CalculateNumberOfStages.
            switch (espDesignOperationType)
            {
                case Operation.ESPSubOperationType.CalculateIntakeRate:
                    return GenerateOperationLinesForPTWithoutESP(operation);
                case Operation.ESPSubOperationType.CalculateNumberOfStages:
                    return GenerateOperationLinesForPTWithESP(operation, espDescription);
                case Operation.ESPSubOperationType.InitialNodalOperation:
                case Operation.ESPSubOperationType.NodalOperationAtPumpIntake:
                    return GenerateOperationLinesForNodalAnalysis(operation);
                case Operation.ESPSubOperationType.CalculatePumpPerformanceCurve:
                    return GenerateOperationLinesForPumpPerformanceCurve(operation);
                default:
                    throw new InvalidOperationException("Not implemented");
            }
        }

        public static string GenerateOperationLinesForPumpPerformanceCurve(ESPDesignOperation espDesignOperation)
        {
            StringBuilder sb = new StringBuilder();

            // The helper returns the outlet pressure converted to engine units, or 0 when
            // OutletPressure is NaN, so this value is a pressure despite the variable name.
            double frequency = PartePipesimValue(espDesignOperation);
            const int offset1 = -20;
            const int offset2 = -10;
            const int offset3 = 0;
            const int offset4 = 10;
            sb.AppendLine("[OPERATIONS]");
            sb.AppendLine("EDIT_ONLY");
            sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "THPRESSURE {0},OI=1", frequency)); // Same Pressure
            // Example: a PumpOperatingFrequency of 60 gives chart frequencies 40, 50, 60 and 70.
            // Invariant culture keeps the decimal separator a dot whatever the machine's locale.
            var offsets = new[] { offset1, offset2, offset3, offset4 };
            var operatingFrequencies =
                offsets.Select(x => espDesignOperation.PumpOperatingFrequency + x).ToArray();
            sb.AppendLine(
                string.Format(CultureInfo.InvariantCulture,
                    "P_PERFORMANCE_CHART_INTERNAL {0},{1},{2},{3}", operatingFrequencies[0],
                    operatingFrequencies[1], operatingFrequencies[2], operatingFrequencies[3]));

            return sb.ToString();
        }

        public static string GenerateOperationLinesForNodalAnalysis(ESPDesignOperation espDesignOperation)
        {
            var sb = new StringBuilder();

            // Builds the same three lines that start the performance-curve block, without the
            // chart request.
            var frequency = PartePipesimValue(espDesignOperation);
            sb.AppendLine("[OPERATIONS]");
            sb.AppendLine("EDIT_ONLY");
            sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "THPRESSURE {0},OI=1", frequency)); // Same Pressure

            return sb.ToString();
        }

        public static string GenerateOperationLinesForPTWithoutESP(ESPDesignOperation espDesignOperation)
        {
            var sb = new StringBuilder();
            // The design rate goes through the shared unit converter. This block has no EDIT_ONLY
            // line, unlike the pressure-based blocks.
            double flowRate = ModelUnitConverterFactory.UnitConverter.FlowrateToEngine(espDesignOperation.DesignProductionRate);

            sb.AppendLine("[OPERATIONS]");
            sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "FLOW_RATE {0}", flowRate));

            return sb.ToString();
        }

        /// <summary>
        /// Falling back to zero for a NaN outlet pressure means THPRESSURE always receives a
        /// number.
        /// </summary>
        private static double PartePipesimValue(ESPDesignOperation espDesignOperation)
        {
            var b = 0.0;
            if (!double.IsNaN(espDesignOperation.OutletPressure))
            {
                b = ModelUnitConverterFactory.UnitConverter.PressureToEngine(espDesignOperation.OutletPressure);
            }

            return b;
        }

        public static string GenerateOperationLinesForPTWithESP(ESPDesignOperation espDesignOperation, IImplESPDescription espDescription)
        {
            StringBuilder sb = new StringBuilder();
            double pressure = ModelUnitConverterFactory.UnitConverter.PressureToEngine(espDesignOperation.OutletPressure);
            double flowRate = ModelUnitConverterFactory.UnitConverter.FlowrateToEngine(espDesignOperation.DesignProductionRate);

            sb.AppendLine("[OPERATIONS]");
            sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "FLOW_RATE {0}", flowRate));
            // The stage line pairs the ESP description's Name with the converted outlet pressure
            // as its NOS value. Here OutletPressure is converted without the NaN check the helper
            // applies.
            sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "NUMBER_OF_STAGES {0},NOS={1}", espDescription.Name, pressure));
            
            return sb.ToString();
        }

        /// <summary>
        /// Returns the full path of the written file, or null when the working directory is null,
        /// empty or whitespace.
        /// </summary>
        public string WriteInputFile(string workingDirectory)
        {
            string inputLines = GenerateInputLines();

            string path;
            string inputFile = WriteInputLines(workingDirectory, inputLines, out path);
            return inputFile;
        }

        private static string WriteInputLines(string workingDirectory, string inputLines, out string errorMessage)
        {
            if (!ValidateWorkingDirectory(workingDirectory, out errorMessage))
            {
                return null;
            }

            // The name is made only after validation passes, and the directory is created after
            // that, just before the write.
            var fileName = CreateInputFileName();

            // The debug message is written only when the directory already exists, because this
            // runs before EnsureDirectoryExists.
            LogWorkingDirectory(workingDirectory);
            EnsureDirectoryExists(workingDirectory);

            var filePath = WriteToFile(inputLines, workingDirectory, fileName);
            return filePath;
        }

        private static bool ValidateWorkingDirectory(string workingDirectory, out string errorMessage)
        {
            errorMessage = string.Empty;
            var isValid = !string.IsNullOrWhiteSpace(workingDirectory);
            if (!isValid)
            {
                errorMessage = CoreResourceStrings.EngineOutputPathNotDefined;
            }

            return isValid;
        }

        private static string CreateInputFileName()
        {
            // {0:n} formats the Guid as 32 hex digits without hyphens, so each call yields a new
            // ESPDesign…in name. Any character invalid in file names would then be turned into an
            // underscore.
            var fileName = string.Format("ESPDesign{0:n}.in", Guid.NewGuid());
            fileName = Path.GetInvalidFileNameChars()
                .Aggregate(fileName, (current, c) => current.Replace(c, '_'));
            return fileName;
        }

        private static void EnsureDirectoryExists(string directory)
        {
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }

        private static void LogWorkingDirectory(
            string directory)
        {
            var directoryInfo = new DirectoryInfo(directory);
            if (directoryInfo.Exists)
            {
                DebugLogger.Debug(DebugLogger.LogInfoType.LogInfoDebug,
                    "Creating the temporal directory " + directoryInfo.FullName + ".");
            }
        }

        private static string WriteToFile(string content, string directory, string fileName)
        {
            var filePath = Path.Combine(directory, fileName);
            // Passing false for append overwrites any existing file of that name. Encoding.Default
            // makes the bytes follow the platform's default encoding.
            using (var streamWriter = new StreamWriter(filePath, false, Encoding.Default))
            {
                streamWriter.Write(content);
                streamWriter.Flush();
            }

            return filePath;
        }

        internal string GenerateInputLines()
        {
            // The sub-operation block is built first and then handed to the writer as the
            // operations text for the single branch.
            var b = GenerateOperationLines(
                subOperationContext.DesignOperation, subOperationContext.SubOperationType, subOperationContext.EspDescription);
            System.Collections.Generic.IDictionary<string, string> nameMap = new System.Collections.Generic.Dictionary<string, string>();
            // settings must be non-null, because its output variables and working directory are
            // read directly.
            var writer = new OperationInputWriter(
                subOperationContext.DesignOperation,
                nameMap.AsReadOnly(), settings.OutputVariables, false);

            writer.CurrentWorkingDirectory = settings.WorkingDirectory;

            // Nodes are registered before GenerateSingleBranchInputLines so they are included in
            // the generated lines.
            AddUserDefinedNodes(writer);
            return writer.GenerateSingleBranchInputLines(b, true);
        }

        private void AddUserDefinedNodes(
            OperationInputWriter writer)
        {
            foreach (var node in subOperationContext.UserDefinedNodes)
            {
                writer.AddUserDefinedEquipmentNode(node);
            }
        }
    }
}
