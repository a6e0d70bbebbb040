/*
 * Sets up the desktop application on Prism's Unity bootstrapper. It fills the global
 * ServiceDirectory with the application's services and registers views for model types, and it
 * builds the shell window. It also checks that the native simulation library can be loaded. The
 * license tasks and the license check passed to the constructor go to the shell's view model and
 * to the presentation connection service. The unit system and clipboard services are kept in
 * fields so that a Disintegrating system state can dispose them before the service entries are
 * removed.
 */
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.UnityExtensions;
using Velroren.Ocean.Avocet.Licensing;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Desktop.Services;
using Velroren.Production.Engineering.Desktop.Views.Shell;
using Velroren.Production.Engineering.GISNetwork;
using Velroren.Production.Engineering.Model.Cloud;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.License;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Simulation;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces.CalibrationPlot;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Ribbon;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Views;
using Velroren.Production.Engineering.Views.Flowline;
using Velroren.Production.Engineering.Views.Fluid;
using Velroren.Production.Engineering.Views.Fluid.BlackOil;
using Velroren.Production.Engineering.Views.Well;
using Velroren.Production.Engineering.Views.Well.Tubulars;
using Velroren.Production.Simulation.Components;
using Velroren.Production.Simulation.Components.BlackOilCalibration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Velroren.Production.Engineering.Model.Infrastructure.CommandLine;
using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Prism.Regions;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.Desktop
{
    /// <summary>
    ///     Bootstrapper that loads all of the Pipesim modules and initializes the Shell.
    /// </summary>
    internal class AppBootstrapper : UnityBootstrapper
    {
        /// <summary>
        /// Task that yields the licensed features; it is handed unchanged to the shell view model.
        /// </summary>
        private readonly Task<IEnumerable<LicensedFeature>> _enumLicensedFeaturesTask;
        /// <summary>
        /// License check delegate, taking a feature and a cancellation token; it is passed through
        /// to the shell view model.
        /// </summary>
        private readonly Func<LicensedFeature, CancellationToken, bool> _checkLicenseFunc;
        /// <summary>
        /// Connection to the license server. Reading Result blocks until the connection attempt
        /// finishes, both in LicenseServerConnectionError and in the shell's Closed handler.
        /// </summary>
        private readonly Task<LicenseManager> _LicenseManagerTask;
        /// <summary>
        /// Supplies the startup type and server version used to build the application info service.
        /// </summary>
        private IPipesimFileService _pipesimFileService;
        private readonly bool _IsInStartup = false;
        /// <summary>
        /// The same instance is registered under two service interfaces. It is held here so
        /// System_StateChanged can dispose it once and clear the field.
        /// </summary>
        private Services.UnitSystemService _unitSystemService = null;
        /// <summary>
        /// Held for disposal on a Disintegrating system state, like the unit system service.
        /// </summary>
        private ClipboardService _clipboardService = null;
        /// <summary>
        /// Set in CreateShell to flip the view model's startup flag; it stays null until the shell
        /// exists.
        /// </summary>
        private Action _switchStartupMode = null;


        public AppBootstrapper(
            Task<IEnumerable<LicensedFeature>> enumLicensedFeaturesTask,
            Task<LicenseManager> connectToLicenseServerTask,
            Func<LicensedFeature, CancellationToken, bool> checkLicenseFunc,
            bool isInStartup,
            IPipesimFileService pipesimFileService)
        {
            _pipesimFileService = pipesimFileService;
            _enumLicensedFeaturesTask = enumLicensedFeaturesTask;
            _LicenseManagerTask = connectToLicenseServerTask;
            _checkLicenseFunc = checkLicenseFunc;
            _IsInStartup = isInStartup;
            // Teardown of the services this class creates runs from this subscription, when the
            // system reports the Disintegrating state.
            NuSystem.SystemStateChanged += System_StateChanged;
        }


        #region UnityBootstrapper

        /// <summary>
        /// Prism writes its bootstrap messages through this logger. The logger returned here has an
        /// empty Log method, so those messages are dropped.
        /// </summary>
        protected override ILoggerFacade CreateLogger()
        {
            return new WriteNothingLogger();
        }

        /// <summary>
        /// Win32 loader calls, used only in CreateShell to check that the native library and its
        /// simulation export can be found before any model is opened.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string fileName);

        [DllImport("Kernel32.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr GetProcAddress(IntPtr moduleHandle, [MarshalAs(UnmanagedType.LPStr)] string procedureName);

        [DllImport("Kernel32.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern bool FreeLibrary(IntPtr moduleHandle);

        /// <summary>
        /// Toggles the shell view model between startup and normal mode. It does nothing if called
        /// before CreateShell has set the delegate.
        /// </summary>
        public void ResetStartup()
        {
            _switchStartupMode?.Invoke();
        }

        public string LicenseServerConnectionError
        {
            get
            {
                // Waits on the license connection task; if that task faulted, reading Result
                // throws an AggregateException instead of returning a message.
                if (_LicenseManagerTask.Result.IsInitialized())
                {
                    // An empty string means the connection is up, so callers can test for an empty
                    // string instead of null.
                    return string.Empty;
                }
                else
                {
                    var origErrorMsg = _LicenseManagerTask.Result.getLastErrorMessage();

                    return origErrorMsg;
                }
            }
        }

        /// <summary>
        /// In Prism's Unity bootstrapper, ConfigureContainer runs before CreateShell, so every
        /// service registered below already exists when the view model and the handlers here look
        /// them up.
        /// </summary>
        protected override DependencyObject CreateShell()
        {
            var shellViewModel = new ShellViewModel(
                _enumLicensedFeaturesTask,
                _checkLicenseFunc,
                _IsInStartup);

            // Captured in a field so ResetStartup can flip the flag later without holding the view
            // model itself.
            _switchStartupMode = () => shellViewModel.IsInStartup = !shellViewModel.IsInStartup;

            var shell = new ShellView();

            // Defers the ribbon refresh; the real update is made in the SourceInitialized handler
            // once the window and its bindings exist.
            shellViewModel.DelayUpdateRibbon();

            // SourceInitialized fires once the window's native handle exists. Setting the
            // DataContext here means bindings start only when the window is real, and the ribbon
            // is then updated with false.
            shell.SourceInitialized += (a, b) =>
                {
                    shell.DataContext = shellViewModel;
                    ServiceDirectory.GetService<IRibbonService>().Update(false);
                };

            // Closing runs the application's exit command. The close is cancelled unless that
            // command left the view model disposed, so a refused or unfinished exit keeps the
            // window open.
            shell.Closing += (sender, e) =>
                {
                    var commands = ServiceDirectory.GetService<IPipesimCommandsService>();
                    commands.ExitApp.Execute(shellViewModel);
                    e.Cancel = !shellViewModel.Disposed;
                };
            shell.Closed += (o, args) =>
            {
                // Blocks until the license connection task completes, then cleans up the license
                // manager; the null-conditional skips cleanup when the task produced no manager.
                _LicenseManagerTask.Result?.CleanUp();
            };

            // Show the shell before we complete the load in case something takes a while.
            shell.Show();

            // Manually set the application MainWindow property since we don't know which window will be first at service provider creation time
            Application.Current.MainWindow = shell;

            // Probe: load the native library and look up one named export. A zero address means
            // the library or that export is not available on this machine.
            IntPtr libPointer = LoadLibrary("PnetNativeMethods.dll");
            IntPtr addressPointer = GetProcAddress(libPointer, "SimulateNativeCurrentModel");

            if (addressPointer == IntPtr.Zero)
            {
                _ = MessageBox.Show("This version of Pipesim is not support on this operating system. Please ensure the required Visual C++ 2019 Redistribution component has been installed on this operating system.");
                // Asks WPF to end the application with exit code 1 after the message is dismissed.
                Application.Current.Shutdown(1);
            }

            // Releases the handle taken by the probe; the preload below loads the native code for
            // real use.
            FreeLibrary(libPointer);

            //Load dlls once before opening to avoid exception errors overlap when multiple model are opened later at the same time.
            PnetNativeMethods.PreloadLibrary();

            // The returned window becomes Prism's Shell; it is already shown and set as
            // MainWindow.
            return shell;
        }

        /// <summary>
        /// Subclasses can override this method to configure the container after it has been created.
        ///             <para>Registers the custom ILog implementation, views and ViewModels</para>
        ///         </summary>
        protected override void ConfigureContainer()
        {
            // Base registrations must come first because RegisterGeneralServiceInstances resolves
            // the region manager and the resource service from the container.
            base.ConfigureContainer();

            // The true argument registers these as container singletons, so the later TryResolve
            // of IResourceService returns that shared instance. The ServiceDirectory entry for
            // IRibbonService, by contrast, is a separate new RibbonService.
            base.RegisterTypeIfMissing(typeof(IResourceService), typeof(ResourceService), true);
            base.RegisterTypeIfMissing(typeof(IRibbonService), typeof(RibbonService), true);

            // Services go in before views because RegisterViews reads IViewService back from
            // ServiceDirectory and does nothing if it is absent.
            RegisterServiceInstances();
            RegisterViews();

            // The modules that add views, ribbon elements and tasks start once those services stand.
            UiModuleInitializer.Instance.Startup(true);
        }

        /// <summary>
        /// Configures the <see cref="T:Microsoft.Practices.Prism.Regions.IRegionAdapterMappings" />. used by the <see cref="T:Microsoft.Practices.Prism.Modularity.IModule" />
        /// classes.
        /// </summary>
        /// <returns>
        /// <para>
        /// The <see cref="T:Microsoft.Practices.Prism.Regions.RegionAdapterMappings" /> instance containing all the mappings.</para><para>If it returns null or empty, no extra adapters will be set up, but this behavior is allowed.  You can alter
        /// the mappings in the ConfigureRegionAdapterMappings() override.</para></returns>
        protected override RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            // Keeps Prism's default adapters and adds one so regions can be hosted by a DockSite;
            // the adapter instance comes from the Unity container.
            var mappings = base.ConfigureRegionAdapterMappings();
            mappings.RegisterMapping(typeof(DockSite), Container.TryResolve<DockSiteRegionAdapter>());
            return mappings;
        }

        #endregion

        /// <summary>
        /// Collects the operation services for every public type in the named loaded assembly that
        /// derives from Operation. Each type is passed to
        /// ServiceDirectory.GetService&lt;IOperationService&gt;, and types with no service are
        /// dropped; for example, five exported Operation types of which three have a service give a
        /// list of three. The result can be empty but not null.
        /// </summary>
        private static IEnumerable<IOperationService> LoadOperationServices(string assemblyName)
        {
            var services = new List<IOperationService>();
            // Matches by substring on the assembly's full name and takes the first hit in load
            // order. The only caller passes the full name of Operation's own assembly, which is
            // necessarily loaded.
            var loadedAssembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(item => item.FullName.Contains(assemblyName));
            if (loadedAssembly == null)
            {
                // An assembly that is not loaded is reported as a NullReferenceException carrying
                // the searched name, not as an empty result.
                throw new NullReferenceException(assemblyName);
            }
            var aggregateServiceTypes = loadedAssembly.GetExportedTypes().Where(item => typeof(Operation).IsAssignableFrom(item)).ToArray();
            if (aggregateServiceTypes.Any())
            {
                services.AddRange(aggregateServiceTypes.Select(ServiceDirectory.GetService<IOperationService>).Where(service => service != null));
            }
            return services;
        }

        /// <summary>
        /// Registers the service instances.
        /// </summary>
        private void RegisterServiceInstances()
        {
            RegisterGeneralServiceInstances();
        }

        /// <summary>
        /// These flags make the JIT compile this method as its own unoptimized frame instead of
        /// inlining it into its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void RegisterGeneralServiceInstances()
        {
            // Precondition: IUnitServiceSettings, IStateService and ISettingsService must already
            // be in ServiceDirectory. The settings go through an `as` cast, so settings of another
            // type reach the constructor as null.
            ServiceDirectory.AddService(typeof(IUnitSystemService), _unitSystemService = new Services.UnitSystemService(ServiceDirectory.GetService<IUnitServiceSettings>() as OceanUnitServiceSettings, ServiceDirectory.GetService<IStateService>(), ServiceDirectory.GetService<ISettingsService>()));
            ServiceDirectory.AddService(typeof(IFieldUnitService), _unitSystemService);
            ServiceDirectory.AddService(typeof(IWorkspaceEventSequencer), new PipesimWorkspaceEventSequencer());
            ServiceDirectory.AddService(typeof(IResourceService), Container.TryResolve<IResourceService>());
            ServiceDirectory.AddService(typeof(IViewService), new ViewService(Container.TryResolve<IRegionManager>()));
            ServiceDirectory.AddService(typeof(IDialogService), new DialogService());
            ServiceDirectory.AddService(typeof(IRibbonService), new RibbonService());

            // Must run after the operation services are registered, because each Operation type is
            // looked up individually and missing ones are silently skipped.
            IEnumerable<IOperationService> operationServices = LoadOperationServices(typeof(Operation).Assembly.FullName);
            // The task service receives the collected operations and the view model dispatcher.
            ServiceDirectory.AddService(typeof(ITaskService), new TaskService(operationServices, ViewModel.CurrentDispatcher));

            PresentationConnectionService presentationConnectionService;
            // The connection service receives the license task itself, not its result, so
            // registering it does not wait on the license server. The same instance is passed to
            // the presentation service below.
            ServiceDirectory.AddService(typeof(IPresentationConnectionService), presentationConnectionService = new PresentationConnectionService(_LicenseManagerTask));
            ServiceDirectory.AddService(typeof(IPresentationService), new Services.PresentationService(presentationConnectionService));
            ServiceDirectory.AddService(typeof(IConnectService), new ConnectService());
            ServiceDirectory.AddService(typeof(IResetOpenedViews), new ResetOpenedViews());
            ServiceDirectory.AddService(typeof(IPositionServiceFactory), new PositionServiceFactory());
            ServiceDirectory.AddService(typeof(ICoordinateConversionService), new CoordinateConversionService());
            ServiceDirectory.AddService(typeof(IWepApiProjectFixer), new LegacyProjectLayoutFixer());
            ServiceDirectory.AddService(typeof(IGeographicalOptionsService), new GeographicalOptionsService());
            ServiceDirectory.AddService(typeof(IElevationService), new ElevationService());
            ServiceDirectory.AddService(typeof(IFindServiceFactory), new FindServiceFactory());
            ServiceDirectory.AddService(typeof(IUISettingsFactory), new UISettingsFactory());
            ServiceDirectory.AddService(typeof(IMultiFlashService), new MultiFlashService());
            // Kept in a local because the booster pump data provider below reads its data path
            // from this same configuration instance.
            var sharedConfigService = new SharedConfigService();
            ServiceDirectory.AddService(typeof(ISharedConfigService), sharedConfigService);
            ServiceDirectory.AddService(typeof(IPropertyViewModelFactory), new PropertyViewModelFactory(ServiceDirectory.GetService<IUnitServiceSettings>()));
            ServiceDirectory.AddService(typeof(IVpcPathProviderService), new VpcPathProviderService());
            ServiceDirectory.AddService(typeof(IEngineCompletionCalculationProvider), new CompletionUtils());
            ServiceDirectory.AddService(typeof(IWellTypeChangeService), new WellTypeChangeService());
            ServiceDirectory.AddService(typeof(IVfpFolderService), new VfpFolderService());
            ServiceDirectory.AddService(typeof(IDownloadPipsService), new DownloadPipsService());
            ServiceDirectory.AddService(typeof(IBlackOilCalibrationDataService), new BlackOilCalibrationDataService());

            // Remove-then-add, here and for the application info service, makes the instance
            // created in this method replace any earlier registration under the same interface.
            if (ServiceDirectory.GetService<IDefaultEnvironmentalDataService>() != null)
            {
                ServiceDirectory.RemoveService(typeof(IDefaultEnvironmentalDataService));
            }
            ServiceDirectory.AddService(typeof(IDefaultEnvironmentalDataService), new DefaultEnvironmentalDataService());

            if (ServiceDirectory.GetService<IApplicationInfoService>() != null)
            {
                ServiceDirectory.RemoveService(typeof(IApplicationInfoService));
            }
            // Under server startup the application info carries the version reported by the file
            // service; otherwise the parameterless constructor is used.
            ServiceDirectory.AddService(typeof(IApplicationInfoService), _pipesimFileService.StartupType == StartupTypes.Server ? new ApplicationInfoService(_pipesimFileService.ServerVersion) : new ApplicationInfoService());

            // Requires ICatalogService to be registered beforehand; its three connection strings
            // are copied into the proxy at this point.
            ServiceDirectory.AddService(typeof(ICatalogDataService), new CatalogDataServiceProxy(ServiceDirectory.GetService<ICatalogService>().ConnectionString,
                ServiceDirectory.GetService<ICatalogService>().DesignProConnectionFormatString, ServiceDirectory.GetService<ICatalogService>().SPANConnectionString));
            ServiceDirectory.AddService(typeof(ICatalogUpgradeService), new CatalogUpgradeService());

            // This interface is only removed, not registered again, so after this method
            // ServiceDirectory holds no output variable catalog service.
            if (ServiceDirectory.GetService<IOutputVariableCatalogService>() != null)
            {
                ServiceDirectory.RemoveService(typeof(IOutputVariableCatalogService));
            }

            // These registrations are keyed by model type as well as interface, so the navigator
            // for a validation issue is chosen by the type of the item that raised it, one
            // navigator per model type.
            ServiceDirectory.AddService(typeof(CompositionalFluid), typeof(IValidationIssueNavigator), new CompositionalFluidIssueNavigator());
            ServiceDirectory.AddService(typeof(BlackOilFluid), typeof(IValidationIssueNavigator), new BlackOilFluidIssueNavigator());
            ServiceDirectory.AddService(typeof(MFLFluid), typeof(IValidationIssueNavigator), new MFLFluidIssueNavigator());
            ServiceDirectory.AddService(typeof(Flowline), typeof(IValidationIssueNavigator), new FlowlineIssueNavigator());
            ServiceDirectory.AddService(typeof(WellHead), typeof(IValidationIssueNavigator), new WellHeadIssueNavigator());
            ServiceDirectory.AddService(typeof(FluidComponent), typeof(IValidationIssueNavigator), new FluidComponentIssueNavigator());
            ServiceDirectory.AddService(typeof(Velroren.Production.Engineering.Model.StandardDomain.Model), typeof(IValidationIssueNavigator), new ModelIssueNavigator());
            ServiceDirectory.AddService(typeof(DefaultOption), typeof(IValidationIssueNavigator), new SimulationSettingsIssueNavigator());
            ServiceDirectory.AddService(typeof(GISElevationSettings), typeof(IValidationIssueNavigator), new GISElevationSettingsIssueNavigator());

            ClipboardService clipboardService;
            Type typeOfIClipboardService = typeof(IClipboardService);
            // The field keeps the instance for disposal, and the local is what gets registered.
            _clipboardService = clipboardService = new ClipboardService();
            ServiceDirectory.AddService(typeOfIClipboardService, clipboardService);

            ServiceDirectory.AddService(typeof(ILicenseService), new LicenseService());

            // The booster pump data path comes from the shared configuration under this key.
            var dataProvider = new XmlMultiphaseBoosterPumpDataProvider(sharedConfigService.GetValue("XmlMultiphaseBoosterPumpDataPath"));
            ServiceDirectory.AddService(typeof(IMultiphaseBoosterPumpDataProvider), dataProvider);

            ServiceDirectory.AddService(typeof(IWellImportService), new WellImportService());
            ServiceDirectory.AddService(typeof(INodesAddedRemovedService), new NodesAddedRemovedService());
            ServiceDirectory.AddService(typeof(IGisCoordinateConversionService), new GisCoordinateConversionService());
            ServiceDirectory.AddService(typeof(IAuthTokenConfigService), new AuthTokenConfigService());
            ServiceDirectory.AddService(typeof(ITokenTimer), new DispatcherTokenTimer());

            // Model management configuration and the auth manager go into ServiceManager, not
            // ServiceDirectory.
            var pipesimCAppCfgService = new ModelManagementConfigurationService();
            ServiceManager.AddService(typeof(IModelManagementConfigurationService), pipesimCAppCfgService);
            // The configuration decides the auth manager: CloudAuthManager when IsPts is true,
            // LocalAuthManager otherwise, so exactly one is registered.
            if (pipesimCAppCfgService.IsPts)
            {
                ServiceManager.AddService(typeof(IAuthManager), new CloudAuthManager());
            }
            else
                ServiceManager.AddService(typeof(IAuthManager), new LocalAuthManager());

            ServiceDirectory.AddService(typeof(IMeasurementValueConverterService), new MeasurementValueConverterService());
            ServiceDirectory.AddService(typeof(IOceanUnitsConverterServiceFactory), new WebApi.Stingray.WebApiOceanUnitsConverterServiceFactory());
        }

        #region Views (Window, Dialog box & GUI context help window (and Tooltip))

        /// <summary>
        /// Registers the views.
        /// </summary>
        private void RegisterViews()
        {
            // ViewService is registered in RegisterGeneralServiceInstances. If the lookup still
            // returns null, no floating, context or option views are registered and no error is
            // raised.
            var viewService = ServiceDirectory.GetService<IViewService>();
            if (viewService == null)
            {
                return;
            }

            RegisterFloatingView(viewService);

            RegisterContextView(viewService);

            RegisterOptionView(viewService);
        }

        private static void RegisterFloatingView(IViewService viewService)
        {
            // The compositional fluid view model is marked as always floating. It is also
            // registered as a context view below, so it opens floating when shown for a
            // compositional fluid.
            viewService.RegisterAlwaysFloatingView(typeof(CompositionalFluidViewModel));
        }

        private static void RegisterContextView(IViewService viewService)
        {
            // Each call maps a model type to the view model and view shown for it. The model type,
            // view model and view are given in that order as generic arguments.
            viewService.RegisterContextView<WellHead, WellHeadViewModel, WellHeadView>();
            viewService.RegisterContextView<UserEquipment, UserEquipmentViewModel, UserEquipmentView>();
            viewService.RegisterContextView<SinglephaseSeparator, SinglephaseSeparatorViewModel, SinglePhaseSeparatorView>();
            viewService.RegisterContextView<TwoPhaseSeparator, TwoPhaseSeparatorViewModel, TwoPhaseSeparatorView>();
            viewService.RegisterContextView<ThreePhaseSeparator, ThreePhaseSeparatorViewModel, ThreePhaseSeparatorView>();
            viewService.RegisterContextView<MultiphaseBooster, MultiphaseBoosterViewModel, MultiphaseBoosterView>();
            viewService.RegisterContextView<Study, Desktop.Views.Shell.StudyViewModel, Desktop.Views.Shell.StudyView>();
            viewService.RegisterContextView<CompositionalFluid, CompositionalFluidViewModel, CompositionalFluidView>();
            viewService.RegisterContextView<PVTFluid, PVTTableFluidViewModel, PVTTableFluidView>();
            viewService.RegisterContextView<MFLFluid, MFLFluidViewModel, MFLFluidView>();
            viewService.RegisterContextView<BlackOilFluid, BlackOilEditorViewModel, BlackOilFluidEditor>();
            viewService.RegisterContextView<Choke, ChokeViewModel, ChokeView>();
            viewService.RegisterContextView<Source, SourceViewModel, SourceView>();
            viewService.RegisterContextView<Sink, SinkViewModel, SinkView>();
            viewService.RegisterContextView<Connection, ConnectorLinkViewModel, ConnectorLinkView>();
            viewService.RegisterContextView<Zone, ZoneViewModel, ZoneView>();
            viewService.RegisterContextView<Flowline, FlowlineRiserHubViewModel, FlowlineRiserHubView>();
            viewService.RegisterContextView<NodalMeasurementPoint, NodalPointViewModel, NodalPointView>();
            viewService.RegisterContextView<Comment, CommentViewModel, CommentView>();
            viewService.RegisterContextView<GenericEquipment, GenericEquipmentViewModel, GenericEquipmentView>();
            viewService.RegisterContextView<TubingPlug, TubingPlugViewModel, TubingPlugView>();
            viewService.RegisterContextView<Model.StandardDomain.Compressor, CompressorViewModel, CompressorView>();
            viewService.RegisterContextView<Packer, PackerViewModel, PackerView>();
            viewService.RegisterContextView<FlowControlValve, FlowControlValveViewModel, FlowControlValveView>();
            viewService.RegisterContextView<SlidingSleeve, SlidingSleeveViewModel, SlidingSleeveView>();
            viewService.RegisterContextView<GasLiftInjection, GasLiftInjectionViewModel, Velroren.Production.Engineering.Views.Well.GasLiftInjectionCommonView>();
            viewService.RegisterContextView<EngineKeywords, EngineKeywordsViewModel, EngineKeywordsView>();
            viewService.RegisterContextView<PCP, PCPViewModel, PCPView>();
            viewService.RegisterContextView<ESP, ESPViewModel, ESPView>();
            viewService.RegisterContextView<HeatExchanger, HeatExchangerViewModel, HeatExchangerView>();
            viewService.RegisterContextView<RodPump, RodPumpViewModel, RodPumpView>();            
            viewService.RegisterContextView<GenericPump, GenericPumpViewModel, GenericPumpView>();
            viewService.RegisterContextView<CheckValve, CheckValveViewModel, CheckValveView>();
            viewService.RegisterContextView<Junction, JunctionViewModel, JunctionView>();
            viewService.RegisterContextView<Expander, ExpanderViewModel, ExpanderView>();
            viewService.RegisterContextView<SpotReport, SpotReportViewModel, SpotReportView>();
            viewService.RegisterContextView<ChartAreaDefinition, ChartAreaEditorViewModel, ChartAreaEditorView>();
            viewService.RegisterContextView<Injector, InjectionPointViewModel, InjectionPointView>();
            viewService.RegisterContextView<TubingSection, BoreholeTubingDetailViewModel, BoreholeTubingDetailView>();
            viewService.RegisterContextView<SSSV, Velroren.Production.Engineering.Views.Well.SSSVViewModel, Velroren.Production.Engineering.Views.Well.SSSVView>();
            viewService.RegisterContextView<MultiplierAdder, MultiplierViewModel, MultiplierView>();
        }

        private static void RegisterOptionView(IViewService viewService)
        {
            // Each pair registers a page for the options area, as a view model with its view and
            // no model type.
            viewService.RegisterOptionView<UnitSettingsViewModel, UnitSettingsView>();
            viewService.RegisterOptionView<PluginViewModel, PluginView>();
            viewService.RegisterOptionView<AdvancedSettingsViewModel, AdvancedSettingsView>();
            viewService.RegisterOptionView<CatalogOptionsViewModel, CatalogOptionsView>();
        }

        private void System_StateChanged(object sender, NuSystemStateEventArgs e)
        {
            // Other system states are ignored, so teardown happens only during disintegration.
            if (e.State == NuSystemState.Disintegrating)
            {
                if (_unitSystemService != null)
                {
                    // Fields are cleared after Dispose, so a second Disintegrating notification
                    // skips disposal instead of disposing the same instance twice.
                    _unitSystemService.Dispose();
                    _unitSystemService = null;
                }

                if (_clipboardService != null)
                {
                    _clipboardService.Dispose();
                    _clipboardService = null;
                }

                // Removal covers some services registered in this class, keyed by interface, and
                // some keys this class never adds, such as NamedItem, string, IProductionWorkspace
                // and ITask. Services not listed here stay in ServiceDirectory.
                ServiceDirectory.RemoveService(typeof(IResetOpenedViews));
                ServiceDirectory.RemoveService(typeof(NamedItem));
                ServiceDirectory.RemoveService(typeof(string));
                ServiceDirectory.RemoveService(typeof(IProductionWorkspace));
                ServiceDirectory.RemoveService(typeof(IClipboardService));
                ServiceDirectory.RemoveService(typeof(IWorkspaceEventSequencer));
                ServiceDirectory.RemoveService(typeof(IResourceService));
                ServiceDirectory.RemoveService(typeof(IViewService));
                ServiceDirectory.RemoveService(typeof(IRibbonService));
                ServiceDirectory.RemoveService(typeof(IPresentationService));
                ServiceDirectory.RemoveService(typeof(ISharedConfigService));
                ServiceDirectory.RemoveService(typeof(IMultiFlashService));
                ServiceDirectory.RemoveService(typeof(IPositionServiceFactory));
                ServiceDirectory.RemoveService(typeof(IFindServiceFactory));
                ServiceDirectory.RemoveService(typeof(ITask));
            }
        }
        #endregion

        /// <summary>
        /// Logger for Prism that accepts every message and writes nothing, whatever its category or
        /// priority.
        /// </summary>
        internal class WriteNothingLogger : ILoggerFacade
        {
            public void Log(string message, Category category, Priority priority)
            {

            }
        }
    }
}
