/*
 * Builds the ESP pump list for a catalog picker. Each design input setter (flowrate, frequency,
 * intake total rate, clearance, recommended-only flag) starts a background refresh. That refresh
 * filters catalog pumps by casing fit, recommendation and a flow-per-frequency window, works out
 * each pump's efficiency at the design point, and sorts by it. An interlocked counter coalesces
 * refresh requests, so only one refresh task runs at a time and a burst of changes yields one
 * extra pass. In dynamic mode the refresh task blocks on a reset event until IntakeTotalRate is
 * assigned. After the last pass the previously selected pump is restored by PumpID, and validation
 * passes only while a pump is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Views.Catalog
{
    public class ESPCatalogDataSelectorViewModel : ViewModel
    {
        /// <summary>
        /// Clearance kept on each side of the pump; ShouldIncludeESPCatalogPump subtracts it twice
        /// from the casing inner diameter.
        /// </summary>
        public const Double DefaultEquipmentClearance = 0.0127;

        /// <summary>
        /// Signalled by every IntakeTotalRate assignment and never reset in this class, so once set
        /// it no longer blocks WaitForIntakeRatesIfNecessary.
        /// </summary>
        private readonly ManualResetEvent _manualResetEvent;
        private readonly IImplESPDescription _domainObject;
        private readonly ICatalogDataService _catalogDataService;
        /// <summary>
        /// NaN when the well string or the casing at the top depth is missing, which switches off
        /// the diameter filter.
        /// </summary>
        private readonly Double _casingInnerDiameter;
        private Double _designFrequency;
        private Double _designFlowrate;
        private IEnumerable<ESPCatalogPump> _espCatalogPumps;
        private ESPCatalogPump _selectedESPCatalogPump;
        private IEnumerable<Int32> _stages;
        private Double _intakeLiquidRate;
        private Double _intakeTotalRate;
        private Double _equipmentClearance;
        private Boolean _isBusy;
        /// <summary>
        /// Counts pending refresh requests: 0 means idle, 1 means one refresh is running, and more
        /// than 1 means further requests arrived during that run.
        /// </summary>
        private Int32 _refreshChartCounter;
        private Boolean _showRecommendedPumps;

        /// <summary>
        /// Resolves the host and catalog service from ServiceDirectory; the host is only
        /// null-checked, not kept.
        /// </summary>
        public ESPCatalogDataSelectorViewModel(IImplESPDescription domainObject)
            : this(ServiceDirectory.GetService<IDomainObjectHost>(), ServiceDirectory.GetService<ICatalogDataService>(), domainObject)
        {
        }

        private ESPCatalogDataSelectorViewModel(IDomainObjectHost domainObjectHost, ICatalogDataService catalogDataService, IImplESPDescription domainObject)
        {
            if (domainObjectHost == null)
            {
                throw new ArgumentNullException("domainObjectHost");
            }

            _domainObject = domainObject ?? throw new ArgumentNullException("domainObject");
            _manualResetEvent = new ManualResetEvent(false);

            _catalogDataService = catalogDataService;

            TubingSection casing = _domainObject.EquipmentWellString == null ? null : _domainObject.EquipmentWellString.GetCasingAtDepth(domainObject.TopMeasuredDepth);
            _casingInnerDiameter = casing != null ? casing.InnerDiameter : Double.NaN;

            _designFrequency = _domainObject.OperatingFrequency; 
            _designFlowrate = _domainObject.OperatingProductionRate;
            _equipmentClearance = DefaultEquipmentClearance;
            _showRecommendedPumps = true;           

            Initialize();

            BeginRefreshCatalogPumps();

            if (ESPCatalogPumps != null)
            {
                // Prefers the catalog pump matching the domain object's manufacturer and model,
                // else the first listed pump.
                SelectedESPCatalogPump = ESPCatalogPumps.FirstOrDefault(i => i.CatalogPump.ManufacturerName == _domainObject.Manufacturer && i.CatalogPump.Name == _domainObject.Model) ?? ESPCatalogPumps.FirstOrDefault();
            }
        }

        #region properties

        public override String Title
        {
            get
            {
                return CoreStrings.ESPCatalog;
            }
        }

        public ICommand ApplySelectionCommand { get; private set; }

        /// <summary>
        /// Adds the flowrate hint only when DesignFlowrate is a number; otherwise only the diameter
        /// hint is returned.
        /// </summary>
        public String SelectionToolTip
        {
            get
            {
                if (Double.IsNaN(DesignFlowrate))
                {
                    return CoreStrings.ESPSelectionToolTipDiameterMsg;
                }
                else
                {
                    return String.Format("{0}{1}", CoreStrings.ESPSelectionToolTipDiameterMsg, CoreStrings.ESPSelectionToolTipFlowrateMsg);
                }
            }
        }

        public Double DesignFlowrate
        {
            get
            {
                return _designFlowrate;
            }

            set
            {
                // The AlmostEqual guard skips assignments within tolerance; a real change triggers
                // a refresh because the flow window and the efficiencies both depend on this
                // value.
                if (!DataHelper.AlmostEqual(_designFlowrate, value))
                {
                    _designFlowrate = value;

                    OnPropertyChanged("DesignFlowrate");
                    OnPropertyChanged("SelectionToolTip");

                    BeginRefreshCatalogPumps();
                }
            }
        }

        public Double DesignFrequency
        {
            get
            {
                return _designFrequency;
            }

            set
            {
                if (!DataHelper.AlmostEqual(_designFrequency, value))
                {
                    _designFrequency = value;
              
                    OnPropertyChanged("DesignFrequency");
                    OnPropertyChanged("SelectionToolTip");

                    BeginRefreshCatalogPumps();
                }
            }
        }

        public Double IntakeLiquidRate
        {
            get 
            { 
                return _intakeLiquidRate; 
            }
            
            set 
            {
                // Unlike the other rates, a change here only raises notifications and does not
                // refresh the pump list.
                if (!DataHelper.AlmostEqual(_intakeLiquidRate, value))
                {
                    _intakeLiquidRate = value;

                    OnPropertyChanged("IntakeLiquidRate");
                    OnPropertyChanged("SelectionToolTip");
                }
            }
        }

        public Double IntakeTotalRate
        {
            get 
            { 
                return _intakeTotalRate; 
            }
            
            set 
            {
                if (!DataHelper.AlmostEqual(_intakeTotalRate, value))
                {
                    _intakeTotalRate = value;

                    OnPropertyChanged("IntakeTotalRate");
                    OnPropertyChanged("SelectionToolTip");

                    BeginRefreshCatalogPumps();
                }
                
                // Runs even when the value is unchanged, releasing any refresh task waiting in
                // WaitForIntakeRatesIfNecessary.
                _manualResetEvent.Set();
            }
        }

        public Double EquipmentClearance
        {
            get
            {
                return _equipmentClearance;
            }
            set
            {
                if (!DataHelper.AlmostEqual(_equipmentClearance, value))
                {
                    _equipmentClearance = value;

                    OnPropertyChanged("EquipmentClearance");
                    OnPropertyChanged("SelectionToolTip");

                    BeginRefreshCatalogPumps();
                }
            }
        }

        public Double CasingID
        {
            get
            {
                return _casingInnerDiameter;
            }
        }

        /// <summary>
        /// Returns the domain object's IsInDesignMode; when true, IntakeTotalRate replaces
        /// DesignFlowrate as the design rate for filtering and efficiency.
        /// </summary>
        public Boolean IsInDynamicMode
        {
            get
            {
                return _domainObject.IsInDesignMode;
            }
        }

        public Boolean ShowRecommendedPumps
        {
            get
            {
                return _showRecommendedPumps;
            }
            
            // There is no equality check, so assigning the same value still raises the
            // notification and triggers a refresh.
            set 
            {
                _showRecommendedPumps = value;

                OnPropertyChanged("ShowRecommendedPumps");

                BeginRefreshCatalogPumps();
            }
        }

        public Boolean IsBusy
        {
            get { return _isBusy; }
            set
            {
                if (_isBusy != value)
                {
                    _isBusy = value;

                    OnPropertyChanged("IsBusy");                    
                }
            }
        }

        /// <summary>
        /// Assigned from inside the refresh task, not from the thread that requested the refresh.
        /// </summary>
        public IEnumerable<ESPCatalogPump> ESPCatalogPumps
        {
            get
            {
                return _espCatalogPumps;
            }

            private set
            {
                _espCatalogPumps = value;

                OnPropertyChanged("ESPCatalogPumps");
            }
        }

        public ESPCatalogPump SelectedESPCatalogPump
        {
            get
            {
                return _selectedESPCatalogPump;
            }

            set
            {
                _selectedESPCatalogPump = value;

                OnPropertyChanged("SelectedESPCatalogPump");
            }
        }

        public IEnumerable<Int32> Stages
        {
            get => _stages;
            set
            {
                _stages = value;
                OnPropertyChanged("Stages");
            }
        }

        #endregion

        protected override Boolean OnValidate()
        {
            return CanApplySelection(null);
        }

        /// <summary>
        /// ApplySelection only clears the selection when none is set, then the base commit runs.
        /// </summary>
        protected override Boolean OnCommit()
        {
            ApplySelection(null);

            return base.OnCommit();
        }

        #region Pump certification

        /// <summary>
        /// Keeps pumps with no design efficiency (NaN) and those with efficiency in 0..1; values
        /// above 1 are dropped, and negatives cannot occur after the clamp in
        /// UpdateESPCatalogPumpForDesignCondition.
        /// </summary>
        private static Boolean IsValidPump(ESPCatalogPump i)
        {
            return
                Double.IsNaN(i.EfficiencyAtDesignCondition) ||
                i.EfficiencyAtDesignCondition >= 0d && i.EfficiencyAtDesignCondition <= 1d;
        }        
        #endregion

        #region Pump refreshing

        /// <summary>
        /// Only the call that moves the counter from 0 to 1 starts a refresh; later calls just
        /// increment it and are picked up by the continuation. Example: three setter calls during a
        /// run take the counter from 1 to 4, and the completion handles them with one more pass.
        /// </summary>
        private void BeginRefreshCatalogPumps()
        {
            if (Interlocked.Increment(ref _refreshChartCounter) == 1)
            {
                RefreshCatalogPumps();
            }
        }

        private void RefreshCatalogPumps()
        {
            // Captured before the run so the same pump can be reselected in the rebuilt list.
            var selectedPumpID = SelectedESPCatalogPump?.CatalogPump.PumpID;

            if (!IsBusy)
            {
                IsBusy = true;
            }

            var refreshTask = Task.Factory.StartNew(() =>
                {
                    // Runs on a worker task, so blocking here for the intake rate does not hold up
                    // the caller.
                    WaitForIntakeRatesIfNecessary();

                    // Efficiency must be set before IsValidPump and the sort, which both read it;
                    // NaN efficiencies come last in the descending order because Double comparison
                    // ranks NaN lowest, and manufacturer, name and diameter break ties.
                    ESPCatalogPumps = _catalogDataService.Get<IImplESPPump>(false, true)
                        .Where(i => ShouldIncludeESPCatalogPump(i))
                        .Select(i => new ESPCatalogPump(i))
                        .ForEach(UpdateESPCatalogPumpForDesignCondition)
                        .Where(i => IsValidPump(i))
                        .OrderByDescending(i => i.EfficiencyAtDesignCondition)
                        .ThenBy(i => i.CatalogPump.ManufacturerName)
                        .ThenBy(i => i.CatalogPump.Name)
                        .ThenBy(i => i.CatalogPump.Diameter)
                        .ToList();                                                              
                });


            refreshTask.ContinueWith(t =>
                {
                    // A count left after decrementing means requests arrived during the run; the
                    // counter collapses them to 1 and runs one more pass. Example: 4 becomes 3, is
                    // reset to 1, and the next completion brings it to 0.
                    if (Interlocked.Decrement(ref _refreshChartCounter) > 0)
                    {
                        Interlocked.Exchange(ref _refreshChartCounter, 1); // Reset to 1
                        RefreshCatalogPumps();
                    }
                    else
                    {
                        // Only the final pass restores the selection: by PumpID if a pump was
                        // selected, else the top pump; the result is null if the old pump was
                        // filtered out.
                        SelectedESPCatalogPump = selectedPumpID == null ? ESPCatalogPumps.FirstOrDefault() : ESPCatalogPumps.FirstOrDefault(i => selectedPumpID == i.CatalogPump.PumpID);

                        IsBusy = false;
                    }
                }, TaskContinuationOptions.OnlyOnRanToCompletion);

                refreshTask.ContinueWith(t =>
                {
                    // On fault or cancellation the counter is decremented without collapsing, so
                    // each remaining request triggers its own rerun until the count reaches zero.
                    if (Interlocked.Decrement(ref _refreshChartCounter) != 0)
                    {
                        RefreshCatalogPumps();
                    }
                    else
                    {
                        IsBusy = false;
                    }
                }, TaskContinuationOptions.NotOnRanToCompletion);
        }

        #endregion

        #region apply selection

        private Boolean CanApplySelection(Object o)
        {
            return SelectedESPCatalogPump != null;
        }

        private void ApplySelection(Object o)
        {
            if (!CanApplySelection(o))
            {
                SelectedESPCatalogPump = null;
            }
        }

        #endregion

        #region private helper

        private Boolean ShouldIncludeESPCatalogPump(IImplESPPump pump)
        {
            // The diameter filter applies whenever casing ID and clearance are numbers, even with
            // ShowRecommendedPumps off. Example: casing 0.15 and clearance 0.0127 give a limit of
            // 0.1246, so a 0.13 pump is excluded.
            if (!Double.IsNaN(_casingInnerDiameter) && !Double.IsNaN(EquipmentClearance) && pump.Diameter > _casingInnerDiameter - 2.0 * EquipmentClearance)
            {
                return false;
            }

            // Turning recommendations off skips both the recommendation flag and the flow window
            // below.
            if (!ShowRecommendedPumps)
            {
                return true;
            }

            //limit by recommended pump
            if (pump.IsNotRecommended == 1)
            {
                return false;
            }

            //do not limit to frequency range if frequency has not been specified            
            Double designFlowrate = IsInDynamicMode ? IntakeTotalRate : DesignFlowrate;
            if (!Double.IsNaN(designFlowrate) && !Double.IsNaN(DesignFrequency))
            {
                // Compares rate per unit frequency so pumps rated at other frequencies can be
                // matched. Example: 1000 at 50 gives 20; a pump with min 900 and max 1500 at 60
                // spans 15..25 and is kept.
                Double flowratePerFrequency = designFlowrate / DesignFrequency;

                if (pump.MinFlowrate / pump.Frequency > flowratePerFrequency || pump.MaxFlowrate / pump.Frequency < flowratePerFrequency)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Updates the catalog pump for the design condition if the design flowrates is specified
        /// </summary>
        private void UpdateESPCatalogPumpForDesignCondition(ESPCatalogPump pump)
        {
            Double efficiency = Double.NaN;

            Double designFlowrate = IsInDynamicMode ? IntakeTotalRate : DesignFlowrate;
            if (!Double.IsNaN(designFlowrate) && !Double.IsNaN(DesignFrequency))
            {
                Double[] flowratePoints = null;
                Double[] efficiencyPoints = null;

                // Points are sorted by flowrate for interpolation; a null Flowrate sorts first and
                // becomes NaN below.
                List<IImplESPCurvePoint> curvePoints = pump.CatalogPump.GetCurvePoints().OrderBy(i=>i.Flowrate).ToList();
                if (curvePoints.Any())
                {
                    flowratePoints = new Double[curvePoints.Count];
                    efficiencyPoints = new Double[curvePoints.Count];

                    for (int i = 0; i < curvePoints.Count; i++)
                    {
                        flowratePoints[i] = curvePoints[i].Flowrate ?? Double.NaN;
                        efficiencyPoints[i] = curvePoints[i].Efficiency ?? Double.NaN;
                    }
                }

                // A null frequency becomes NaN, which the <= 0 test does not catch; only zero or
                // negative values fall back to 60.
                Double frequency = pump.CatalogPump.Frequency ?? Double.NaN;
                if (frequency <= 0)
                {
                    frequency = 60d;
                }
                // Scales the design rate to the curve's frequency before the lookup. Example: 1000
                // at 50 with a 60 curve reads efficiency at 1000 / (50/60) = 1200; negative
                // results are clamped to 0.
                efficiency = Math.Max(0d, DataHelper.InterpolateBFromA(designFlowrate / (DesignFrequency / frequency), flowratePoints, efficiencyPoints));
            }            

            pump.EfficiencyAtDesignCondition = efficiency;  
        }

        private void Initialize()
        {
            ApplySelectionCommand = new RelayCommand(ApplySelection, CanApplySelection);

            // Intake rates start as NaN, which in dynamic mode makes the refresh task wait for
            // IntakeTotalRate.
            _intakeLiquidRate = Double.NaN;
            _intakeTotalRate = Double.NaN;
        }

        private void WaitForIntakeRatesIfNecessary()
        {
            if (IsInDynamicMode && Double.IsNaN(IntakeTotalRate))
            {
                _manualResetEvent.WaitOne();
            }
        }
        #endregion
    }
}
