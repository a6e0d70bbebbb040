/*
 * Hosts the model engine inside the web API. At startup the bootstrap makes native dependency
 * folders searchable, registers services and sets up and integrates the engine modules; at
 * shutdown it stops the result service and tears the engine down in reverse order. Supporting
 * types supply the system factory's data source and transaction managers, coordinate conversion
 * that passes NaN through, model opening that reports failures to a status, a logger that forwards
 * log severities to that status, application info taken from the assembly, and an invoker that
 * runs actions at once on the calling thread.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.ImplBase;
using Velroren.Production.Engineering.ResultsDatabase;
using Velroren.Production.Engineering.WebApi.Stingray;
using Velroren.Production.Engineering.WebApi.WebServer;
using Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade;
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.StandardDomain.Delfi;
using Velroren.Production.Engineering.Model.StandardDomain.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;


namespace Velroren.Production.Engineering.WebApiHost.ModelApi
{
    /// <summary>
    /// System factory passed to NuSystem.SetupBase at startup; it supplies the data-object data
    /// source and transaction managers.
    /// </summary>
    internal class WebApiSystemFactory : Model.Infrastructure.System.NuSystemFactory
    {
        private static readonly string _defaultValue;

        protected override Model.Infrastructure.Data.INuDataSourceManager CreateDataSourceManager()
        {
            return new Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSourceManager();
        }

        /// <summary>
        /// The workspace argument is ignored, so every workspace gets the same kind of manager as
        /// the parameterless overload.
        /// </summary>
        protected override Model.Infrastructure.Data.INuDataSourceManager CreateDataSourceManager(Model.Infrastructure.Workspace.INuWorkspace workspace)
        {
            return CreateDataSourceManager();
        }

        protected override Model.Infrastructure.Transaction.INuTransactionManager CreateTransactionManager()
        {
            return new Model.Infrastructure.Toolkit.DataObjectManagement.OdtTransactionManager();
        }

        internal static string DefaultValue
        {
            get { return _defaultValue; }
        }
    }

    internal class GisCoordinateConversionService : IGisCoordinateConversionService
    {
        private readonly ICoordinateConversionService _conversionService;

        public GisCoordinateConversionService()
        {
            // The conversion service is looked up once, so a service registered after construction
            // is not seen.
            _conversionService = ServiceDirectory.GetService<ICoordinateConversionService>();
        }

        public double ConvertLongitude(double value)
        {
            // NaN is returned unchanged instead of being converted, so missing coordinates stay
            // missing.
            return value.IsNaN() ? value : _conversionService.ConvertProjectedXToLongitudeSIUnit(value);
        }

        public double ConvertLatitude(double value)
        {
            return value.IsNaN() ? value : _conversionService.ConvertProjectedYToLatitudeSIUnit(value);
        }
    }

    /// <summary>
    /// Application Initialization and Cleanup logic
    /// </summary>
    internal static class ApplicationBootstrap
    {
        /// <summary>
        /// Native Windows loader functions used to make folders of native libraries searchable for
        /// later loads.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError=true)]
        static extern bool AddDllDirectory(string pathName);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool SetDllDirectory(string pathName);

        public static void Startup()
        {
            // Runs first so that native libraries in the dependency folders can be found when
            // later steps load assemblies that need them.
            AddServerDependenciesFolderToDllSearchPath();

            //Step 1: Register the database implementation of IImplResultStoreFactory for the web server
            Assembly impl = Assembly.Load("Velroren.Production.Engineering.ResultsDatabase");
           // Removing before adding makes the database factory replace any factory already
           // registered for this interface.
           ServiceDirectory.RemoveService(typeof (IImplResultStoreFactory));
           ServiceDirectory.AddService(typeof (IImplResultStoreFactory), new DatabaseResultStoreFactory());

            //Step 2: Setup the usual Stingray model-api startup actions
            SetupModelApi(out INuWorkspaceManager workspaceManager);

            //Step 3: Stash the workspace manager
            ProductionWorkspace.NuWorkspaceManager = workspaceManager;

            // The shared config service is created first because the booster pump data provider
            // reads its catalog file name from it.
            var sharedConfigService = new SharedConfigService();
            ServiceDirectory.AddService(typeof(ISharedConfigService), sharedConfigService);
            ServiceDirectory.AddService(typeof(IMultiphaseBoosterPumpDataProvider), new XmlMultiphaseBoosterPumpDataProvider(sharedConfigService.GetValue(Constants.BoosterPumpCatalogFileNameConfigName)));

            //Step 4: register overrides
            ServiceDirectory.AddService(typeof(IOceanUnitsConverterServiceFactory),
                new WebApiOceanUnitsConverterServiceFactory());
        }

        private static void AddServerDependenciesFolderToDllSearchPath()
        {
            string assemblyDirectory = GetAssemblyDirectory();
            // Without this app setting, the fallback path is taken relative to the assembly
            // directory.
            string subfolder = System.Configuration.ConfigurationManager.AppSettings["StingrayServerDependenciesFolderName"] ?? @"..\..\Server\Schema";
            string fullPath = Path.Combine(assemblyDirectory, subfolder);

            // SetDllDirectory sets the single extra folder the loader searches. Folders added with
            // AddDllDirectory are searched only by loads that ask for user directories.
            SetDllDirectory(assemblyDirectory);
            AddDllDirectory(assemblyDirectory);
            AddDllDirectory(fullPath);
        }

        private static string GetAssemblyDirectory()
        {
            string webApiServerPath = System.Configuration.ConfigurationManager.AppSettings["WebApiServerPath"];
            // The WebApiServerPath setting, when present, wins over the folder of the assembly
            // that holds ApplicationDirectoryLocator.
            return webApiServerPath ?? Path.GetDirectoryName(typeof(ApplicationDirectoryLocator).Assembly.Location);
        }

        public static void Shutdown()
        {
            // The result service is stopped first, and only if one is registered.
            var service = ServiceDirectory.GetService<IResultService>();
            service?.Stop();

            //Step 1: Close the target model
            ProductionWorkspace.UnloadPreviousWorkspace();

            //Step 2: Shutdown the rest of the camel
            ModelApiZeelandModule.Instance.Disintegrate();
            // The module is disintegrated before it is disposed, and the system is torn down last,
            // reversing the setup order.
            ModelApiZeelandModule.Instance.Dispose();
            NuSystem.Teardown();
        }

        private static void SetupModelApi(out INuWorkspaceManager workspaceManager)
        {
            // The workspace manager created here is passed out to Startup, which stores it on
            // ProductionWorkspace.
            NuSystem.SetupBase(new WebApiSystemFactory(), new PipesimSystemFactory(), out workspaceManager);

            // Called before the module instance is initialized.
            ModelApiZeelandModule.AddEsriModuleAndCoordinates();

            ModelApiZeelandModule zeelandModule = ModelApiZeelandModule.Instance;
            // Initialize, Integrate and IntegratePresentation run in this order, each step
            // building on the one before.
            zeelandModule.Initialize();
            zeelandModule.Integrate();
            zeelandModule.IntegratePresentation();
        }
    }

    /// <summary>
    /// Encapsulates opening of models in the Stingray "engine"
    /// </summary>
    internal static class ModelApiHost
    {
        /// <summary>
        /// Fixed id that marks status entries written when a model fails to open, so they can be
        /// recognized.
        /// </summary>
        public const string FailedToOpenGuidString = "2171793A-9D5B-4526-97AE-0CD58AD12F30";

        /// <summary>
        /// Open a model in the "engine"
        /// </summary>
        /// <returns>true if the model was opened. False if an exception or error occurred.</returns>
        public static bool TryOpenStingrayModel(IStatus status, string baseModelPath, out Model.StandardDomain.Model model)
        {
            // Any exception thrown while opening is caught, written to the status and turned into
            // a false return with a null model.
            try
            {
                IStateService service = ServiceDirectory.GetService<IStateService>();
                if (service != null)
                {
                    // The state service, if one is registered, is told the workspace is ready
                    // before the model is opened.
                    service.WorkspaceReady(ProductionWorkspace.CurrentWorkspace);
                }

                var dataRoot = WorkspaceDataRoot.Open(baseModelPath, WorkspaceType.Network, null, s => { }, status, null);
                if (dataRoot == null)
                {
                    // A null data root is turned into an exception so that it is reported through
                    // the same catch path as other failures.
                    throw new Exception(DatabaseConvertToSqLiteException.CannotOpenWorkspaceMessage);
                }

                // The default network's elevation source is upgraded before the model is handed to
                // the caller.
                GisElevationSourceUpgradeHelper.UpgradeElevationSource(dataRoot.Model.DefaultNetwork);
                model = dataRoot.Model;
                return true;
            }
            catch (Exception outerex)
            {
                // The entry carries a UTC timestamp and a BaseModelPath detail holding the path
                // and the exception message, and is followed by an error signal and the exception
                // itself.
                status.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, new Guid(FailedToOpenGuidString), "Failed to open model", null,
                    new Dictionary<string, string> { { "BaseModelPath", "Failed to open " + baseModelPath + " " + outerex.Message } });
                status.SignalError(Resources.OpenBaseModelFailure);
                status.SignalException(outerex);
                model = null;
                return false;
            }
        }
    }

    /// <summary>
    /// Redirects camel logging to a status event
    /// </summary>
    internal class StatusLogger : ILogger
    {
        private IStatus _status;

        public StatusLogger(IStatus status)
        {
            _status = status;
        }

        public void Write(LogEntryItem logEntryItem)
        {
            // Only Critical, Error, Warning and Information are forwarded. Verbose and the other
            // trace types are dropped.
            switch (logEntryItem.Severity)
            {
                case TraceEventType.Error:
                case TraceEventType.Critical:
                    _status.SignalError(logEntryItem.Message);
                    break;
                case TraceEventType.Warning:
                    _status.SignalWarning(logEntryItem.Message);
                    break;
                case TraceEventType.Information:
                    _status.SignalMessage(logEntryItem.Message);
                    break;
            }
        }
    }

    /// <summary>
    /// Returns data about the Stingray server.
    /// </summary>
    internal class ApplicationInfoService : IApplicationInfoService
    {
        string _applicationVersion;
        string _applicationName;

        public ApplicationInfoService()
        {
            Assembly thisAssembly = Assembly.GetExecutingAssembly();

            // Name and version both come from the executing assembly.
            ApplicationName = thisAssembly.GetName().Name;
            ApplicationVersion = thisAssembly.GetName().Version.ToString();
        }

        public ApplicationInfoService(string appName, Version appVersion)
        {
            Assembly thisAssembly = Assembly.GetExecutingAssembly();

            // For example, an app name "Host" with version 2.1 yields "Host / " plus the assembly
            // name, and "2.1 (" plus the assembly version and ")".
            ApplicationName = appName + " / " + thisAssembly.GetName().Name;
            ApplicationVersion = $"{appVersion} ({thisAssembly.GetName().Version})";
        }

        public string ApplicationVersion
        {
            get { return _applicationVersion; }
            set { _applicationVersion = value; }
        }

        public string ApplicationName
        {
            get { return _applicationName; }
            set { _applicationName = value; }
        }
    }

    /// <summary>
    /// Passes calls directly through.
    /// </summary>
    public class WebApiInvokeMethodService : IInvokeMethodService
    {
        /// <summary>
        /// BeginInvoke also runs the action at once on the calling thread. The priority is ignored,
        /// and exceptions reach the caller directly.
        /// </summary>
        public void BeginInvoke(Action method, PipesimDispatcherPriority priority)
        {
            method();
        }

        public void Invoke(Action method, PipesimDispatcherPriority priority)
        {
            method();
        }
    }
}
