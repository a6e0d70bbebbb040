/*
 * Builds the EngineSettings for one simulation run from several sources: the settings service, the
 * plot variable service, the archive service, the application configuration and an environment
 * variable. GetEngineSettings creates the settings with the given title. If no settings service is
 * registered, it returns that object at once. Otherwise it picks a model type from the operation's
 * runtime type and calls the private readers in a fixed order, each writing its own fields onto
 * the same instance. Missing or unparseable values either leave the constructor's value in place
 * or switch to a fallback such as one processor or the temp directory.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public static class EngineSettingsHelper
    {
        public static EngineSettings GetEngineSettings([NotNull] Operation operation, string title)
        {
            var engineSettings = new EngineSettings(title);

            var settingsService = ServiceDirectory.GetService<ISettingsService>();

            // Without a settings service none of the readers run, including the output variable
            // and working directory ones, so the result carries only what the constructor set from
            // the title.
            if (settingsService == null) 
                return engineSettings;

            // Only a SingleBranchOperation selects the Network keys for debug codes and verbosity;
            // any other operation uses the Production keys.
            var modelType = operation is SingleBranchOperation ? ModelType.Network : ModelType.Production;

            ReadDebugCodes(settingsService, modelType, engineSettings);
            ReadVerbosity(settingsService, modelType, engineSettings);
            ReadMultithreading(settingsService, engineSettings);

            // The second argument is the default, so ShowConsole is true and ShowSimulationOutput
            // is false when the service holds no value for the key.
            engineSettings.ShowConsole = settingsService.GetValueOrDefault("ShowConsole", true);
            engineSettings.ShowSimulationOutput = settingsService.GetValueOrDefault("DiagnosticsEnabled", false);

            ReadOutputVariables(operation, engineSettings);

            ReadWorkingDirectory(engineSettings);

            return engineSettings;
        }

        private static void ReadWorkingDirectory(EngineSettings engineSettings)
        {
            var modelDir = string.Empty;

            var archiveService = ServiceDirectory.GetService<IArchiveService>();
            if (archiveService != null)
            {
                // The working directory is the folder that contains the working model file.
                modelDir = Path.GetDirectoryName(archiveService.WorkingModelPath);
            }

            // Covers both a missing archive service and a path that yields no directory name.
            if (string.IsNullOrEmpty(modelDir))
            {
                modelDir = TempRandomFile.GetTempPath();
            }

            engineSettings.WorkingDirectory = modelDir;
        }

        private static void ReadOutputVariables(Operation operation, EngineSettings engineSettings)
        {
            var outputService = ServiceDirectory.GetService<IPlotVariableService>();
            // When no plot variable service is registered, OutputVariables keeps whatever value
            // the constructor gave it.
            if (outputService != null)
            {
                var simulationOutputVariables = GetOutputVariablesForSimulation(operation);
                engineSettings.OutputVariables = simulationOutputVariables.ToArray();
            }
        }

        private static List<IOutputVariable> GetOutputVariablesForSimulation(Operation operation)
        {
            var outputService = ServiceDirectory.GetService<IPlotVariableService>();
            var currentSetName = operation.Model.GetStringOption(Operation.OutputVariables);

            // A blank set name yields an empty list, so OutputVariables becomes an empty array
            // rather than staying unset.
            if (outputService == null || string.IsNullOrWhiteSpace(currentSetName))
                return new List<IOutputVariable>();

            // The result holds the set's Input variables first, then its Output variables, then
            // the extra ones from the operation.
            var variables = new List<IOutputVariable>(outputService.GetOutputVariables(currentSetName, OutputVariableType.Input));
            variables.AddRange(outputService.GetOutputVariables(currentSetName, OutputVariableType.Output));

            // An extra variable is kept only if no default entry matches both its Code and its
            // VariableType. The check runs against the defaults before AddRange, so extras are not
            // compared with each other.
            var additionalVariablesThatAreNotInDefaultList = operation.AdditionalOutputVariables
                .Where(variable => !variables.Any(o => o.Code == variable.Code && o.VariableType == variable.VariableType))
                .ToList();

            variables.AddRange(additionalVariablesThatAreNotInDefaultList);
            return variables;
        }

        private static void ReadDebugCodes(ISettingsService settingsService, ModelType modelType,
            EngineSettings engineSettings)
        {
            var codesString = 
                settingsService.GetValue(modelType == ModelType.Network
                    ? Resources.SettingsService_Item_Key_Solver2_Debug_Codes
                    : Resources.SettingsService_Item_Key_Solver1_Debug_Codes);

            // A missing key becomes an empty string, which splits into one empty entry that fails
            // to parse, giving an empty DebugCodes array.
            if (codesString == null)
                codesString = string.Empty;

            var codeList = new List<int>();

            // Example: "3, x,12" splits into "3", " x" and "12". After trimming, "x" fails to
            // parse and is skipped, giving [3, 12].
            foreach (var code in codesString.Split(new[] {','}))
            {
                if (int.TryParse(code.Trim(), out var intCode))
                    codeList.Add(intCode);
            }

            engineSettings.DebugCodes = codeList.ToArray();
        }

        private static void ReadVerbosity(ISettingsService settingsService, ModelType modelType,
            EngineSettings engineSettings)
        {
            var verbosityString = settingsService.GetValue(modelType == ModelType.Network
                ? Resources.SettingsService_Item_solver2_Verbosity
                : Resources.SettingsService_Item_Solver_Verbosity);

            // Non-numeric or missing text leaves Verbosity at its constructor value.
            if (int.TryParse(verbosityString, out var intVerbosity))
                engineSettings.Verbosity = intVerbosity;
        }

        private static void ReadMultithreading(ISettingsService settingsService, EngineSettings engineSettings)
        {
            var numProcsString = settingsService.GetValue(Resources.SettingsService_Item_multi_Processor);
            var numProcs = int.TryParse(numProcsString, out var intNumProcs)
                ? intNumProcs
                : DefaultNumProcessors;

            engineSettings.NumProcs = numProcs;
            // AppSettings returns null when the key is absent from the configuration file.
            engineSettings.MPIExecParameters = ConfigurationManager.AppSettings["MPIExecParameters"];
        }

        /// <summary>
        /// Returns a default of 1 processor, or the value of EngProductionNumProcs environment variable if 
        /// it has a value
        /// </summary>
        private static int DefaultNumProcessors
        {
            get
            {
                var envVariable = Environment.GetEnvironmentVariable("EngProductionNumProcs");
                int numProcs = 1;

                // An unset, blank or non-numeric variable keeps 1. There is no range check, so a
                // value such as 0 or -2 is used as given.
                if (!string.IsNullOrWhiteSpace(envVariable) && int.TryParse(envVariable, out var value))
                    numProcs = value;

                return numProcs;
            }
        }
    }
}
