/*
 * Prepares the converter's runtime environment and tears it down again. Startup first points the
 * native DLL search at the bin directory, then loads the entity framework assembly by full name
 * and sets up NuSystem, the database service and the Zeeland module. It then registers services in
 * the shared directories. Shutdown stops the result service if one exists, unloads the workspace,
 * releases the module and tears NuSystem down.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Desktop;
using Velroren.Production.Engineering.Desktop.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Shell.Services;
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Velroren.Production.Engineering.ModelConverter
{
    internal class ModelConverterBootstrap
    {
        #region Platform Invoke
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool AddDllDirectory(string pathName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetDllDirectory(string pathName);
        #endregion

        public static void Startup()
        {
            // Runs first so the search paths are in place before any later step loads native
            // libraries.
            ConfigureNativeLibrarySearchPaths();

            Assembly.Load("System.Data.Entity, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089");

            // The workspace manager produced here is held in a local and only assigned to
            // ProductionWorkspace after the module has initialized and integrated.
            NuSystem.SetupBase(new ConverterSystemFactory(), new PipesimSystemFactory(), out INuWorkspaceManager newWorkspaceMgr);
            DatabaseSelector.StartDatabaseService();

            // ModelAPI.Zeeland module integration
            ModelApiZeelandModule.AddEsriModuleAndCoordinates();
            ModelApiZeelandModule.Instance.Initialize();
            ModelApiZeelandModule.Instance.Integrate();
            ModelApiZeelandModule.Instance.IntegratePresentation();
            ProductionWorkspace.NuWorkspaceManager = newWorkspaceMgr;

            ServiceManager.AddService(typeof(IImplResultStoreFactory), new InMemoryImplResultStoreFactory());

            ServiceManager.AddService(typeof(IInvokeMethodService), new InvokeMethodService());

            // Kept in a local because the same instance is both registered and used to read the
            // configuration value handed to the pump data provider.
            var sharedConfigService = new SharedConfigService();
            ServiceDirectory.AddService(typeof(ISharedConfigService), sharedConfigService);
            ServiceDirectory.AddService(typeof(IMultiphaseBoosterPumpDataProvider), new XmlMultiphaseBoosterPumpDataProvider(sharedConfigService.GetValue("FRAMOPUMPS")));

            ServiceDirectory.AddService(typeof(IEnginePathProviderService), new SimpleEnginePathProviderService());
            ServiceDirectory.AddService(typeof(ICatalogNameService), new CatalogNameService());
            ServiceDirectory.AddService(typeof(ICatalogService), new CatalogService());

            // Unlike the direct registrations above, these go through AddService, so a service
            // already registered for the interface is kept.
            AddService<ISettingsService>(() => new SettingsService());
            AddService<ICoordinateConversionService>(() => new CoordinateConversionService());
            AddService<IGeographicalOptionsService>(() => new GeographicalOptionsService());
            AddService<IGisCoordinateConversionService>(() => new GisCoordinateConversionService());
            AddService<IApplicationInfoService>(() => new ApplicationInfoService());
        }

        /// <summary>
        /// The factory runs only when no service of type T is found, so no instance is built for a
        /// type that is already registered.
        /// </summary>
        private static void AddService<T>(Func<Object> createService) where T : class
        {
            if (ServiceDirectory.GetService<T>() == null)
            {
                ServiceDirectory.AddService(typeof(T), createService());
            }
        }

        private static void ConfigureNativeLibrarySearchPaths()
        {
            string binDir = GetBinDir();
            // Example: with no PVTToolBoxDir setting and a bin directory of app\bin, pvtDir
            // becomes app\bin\PVTToolbox.
            string pvtBinDir = ConfigurationManager.AppSettings["PVTToolBoxDir"] ?? "PVTToolbox";
            string pvtDir = Path.Combine(binDir, pvtBinDir);

            try
            {
                SetDllDirectory(binDir);
                AddDllDirectory(binDir);
                AddDllDirectory(pvtDir);
            }
            catch (Exception e) when (e is EntryPointNotFoundException || e is DllNotFoundException)
            {
                // kernel32's search-path calls exist only on Windows; elsewhere (Mono) the
                // runtime's own library search applies.
            }
        }

        private static string GetBinDir()
        {
            string binDir = ConfigurationManager.AppSettings["BinDir"];
            // Without a BinDir setting, falls back to the folder holding the assembly that defines
            // ApplicationDirectoryLocator.
            return binDir ?? Path.GetDirectoryName(typeof(ApplicationDirectoryLocator).Assembly.Location);
        }

        /// <summary>
        /// Steps run in roughly the reverse order of Startup, with NuSystem torn down last.
        /// </summary>
        public static void Shutdown()
        {
            StopResultService();
            ProductionWorkspace.UnloadPreviousWorkspace();
            ModelApiZeelandModule.Instance.Disintegrate();
            ModelApiZeelandModule.Instance.Dispose();
            NuSystem.Teardown();
        }

        private static void StopResultService()
        {
            // Startup does not register a result service, so it may be absent; in that case
            // nothing is stopped.
            IResultService resultService = ServiceDirectory.GetService<IResultService>();
            if (resultService != null)
            {
                resultService.Stop();
            }
        }
    }
}
