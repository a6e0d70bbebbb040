using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.Practices.Prism.Logging;
using Unity;
using Velroren.Ocean.Avocet.Licensing;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Desktop.Services;
using Velroren.Production.Engineering.Model.Cloud;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.CommandLine;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Export;
using Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi;
using Velroren.Production.Engineering.Model.StandardDomain.Initialization;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Desktop.Utility;
using Velroren.Production.Engineering.Model.Infrastructure.License;
using Velroren.Production.Engineering.UI.Ribbon;
using Xunit;

namespace Velroren.Production.Engineering.Desktop.Tests
{
    /// <summary>
    /// The desktop's start from App.Main under Mono, and the services of the start that need no
    /// WPF and no model. App derives from WPF's Application, so App.Main and the static App()
    /// (its service registrations and the licence controller) can't run here; each test takes
    /// the start's steps that can, as the settings task takes them: the base system with the
    /// desktop's system factory, the database service and the module start, which stops at the
    /// shell module's catalog service (its SPAN catalog's file name is a hidden text, so no
    /// catalog service is registered; the shell's services before it are).
    /// </summary>
    [Collection("NuSystem")]
    public class DesktopStartTests : ILogger, IDisposable
    {
        private readonly List<LogEntryItem> log = new List<LogEntryItem>();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "velroren-063-start-" + Guid.NewGuid().ToString("N"));

        public DesktopStartTests()
        {
            Assert.Empty(NuSystem.SetupBase(new OdtSystemFactory(), new PipesimSystemFactory(), out _));
            NuLogger.RegisterLogger(this);
            DatabaseSelector.StartDatabaseService();
            var stop = Assert.Throws<ArgumentNullException>(() => UiModuleInitializer.Instance.Startup(false));
            Assert.Equal("path3", stop.ParamName);
            Assert.Contains("CatalogService..ctor", stop.StackTrace);
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            UiModuleInitializer.Instance.ShutDown();
            NuLogger.UnregisterLogger(this);
            NuSystem.Teardown();
            Directory.Delete(folder, true);
        }

        void ILogger.Write(LogEntryItem logEntryItem) => log.Add(logEntryItem);

        private string File(string name)
        {
            var path = Path.Combine(folder, name);
            System.IO.File.WriteAllText(path, "not a model");
            return path;
        }

        private static Exception StopOf(Action action)
        {
            var exception = Record.Exception(action);
            return exception is TargetInvocationException ? exception.InnerException : exception;
        }

        private static void AssertNeedsWpf(Exception exception)
        {
            Assert.True(exception is TypeLoadException || exception is FileNotFoundException || exception is BadImageFormatException, exception?.ToString() ?? "no exception");
            Assert.Contains("PresentationFramework", exception.Message);
        }

        /// <summary>The licence manager as the licence controller creates it: over 070's engine, with the controller's callbacks.</summary>
        private static LicenseManager LicenseManagerAsTheControllerCreatesIt(List<string> calls) =>
            new LicenseManager(() => calls.Add("hard cap"), () => calls.Add("reconnecting"), () => calls.Add("reconnected"),
                () => calls.Add("connection lost"), () => calls.Add("connection back"), () => calls.Add("subscription"),
                () => calls.Add("session expired"), () => calls.Add("session restored"));

        [Fact]
        public void App_Main_stops_at_once_for_WPF_and_with_it_the_registrations_and_the_licence_controller()
        {
            AssertNeedsWpf(StopOf(() => RuntimeHelpers.RunClassConstructor(typeof(App).TypeHandle)));
            AssertNeedsWpf(StopOf(() => typeof(App).GetMethod("Main").Invoke(null, null)));
            var controller = StopOf(() => Activator.CreateInstance(typeof(LicenseController), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { null }, null));
            AssertNeedsWpf(controller);
            Assert.Contains("LicenseController:applicaton", controller.Message);
            Assert.Null(ServiceDirectory.GetService<IOpenModelService>());

            // The settings task's steps ran up to the module start: the shell's services before its catalog service.
            Assert.NotNull(ServiceDirectory.GetService<ISettingsService>());
            Assert.Null(ServiceDirectory.GetService<ICatalogService>());
        }

        [Fact]
        public void The_licence_engine_refuses_every_feature_though_the_start_sees_no_connection_error()
        {
            var calls = new List<string>();
            var manager = System.Threading.Tasks.Task.FromResult(LicenseManagerAsTheControllerCreatesIt(calls));
            var bootstrapper = new AppBootstrapper(null, manager, (feature, token) => manager.Result.LicenseIsValid(feature.LicenseCode), false, new CommandLineService(new string[0]));

            // OnStartup shuts down on a connection error; the engine started, so there is none.
            Assert.Equal(string.Empty, bootstrapper.LicenseServerConnectionError);
            // The check-out at start (settings: AtStartup) and the open commands' check-outs are refused.
            LicenseHelper.CheckoutEngineLicensesAsync().Wait();
            Assert.False(manager.Result.Checkout(LicenseHelper.PipesimNetworkModelingLicenseFeature));
            var licenses = new LicenseService();
            Assert.All(new[] { LicenseHelper.PipesimSingleBranchModelingLicenseFeature, LicenseHelper.PipesimNetworkModelingLicenseFeature, LicenseHelper.MultiflashBaseLicenseFeature, LicenseHelper.PythonToolkitLicenseFeature },
                feature => Assert.False(licenses.LicenseIsValid(feature)));
            Assert.Empty(calls);
            manager.Result.CleanUp();
        }

        [Fact]
        public void The_bootstrapper_configures_its_container_and_stops_at_the_view_service()
        {
            var manager = System.Threading.Tasks.Task.FromResult(LicenseManagerAsTheControllerCreatesIt(new List<string>()));
            var bootstrapper = new AppBootstrapper(null, manager, (feature, token) => false, false, new CommandLineService(new string[0]));

            var stop = StopOf(bootstrapper.Run);

            AssertNeedsWpf(stop);
            Assert.Contains("ViewService:_windows", stop.Message);
            var container = bootstrapper.Container;
            Assert.IsType<AppBootstrapper.WriteNothingLogger>(container.Resolve<ILoggerFacade>());
            // The resource and ribbon services are registered; both are WPF-typed, so neither resolves here.
            Assert.True(container.IsRegistered(typeof(IResourceService)));
            Assert.True(container.IsRegistered(typeof(IRibbonService)));
            // The general services are registered by the method that holds the view service: none is.
            Assert.Null(ServiceDirectory.GetService<IUnitSystemService>());
            Assert.Null(ServiceDirectory.GetService<ILicenseService>());
            manager.Result.CleanUp();
        }

        [Fact]
        public void The_start_logs_the_decimal_symbol_message_where_the_decimal_symbol_is_a_point()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
                MagicRabbit.Check(false);
                MagicRabbit.Check(true);
                Assert.Equal(new[] { "Warning", "Notification" }, log.Select(entry => entry.Category.ToString()));
                Assert.All(log, entry => Assert.Equal(CoreStrings.DecimalSymbolMessage, entry.Message));

                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                MagicRabbit.Check(true);
                Assert.Equal(2, log.Count);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void A_progress_shows_in_the_state_service_until_it_ends_and_one_started_inside_it_ends_nothing()
        {
            var progress = new ProgressService();
            var state = ServiceDirectory.GetService<IStateService>().SynchronousProgress;

            using (progress.StartProgress(CoreStrings.OpenFromCloud))
            {
                Assert.True(state.IsIndeterminate);
                Assert.Equal(CoreStrings.OpenWorkspace_ProgressMessage, state.Message);
                progress.StartOpenModel().Dispose();
                Assert.True(state.IsIndeterminate);
                progress.DisplayMessage(CoreStrings.Ready);
            }

            Assert.False(state.IsIndeterminate);
            Assert.Equal(CoreStrings.Ready, state.Message);
        }

        [Fact]
        public void The_environmental_defaults_of_a_new_model_are_read_from_the_file_beside_the_program()
        {
            var defaults = new DefaultEnvironmentalDataService();

            Assert.Equal(101325, defaults.AtmosphericPressure);
            Assert.Equal(288.7055556, defaults.AirTemperature);
            Assert.Equal(0.02734, defaults.GeothermalGradient);
            Assert.Equal(288.7055556, defaults.SeawaterSurfaceTemperature);
            Assert.Equal(0.03048, defaults.WindSpeed);
            Assert.Equal(SoilType.ClayMoist, defaults.SoilType);
            Assert.Equal(0.864999975, defaults.SoilConductivity);
        }

        /// <summary>
        /// A start with a server's address and model id (App.FindTheServer): the server service
        /// downloads the model, here from a file address, into its staging folder, which the start
        /// then opens as a server workspace (through the WPF workspace commands).
        /// </summary>
        [Fact]
        public void A_server_start_downloads_the_model_that_the_start_opens()
        {
            var model = File("server.pips");
            var commandLine = new CommandLineService(new[] { "--url=" + new Uri(model).AbsoluteUri, "--model=m1" });
            Assert.Equal(StartupTypes.Server, commandLine.StartupType);

            var server = new DelfiServerService(commandLine);
            Assert.True(server.IsValid, string.Join(" ", server.ErrorMessages));
            server.Download();

            Assert.True(server.IsValid, string.Join(" ", server.ErrorMessages));
            Assert.NotEqual(model, server.TempPipsPath);
            Assert.Equal(System.IO.File.ReadAllText(model), System.IO.File.ReadAllText(server.TempPipsPath));
            var workspace = new WorkspaceConnectionInfo(server, WorkspaceType.B) { ForceIdentifyWorkspaceType = true };
            Assert.True(workspace.IsServerWorkspace);
            Assert.Equal(server.TempPipsPath, workspace.WorkspaceSource);
            server.DeleteTempFolder();
            Assert.False(Directory.Exists(Path.GetDirectoryName(server.TempPipsPath)));

            // A server file that is gone: the start reports the errors and restores the version.
            System.IO.File.Delete(model);
            var gone = new DelfiServerService(commandLine);
            gone.Download();
            Assert.False(gone.IsValid);
            Assert.Equal("File " + new Uri(model).AbsolutePath + " does not exist", Assert.Single(gone.ErrorMessages));
        }

        [Fact]
        public void An_engine_black_oil_fluid_is_made_but_stops_at_the_absent_native_engine_when_it_is_set()
        {
            var fluids = new PsBlackOilFluidService();

            Assert.NotNull(fluids.GetNewInstance());
            var stop = Assert.Throws<NullReferenceException>(() => fluids.GetNewInstanceWithAction(fluid => fluid.Gfa = "gfa"));
            Assert.Contains("PsBlackOil.boc_gfa_put", stop.StackTrace);
        }

        [Fact]
        public void Updating_production_data_with_nobody_signed_in_logs_an_error_and_fetches_nothing()
        {
            // Outside a cloud deployment the bootstrapper registers the local sign-in, which signs nobody in.
            ServiceManager.AddService(typeof(IAuthManager), new LocalAuthManager());

            new UpdateProductionDataService().Update("http://localhost:1/production", "Network");

            var error = Assert.Single(log);
            Assert.Equal(TraceEventType.Error, error.Severity);
            Assert.Equal("Production data update: not signed in to the cloud.", error.Message);
        }

        [Fact]
        public void Importing_a_well_file_stops_at_the_archives_temp_file_call_and_other_files_are_not_valid()
        {
            var import = new WellImportService();
            Assert.Equal(ImportStatus.ModelNotValid, import.Initialize(Path.Combine(folder, "missing.Extension_PWT")).Status.ImportStatus);
            Assert.Equal(ImportStatus.ModelNotValid, import.Initialize(File("model.pips")).Status.ImportStatus);
            Assert.Empty(log);

            // A well file (its extension a hidden text standing as its name) is opened by the model's
            // archive service, which stops at the Windows temp file call; the import logs it.
            var well = File("well.Extension_PWT");
            Assert.Equal(ImportStatus.ModelNotValid, import.Initialize(well).Status.ImportStatus);
            var stop = Assert.Single(log).Message;
            Assert.StartsWith("Cannot open the well file " + well, stop);
            Assert.Contains("EntryPointNotFoundException: GetTempFileName", stop);
        }
    
        [Fact]
        public void Opening_from_the_cloud_with_nobody_signed_in_logs_an_error_and_the_open_needs_WPF()
        {
            ServiceManager.AddService(typeof(IAuthManager), new LocalAuthManager());

            new DownloadPipsService().Download("b3BlbiBtb2RlbA==", true);

            Assert.Equal("Unable to open model from Cloud.Received message:b3BlbiBtb2RlbA==", Assert.Single(log).Message);
            // A downloaded model is opened through the workspace commands, which are WPF commands.
            var open = StopOf(() => new OpenModelService().OpenPipsFile(File("model.pips")));
            AssertNeedsWpf(Assert.IsType<TypeInitializationException>(open).InnerException);
            Assert.Contains("WorkspaceCommands", open.Message);
        }

        [Fact]
        public void Publishing_without_an_open_model_stops_where_it_asks_the_view_service_for_a_file()
        {
            var stop = Assert.Throws<NullReferenceException>(() => new ProjectFilesService().GetPipsProjectFileForPublish());
            Assert.Contains("WorkspaceSaver.Save", stop.StackTrace);
        }

        [Fact]
        public void The_recent_workspaces_keep_their_files_and_types_through_the_settings_service()
        {
            var settings = ServiceDirectory.GetService<ISettingsService>();
            var first = new WorkspaceConnectionInfo(new FileInfo(File("first.pips")), WorkspaceType.NodalAnalysis);
            var second = new WorkspaceConnectionInfo(new FileInfo(File("second.pips")), WorkspaceType.Default);
            var recent = new RecentWorkspaceList();
            recent.AddOrMoveToFront(first);
            recent.AddOrMoveToFront(second);
            recent.AddOrMoveToFront(first);
            Assert.Equal(new[] { first, second }, recent);

            settings.SetValue(SettingsKeys.RecentWorkspaces, recent);
            var read = settings.GetValueOrDefault<RecentWorkspaceList>(SettingsKeys.RecentWorkspaces, null);

            Assert.Equal(new[] { first, second }, read);
            Assert.Equal(((ISettingsProvider)recent).ToString(), ((ISettingsProvider)read).ToString());
            Assert.EndsWith("[Type=NodalAnalysis]", read[0].ToString());
        }

        [Fact]
        public void The_recent_workspaces_hold_ten_local_files_that_exist()
        {
            var recent = new RecentWorkspaceList();
            var files = Enumerable.Range(0, 11).Select(i => new WorkspaceConnectionInfo(new FileInfo(File(i + ".pips")))).ToList();
            files.ForEach(recent.AddOrMoveToFront);
            Assert.Equal(files.Skip(1).Reverse(), recent);

            // Server and model management workspaces are not listed.
            recent.AddOrMoveToFront(new WorkspaceConnectionInfo(files[0]) { IsServerWorkspace = true });
            recent.AddOrMoveToFront(new WorkspaceConnectionInfo(files[0]) { IsModelManagementWorkspace = true });
            Assert.Equal(10, recent.Count);

            // A file that is gone is dropped when the list is read.
            System.IO.File.Delete(files[10].WorkspaceSource);
            var read = new RecentWorkspaceList();
            ((ISettingsProvider)read).FromString(((ISettingsProvider)recent).ToString());
            Assert.Equal(files.Skip(1).Take(9).Reverse(), read);
        }
    
        [Fact]
        public void A_recent_workspaces_template_type_comes_from_its_file()
        {
            Assert.Equal(WorkspaceType.Model2, new WorkspaceConnectionInfo(new FileInfo(File("a.jwd"))).TemplateType);
            Assert.Equal(WorkspaceType.Default, new WorkspaceConnectionInfo(new FileInfo(File("a.swd"))).TemplateType);
            // A file that is no model database has no type of its own: it shows as the default.
            var notAModel = new WorkspaceConnectionInfo(new FileInfo(File("a.pips")));
            Assert.Equal(WorkspaceType.Default, notAModel.TemplateType);
            notAModel.DefineWorkspaceType();
            Assert.EndsWith("[Type=NotDefined]", notAModel.ToString());
        }
    }
}
