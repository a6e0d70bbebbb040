/*
 * Starts the WPF desktop application and manages its lifetime. The static constructor registers
 * the core services, creates the license controller and starts a long-running background task that
 * sets up logging, the workspace manager and the database service. Main then creates the splash
 * screen and runs the app. OnStartup registers more services, parses the command line, waits for
 * the background task, optionally connects to a server, runs the bootstrapper, shows any license,
 * connection and plugin errors, and opens the requested workspace. Unhandled dispatcher exceptions
 * are sent to telemetry and shown once in an error dialog.
 */
using ActiproSoftware.Windows.Themes;

using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.Prism;
using Unity;

using Velroren.Ocean.Avocet.Licensing;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.AppMetricsCommon;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Desktop.Services;
using Velroren.Production.Engineering.Desktop.Utility;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Model.Cloud;
using Velroren.Production.Engineering.Model.Cloud.Authorization;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement;
using Velroren.Production.Engineering.Model.Cloud.Utils;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.CommandLine;
using Velroren.Production.Engineering.Model.Infrastructure.Interfaces;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Delfi;
using Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi;
using Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.ResultsDatabase;
using Velroren.Production.Simulation.Components;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.Desktop
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class App
    {
        /// <summary>
        /// Started by the static constructor and awaited through Result in OnStartup, so settings
        /// load while the splash and theme are being set up; false means the logging configuration
        /// could not be read.
        /// </summary>
        private static readonly Task<bool> settingsReadyTask;
        private static readonly IPipsModelStatusService pipsCliService;

        /// <summary>
        /// Created in Main, shown without auto-close in OnStartup and closed explicitly once the
        /// bootstrapper has run; the null checks cover the case where it was never created.
        /// </summary>
        private static SplashScreen mySplashScreen;
        private static readonly LicenseController licensing;

        /// <summary>
        /// The static constructor sets this to DateTime.MaxValue, and Main refuses to start only
        /// when the current time is later than it.
        /// </summary>
        internal static DateTime ExpiryDate;

        internal static LicenseController Licensing
        {
            get
            {
                return licensing;
            }
        }

        [STAThread]
        public static void Main()
        {
            // Publishes the current process id under the variable "Foo", which child processes
            // started afterwards inherit from this environment.
            Environment.SetEnvironmentVariable
                ("Foo", Process.GetCurrentProcess().Id.ToString());

            mySplashScreen = new SplashScreen("Resources/Splash.png");

            // With ExpiryDate left at DateTime.MaxValue, as the static constructor sets it, this
            // comparison is false and startup continues.
            if (DateTime.Now > ExpiryDate)
            {
                MessageBox.Show("Please ask the person who suggested you use this program for a new version",
                    "Demo Ended", MessageBoxButton.OK, MessageBoxImage.Hand);

                return;
            }

            var app = new App();

            // InitializeComponent loads the App.xaml resources before Run starts the dispatcher
            // loop, and Run raises OnStartup.
            app.InitializeComponent();
            app.Run();
        }

        /// <summary>
        /// Runs before Main's body, so every service registered here exists before any App instance
        /// or window is created.
        /// </summary>
        static App()
        {
            ExpiryDate = DateTime.MaxValue;

            ServiceManager.AddService(typeof(IImplResultStoreFactory),
                new DatabaseResultStoreFactory());
            ServiceManager.AddService(typeof(IInvokeMethodService),
                new InvokeMethodService());
            ServiceManager.AddService(typeof(IOpenModelService),
                new OpenModelService());
            // Kept in a static field as well as being registered, so the class holds its own
            // reference to the same instance.
            pipsCliService = new PipsModelStatusService();
            ServiceManager.AddService(typeof(IPipsModelStatusService),
                App.pipsCliService);
            ServiceManager.AddService(typeof(IProjectFilesService),
                new ProjectFilesService());
            ServiceManager.AddService(typeof(IPipesimCommandsService),
                new PipesimCommandsService());
            ServiceManager.AddService(typeof(IProgressService),
                new ProgressService());
            ServiceManager.AddService(typeof(IProcessService),
                new ProcessService());
            ServiceManager.AddService(typeof(ITokenService), new CloudTokenService());
            ServiceManager.AddService
                (typeof(IDelfiTokensCliPathService), new DelfiTokensCliPathService());
            ServiceManager.AddService(typeof(IPsBlackOilFluidService),
                new PsBlackOilFluidService());
            licensing = new LicenseController(Current);
            // Redirects assemblies before the background task below starts loading subsystem
            // assemblies.
            LoadAssembliesHelper.RedirectAssemblies();

            // LongRunning asks the scheduler for a dedicated thread, so this slow setup does not
            // take a thread-pool worker while the UI thread goes on to show the splash.
            settingsReadyTask = Task.Factory.StartNew(SettingsReadyTask, TaskCreationOptions.LongRunning);
        }

        public App()
        {
            // The instance constructor runs on the STA thread from Main, so both dispatcher
            // captures record the UI thread's dispatcher, which these classes can later use to
            // marshal work back.
            Velroren.Production.Engineering.Common.ViewModel.CaptureDispatcher();
            InvokeMethodService.CaptureDispatcher();
            System.ComponentModel.LicenseManager.CurrentContext = new CustomLicenseContext();

            // Registered here so exceptions raised during OnStartup are already caught; OnStartup
            // removes it again when the command line asks for no handler.
            DispatcherUnhandledException += OnDispatcherUnhandledException;

            Exit += (sender, args) =>
            {
                System.Console.Write("Exit on thread");
            };
        }

        /// <summary>
        /// The function to be executed on the new thread.
        /// </summary>
        private static bool SettingsReadyTask()
        {
            // Runs on the background thread; its result tells OnStartup whether it may continue or
            // must shut down with exit code 3.
            try
            {
                // This sets automatically the Enterprise Library container to use for 
                // the logging application block (required by the telemetry service).
                EnterpriseLibraryContainer.Current = EnterpriseLibraryContainer.CreateDefaultContainer();
            }
            catch (ConfigurationErrorsException)
            {
                // The message box is shown from the background thread, before OnStartup has
                // stopped waiting on this task.
                ReportCorruptConfigurationFile();
                return false;
            }

            INuWorkspaceManager workspaceManager;
            // SetupBase fills workspaceManager through its out parameter; the same instance is
            // then given to ProductionWorkspace and registered with ServiceDirectory, so both
            // refer to one manager.
            NuSystem.SetupBase(new OdtSystemFactory(), new PipesimSystemFactory(), out workspaceManager);

            DatabaseSelector.StartDatabaseService();
            UiModuleInitializer.Instance.Startup(false);
            ProductionWorkspace.NuWorkspaceManager = workspaceManager;

            // Presentation setup follows the database service and module startup, and the two
            // ServiceDirectory registrations come after it.
            NuSystem.SetupPresentation();

            ServiceDirectory.AddService(typeof(INuWorkspaceManager),
                workspaceManager);
            ServiceDirectory.AddService(typeof(IDeprecatedPropertiesService),
                new DeprecatedPropertiesService());

            return true;
        }

        private static void ReportCorruptConfigurationFile()
        {
            // Builds the path of the configuration file under the user's local application data
            // folder so the message can name the file to repair.
            var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder
                    .LocalApplicationData), "Fennovik", "PicosConfig.xml");
            MessageBox.Show(string.Format(CoreStrings.CorruptConfigurationFile, filePath),
                string.Empty, MessageBoxButton.OK);
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // Runs before any other startup step in this method.
            MagicRabbit.Check(false);

            ServiceDirectory.AddService(typeof(IUpdateProductionDataService),
                new UpdateProductionDataService());
            ServiceDirectory.AddService(typeof(IRequestRetryService),
                new RequestRetryService());
            // Parses the startup arguments once; the same object is registered as the file service
            // and later decides startup type, the exception handler, the test runner and which
            // file to open.
            var commandLine = new CommandLineService(e.Args);

            ServiceDirectory.AddService(typeof(IPipesimFileService),
                commandLine);

            // Copied into a local because FindTheServer may change it to VersionRestore when the
            // server cannot be used.
            var startupType = commandLine.StartupType;
            mySplashScreen?.Show(false);

            SetCompactTheme();

            base.OnStartup(e);

            if (commandLine.NoHandler)
            {
                DispatcherUnhandledException -= OnDispatcherUnhandledException;
            }

            // Blocks the UI thread until the background setup finishes; if logging configuration
            // failed, the application exits with code 3 before the bootstrapper runs.
            if (!settingsReadyTask.Result)
            {
                Current.Shutdown(3);
                return;
            }

            // Starts empty and stays empty unless FindTheServer reports server errors; the empty
            // value makes ShowError and ShutdownOnError do nothing.
            string versionMismatch = "";
            var delfiService = FindTheServer(commandLine, ref startupType, ref versionMismatch);

            // The license callback ignores its token argument and checks only the feature's
            // license code; the restore flag is true when the command line asked for it or when
            // the server connection failed.
            var bootstrapper = new AppBootstrapper(Licensing.LicensedFeaturesTask, Licensing.LicenseManagerTask,
                (feature, token) => Licensing.IsLicenseValid(feature.LicenseCode),
                startupType == StartupTypes.VersionRestore, commandLine);
            bootstrapper.Run();
            mySplashScreen?.Close(TimeSpan.FromMilliseconds(0));

            // When the command line names a test container, the test runner starts after the main
            // UI has been bootstrapped.
            if (commandLine.TestContainer != null)
            {
                TestRunnerWindow.Run(commandLine);
            }

            // Each error pair shows a dialog and then requests shutdown with its own code, Code5
            // for license errors and Code4 for server errors; an empty message skips both.
            var licenseError = bootstrapper.LicenseServerConnectionError;
            ShowError(CoreStrings.LicenseError, licenseError);
            ShutdownOnError(licenseError, ErrorCodes.MagicErrorCodes.Code5);
            ShowError("Server Connection", versionMismatch);
            ShutdownOnError(versionMismatch, ErrorCodes.MagicErrorCodes.Code4);

            // A valid server whose version differs only produces an information message, and the
            // workspace is still opened.
            if (delfiService != null && delfiService.IsValid && !delfiService.ServerVersionCompatible)
            {
                var versionMessage = string.Format("Server version {0} differs from the current version {1}.",
                    delfiService.ServerVersion, delfiService.CurrentVersion);
                versionMessage += Environment.NewLine;
                versionMessage += "Some features may not work as expected.";

                var viewService = ServiceDirectory.GetService<IViewService>();
                viewService?.Info("Version", versionMessage);
            }

            OpenPipesimFile(startupType, commandLine, delfiService);

            // License checkout happens here only when the setting is AtStartup; if the setting is
            // absent the default AsNeeded applies and nothing is checked out now.
            var settings = ServiceDirectory.GetService<ISettingsService>();
            if (settings != null && settings
                .GetValueOrDefault<LicenseCheckoutOption>(CoreSessionSettingsProvider
                .LicenseCheckoutOptionKey,
                LicenseCheckoutOption.AsNeeded) ==
                LicenseCheckoutOption.AtStartup)
            {
                LicenseHelper.CheckoutEngineLicensesAsync();
            }

            ShowPluginLoadErrors();
            // Telemetry is registered last, so exceptions reported earlier find no telemetry
            // service and ReportUnhandledException sends nothing.
            UpdateAiTelemetryService();
        }

        private static void UpdateAiTelemetryService()
        {
            var applicationInfoService = ServiceDirectory.GetService<IApplicationInfoService>();
            // When no application info service is registered, both the name and the version given
            // to telemetry are null.
            var applicationName = applicationInfoService != null ? applicationInfoService.ApplicationName : null;
            var telemetryService = TelemetryServiceFactory.CreateTelemetryService(new TelemetryAppInfo(applicationName, applicationInfoService?.ApplicationVersion), out var initializationMessage);
            ServiceDirectory.AddService(typeof(ITelemetryService), telemetryService);
            NuLogger.Info($"Telemetry service of type {telemetryService.GetType()} successfully registered.");
            NuLogger.Info(initializationMessage);
        }

        private static void OpenPipesimFile(StartupTypes startupType, CommandLineService commandLine,
            DelfiServerService delfiService)
        {
            var pipesimCommands = ServiceDirectory.GetService<IPipesimCommandsService>();
            // VersionRestore has no case here, so after a failed server connection no workspace is
            // opened automatically.
            switch (startupType)
            {
                case StartupTypes.Local:
                    pipesimCommands.OpenWorkspace.Execute(commandLine.StartupFilePath);
                    break;
                case StartupTypes.ModelManagement:
                    OpenFromCloud(commandLine);
                    break;
                case StartupTypes.Server:
                    if (delfiService != null)
                    {
                        // A server that failed validation opens nothing, and its errors have
                        // already been shown through versionMismatch.
                        if (!delfiService.IsValid) break;

                        // Marks the connection as a server workspace and asks for its workspace
                        // type to be identified instead of trusting the given type.
                        var info = new WorkspaceConnectionInfo(delfiService, WorkspaceType.B)
                        { ForceIdentifyWorkspaceType = true, IsServerWorkspace = true };
                        pipesimCommands.OpenWorkspace.Execute(info);
                    }

                    break;
            }
        }

        private static void OpenFromCloud(CommandLineService commandLine)
        {
            var progress = ServiceDirectory.GetService<IProgressService>();
            // The progress scope stays open for the whole download and is disposed when the using
            // block ends, after the finally below has reset the status text.
            using (progress.StartProgress(CoreStrings.OpenFromCloud))
            {
                var pic = new DownloadPipsService();
                try
                {
                    // Any exception from the download is logged and shown in a dialog, so a failed
                    // cloud open does not end startup.
                    pic.Download(commandLine.OpenFromCloud, true);
                }
                catch (Exception ex)
                {
                    NuLogger.Error("Error opening Project from Model Management", ex);
                    var dialogService = ServiceDirectory.GetService<IDialogService>();
                    dialogService?.ErrorThreadSafe(CoreStrings.OpenProjectFromModelManagement,
                        CoreStrings.OpenProjectFromModelManagementFailed, null);
                }
                finally
                {
                    progress.DisplayMessage(CoreStrings.Ready);
                }
            }
        }

        private static DelfiServerService FindTheServer(CommandLineService commandLine,
            ref StartupTypes startupType, ref string versionMismatch)
        {
            // Only a Server startup contacts a server; every other startup type returns null at
            // once, and the callers check for null.
            bool isServerWorkspace = (commandLine.StartupType == StartupTypes.Server);
            if (!isServerWorkspace) return null;
            var delfiService = new DelfiServerService(commandLine);

            delfiService.Download();
            // Recorded before branching, so the runtime flag matches whether the downloaded server
            // info passed validation.
            WorkspaceRuntimeInfo.IsServerWorkspace = delfiService.IsValid;

            if (delfiService.IsValid)
            {
                DelfiServerService.AddService(delfiService);
            }
            else
            {
                startupType = StartupTypes.VersionRestore;

                var sb = new StringBuilder();
                // Each error gets the same re-open hint on its own line; for example, two errors
                // produce two lines. If the service reports no messages, versionMismatch stays
                // empty and no error is shown.
                foreach (string errorMessage in delfiService.ErrorMessages)
                {
                    sb.AppendLine(errorMessage + " Use -OpenInPicos path_to_file to re-open the pipesim file.");
                }

                versionMismatch = sb.ToString();
            }

            return delfiService;
        }

        private void ShutdownOnError(string message, ErrorCodes.MagicErrorCodes errorCode)
        {
            // Null and empty messages both mean no error, so this is a no-op on the normal path.
            if (string.IsNullOrEmpty(message))
            {
                return;
            }

            NuLogger.Error(message);
            // Logs the message and requests shutdown with the given exit code; the caller's
            // remaining startup code still runs afterwards.
            Current.Shutdown((int)errorCode);
        }

        private static void ShowError(string title, string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return;
            }

            var viewService = ServiceDirectory.GetService<IViewService>();
            viewService?.Error(title, message ?? "", null);
        }

        private static void ShowPluginLoadErrors()
        {
            var pluginService = ServiceDirectory.GetService<IPluginService>();
            // Returns early when no plugin service is registered or it reports no load errors.
            if (pluginService == null || !pluginService.LoadErros.Any())
            {
                return;
            }

            var errors = new StringBuilder();
            foreach (var loadError in pluginService.LoadErros)
            {
                errors.AppendLine(loadError.Error);
            }

            // Catches the case where every load error has an empty text, which would otherwise
            // show an empty dialog.
            if (string.IsNullOrEmpty(errors.ToString()))
            {
                return;
            }

            var viewService = ServiceDirectory.GetService<IViewService>();
            // Falls back to a plain message box owned by the main window when the view service is
            // not registered.
            if (viewService == null)
            {
                MessageBox.Show(Current.MainWindow, errors.ToString(), CoreStrings.Pipesim);
                return;
            }

            viewService.Error(CoreStrings.Pipesim, errors.ToString(), null);
        }

        private void SetCompactTheme()
        {
            try
            {
                // BeginUpdate and EndUpdate enclose the changes so they are applied together; the
                // finally block ensures EndUpdate runs even if registration throws.
                ThemeManager.BeginUpdate();
                ThemeManager.AreNativeThemesEnabled = true;
                ActiproSoftware.Windows.Themes.ThemeCatalogRegistrarBase<ActiproSoftware.Windows.Themes.ThemesMetroThemeCatalog>
                                .Register();
                var compactTheme = ThemeName.Metro;
                ThemeManager.CurrentTheme = compactTheme.ToString();
            }
            finally
            {
                ThemeManager.EndUpdate();
            }
        }

        /// <summary>
        /// Error pops up dialog intead of terminating WPF Application
        /// </summary>
        private void OnDispatcherUnhandledException(object sender,
            DispatcherUnhandledExceptionEventArgs e)
        {
            ReportUnhandledException(e.Exception);

            // Starts as not handled, so the exception still ends the application unless the dialog
            // below is shown.
            e.Handled = false;

            // The handler removes itself, so it acts only on the first exception; any later
            // unhandled dispatcher exception is not intercepted.
            DispatcherUnhandledException -= OnDispatcherUnhandledException;

            // In the network error state the exception is reported but left unhandled, with no
            // dialog shown.
            if (
                NuSystem.State ==
                NuSystemState.NetworkPipesimError)
            {
                return;
            }

            var dialogService = ServiceDirectory.GetService<IViewService>();
            if (dialogService != null)
            {
                dialogService.Error(CoreStrings.Pipesim, e.Exception.Message, e.Exception);
                // Marked handled only after the error dialog has been shown, which keeps the
                // application running.
                e.Handled = true;
            }
        }

        private static void ReportUnhandledException(Exception ex)
        {
            // Any failure while reporting is caught and ignored, so building or sending the
            // telemetry request cannot throw out of the exception handler.
            try
            {
                var telemetryService = ServiceDirectory.GetService<ITelemetryService>();
                var request = new ActivityRequest();
                request.Name = "Unhandled Exception";
                request.AddTag(TelemetryConstants.Exception,
                    ex.ToString());
                telemetryService?.AddActivity(request);
            }
            catch (Exception)
            {
            }
        }
    }
}
