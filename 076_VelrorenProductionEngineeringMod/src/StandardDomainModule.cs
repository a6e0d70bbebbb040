/*
 * Sets up and tears down the services of the standard domain. Initialize first initializes
 * PipesimActiveSystem and then registers service instances in ServiceDirectory, some keyed by an
 * operation type plus the interface they serve. It keeps the result, archive and two engine client
 * instances in fields. Disintegrate disposes those owned instances, removes registrations by type
 * from NuSystem.Services, disposes the ESP design and system performance result services, and
 * finally disposes PipesimActiveSystem.Instance. Integrate, IntegratePresentation and Dispose do
 * nothing, so Disintegrate is the only teardown path.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Core;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Interfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Internals;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.GIS;
using Velroren.Production.Engineering.Model.StandardDomain.Impl;
using Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	internal class StandardDomainModule : ILegacyModule, IDisposable
	{
		/// <summary>
		/// Registered as IResultService. Disintegrate disposes it only if it implements
		/// IDisposable, then drops the reference either way.
		/// </summary>
		private xm6gm6cw7uhiw resultService;

		/// <summary>
		/// One instance is registered under both IJsonVersionInfoProvider and IArchiveService; the
		/// field lets Disintegrate dispose that same object.
		/// </summary>
		private n_msp0pi9nbxf2 archiveService;

		private EngineServiceClient engineServiceClient;

		/// <summary>
		/// Its Dispose kills engine processes by name, which is why Disintegrate wraps the call in
		/// a try block.
		/// </summary>
		private EngineServiceClrClient engineServiceClrClient;

		public void Disintegrate()
		{
			(this.resultService as IDisposable)?.Dispose();
			this.resultService = null;
			if (this.archiveService != null)
			{
				this.archiveService.Dispose();
				this.archiveService = null;
			}
			if (this.engineServiceClient != null)
			{
				this.engineServiceClient.Dispose();
				this.engineServiceClient = null;
			}
			// A failure while disposing the engine client is written to the console and does not
			// stop the rest of teardown. The field is cleared only when Dispose succeeds, so a
			// later Disintegrate tries again.
			try
			{
				if (this.engineServiceClrClient != null)
				{
					this.engineServiceClrClient.Dispose();
					this.engineServiceClrClient = null;
				}
			}
			catch (Exception value)
			{
				Console.WriteLine(value);
			}
			// Registrations are removed only after the owned instances are disposed.
			// IDirectoryService and IExportModifiedWellsService are removed here even when
			// Initialize kept an existing registration.
			NuSystem.Services.RemoveService(typeof(IArchiveService));
			NuSystem.Services.RemoveService(typeof(IResultStorageService));
			NuSystem.Services.RemoveService(typeof(IResultService));
			NuSystem.Services.RemoveService(typeof(Velroren.Production.Engineering.Model.Infrastructure.Plugins.IPluginService));
			NuSystem.Services.RemoveService(typeof(Velroren.Production.Engineering.Model.Infrastructure.Plugins.BuiltinPluginService));
			NuSystem.Services.RemoveService(typeof(IMFLFileReaderServiceFactory));
			NuSystem.Services.RemoveService(typeof(IEngineServiceClient));
			NuSystem.Services.RemoveService(typeof(IEngineServiceClrClient));
			NuSystem.Services.RemoveService(typeof(IDirectoryService));
			NuSystem.Services.RemoveService(typeof(IMessageAccumulatorService));
			NuSystem.Services.RemoveService(typeof(IFlashFluidOnceService));
			// Must run while the ESP registrations still exist, because it looks the instance up
			// before removing it.
			StandardDomainModule.UnregisterEspDesignOperationService();
			NuSystem.Services.RemoveService(typeof(IWorkspaceUpgradeService));
			NuSystem.Services.RemoveService(typeof(IExportModifiedWellsService));
			NuSystem.Services.RemoveService(typeof(IWellStreamEquipmentService));
			// Fetched after the removals above and disposed, but its registration is left in
			// place. It was built around the OperationService registered for
			// SystemPerformanceOperation.
			ISystemPerformanceResultService service = ServiceDirectory.GetService<ISystemPerformanceResultService>();
			if (service != null)
			{
				service.Dispose();
			}
			(PipesimActiveSystem.Instance as IDisposable)?.Dispose();
		}

		public void Initialize()
		{
			// Runs before any registration, and Disintegrate disposes PipesimActiveSystem.Instance
			// last, so the active system brackets all the services.
			PipesimActiveSystem.Initialize();
			ServiceDirectory.AddService(typeof(IResultService), this.resultService = new xm6gm6cw7uhiw());
			// The two plugin services differ only in their store: PluginFileStore under
			// IPluginService and BuiltinPluginStore under the BuiltinPluginService key. Both
			// convert measurements with PipesimToOceanMeasurement.
			ServiceDirectory.AddService(typeof(Velroren.Production.Engineering.Model.Infrastructure.Plugins.IPluginService), new Velroren.Production.Engineering.Model.Infrastructure.Plugins.PluginService(typeof(IProductionWorkspace), new Func<int, string>(Production.Engineering.Model.StandardDomain.Units.PipesimMeasurements.PipesimToOceanMeasurement), new Velroren.Production.Engineering.Model.Infrastructure.Plugins.PluginFileStore()));
			ServiceDirectory.AddService(typeof(Velroren.Production.Engineering.Model.Infrastructure.Plugins.BuiltinPluginService), new Velroren.Production.Engineering.Model.Infrastructure.Plugins.PluginService(typeof(IProductionWorkspace), new Func<int, string>(Production.Engineering.Model.StandardDomain.Units.PipesimMeasurements.PipesimToOceanMeasurement), new Velroren.Production.Engineering.Model.Infrastructure.Plugins.BuiltinPluginStore()));
			ServiceDirectory.AddService(typeof(IMFLFileReaderServiceFactory), new MFLFileReaderServiceFactory());
			ServiceDirectory.AddService(typeof(IModelItemHandler), new ModelItemHandler());
			ServiceDirectory.AddService(typeof(ICompositionalFluidCreator), new CompositionalFluidCreatorWithNonPVTFluidImport());
			ServiceDirectory.AddService(typeof(IWorkspaceUpgradeService), new WorkspaceUpgradeService());
			ServiceDirectory.AddService(typeof(IDefaultEnvironmentalDataService), new DefaultEnvironmentalDataService());
			ServiceDirectory.AddService(typeof(IGISElevationService), new GISElevationService());
			// The three-argument form keys each IOperationService by its operation type, so each
			// operation type resolves to its own handler.
			ServiceDirectory.AddService(typeof(NodalAnalysisOperation), typeof(IOperationService), new NodalAnalysisWriter());
			ServiceDirectory.AddService(typeof(NetworkSimOperation), typeof(IOperationService), new SimpleNetworkSimulationEngine());
			ServiceDirectory.AddService(typeof(WellOptimizerOperation), typeof(IOperationService), new WellOptimizerOperationService());
			ServiceDirectory.AddService(typeof(PressureTempProfileOperation), typeof(IOperationService), new PressureTempProfileOperationPreValidator());
			ServiceDirectory.AddService(typeof(VFPTablesOperation), typeof(IOperationService), new VFPTablesOperationHandler());
			ServiceDirectory.AddService(typeof(SystemAnalysisOperation), typeof(IOperationService), new SystemAnalysisOperationWriter());
			ServiceDirectory.AddService(typeof(GLDiagnosticsOperation), typeof(IOperationService), new GLDiagnosticsOperationWriter());
			ServiceDirectory.AddService(typeof(GLDesignOperation), typeof(IOperationService), new GasliftDesignOperationService());
			ServiceDirectory.AddService(typeof(GLDipOperation), typeof(IOperationService), new GLDipOperationService());
			ServiceDirectory.AddService(typeof(GLResponseOperation), typeof(IOperationService), new QLModuleService());
			ServiceDirectory.AddService(typeof(DataMatchingOperation), typeof(IOperationService), new DataMatchingConverter());
			ServiceDirectory.AddService(typeof(DataComparisonOperation), typeof(IOperationService), new DataComparisonConverter());
			ServiceDirectory.AddService(typeof(WellCurvesOperation), typeof(IOperationService), new WellCurvesOperationService());
			// Kept in a local so the SystemPerformanceResultService created at the end receives
			// the same instance that is registered here.
			OperationService systemPerformanceOperation = new OperationService();
			ServiceDirectory.AddService(typeof(SystemPerformanceOperation), typeof(IOperationService), systemPerformanceOperation);
			ServiceDirectory.AddService(typeof(WellCalibrationOperation), typeof(IOperationService), new WellCalibrationOperationService());
			// Adds a directory service only when none is registered, so an existing one is kept.
			if (ServiceDirectory.GetService<IDirectoryService>() == null)
			{
				ServiceDirectory.AddService(typeof(IDirectoryService), new DirectoryService());
			}
			StandardDomainModule.RegisterEspDesignOperationService();
			// Stored in fields as well as registered, so Disintegrate can dispose these exact
			// instances.
			this.archiveService = new n_msp0pi9nbxf2();
			ServiceDirectory.AddService(typeof(IJsonVersionInfoProvider), this.archiveService);
			ServiceDirectory.AddService(typeof(IArchiveService), this.archiveService);
			this.engineServiceClient = new EngineServiceClient();
			ServiceDirectory.AddService(typeof(IEngineServiceClient), this.engineServiceClient);
			this.engineServiceClrClient = new EngineServiceClrClient();
			ServiceDirectory.AddService(typeof(IEngineServiceClrClient), this.engineServiceClrClient);
			// As with IDirectoryService, an existing registration is kept.
			if (ServiceDirectory.GetService<IExportModifiedWellsService>() == null)
			{
				ServiceDirectory.AddService(typeof(IExportModifiedWellsService), new Production.Engineering.Model.StandardDomain.ModifiedWells.ExportModifiedWellsService());
			}
			ServiceDirectory.AddService(typeof(IVersionHandlingService), new VersionHandlingService());
			ServiceDirectory.AddService(typeof(IMessageAccumulatorService), new Production.Engineering.Model.StandardDomain.Helpers.Internals.MessageAccumulatorService());
			ServiceDirectory.AddService(typeof(IEngineExtraOutputService), new EngineExtraOutputService());
			ServiceDirectory.AddService(typeof(IWellStreamEquipmentService), new WellStreamEquipmentService());
			ServiceDirectory.AddService(typeof(IFlashFluidOnceService), new FlashFluidOnceService());
			ServiceDirectory.AddService(typeof(ICanCreateBulkStreamService), new CanCreateBulkStreamService());
			ServiceDirectory.AddService(typeof(Velroren.Production.Engineering.CommonInterfaces.IResourceStringService), new CoreResourceStringService());
			ServiceDirectory.AddService(typeof(Production.Engineering.Model.StandardDomain.PublicInterfaces.CalibrationPlot.IBlackOilTuningService), new Production.Engineering.Model.StandardDomain.BlackOilTuning.BlackOilTuningService());
			ServiceDirectory.AddService(typeof(Production.Engineering.Model.StandardDomain.PublicInterfaces.IFlowCorrelationsDisplayService), new FlowCorrelationsDisplayService());
			// Built from systemPerformanceOperation; Disintegrate later looks it up by interface
			// and disposes it.
			ServiceDirectory.AddService(typeof(ISystemPerformanceResultService), new SystemPerformanceResultService(systemPerformanceOperation));
		}

		/// <summary>
		/// No work at this stage; all registration happens in Initialize.
		/// </summary>
		public void Integrate()
		{
		}

		public void IntegratePresentation()
		{
		}

		/// <summary>
		/// One ESPDesignOperationService serves two interfaces under the ESPDesignOperation key, so
		/// operation dispatch and ESP-specific lookups share its state.
		/// </summary>
		private static void RegisterEspDesignOperationService()
		{
			ESPDesignOperationService obj = new ESPDesignOperationService(new ESPDesignOperationLogic());
			ServiceDirectory.AddService(typeof(ESPDesignOperation), typeof(IESPDesignOperationService), obj);
			ServiceDirectory.AddService(typeof(ESPDesignOperation), typeof(IOperationService), obj);
		}

		private static void UnregisterEspDesignOperationService()
		{
			// Relies on RegisterEspDesignOperationService having run: the lookup is cast and
			// disposed with no null check. The shared instance is disposed once before both
			// registrations are removed.
			IDisposable disposable = (IDisposable)ServiceDirectory.GetService<IESPDesignOperationService>(typeof(ESPDesignOperation));
			disposable.Dispose();
			ServiceDirectory.RemoveService(typeof(ESPDesignOperation), typeof(IESPDesignOperationService));
			ServiceDirectory.RemoveService(typeof(ESPDesignOperation), typeof(IOperationService));
		}

		/// <summary>
		/// Empty; teardown lives in Disintegrate, so disposing the module alone leaves its services
		/// registered.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
