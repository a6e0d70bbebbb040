using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// The default EnginePathProviderService implementer
    /// </summary>
    public class WebEnginePathProviderService : IEnginePathProviderService
    {
        private readonly IPipesimConfigurationReader _reader = null;

        public WebEnginePathProviderService(IPipesimConfigurationReader reader)
        {
            _reader = reader;
        }

        #region IEnginePathProviderService

        /// <summary>
        /// Default engine directory
        /// </summary>
        string IEnginePathProviderService.DefaultEngineDirectory
        {
            // The default engine directory is the folder holding this assembly, so the engine, the
            // engine host and the components are all expected beside the web service binaries.
            get { return Path.GetDirectoryName(GetType().Assembly.Location); }
        }

        /// <summary> Raised when the engine directory changes </summary>
#pragma warning disable 0067
        public event EventHandler EngineDirectoryChanged;
#pragma warning restore 0067

        /// <summary>
        /// Where the engine (and engine host) are installed on the client machine
        /// </summary>
        string IEnginePathProviderService.EngineDirectory
        {
            // The engine directory always equals the default, so the host and component
            // directories below resolve to this same folder.
            get { return ((IEnginePathProviderService)this).DefaultEngineDirectory; }
            // The directory cannot be reassigned here; callers must not set it.
            // EngineDirectoryChanged is never raised because this value never changes.
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Where the engine host are installed on the client machine
        /// </summary>
        string IEnginePathProviderService.EngineHostDirectory
        {
            get { return ((IEnginePathProviderService)this).EngineDirectory; }
        }

        /// <summary>
        /// Directory where core engine components live
        /// </summary>
        public string EngineComponentsDirectory
        {
            get { return ((IEnginePathProviderService)this).EngineDirectory; }
            // The setter throws, so the components directory always follows the engine directory.
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// The fully qualified path to engine host executable.
        /// </summary>
        /// <value>
        /// The engine host executable path.
        /// </value>
        string IEnginePathProviderService.EngineHostPath
        {
            get
            {
                string defaultEngineHostDirectory = ((IEnginePathProviderService)this).EngineHostDirectory;

                string engineHostPath = Path.Combine(defaultEngineHostDirectory, "Velroren.Production.EngineHost.exe");
                // A rooted directory yields a rooted path, which is returned directly; the later
                // branches handle a relative result.
                if (Path.IsPathRooted(engineHostPath))
                {
                    return engineHostPath;
                }

                if (!string.IsNullOrWhiteSpace(defaultEngineHostDirectory))
                {
                    return Path.Combine(defaultEngineHostDirectory, "Velroren.Production.EngineHost.exe");
                }

                // With no usable directory, the executable name is resolved against the process's
                // current working directory.
                return Path.GetFullPath("Velroren.Production.EngineHost.exe");
            }
        }

        /// <inheritdoc />
        public string ReaderHostPath { get; set; }

        /// <inheritdoc />
        public string MPIExecPath
        {
            // Read from configuration on every access, with no caching, so configuration changes
            // show up on the next read. The reader passed to the constructor must not be null.
            get { return _reader.GetMpiExecPath(); }
        }

        /// <inheritdoc />
        string IEnginePathProviderService.DefaultEngineOutputDirectory
        {
            get
            {
                // This is the local application data folder of the account the process runs as, so
                // the output location depends on the service's identity.
                string combinedAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                combinedAppData = Path.Combine(combinedAppData, "Pipesim");
                return combinedAppData;
            }
        }

        /// <summary>
        /// Directory where engine writes output files
        /// </summary>
        public string EngineOutputDirectory { get; set; }

        /// <summary>
        /// Default performance curve import DB File.
        /// </summary>
        public string DefaultPerformanceCurveImportDBFile { get; set; }

        /// <summary>
        /// Performance curve import DB File.
        /// </summary>
        public string PerformanceCurveImportDBFile { get; set; }

        /// <summary>
        /// Default VPC database (petrosim.db) path
        /// </summary>
        public string DefaultVPCDatabasePath { get; set; }

        /// <summary>
        /// VPC database (petrosim.db) path
        /// </summary>
        public string VPCDatabasePath { get; set; }
        #endregion

    }
}
