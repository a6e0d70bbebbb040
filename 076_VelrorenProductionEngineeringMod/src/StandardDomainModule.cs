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
		private xm6gm6cw7uhiw resultService;

		private n_msp0pi9nbxf2 archiveService;

		private EngineServiceClient engineServiceClient;

		private EngineServiceClrClient engineServiceClrClient;

		public void Disintegrate()
		{
			ESPDesignOperationExtension.z29z92fo3nixub_a(this.resultService);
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
			StandardDomainModule.UnregisterEspDesignOperationService();
			NuSystem.Services.RemoveService(typeof(IWorkspaceUpgradeService));
			NuSystem.Services.RemoveService(typeof(IExportModifiedWellsService));
			NuSystem.Services.RemoveService(typeof(IWellStreamEquipmentService));
			ISystemPerformanceResultService service = ServiceDirectory.GetService<ISystemPerformanceResultService>();
			if (service != null)
			{
				service.Dispose();
			}
			ESPDesignOperationExtension.z29z92fo3nixub_a(PipesimActiveSystem.Instance);
		}

		public void Initialize()
		{
			PipesimActiveSystem.Initialize();
			ServiceDirectory.AddService(typeof(IResultService), this.resultService = new xm6gm6cw7uhiw());
			ServiceDirectory.AddService(typeof(Velroren.Production.Engineering.Model.Infrastructure.Plugins.IPluginService), new Velroren.Production.Engineering.Model.Infrastructure.Plugins.PluginService(typeof(IProductionWorkspace), new Func<int, string>(Production.Engineering.Model.StandardDomain.Units.PipesimMeasurements.PipesimToOceanMeasurement), new Velroren.Production.Engineering.Model.Infrastructure.Plugins.PluginFileStore()));
			ServiceDirectory.AddService(typeof(Velroren.Production.Engineering.Model.Infrastructure.Plugins.BuiltinPluginService), new Velroren.Production.Engineering.Model.Infrastructure.Plugins.BuiltinPluginService(typeof(IProductionWorkspace), new Func<int, string>(Production.Engineering.Model.StandardDomain.Units.PipesimMeasurements.PipesimToOceanMeasurement), new Velroren.Production.Engineering.Model.Infrastructure.Plugins.BuiltinPluginStore()));
			ServiceDirectory.AddService(typeof(IMFLFileReaderServiceFactory), new MFLFileReaderServiceFactory());
			ServiceDirectory.AddService(typeof(IModelItemHandler), new ModelItemHandler());
			ServiceDirectory.AddService(typeof(ICompositionalFluidCreator), new l1y9lnn2pgvpnz3pnupyc1b5a());
			ServiceDirectory.AddService(typeof(IWorkspaceUpgradeService), new e_uyvwcrus547zifpn_946u());
			ServiceDirectory.AddService(typeof(IDefaultEnvironmentalDataService), new q9v2p1a3awweyq_ivlehc4ay0qslx0y());
			ServiceDirectory.AddService(typeof(IGISElevationService), new GISElevationService());
			ServiceDirectory.AddService(typeof(NodalAnalysisOperation), typeof(IOperationService), new vwckxm3_g7qqlgq7ri8xmzd4724ze());
			ServiceDirectory.AddService(typeof(NetworkSimOperation), typeof(IOperationService), new ab1dt1t8gb7b854005vcuilcqsv674yka());
			ServiceDirectory.AddService(typeof(WellOptimizerOperation), typeof(IOperationService), new WellOptimizerOperationService());
			ServiceDirectory.AddService(typeof(PressureTempProfileOperation), typeof(IOperationService), new c7wk6nokpb_2y5dgpu5ak5fwq());
			ServiceDirectory.AddService(typeof(VFPTablesOperation), typeof(IOperationService), new k_8hnbaxwla2nbxo_dlgtgom());
			ServiceDirectory.AddService(typeof(SystemAnalysisOperation), typeof(IOperationService), new h21p6ormlt7d1q4kc0z9neea047ejo());
			ServiceDirectory.AddService(typeof(GLDiagnosticsOperation), typeof(IOperationService), new qhgbajz4d86vp2qwi8s8zdynbpvsp());
			ServiceDirectory.AddService(typeof(GLDesignOperation), typeof(IOperationService), new xxaqkdz19vj523k1c1574rvd());
			ServiceDirectory.AddService(typeof(GLDipOperation), typeof(IOperationService), new swpd6ot0tpcc9zdjv28ok());
			ServiceDirectory.AddService(typeof(GLResponseOperation), typeof(IOperationService), new rh7sird3v66w55okveyx7e21zl());
			ServiceDirectory.AddService(typeof(DataMatchingOperation), typeof(IOperationService), new i00qr70qyvlh9yuavvmm0lc6ki6u());
			ServiceDirectory.AddService(typeof(DataComparisonOperation), typeof(IOperationService), new h0wj6bq3p39yn0v0hxt50989yvc_cq());
			ServiceDirectory.AddService(typeof(WellCurvesOperation), typeof(IOperationService), new s6mkouh1qicu141jwwd6f5ldmf());
			c1xfe7v7gx0tb957mn9ed7nu80zspb89j systemPerformanceOperation = new c1xfe7v7gx0tb957mn9ed7nu80zspb89j();
			ServiceDirectory.AddService(typeof(SystemPerformanceOperation), typeof(IOperationService), systemPerformanceOperation);
			ServiceDirectory.AddService(typeof(WellCalibrationOperation), typeof(IOperationService), new k5ohsd2uwzgtabjvj6oa7xxtoypuj7b());
			if (ServiceDirectory.GetService<IDirectoryService>() == null)
			{
				ServiceDirectory.AddService(typeof(IDirectoryService), new DirectoryService());
			}
			StandardDomainModule.RegisterEspDesignOperationService();
			this.archiveService = new n_msp0pi9nbxf2();
			ServiceDirectory.AddService(typeof(IJsonVersionInfoProvider), this.archiveService);
			ServiceDirectory.AddService(typeof(IArchiveService), this.archiveService);
			this.engineServiceClient = new EngineServiceClient();
			ServiceDirectory.AddService(typeof(IEngineServiceClient), this.engineServiceClient);
			this.engineServiceClrClient = new EngineServiceClrClient();
			ServiceDirectory.AddService(typeof(IEngineServiceClrClient), this.engineServiceClrClient);
			if (ServiceDirectory.GetService<IExportModifiedWellsService>() == null)
			{
				ServiceDirectory.AddService(typeof(IExportModifiedWellsService), new Production.Engineering.Model.StandardDomain.ModifiedWells.ExportModifiedWellsService());
			}
			ServiceDirectory.AddService(typeof(IVersionHandlingService), new VersionHandlingService());
			ServiceDirectory.AddService(typeof(IMessageAccumulatorService), new Production.Engineering.Model.StandardDomain.Helpers.Internals.w4aeowj4dalez2_mlij1mo2fp());
			ServiceDirectory.AddService(typeof(IEngineExtraOutputService), new EngineExtraOutputService());
			ServiceDirectory.AddService(typeof(IWellStreamEquipmentService), new WellStreamEquipmentService());
			ServiceDirectory.AddService(typeof(IFlashFluidOnceService), new FlashFluidOnceService());
			ServiceDirectory.AddService(typeof(ICanCreateBulkStreamService), new CanCreateBulkStreamService());
			ServiceDirectory.AddService(typeof(Velroren.Production.Engineering.CommonInterfaces.IResourceStringService), new o1n4tnf42xb83y2bvxfj_());
			ServiceDirectory.AddService(typeof(Production.Engineering.Model.StandardDomain.PublicInterfaces.CalibrationPlot.IBlackOilTuningService), new Production.Engineering.Model.StandardDomain.BlackOilTuning.BlackOilTuningService());
			ServiceDirectory.AddService(typeof(Production.Engineering.Model.StandardDomain.PublicInterfaces.IFlowCorrelationsDisplayService), new FlowCorrelationsDisplayService());
			ServiceDirectory.AddService(typeof(ISystemPerformanceResultService), new SystemPerformanceResultService(systemPerformanceOperation));
		}

		public void Integrate()
		{
		}

		public void IntegratePresentation()
		{
		}

		private static void RegisterEspDesignOperationService()
		{
			nowi71na22ttz2zl42r9zg1o3 obj = new nowi71na22ttz2zl42r9zg1o3(new adkf7u3z8eijv_x8sx5zf8h());
			ServiceDirectory.AddService(typeof(ESPDesignOperation), typeof(IESPDesignOperationService), obj);
			ServiceDirectory.AddService(typeof(ESPDesignOperation), typeof(IOperationService), obj);
		}

		private static void UnregisterEspDesignOperationService()
		{
			IDisposable disposable = (IDisposable)ServiceDirectory.GetService<IESPDesignOperationService>(typeof(ESPDesignOperation));
			disposable.Dispose();
			ServiceDirectory.RemoveService(typeof(ESPDesignOperation), typeof(IESPDesignOperationService));
			ServiceDirectory.RemoveService(typeof(ESPDesignOperation), typeof(IOperationService));
		}

		public void Dispose()
		{
		}
	}
}
