/*
 * Hosts the web API server in a console process, from command-line flags and environment variables
 * through licensing, dependency registration, model loading and shutdown. RunServer runs the steps
 * in a fixed order: status output, parent-process watch, startup flags, global services,
 * licensing, bootstrap, ConfigureContainer, server start, model open, RegisterModelServices, and
 * finally the ready marker. Services live in two registries, the static ServiceDirectory and a
 * Unity container, and some objects are placed in both. Shutdown comes either from the parent
 * process disappearing or from the server lifetime's ShutdownRequested event; both reach
 * ShutdownServer, which disposes the server handle and releases the wait in RunServer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Diagnostics.Serialization;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.WebServer;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.Model.Infrastructure.Interfaces;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.GIS;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.WebApi.Controllers;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.JsonPatch;
using Velroren.Production.Engineering.WebApi.Json;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Catalog;
using Velroren.Production.Engineering.WebApi.Stingray.Simulation;
using Velroren.Production.Engineering.WebApi.Stingray.Units;
using Velroren.Production.Engineering.WebApi.Stingray.Variables;
using Velroren.Production.Engineering.WebApi.Stingray.WellImportExport;
using Velroren.Production.Engineering.WebApi.Unity;
using Velroren.Production.Simulation.Components;
using Velroren.Ocean.Units;
using CommonServiceLocator;
using Unity;
using Unity.Injection;
using global::System.Web.Http.Dispatcher;
using Stopwatch = System.Diagnostics.Stopwatch;
using MainUnitsApiFacade = Velroren.Production.Engineering.WebApi.Stingray.Units.UnitsApiFacade;
using StandardModel = Velroren.Production.Engineering.Model.StandardDomain.Model;

namespace Velroren.Production.Engineering.WebApiHost
{
	public class Program
    {
        #region Private methods
		/// <summary>
		/// Holds the running server's disposable handle; it stays None until Server.StartServer
		/// returns, so ShutdownServer disposes nothing if shutdown comes earlier.
		/// </summary>
		private static IStrictOption<IDisposable> serverHandle = StrictOption.None<IDisposable>();
		/// <summary>
		/// Starts unset; RunServer blocks on it when asked to wait, and ShutdownServer sets it,
		/// which also makes NotifyModelOpened return early.
		/// </summary>
		private static readonly ManualResetEventSlim shutdownEvent = new ManualResetEventSlim(false);
		/// <summary>
		/// Process id checked by the watch timer; any value of zero or below makes
		/// CheckParentProcess return without re-arming, which ends the watching for good.
		/// </summary>
		private static int parentProcessIdToWatch = -1;
		/// <summary>
		/// Created once by WatchParentProcess and replaced by CheckParentProcess on every tick, so
		/// it always refers to the latest one-shot timer.
		/// </summary>
		private static Timer parentWatchTimer;
        private const string NonceVariableName = "PIPESIM_NONCE";
        private const string WebApiXVariableName = "PIPESIM_WEB_API_X";
        private const string WebApiYVariableName = "PIPESIM_WEB_API_Y";
        private const string ServerUpMarkerId = "EA57B891-BC8C-41EA-8CCE-1B0087328DD1";

        /// <summary>
        /// The exit code of RunServer becomes the process exit code, and its error text is
        /// discarded here.
        /// </summary>
        private static int Main(string[] args)
        {
            string errors;
            // Profiling of WebApiHost.PERF
            using (var performanceLogger = new WebApiPerformanceLogger())
            {
                // Returning from inside the using block still disposes the performance logger
                // after RunServer finishes, including after the blocking wait.
                return RunServer(args, out errors, true, performanceLogger);
            }
        }

        /// <summary>
        /// This is the entry point for the PIPESIM*WebApi server web app
        /// </summary>
        /// <param name="args">Command line args</param>
        /// <param name="errors">send an error string back to the caller</param>
        /// <param name="wait">Should we wait for the connection to end with Control+c</param>
        /// <returns>0 == good, otherwise error</returns>
        internal static int RunServer(string[] args, out string errors, bool wait, WebApiPerformanceLogger performanceLogger)
        {
            // Measures total startup time for the status messages that report milliseconds until
            // begin and ready.
            var stopwatch = Stopwatch.StartNew();
            errors = string.Empty;

            // Status entries are streamed as minimal JSON to standard error; if that stream cannot
            // be created, nothing else is set up and the process exits with code 1.
            var outputStreamingStatusOptional = Status.CreateStreaming(Console.OpenStandardError(), StreamingJsonStyle.Minimal, Status.DoNothing());

            if (outputStreamingStatusOptional.IsNone)
            {
                Console.Error.WriteLine("Can't create status output");
                return 1;
            }
            
            // Every later status call goes to both the standard-error stream and the named status
            // sink.
            IStatus status = Status.Tee(outputStreamingStatusOptional.Value, Status.Any("WebApiHost"));
            
            // The parent id is needed twice: for the watch timer below and as an input when the
            // expected Y codes are computed.
            int parentProcessId = Velroren.Ocean.Avocet.Licensing.ProcessUtilities.GetParentProcessId();
            // Watching starts before flags are validated, so even a run that exits with code 2 has
            // armed the ten-second timer.
            WatchParentProcess(parentProcessId);

            var startupFlags = new StartupFlagsService(args, status);

            // The flags service reports its own problems through status; the host only maps an
            // invalid result to exit code 2.
            if (!startupFlags.IsValid)
            {
                return 2;
            }

            string modelPath = startupFlags.ModelPath;
            // Any existing database service is removed before DatabaseSelector starts one, so the
            // selector's choice is the only one registered.
            ServiceDirectory.RemoveService(typeof(IDatabaseService));

            DatabaseSelector.StartDatabaseService();

            // Remove-then-add replaces registrations that may already exist; the later plain
            // AddService calls assume the type is not yet present.
            ServiceDirectory.RemoveService(typeof(IStartupFlagsService));
            ServiceDirectory.AddService(typeof(IStartupFlagsService), startupFlags);

            ServiceDirectory.RemoveService(typeof(IRequestRetryService));
            ServiceDirectory.AddService(typeof(IRequestRetryService), new RequestRetryService());

            ServiceDirectory.AddService(typeof(IDeprecatedPropertiesService), new DeprecatedPropertiesService());
            ServiceDirectory.AddService(typeof(IInvokeMethodService), new ModelApi.WebApiInvokeMethodService());

            int port = startupFlags.Port;

            // Write two empty lines to the performance log to make sure that the data in the output
            // file of the previous run is immedately visible in the log
            performanceLogger.PrintEmptyLine();

            // Preserve modelPath to be used for printing the performance of opening the document
            IPerformanceWatch openModelWatch = performanceLogger.StartScope(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("~AGBC[IJ\u001f\u001c]@H\u0004\rKOU]AI", 29151) + modelPath);

            // With caching disabled, the controller cache is turned off, ConfigureContainer
            // registers a do-nothing JSON stash, and the fingerprint and notification steps after
            // model load are skipped.
            bool noCache = startupFlags.NoCache;
            if (noCache)
            {
                PipesimController.DisableCaching();
            }

            // Three environment variables are read here: the nonce and the X and Y codes.
            var nonce = Environment.GetEnvironmentVariable(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("(?02>6&#<~ep~psxr", 18640));
            var xCode = Environment.GetEnvironmentVariable(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("(?02>6&#<~ep~some", 64434));
            var yCode = Environment.GetEnvironmentVariable(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("(?02>6&#<~ep~s~~~~", 12524));

            // Setting each variable to null removes it from this process's environment, so later
            // lookups and any child processes started afterwards no longer see it.
            Environment.SetEnvironmentVariable(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("(?02>6&#<~ep~psxr", 18640), null);
            Environment.SetEnvironmentVariable(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("(?02>6&#<~ep~some", 64434), null);
            Environment.SetEnvironmentVariable(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("(?02>6&#<~ep~s~~~~", 12524), null);

            // The nonce is also handed to Server.StartServer and added as a header by
            // NotifyModelOpened.
            if (!string.IsNullOrEmpty(nonce))
            {
                status.SignalMessage("X,Y:PIPESIM_NONCE was specified");
                status.SignalMessage($"X,Y:WebApiHost BEGIN after { stopwatch.ElapsedMilliseconds }ms");
            }

            ILicenseService licenseService;
            // Supplying either code selects this path, and both must then decode as Base64: if
            // only X is set, the empty Y makes FromXYCode return null and the process exits with
            // code 3.
            if (!string.IsNullOrEmpty(xCode) || !string.IsNullOrEmpty(yCode))
            {
                // not internal proxy: licensing with PIPESIM_WEB_API_X/Y
                var xBytes = FromXYCode(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("(?02>6&#<~ep~some", 64434), xCode, status);
                var yBytes = FromXYCode(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("(?02>6&#<~ep~s~~~~", 12524), yCode, status);

                if (xBytes == null || yBytes == null)
                {
                    return 3;
                }

                // The decoded X bytes and the parent process id produce two acceptable Y codes;
                // the supplied Y must equal one of them exactly by ordinal string comparison,
                // otherwise the exit code is 4.
                var processedXCode = Velroren.Production.Engineering.WebApi.TimeCodeGenerator.ProcessXCode(xBytes);
                string expectedYCode, alternateYCode;
                Velroren.Production.Engineering.WebApi.TimeCodeGenerator.ComputeBothYCodes(parentProcessId, processedXCode, out expectedYCode, out alternateYCode);

                if (yCode != expectedYCode && yCode != alternateYCode)
                {
                    status.SignalError("X,Y:Failed to match with Y code specified");
                    return 4;
                }

                // A matching X/Y pair leads to StubLicenseService; without codes, the process
                // reads the parent-id argument and uses LicenseService.
                licenseService = new StubLicenseService();
            }
            else
            {
                ForceRefreshCache(args, status);

                licenseService = new LicenseService();
            }

            // The checkout is started but not awaited, so startup continues while it runs; the
            // same license service is registered in the container later for shutdown check-in.
            licenseService.CheckoutLicenseAsync();
            openModelWatch.PrintElapsed(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("d=,~Pz\u0005\tNZ6\u0010y", 24836));

            try
            {
                using (performanceLogger.StartScope(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("RE</,}0qydygn~/e/g", 5027)))
                {
                    // This makes sure that all resources are initialized in the model so it returns empty properties
                    // when creating a new model. The 2nd time this is called it does nothing.
                    ModelApi.ApplicationBootstrap.Startup();
                }
                // Only reports; startup continues even when the culture's decimal separator
                // matches the checked value.
                HandleDecimalSeparatorToCommas(status);

                using (performanceLogger.StartScope(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("B>| ::rw{l qov{xu", 17787))) { RegisterWebApiSpecificAssets(); }
                openModelWatch.PrintElapsed(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("d=,~Pz\u0005\tNZ6\u0010y", 24836));

                // Registrations are split: ConfigureContainer registers what is known before the
                // model exists, and RegisterModelServices registers model-bound instances after it
                // opens.
                var container = new UnityContainer();
                using (performanceLogger.StartScope(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("B= <=;&,12}3% .", 12860))) { ConfigureContainer(container, licenseService, noCache, status); }

                // The global locator lets OnShutdownRequested reach the license service without
                // holding a reference to the container.
                ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));

                // StartServer fills errors on failure and returns None, which leads to exit code 6
                // below.
                serverHandle = Server.StartServer(container, status, port, out errors, nonce);
                openModelWatch.PrintElapsed(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("'*9,x)(3y| \"#x$#(7324\"\u007fGJjg", 48983));

                if (serverHandle.IsSome)
                {
                    using (performanceLogger.StartScope(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("B> 9v<#/,2}eupqd", 50098)))
                    {
                        status.SignalMessage($"WebApiHost END: ready after { stopwatch.ElapsedMilliseconds }ms");
                        // The model is opened only after the server is listening; a failed open
                        // signals an error and returns 5, and the finally block still runs.
                        StandardModel model;
                        using (performanceLogger.StartScope(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("", 51879)))
                        {
                            if (!ModelApi.ModelApiHost.TryOpenStingrayModel(status, modelPath, out model))
                            {
                                status.SignalError(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("B,?,B$m6omvs}4k0+\u001c==!\u001d\u007fwzxz{\n\u001ces{|\u001cwpsvn|3//=~s3:2$94 t `# -% :+ q!9 ,!:564 3` & - r'+<}? 275</= {x&*(*|}7#!3", 35366));
                                return 5;
                            }
                        }

                        bool inMemoryStore = startupFlags.InMemoryStore;
                        // Must follow a successful model open, because domain getters, the
                        // metadata provider and operation handling are all bound to this model
                        // instance.
                        RegisterModelServices(container, openModelWatch, model, licenseService, inMemoryStore);
                        var appInfo = CreateApplicationInfo(startupFlags, status);
                        // Telemetry is registered with the name and version held by the
                        // application info service, which may be the defaults when flags were
                        // missing.
                        ServiceDirectory.AddService(typeof(AppMetricsCommon.ITelemetryService), AppMetricsCommon.TelemetryServiceFactory.CreateTelemetryService(new AppMetricsCommon.TelemetryAppInfo(appInfo.ApplicationName, appInfo.ApplicationVersion)));

                        openModelWatch.PrintElapsed(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("d=,~Pz\u0005\tNZ6\u0010y", 24836));

                        if (!noCache)
                        {
                            // These resolve instances registered in RegisterModelServices, so this
                            // block depends on that call having run first; the null-conditional
                            // call skips fingerprinting if the container returns a different
                            // IUnitSystemsFingerprint type.
                            var unitsService = ServiceDirectory.GetService<IProductionUnitsService>();
                            var unitsApiFacade = container.Resolve<IUnitsApiFacade>() as MainUnitsApiFacade;
                            var unitResponse = container.Resolve<IUnitResponse>();
                            var fingerprint = container.Resolve<IUnitSystemsFingerprint>() as UnitSystemsFingerprint;
                            fingerprint?.DefineFingerPrint(unitsService, unitsApiFacade, unitResponse);

                            // errors is passed as the address argument, and after a successful
                            // start it still holds the empty string set at the top.
                            NotifyModelOpened(errors, nonce, status, shutdownEvent);
                            openModelWatch.PrintElapsed(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("d=,~Pz\u0006\u0004NZ6\u0010y", 25809));
                        }
                    }

                    status.SignalMessage($"WebApiHost END: after model load ensure all resourcesafter { stopwatch.ElapsedMilliseconds }ms");

                    // The marker entry uses a fixed GUID and context so a reader of the status
                    // stream can tell the server is up.
                    status.AddStatusEntry(StatusEntryKind.Marker, DateTime.UtcNow, new Guid("EA57B891-BC8C-41EA-8CCE-1B0087328DD1"), "PIPESIM SERVER IS UP!", null, new Dictionary<string, string> { { "CONTEXT", "PIPESIM SERVER" } });

                    // The activator is the instance registered in ConfigureContainer; setting the
                    // flag only after all model services exist lets it tell early requests from
                    // real ones.
                    var activator = container.Resolve<IHttpControllerActivator>() as UnityHttpControllerActivator;
                    if (activator != null)
                    {
                        // Signal we're ready to accept real requests
                        activator.ReadyToInteract = true;
                    }

                    // When wait is false, RunServer returns 0 while the server keeps running, and
                    // ShutdownServer can stop it later.
                    if (wait)
                    {
                        shutdownEvent.Wait();
                    }
                    openModelWatch.PrintElapsed(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("d=,~Pz\u0005\tNZ6\u0010y", 24836));

                    // This scope is disposed only on the success path; early returns and
                    // exceptions leave it open.
                    openModelWatch.Dispose(); // Dispose from the open model operation first
                    return 0;
                }

                return 6;
            }
            catch (Exception ex)
            {
                StatusExtensions.SignalException(status, ex);
                var message = Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("\"v|}snzo{\"\u000b???#'f0ye8e8e>zfc9oj", 28528) + ex.Message;
                Console.WriteLine(message);
                status.SignalError(message);
                return 7;
            }
            finally
            {
                // Runs on every exit from the try, including the early return with code 5.
                StatusExtensions.SignalMessage(status, Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("\"v|}snzo{\"\u000b??zg2:*", 40184));
            }
        }

        private static void HandleDecimalSeparatorToCommas(IStatus status)
        {
            // This code block is to mitigate not localized issues (mainly software installed on English platform which treat comma as decimal separator). 
            if (Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.Equals(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform(@".", 20873), StringComparison.InvariantCultureIgnoreCase))
            {
                NuLogger.Error(CoreStrings.DecimalSymbolMessage);
                StatusExtensions.SignalError(status, CoreStrings.DecimalSymbolMessage);
            }
        }


        private static void RegisterModelServices(IUnityContainer container, IPerformanceWatch performanceWatch, StandardModel model, ILicenseService licenseService, bool inMemoryStore)
        {
            // The units service registered in ServiceDirectory during bootstrap is added to the
            // container again; the same instance is used for every facade and response below.
            var unitsService = ServiceDirectory.GetService<IProductionUnitsService>();
            container.RegisterInstance(unitsService);

            performanceWatch.PrintElapsed(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("]V;*&\u007fgj>i ", 46250));

            // Returns the MainUnitsApiFacade instance from ConfigureContainer, since it was
            // registered as an instance; the cast yields null if another type is registered.
            var unitsApiFacade = container.Resolve<IUnitsApiFacade>() as MainUnitsApiFacade; // Need to resolve this first so that it can be used by the following two.

            var unitResponse = new UnitResponse(unitsService, unitsApiFacade);
            container.RegisterInstance(typeof(IUnitResponse), unitResponse);

            var variablesApiFacade = new Velroren.Production.Engineering.WebApi.Stingray.Variables.VariablesApiFacade();
            container.RegisterInstance(typeof(IVariablesApiFacade), variablesApiFacade);

            // Registering this instance replaces the type mapping for IVariablesResponse from
            // ConfigureContainer, so every resolve now gets this single object, built with the
            // shared units objects.
            var variablesResponse = new Velroren.Production.Engineering.WebApi.Stingray.Variables.VariablesResponse(unitsService, variablesApiFacade, unitsApiFacade, unitResponse);
            container.RegisterInstance(typeof(IVariablesResponse), variablesResponse);

            container.RegisterInstance<IUnitSystemsFingerprint>(new UnitSystemsFingerprint(unitsService, unitsApiFacade, unitResponse));

            ServiceDirectory.AddService(typeof(IWebApiValueAccessService), new WebApiValueAccessService());
            ServiceDirectory.AddService(typeof(IEnginePathProviderService), new WebEnginePathProviderService(new PipesimConfigurationReader()));
            ServiceDirectory.AddService(typeof(IEngineCompletionCalculationProvider), new CompletionUtils());

            ServiceDirectory.AddService(typeof(IGisCoordinateConversionService), new ModelApi.GisCoordinateConversionService());

            // The cast gives null unless the registered settings are an OceanUnitServiceSettings,
            // and that null would be passed into FieldUnitService.
            var unitServiceSettings = ServiceDirectory.GetService<IUnitServiceSettings>() as OceanUnitServiceSettings;
            ServiceDirectory.AddService(typeof(IFieldUnitService), new FieldUnitService(unitServiceSettings));

            ServiceDirectory.AddService(typeof(IBackPressureConversionService), new ModelApi.BackPressureConversionService());

            // The in-memory flag swaps the result store factory; remove-then-add is needed because
            // a factory may already be registered.
            if (inMemoryStore)
            {
                ServiceDirectory.RemoveService(typeof(IImplResultStoreFactory));
                ServiceDirectory.AddService(typeof(IImplResultStoreFactory), new ModelApi.InMemoryImplResultStoreFactory());
            }

            container.RegisterInstance(typeof(ITemplateCreator), new TemplateCreator());
            // These calls copy services from ServiceDirectory into the container so controllers
            // can have them injected; each must already exist in the directory at this point.
            container.RegisterInstance(typeof(IModelItemHandler), ServiceDirectory.GetService<IModelItemHandler>());
            container.RegisterInstance(typeof(ICompositionalFluidCreator), ServiceDirectory.GetService<ICompositionalFluidCreator>());

            // This registration satisfies the IDomainObjectGetter parameter named in
            // NodeOperation's injection constructor, so NodeOperation can only be resolved after
            // this line.
            container.RegisterInstance<IDomainObjectGetter<StandardModel>>(new DomainObjectGetter<StandardModel>(model));

            // The model has to be set on the metadata provider
            // The metadata provider is produced by an xml parser so it has to be done here.
            var metadataProvider = container.Resolve<IDomainObjectMetadataProvider>();
            metadataProvider.Model = model;
            container.RegisterInstance<IDomainObjectMetadataProvider>(metadataProvider);

            // The operation handler takes the model, the model-bound metadata provider and the
            // variables response built above, so it has to come after all three.
            container.RegisterInstance(typeof(IOperationHandler), new OperationHandler(new OperationProvider(model), metadataProvider, variablesResponse));

            var modelSettingsResponse = new ModelSettingsResponse(metadataProvider);

            container.RegisterInstance(typeof(IModelSettingsResponse), modelSettingsResponse);

            container.RegisterInstance(typeof(IGISElevationService), ServiceDirectory.GetService<IGISElevationService>());

            // Registered here, after the model opens; OnShutdownRequested resolves it through the
            // service locator.
            container.RegisterInstance(typeof(ILicenseService), licenseService);

            var validationService = new ValidationService();
            ServiceDirectory.AddService(typeof(IValidationService), validationService);
            container.RegisterInstance(typeof(IValidateResponse), new ValidateResponse());
        }

        /// <summary>
        /// Runs inside an isolated status region; any exception from building the requests is
        /// reported there and not passed to RunServer.
        /// </summary>
        private static void NotifyModelOpened(string serverAddress, string nonce, IStatus status, ManualResetEventSlim shutdownSignal)
        {
            using (IStatus regionStatus = StatusExtensions.EnterIsolatedRegion(status, Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("", 23853), null))
            {
                try
                {
                    // The shutdown signal is checked before and between the two request setups so
                    // a shutdown already in progress skips the remaining work.
                    if (shutdownSignal.IsSet)
                    {
                        return;
                    }

                    // Each request gets the nonce header only when a nonce was supplied through
                    // the environment.
                    HttpWebRequest request = WebRequest.CreateHttp(serverAddress + Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("", 1468));
                    request.Method = Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("", 42570);
                    if (!string.IsNullOrEmpty(nonce))
                    {
                        request.Headers.Add(NonceHandler.NonceHeader, nonce);
                    }

                    if (shutdownSignal.IsSet)
                    {
                        return;
                    }

                    request = WebRequest.CreateHttp(serverAddress + Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("", 25600));
                    request.Method = Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("", 42570);
                    if (!string.IsNullOrEmpty(nonce))
                    {
                        request.Headers.Add(NonceHandler.NonceHeader, nonce);
                    }
                }
                catch (Exception ex)
                {
                    StatusExtensions.SignalException(regionStatus, ex);
                }
            }
        }

        /// <summary>
        /// The catalog data proxy is built from the connection strings of the CatalogService
        /// instance just created, so both services rely on the same configuration.
        /// </summary>
        private static void RegisterWebApiSpecificAssets()
        {
            var catalogService = new CatalogService();
            ServiceDirectory.AddService(typeof(ICatalogService), catalogService);
            ServiceDirectory.AddService(typeof(ICatalogDataService), new CatalogDataServiceProxy(catalogService.ConnectionString, catalogService.DesignProConnectionFormatString, catalogService.SPANConnectionString));
        }

        /// <summary>
        /// Finds the first argument that starts with a transformed prefix, strips the prefix, and
        /// parses the rest as the parent process id to watch.
        /// </summary>
        private static void ForceRefreshCache(string[] args, IStatus status)
        {
            // This is only invoked for leases, not Y codes
            var parentArguments = args.Where(str => str.StartsWith(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("!ycx|\u007fv qsK", 27293))).Take(1);
            // The query is lazy, so WatchParentProcess runs only when FirstOrDefault enumerates
            // it. The parsed id replaces the one set at startup; because the timer already exists,
            // the result is null only when no argument matched. A value that is not an integer
            // makes int.Parse throw here, before the try block in RunServer.
            var timer = parentArguments.Select(str => int.Parse(str.Replace(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("!ycx|\u007fv qsK", 27293), ""))).Select(filtered => WatchParentProcess(filtered)).FirstOrDefault();
            if (timer == null)
            {
                status.SignalMessage(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("$x|,}rxsy5~yiy$c+e+e?| o", 43712));
            }
        }

        /// <summary>
        /// Returns null after signalling an error when the value is empty or not valid Base64; the
        /// variable name only labels the messages.
        /// </summary>
        private static byte[] FromXYCode(string variableName, string encodedValue, IStatus status)
        {
            if (string.IsNullOrEmpty(encodedValue))
            {
                status.SignalError($"{ variableName } specified but was empty or not set.");
                return null;
            }

            try
            {
                status.SignalMessage($"{ variableName }: decoding bytes directly");
                return Convert.FromBase64String(encodedValue);
            }
            catch (Exception ex)
            {
                status.SignalException(ex);
                status.SignalError($"XY:Could not convert passed key: { variableName }.");
                return null;
            }
        }

        /// <summary>
        /// Both paths register the created service in ServiceDirectory and return it; a missing
        /// name or a null version falls back to the parameterless constructor.
        /// </summary>
        private static IApplicationInfoService CreateApplicationInfo(IStartupFlagsService startupFlags, IStatus status)
        {
            // Set application info for metrics
            var appName = startupFlags.AppName;
            var appVersion = startupFlags.AppVersion;

            IApplicationInfoService applicationInfo;
            if (string.IsNullOrEmpty(appName) || appVersion == null)
            {
                status.SignalMessage(Velroren.Production.Engineering.WebApi.TextTransformHelper.XorTransform("9vj;(0!<zy't%6\"#;/.. /32=&\"r!\u007frw qrq+>= }3> ", 45219));
                applicationInfo = new ModelApi.ApplicationInfoService();
                ServiceDirectory.AddService(typeof(IApplicationInfoService), applicationInfo);
                return applicationInfo;
            }

            applicationInfo = new ModelApi.ApplicationInfoService(appName, appVersion);
            ServiceDirectory.AddService(typeof(IApplicationInfoService), applicationInfo);
            return applicationInfo;
        }

        /// <summary>
        /// A due time of 10000 ms with period -1 makes a one-shot timer; later calls only change
        /// the watched id and return the existing timer.
        /// </summary>
        private static Timer WatchParentProcess(int processId)
        {
            parentProcessIdToWatch = processId;
            return parentWatchTimer ?? (parentWatchTimer = new Timer(CheckParentProcess, null, 10000, -1)); // we don't bother to dispose this, since the thread terminates with the process
        }

        /// <summary>
        /// Each tick scans all processes for the watched id. If none is found, the server shuts
        /// down, and the timer is re-armed either way, so checks repeat every ten seconds while the
        /// id stays positive.
        /// </summary>
        private static void CheckParentProcess(object state)
        {
            if (parentProcessIdToWatch <= 0)
            {
                return;
            }
            var parentProcess = System.Diagnostics.Process.GetProcesses().FirstOrDefault(x => x.Id == parentProcessIdToWatch);
            if (parentProcess == null)
            {
                ShutdownServer();
            }

            parentWatchTimer = new Timer(CheckParentProcess, null, 10000, -1);
        }

        /// <summary>
        /// Check-in and clean-up each wait at most ten seconds; when Wait times out it returns
        /// false and shutdown continues with the bootstrap shutdown and ShutdownServer.
        /// </summary>
        private static void OnShutdownRequested(object sender, EventArgs e)
        {
            var licenseService = ServiceLocator.Current.GetInstance<ILicenseService>();
            licenseService.CheckinLicenseAsync().Wait(10000);
            licenseService.CleanUp().Wait(10000);
            ModelApi.ApplicationBootstrap.Shutdown();
            ShutdownServer();
        }

        /// <summary>
        /// Registers handlers and encoders by type, so new instances are created per resolve, plus
        /// the shared instances that must exist before the model opens. Subscribing to
        /// ShutdownRequested here is what connects the server's lifetime to the license check-in.
        /// </summary>
        private static IUnityContainer ConfigureContainer(IUnityContainer container, ILicenseService licenseService, bool noCache, IStatus status)
        {
            StandardModel.EnableCompositionalSupport();
            // Most of these can be static or at least member variables instead of being injected in each constructor
            var serverLifetime = new ServerLifetime();
            serverLifetime.ShutdownRequested += OnShutdownRequested;
            container.RegisterInstance<IHttpControllerActivator>(new UnityHttpControllerActivator(container));
            container.RegisterType<IStatus, Status.ApiScopedImplementation>();
            container.RegisterType<IModelApiFacade, ModelApiFacade>();// This is the interface to call into ModelApi.dll
            container.RegisterInstance<IServerLifetime>(serverLifetime);
            container.RegisterInstance<IControllerExtensions>(new ControllerExtensions());
            container.RegisterType<IPatchFactory, Patch>();
            container.RegisterType<IPatchExecutor, PatchExecutor>();
            container.RegisterType<ISaveExecutor, SaveExecutor>();
            container.RegisterType<IExportExecutor, ExportExecutor>();
            container.RegisterType<IUpdateProdDataExecutor, UpdateProdDataExecutor>();
            container.RegisterType<IImportExecutor, ImportExecutor>();
            container.RegisterType<ISimulationAccess, Velroren.Production.Engineering.WebApi.Stingray.Simulation.SimulationAccess>();
            container.RegisterType<ISensitivityVariablesResponse, SensitivityVariablesResponse>();
            container.RegisterType<ICalculatedVariablesResponse, CalculatedVariablesResponse>();
            container.RegisterType<IResetBoundaryConditionsResponse, ResetBoundaryConditionsResponse>();
            container.RegisterType<IWellCalibrationResponse, WellCalibrationResponse>();

            container.RegisterType<IContextController, ContextController>();

            container.RegisterType<IBasicEncoder, BasicEncoder>();
            container.RegisterType<IBasicResourceEncoder, BasicResourceEncoder>();
            container.RegisterType<ISimulationRunEncoder, SimulationRunEncoder>();
            container.RegisterType<IVariablesResponse, Velroren.Production.Engineering.WebApi.Stingray.Variables.VariablesResponse>();
            container.RegisterType<IModelItemProvider, ModelItemProvider>();
            container.RegisterType<ISimulationResourceMessagesProvider, SimulationResourceMessagesProvider>();
            container.RegisterType<IBoundaryConditionsGetter, BoundaryConditionsGetter>();
            container.RegisterType<ISensitivityVariableGetter, SensitivityVariableGetter>();
            container.RegisterType<IRequestMessageResponse, RequestMessageResponse>();
            container.RegisterType<IApplyResultsResponse, ApplyResultsResponse>();
            container.RegisterType<IDualStringEncoder, DualStringEncoder>();
            container.RegisterType<IIprPointsResponse, IprPointsResponse>();

            // The metadata provider goes into both ServiceDirectory and the container as one
            // object; RegisterModelServices later sets its Model.
            var metadataProvider = DomainObjectMetadataProvider.Factory(ResourceMetadataProvider.DomainObjects);
            ServiceDirectory.AddService(typeof(IDomainObjectMetadataProvider), metadataProvider);
            container.RegisterInstance<IDomainObjectMetadataProvider>(metadataProvider);

            var unitsService = ServiceDirectory.GetService<IProductionUnitsService>();
            container.RegisterInstance(unitsService);
            // This facade is the single instance that RegisterModelServices and the fingerprint
            // step later resolve and cast.
            var unitsApiFacade = new MainUnitsApiFacade();
            container.RegisterInstance(typeof(IUnitsApiFacade), unitsApiFacade);

            container.RegisterInstance(typeof(IRateConstraintNamesGetter), new RateConstraintNamesGetter());
            container.RegisterInstance(typeof(IOperationFactory), new OperationFactory());

            // The explicit constructor list fixes which NodeOperation constructor Unity uses; one
            // parameter type is registered only in RegisterModelServices, so resolution must wait
            // until the model is open.
            container.RegisterType<INodeOperation, NodeOperation>(new InjectionConstructor(typeof(IDomainObjectMetadataProvider), typeof(IContextController), typeof(IBasicResourceEncoder), typeof(IDomainObjectGetter<StandardModel>), typeof(IStatus), typeof(IControllerExtensions)));

            container.RegisterInstance(typeof(IGFAResponse), new GFAResponse());

            if (!noCache)
            {
                var moduleVersionId = typeof(PipesimController).Assembly.GetModules()[0].ModuleVersionId;
                var assemblyVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(2);
                var jsonStash = new JsonStash(moduleVersionId, assemblyVersion, status);
                container.RegisterInstance(typeof(IJsonStash), jsonStash);
            }
            else
            {
                container.RegisterInstance(typeof(IJsonStash), new DoNothingJsonStash());
            }

            container.RegisterInstance(typeof(ICatalogManager), new CatalogManager());

            return container;
        }

        /// <summary>
        /// The option enumerates zero or one handle, so disposal happens only if the server
        /// started; setting the event afterwards releases the wait in RunServer.
        /// </summary>
        internal static void ShutdownServer()
        {
            foreach (var disposable in serverHandle)
            {
                disposable.Dispose();
            }

            shutdownEvent.Set();
        }
        #endregion
    }
}
