/*
 * Turns a well calibration operation into engine input files, one per test case. The public
 * WriteOperationFile builds each active test's input on the spot through GenerateOperationInput
 * and writes it under the working directory. The private overload writes input that the run path
 * already built and stored per results provider. GenerateOperationInputString builds the same
 * inputs in memory as one main body plus extra files. Every path names its files through
 * GetOperationFileName, and EngineData and WellCalibrationRunOperationParameters carry per-test
 * engine state and settings into the run methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    internal partial class WellCalibrationOperationService
    {
        /// <summary>
        /// Holds one test's engine and its input. The engine is created in the constructor, so an
        /// engine exists even when the run is later refused as a duplicate. IsDisposed also serves
        /// as the cancel flag: Stop disposes the engine, and SimulateOperationPerTest checks
        /// IsDisposed before each stage.
        /// </summary>
        private class EngineData : IDisposable
        {
            public EngineData(EngineSettings engineSettings, IEnginePathProviderService providerService)
            {
                PipesimEngine = new PipesimEngine(engineSettings, false, providerService);
            }

            public PipesimEngine PipesimEngine { get; set; }

            public OperationInput OperationInput { get; set; }

            public bool IsDisposed => PipesimEngine == null || PipesimEngine.IsDisposed;

            /// <summary>
            /// The PipesimEngine reference is kept after disposal, so IsDisposed then depends on
            /// the engine's own flag; only OperationInput is cleared.
            /// </summary>
            public void Dispose()
            {
                if (PipesimEngine != null)
                {
                    PipesimEngine.Dispose();
                }

                OperationInput = null;
            }
        }

        /// <summary>
        /// Bundles the run-wide parameters with one test's results provider and the shared
        /// TaskExecution. Operation is read from the results provider, not from the run parameters.
        /// </summary>
        private class WellCalibrationRunOperationParameters
        {
            public WellCalibrationRunOperationParameters(RunOperationParameters runParameters, WellCalibrationCaseResultsProvider resultsProvider, TaskExecution taskExecution)
            {
                ResultsProvider = resultsProvider;
                TaskExecution = taskExecution;
                RunOperationParameters = runParameters;
            }

            private RunOperationParameters RunOperationParameters { get; }
            public WellCalibrationCaseResultsProvider ResultsProvider { get; }
            public TaskExecution TaskExecution { get; }
            public EngineSettings EngineSettings => RunOperationParameters.EngineSettings;
            public IEnginePathProviderService EnginePathProviderService => RunOperationParameters.EnginePathProviderService;
            public Guid OperationId => RunOperationParameters.OperationId;
            public WellCalibrationOperation Operation => ResultsProvider.Operation;
        }

        /// <summary>
        /// Writes one file per active test and deletes any existing file for inactive tests. It
        /// returns null when the operation has the wrong type, the location is blank or no test is
        /// active. Otherwise it returns the path computed for the last entry in TestData. opInput
        /// ends as the input of the last active test.
        /// </summary>
        public string WriteOperationFile(IOperation operation, EngineSettings engineSettings, out string errorMessage,
            out OperationInput opInput, IEnumerable<ISensitivityVariableExtension> sensitivities,
            IEnumerable<IBoundaryPairExtension> boundaries, IStatus status)
        {
            opInput = null;
            if (!(operation is WellCalibrationOperation wellCalibrationOperation))
            {
                errorMessage = "The operation is not a well calibration operation";
                return null;
            }

            // OutputVariables is instance state that GenerateOperationInput reads, so it has to be
            // set before any input is built; a null list becomes empty.
            OutputVariables = engineSettings.OutputVariables ?? Array.Empty<IOutputVariable>();
            var location = OperationServiceBase<WellCalibrationOperation>.GetOperationFileLocation(engineSettings.WorkingDirectory, out errorMessage);
            if (string.IsNullOrWhiteSpace(location))
                return null;

            //If there are no active tests don't bother writting the operation file
            if (!wellCalibrationOperation.TestData.Any(t => t.IsActive))
            {
                return null;
            }

            // Dropping the operation's keyword map makes GenerateOperationInput start each test
            // from a fresh map.
            _optimizeKeywordMapInstances.TryRemove(wellCalibrationOperation, out _);
            string operationFileName = null;
            foreach (var testData in wellCalibrationOperation.TestData)
            {
                // The path is recomputed for every test, active or not, and errorMessage is
                // overwritten each time.
                operationFileName = GetOperationFileName(wellCalibrationOperation, testData, engineSettings, out errorMessage);
                if (!testData.IsActive)
                {
                    // A failed delete of an inactive test's old file is logged and does not stop
                    // the loop.
                    if (File.Exists(operationFileName))
                    {
                        try
                        {
                            File.Delete(operationFileName);
                        }
                        catch (Exception ex)
                        {
                            NuLogger.Error("Unable to delete the operation file " + operationFileName, ex);
                        }
                    }
                }
                else
                {
                    // append is false, so an existing file for this test is overwritten.
                    using (var wf = new StreamWriter(operationFileName, false, Encoding.Default))
                    {
                        // A throwaway provider with no TaskExecution. It is not a normalized run
                        // and only collects keyword maps while the input is written.
                        var caseResultsProvider = new WellCalibrationCaseResultsProvider(testData, null, false);
                        opInput = GenerateOperationInput(wellCalibrationOperation, location, testData, caseResultsProvider);
                        var s = opInput.Body;
                        wf.Write(s);
                        wf.Flush();
                    }
                }
            }

            return operationFileName;
        }

        /// <summary>
        /// Used during a run. Instead of generating input, it writes the input that GetRunTasks
        /// stored for this results provider.
        /// </summary>
        private string WriteOperationFile(WellCalibrationOperation operation, EngineSettings engineSettings,
            WellCalibrationCaseResultsProvider resultsProvider, out string errorMessage, out OperationInput opInput)
        {
            opInput = null;

            OutputVariables = engineSettings.OutputVariables ?? Array.Empty<IOutputVariable>();
            var location = OperationServiceBase<WellCalibrationOperation>.GetOperationFileLocation(engineSettings.WorkingDirectory, out errorMessage);
            if (string.IsNullOrWhiteSpace(location))
                return null;

            var operationFileName = GetOperationFileName(operation, resultsProvider.TestData,
                engineSettings, out errorMessage);
            // Stored inputs exist only after RunAsync registered the operation. With no entry,
            // nothing is written and null is returned.
            if (!_operationResultProviderOperationInput.TryGetValue(operation, out ResultProviderOperationInput operationInput))
            {
                return null;
            }

            using (var wf = new StreamWriter(operationFileName, false, Encoding.Default))
            {
                if (!operationInput.TryGetValue(resultsProvider, out OperationInput resultsProviderInput))
                {
                    return null;
                }

                opInput = resultsProviderInput;
                var s = opInput.Body;
                wf.Write(s);
                wf.Flush();
            }

            return operationFileName;
        }

        /// <summary>
        /// Builds the full path of a test's input file from the working directory and the name made
        /// by the two-argument overload.
        /// </summary>
        private string GetOperationFileName(IOperation operation, ICalibrationTestDataKeywordWriter testData,
            EngineSettings engineSettings, out string errorMessage)
        {
            var workingDirectory = engineSettings.WorkingDirectory;
            var fileName = GetOperationFileName(operation, testData);
            if (string.IsNullOrWhiteSpace(fileName))
            {
                // This fallback gives a unique name whenever the built name is blank.
                fileName = Guid.NewGuid() + @".2808.dat";
            }

            // Each character not allowed in file names becomes an underscore; for example
            // "Well/1_T1" turns into "Well_1_T1" before the extension.
            fileName = System.IO.Path.GetInvalidFileNameChars()
                .Aggregate(fileName, (current, c) => current.Replace(c, '_'));
            var location = OperationServiceBase<WellCalibrationOperation>.GetOperationFileLocation(workingDirectory, out errorMessage);
            if (string.IsNullOrWhiteSpace(location))
                return null;

            var operationFileName = Path.Combine(location, fileName);
            return operationFileName;
        }

        /// <summary>
        /// The input is built against the temp path, not a working directory. The first active test
        /// becomes the main input, and each later active test is attached as an extra file.
        /// Example: with tests A (active), B (inactive) and C (active), A is the body and C is
        /// added under its own file name. It returns null when no test is active.
        /// </summary>
        public OperationInput GenerateOperationInputString(IOperation operation, IEnumerable<ISensitivityVariableExtension> sensitivities,
            IEnumerable<IBoundaryPairExtension> boundaries, IStatus status = null)
        {
            if (OutputVariables == null)
            {
                OutputVariables = Array.Empty<IOutputVariable>();
            }
            if (!(operation is WellCalibrationOperation wellCalibrationOperation))
            {
                return null;
            }
            var currentWorkingDirectory = TempRandomFile.GetTempPath();
            
            OperationInput operationInput = null;
            foreach (var calibrationTestData in wellCalibrationOperation.TestData.Where(t => t.IsActive))
            {
                var caseResultsProvider = new WellCalibrationCaseResultsProvider(calibrationTestData, null, false);
                var operationInputString = GenerateOperationInput(wellCalibrationOperation, currentWorkingDirectory, calibrationTestData, caseResultsProvider);
                if (operationInput == null)
                {
                    operationInput = operationInputString;
                }
                else
                {
                    // The attached file gets only the bare name from GetOperationFileName, with no
                    // directory.
                    var filename = GetOperationFileName(operation, calibrationTestData);
                    operationInput.AdditionalOperationFiles.Add(new OperationInput.FileInfo(filename, operationInputString.Body));
                }
            }

            return operationInput;
        }

        /// <summary>
        /// Example: operation "W1" and result test name "T2" give "W1_T2." plus FileExtension; a
        /// normalized test also adds CalibrationNormalizedTestDataKeywordWriter.Suffix before the
        /// dot.
        /// </summary>
        public string GetOperationFileName(IOperation operation, ICalibrationTestDataKeywordWriter testData)
        {
            var normalizedSuffix = testData.IsNormalizedTest ? CalibrationNormalizedTestDataKeywordWriter.Suffix : string.Empty;
            return CreateFileName(operation.Name + "_" + testData.GetResultTestName() + normalizedSuffix, WellCalibrationOperation.FileExtension);
        }

        /// <summary>
        /// A blank name yields an empty string rather than a bare extension, and callers test for
        /// that.
        /// </summary>
        private static string CreateFileName(string name, string extension)
        {
            if (!string.IsNullOrWhiteSpace(name))
            {
                return name + "." + extension;
            }

            return string.Empty;
        }
    }

    internal partial class WellCalibrationOperationService : IOperationFileService
    {
        /// <summary>
        /// The file name for the interface is taken from the first active test.
        /// </summary>
        public string GetOperationFileName(IOperation operation)
        {
            if (!(operation is WellCalibrationOperation wellCalibrationOperation))
            {
                return null;
            }

            return GetOperationFileName(operation,
                wellCalibrationOperation.TestData.FirstOrDefault(t => t.IsActive));
        }
    }
}
