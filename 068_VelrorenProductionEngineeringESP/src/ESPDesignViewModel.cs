namespace Velroren.Production.Engineering.ESPDesign
{
    using System.Windows.Input;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
    using Velroren.Production.Engineering.UI.Chart;
    using Velroren.Production.Engineering.Views;
    using Velroren.Production.Engineering.Views.Catalog;

    /// <summary>
    /// The ESP design task's main view model (ESPDesignTask registers it with TaskView). It
    /// subscribes its operation to the ESP design operation service, which runs the pre-ESP nodal
    /// and pressure-temperature sub-operations as the operation changes, and hands their results
    /// to the sub-operation services with itself as their sink. It offers the catalog pumps that
    /// fit the design and installs the chosen one on the well through ESPInstaller.
    /// </summary>
    internal class ESPDesignViewModel : DomainObjectViewModel<ESPDesignOperation>, IImplESPDesignResultSink
    {
        private readonly BaseESPDesignSubOperationService _preNodalService = new PreESPNodalSubOperationService();
        private readonly BaseESPDesignSubOperationService _prePTService = new PreESPPTSubOperationService();
        private readonly IImplESPDesignRunAsyncActor _runActor;
        private ChartAreaDefinition _nodalChart;
        private double _intakeTotalRate = double.NaN;
        private bool _isPreNodalLoading;
        private bool _isPrePTLoading;

        public ESPDesignViewModel(ESPDesignOperation operation)
            : base(operation)
        {
            RequiredDpAtDesignRate = double.NaN;
            CurveViewModel = RegisterContent(new ESPCatalogDataCurveViewModel(new SingleStageESPDesignOperationDescription(operation)));
            PumpSelector = RegisterContent(new ESPCatalogDataSelectorViewModel(new ESPDesignOperationDescription(operation)));
            InstallPumpCommand = new RelayCommand(o => InstallPump(), o => PumpSelector.SelectedESPCatalogPump != null);
            RegisterSubscription(new DomainObjectChangedSubscription(operation, Operation_Changed));

            var service = ServiceDirectory.GetService<IESPDesignOperationService>(typeof(ESPDesignOperation));
            if (service != null)
            {
                _runActor = service.SubscribeESPDesignOperation(operation, EngineSettingsHelper.GetEngineSettings(operation, Title), new ESPDesignOperationCallbacksProvider
                {
                    OnPreNodalResultsPending = OnPreESPNodalLoading,
                    OnPreNodalResults = OnPreESPNodalLoaded,
                    OnPrePTResultsPending = OnPreESPPTLoading,
                    OnPrePTResults = OnPreESPPTLoaded
                });
            }
        }

        public override string Title => DataSource.Name;

        public ESPDesignOperation CurrentOperation => DataSource;

        /// <summary>The pre-ESP nodal chart; replaced each time a pre-ESP nodal result arrives.</summary>
        public ChartAreaDefinition NodalChartViewModel
        {
            get { return _nodalChart; }
            private set
            {
                _nodalChart = value;
                OnPropertyChanged(nameof(NodalChartViewModel));
            }
        }

        /// <summary>One stage of the design's pump against its catalog data.</summary>
        public ESPCatalogDataCurveViewModel CurveViewModel { get; }

        /// <summary>The catalog pumps offered for the design; the chosen one is installed by InstallPumpCommand.</summary>
        public ESPCatalogDataSelectorViewModel PumpSelector { get; }

        public ICommand InstallPumpCommand { get; }

        public bool IsPreNodalLoading
        {
            get { return _isPreNodalLoading; }
            private set
            {
                _isPreNodalLoading = value;
                OnPropertyChanged(nameof(IsPreNodalLoading));
            }
        }

        public bool IsPrePTLoading
        {
            get { return _isPrePTLoading; }
            private set
            {
                _isPrePTLoading = value;
                OnPropertyChanged(nameof(IsPrePTLoading));
            }
        }

        public double RequiredDpAtDesignRate { get; set; }

        /// <summary>The total (liquid and gas) rate at the pump intake from the last pre-ESP P/T result.</summary>
        public double IntakeTotalRate => _intakeTotalRate;

        public double AOFP
        {
            get { return DataSource.AOFP; }
            set { DataSource.AOFP = value; }
        }

        public double PreNodalOperatingFlowRate
        {
            get { return DataSource.PreNodalOperatingFlowRate; }
            set { DataSource.PreNodalOperatingFlowRate = value; }
        }

        public void SetPreESPNodalResult(ChartAreaDefinition chart, ESPDesignResult result)
        {
            NodalChartViewModel = chart;
        }

        public void OnPreESPNodalLoading()
        {
            IsPreNodalLoading = true;
        }

        public void OnPreESPNodalLoaded(ESPDesignResult result)
        {
            if (_preNodalService.Validate(DataSource))
            {
                _preNodalService.ProcessResult(result, this);
            }

            IsPreNodalLoading = false;
        }

        public void OnPreESPPTLoading()
        {
            IsPrePTLoading = true;
        }

        public void OnPreESPPTLoaded(ESPDesignResult result)
        {
            if (_prePTService.Validate(DataSource))
            {
                _prePTService.ProcessResult(result, this);
                if (result.IntakeLiquidRate != null)
                {
                    PumpSelector.IntakeLiquidRate = result.IntakeLiquidRate.Value;
                }

                _intakeTotalRate = (result.IntakeLiquidRate?.Value ?? double.NaN) + (result.IntakeGasRate?.Value ?? double.NaN);
                PumpSelector.IntakeTotalRate = _intakeTotalRate;
                OnPropertyChanged(nameof(IntakeTotalRate));
            }

            IsPrePTLoading = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _runActor?.Dispose();
                _preNodalService.Dispose();
                _prePTService.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Takes the chosen catalog pump into the operation, then installs it on the well's first
        /// valid tubing.
        /// </summary>
        private void InstallPump()
        {
            var pump = PumpSelector.SelectedESPCatalogPump.CatalogPump;
            using (var txn = NuDataManager.NewTransaction())
            {
                txn.Lock(DataSource);
                DataSource.PumpManufacturer = pump.ManufacturerName;
                DataSource.PumpReference = pump.Name;
                DataSource.PumpSeries = pump.Series;
                DataSource.PumpDiameter = pump.Diameter.GetValueOrDefault(double.NaN);
                DataSource.PumpMaxFlowRate = pump.MaxFlowrate.GetValueOrDefault(double.NaN);
                DataSource.PumpMinFlowRate = pump.MinFlowrate.GetValueOrDefault(double.NaN);
                DataSource.PumpBaseFrequency = pump.Frequency.GetValueOrDefault(double.NaN);
                txn.Commit();
            }

            IImplESPInstaller installer = new ESPInstaller(DataSource);
            installer.InstallPump();
        }

        private void Operation_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            _preNodalService.OnModelChanged(this, e);
            _prePTService.OnModelChanged(this, e);
        }
    }
}
