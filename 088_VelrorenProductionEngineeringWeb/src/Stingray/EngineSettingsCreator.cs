/*
 * Builds the settings for an engine run. The MPI exec parameters come from the configuration
 * reader, and the working directory is the folder of the archive service's working model path,
 * with the system temp path used as a fallback.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.IO;

// ReSharper disable once CheckNamespace
namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// Creator for settings of engine
    /// </summary>
    public static class EngineSettingsCreator
    {
        /// <summary>
        /// Gets the engine settings.
        /// </summary>
        /// <returns></returns>
        public static EngineSettings GetEngineSettings()
        {
            var engineSettings = new EngineSettings();

            var pipesimConfigurationReader = new PipesimConfigurationReader();

            engineSettings.MPIExecParameters = pipesimConfigurationReader.GetMpiExecParameters();

            SetOutputDirectory(engineSettings);

            return engineSettings;
        }

        private static void SetOutputDirectory(EngineSettings engineSettings)
        {
            var workingDirectory = string.Empty;
            var archiveService = ServiceDirectory.GetService<IArchiveService>();
            // The temp path is used when no archive service is returned, or when its working model
            // path yields no directory name.
            if (archiveService != null)
            {
                workingDirectory = Path.GetDirectoryName(archiveService.WorkingModelPath);
            }
            if (string.IsNullOrEmpty(workingDirectory))
            {
                workingDirectory = Path.GetTempPath();
            }

            engineSettings.WorkingDirectory = workingDirectory;
        }
    }
}
