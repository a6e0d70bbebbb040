/*
 * Presents the valves from a finished gas-lift design run as editable rows and turns three
 * redesign checkboxes into a RedesignEnumType on the design operation. SetTaskExecution rebuilds
 * the rows from the run's design valves, matching each one to a catalog valve by ID, and then
 * resets every redesign flag. Install later hands the stored run back to ValvePlacement. The
 * Enable* setters and Operation_Changed all lead into EnableDisableReDesign, which derives the
 * redesign type, may write DesignSpacingType to the operation and queues validation. Validation
 * results come back to each nested row view model, which keeps only the issues addressed to its
 * own Guid; DesignValves passes that same Guid into ValveProperties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Catalogs.VPC;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Simulation.Gaslift.Design.ValveDesign;
using Velroren.Production.Engineering.Views.Well;

namespace Velroren.Production.Engineering.Simulation.Gaslift.Design
{
    /// <summary>
    /// Serves as the IGasliftValveInstaller; Install only does work after SetTaskExecution has
    /// stored a run.
    /// </summary>
    public class GLReDesignViewModel : ViewModel, IGasliftValveInstaller
    {
        private readonly IViewService _viewService;
        /// <summary>
        /// Subscription to changes on _operation, kept in a field so EnableDisableReDesign can
        /// suspend it around its own write to the operation.
        /// </summary>
        ISubscription operationChangedSubscription; 
        private readonly IValidationService _validationService;
        private readonly GLDesignOperation _operation;
        /// <summary>
        /// Row view models in display order; SetTaskExecution changes this list in place rather
        /// than replacing it, so it raises the VlaveViewModels change itself.
        /// </summary>
        private List<RedesignVlaveViewModel> _vlaveViewModels = new List<RedesignVlaveViewModel>();
        /// <summary>
        /// Trajectory points used to turn a valve MD into TVD; the list stays empty when the
        /// default borehole's survey type is NotSet.
        /// </summary>
        private IEnumerable<TrajectoryMeasurement> sortedSurveys = new List<TrajectoryMeasurement>();
        /// <summary>
        /// The run last passed to SetTaskExecution; while it is null, Install returns 0.
        /// </summary>
        private TaskExecution _taskExecution;
        private ICatalogDataService _catalogService;
        private bool _enableReDesignDepth;
        private bool _enableReDesignTemperature;
        private bool _enableReDesignValve;
        /// <summary>
        /// EnableDisableReDesign writes this field directly so the derived type is set without a
        /// notification for each assignment; it raises one RedesignType change at the end instead.
        /// </summary>
        private RedesignEnumType _RedesignEnumType;

        /// <summary>
        /// Set for each run in SetTaskExecution; it decides whether the VPC or the standard catalog
        /// selector opens and whether generated names get the valve ID appended.
        /// </summary>
        private bool IsVpc { get; set; }

        /// <summary>
        /// Returns the first catalog valve with a matching ID, or null when none matches; with
        /// duplicate IDs the earliest one wins.
        /// </summary>
        private static IValve GetValveFromId(int id, IEnumerable<IValve> catalogValves)
        {
            var valve = catalogValves.FirstOrDefault(c => c.ID == id);

            return valve;
        }

        public GLReDesignViewModel(GLDesignOperation op)
            : this(op, ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<ICatalogDataService>(), ServiceDirectory.GetService<IValidationService>())
        {
        }

        public GLReDesignViewModel(GLDesignOperation op, IViewService viewService, ICatalogDataService catalogDataService, IValidationService validationService)
        {
            if (viewService == null) throw new ArgumentNullException(nameof(viewService));
            _viewService = viewService;

            if (catalogDataService == null) throw new ArgumentNullException(nameof(catalogDataService));
            _catalogService = catalogDataService;

            if (validationService == null) throw new ArgumentNullException(nameof(validationService));
            _validationService = validationService;
            _operation = op;

            operationChangedSubscription = RegisterSubscription(new DomainObjectChangedSubscription(_operation, Operation_Changed));
            GasLiftValveCatalogCommand = new RelayCommand(LaunchGasValveCatalog);

            // Construction fails unless the operation's producer is a WellHead; DesignValves later
            // casts the producer the same way.
            var wellHead = _operation.Producer as WellHead;
            if (wellHead == null)
                throw new ArgumentNullException("WellHead for GasliftOperation not set");
            if (wellHead.DefaultBorehole.Trajectory.SurveyType != DeviationSurveyType.NotSet)
            {
                sortedSurveys = WellTrajectory.GetSortedTrajectoryMeasurements(wellHead.DefaultBorehole.Trajectory);
            }
        }

        public void SetTaskExecution(TaskExecution t, GLDesignOperation operation)
        {
            // The snapshot is taken before clearing so the old rows can still be unregistered
            // after the view has been told the list is empty.
            var valvesToRemove = VlaveViewModels.ToList();

            VlaveViewModels.Clear();
            OnPropertyChanged(() => VlaveViewModels);

            foreach (var vm in valvesToRemove)
            {
                UnregisterContent(vm);
            }

            IsVpc = ValveDesign.ValvePlacement.IsVpcRun(t);

            // Each design valve is looked up by UniqueID among the run's catalog valves; a missing
            // match throws partway through, and _taskExecution is then not updated.
            var valves = ValveDesign.ValvePlacement.GetDesignValves(t, operation);
            var catalogValves = ValveDesign.ValvePlacement.GetListOfCatalogValves(t);
            foreach (var gasliftValve in valves)
            {
                var catalogValve = GetValveFromId(gasliftValve.UniqueID, catalogValves);
                if (catalogValve == null)
                {
                    throw new ArgumentNullException(string.Format("Could not find a valve with the ID {0}", gasliftValve.UniqueID));
                }

                var name = catalogValve.Name;
                // The catalog name wins. An empty name is generated by DefineName, and for VPC
                // runs " " plus the ID is appended, so ID 42 gives the generated name followed by
                // " 42".
                if (string.IsNullOrEmpty(name))
                {
                    name = ValveDesign.ValvePlacement.DefineName(catalogValve);
                    if (IsVpc)
                    {
                        name += string.Format(" {0}", catalogValve.ID);
                    }
                }

                var valve = new RedesignVlaveViewModel(_operation)
                {
                    MD = gasliftValve.MD,
                    Temperature = gasliftValve.Temperature,
                    Valve = catalogValve,
                    Name = name,
                };

                RegisterContent(valve);

                _vlaveViewModels.Add(valve);
            }

            // The run is stored only after every row has been built; DisbaleDesignProperties then
            // clears all three flags, so each new run starts with RedesignType None.
            _taskExecution = t;

            DisbaleDesignProperties();
            OnPropertyChanged(() => VlaveViewModels);
        }

        public int Install(GLDesignOperation operation)
        {
            // Returns whatever InstallValves reports for the stored run.
            if( _taskExecution != null )
                return ValveDesign.ValvePlacement.InstallValves(_taskExecution, operation);
            return 0;
        }


        public RedesignEnumType RedesignType { 
        
            get{
                return _RedesignEnumType;
            }
            set
            {
                _RedesignEnumType = value;
                OnPropertyChanged(() => RedesignType);
            }
        }

        /// <summary>
        /// Builds a new ValveProperties list on every read, with TVD computed from each row's MD
        /// against the sorted surveys and the current survey type.
        /// </summary>
        public IEnumerable<IGasliftValve> DesignValves
        {
            get
            {
                var deviationSurveyType = (_operation.Producer as WellHead).DefaultBorehole.Trajectory.SurveyType;
                List<IGasliftValve> valves = new List<IGasliftValve>();
                foreach (RedesignVlaveViewModel valvesViewModel in _vlaveViewModels)
                {
                    var valveViewModel = valvesViewModel as RedesignVlaveViewModel;
                    var tvd = DataHelper.GetTvdFromMd(sortedSurveys, deviationSurveyType, valveViewModel.MD);
                    // The row's Guid is passed in here; the row later matches validation issues on
                    // RedirectTo against this same Guid.
                    ValveProperties vProp = new ValveProperties(valveViewModel.Guid)
                    {
                        UniqueID = valveViewModel.Valve.ID,
                        Manufacturer = valveViewModel.Valve.Manufacturer,
                        Series = valveViewModel.Valve.Series,
                        Name = valveViewModel.Valve.Name,
                        ValveType = valveViewModel.Valve.ValveTypeName,
                        ValveSize = valveViewModel.Valve.ValveSize,
                        PortSize = valveViewModel.Valve.PortSizeValue,
                        PortArea = valveViewModel.Valve.PortAreaValue,
                        BellowArea = valveViewModel.Valve.BellowsAreaValue,
                        DpToFullyOpen = valveViewModel.Valve.DpToFullyOpenValue,
                        DischargeCoefficient = valveViewModel.Valve.DischargeCoefficientValue,
                        TVD = tvd,
                        MD = valveViewModel.MD,
                        Temperature = valveViewModel.Temperature
                    };
                    valves.Add(vProp);
                }
                return valves;
            }
        }

        public ICommand GasLiftValveCatalogCommand { get; set; }

        public bool EnableReDesignDepth
        {
            get
            {
                return _enableReDesignDepth;
            }

            set
            {
                _enableReDesignDepth = value;
                OnPropertyChanged(() => EnableReDesignDepth);
                // Turning depth off also turns temperature off through its setter, and that setter
                // recomputes the type; turning depth on recomputes it directly.
                if (!value)
                {
                    EnableReDesignTemperature = false;
                }
                else
                {
                    EnableDisableReDesign();
                }                
            }
        }

        /// <summary>
        /// False when there are no rows, and false when the only row is an "Orifice" valve; two or
        /// more rows always give true, whatever their types.
        /// </summary>
        public bool CanEnableRedesginValve
        {
            get
            {
                if (VlaveViewModels.Count == 0)
                {
                    return false;
                }
                if (VlaveViewModels.Count == 1 && VlaveViewModels.First().Valve.ValveTypeName == "Orifice")
                {
                    return false;
                }
                return true;
            }
        }

        public bool EnableReDesignTemperature
        {
            get
            {
                return _enableReDesignTemperature;
            }
            set
            {
                _enableReDesignTemperature = value;
                OnPropertyChanged(() => EnableReDesignTemperature);
                EnableDisableReDesign();
            }
        }

        public bool EnableReDesignValve
        {
            get
            {
                return _enableReDesignValve;
            }
            set
            {
                _enableReDesignValve = value;
                OnPropertyChanged(() => EnableReDesignValve);
                EnableDisableReDesign();
            }
        }

        public List<RedesignVlaveViewModel> VlaveViewModels
        {
            get { return _vlaveViewModels; }
            set { _vlaveViewModels = value; OnPropertyChanged(() => VlaveViewModels); }
        }

        public override string Title
        {
            get { throw new NotImplementedException(); }
        }

        private void EnableDisableReDesign()
        {
            // The operation-changed subscription is suspended so the DesignSpacingType write below
            // does not loop back through Operation_Changed into this method.
            using (operationChangedSubscription.Suspend())
            {
                // Combinations are checked from most to least combined, and temperature only
                // counts together with depth. For example, depth off, temperature on and valve off
                // gives None, while temperature plus valve gives ValveOnly.
                _RedesignEnumType = RedesignEnumType.None;
                if (EnableReDesignDepth && EnableReDesignTemperature && EnableReDesignValve)
                {
                    _RedesignEnumType = Model.StandardDomain.RedesignEnumType.DepthAndTemperatureAndValve;
                }
                else if (EnableReDesignDepth && EnableReDesignTemperature)
                {
                    _RedesignEnumType = Model.StandardDomain.RedesignEnumType.DepthAndTemperature;
                }
                else if (EnableReDesignDepth && EnableReDesignValve)
                {
                    _RedesignEnumType = Model.StandardDomain.RedesignEnumType.DepthAndValve;
                }
                else if (EnableReDesignDepth)
                {
                    _RedesignEnumType = Model.StandardDomain.RedesignEnumType.DepthOnly;
                }
                else if (EnableReDesignValve)
                {
                    _RedesignEnumType = Model.StandardDomain.RedesignEnumType.ValveOnly;
                }

                // Every type that includes depth forces DesignSpacingType to Design inside a
                // transaction that locks the operation; None and ValveOnly leave the operation's
                // spacing as it is.
                if (_RedesignEnumType != RedesignEnumType.None && _RedesignEnumType != RedesignEnumType.ValveOnly)
                {
                    using (var trns = NuDataManager.NewTransaction())
                    {
                        trns.Lock(_operation);
                        _operation.DesignSpacingType = DesignSpacingType.Design;
                        trns.Commit();
                    }
                }
                OnPropertyChanged(()=>RedesignType);
                Validate();

            }
        }

        /// <summary>
        /// Handles outside edits to the operation. When its DesignSpacingType is None, the depth
        /// and temperature flags are cleared through their fields so their setters do not cascade,
        /// while the valve flag is kept; the type is then recomputed.
        /// </summary>
        private void SetOperationRedesign()
        {
            if (_operation.DesignSpacingType == DesignSpacingType.None)
            {
                _enableReDesignDepth = _enableReDesignTemperature = false;
                OnPropertyChanged(() => EnableReDesignDepth);
                OnPropertyChanged(() => EnableReDesignTemperature);
            }
            else
            {
                if (RedesignType == RedesignEnumType.ValveOnly)
                {
                    OnPropertyChanged(() => EnableReDesignValve);
                }
            }
            EnableDisableReDesign();
        }

        /// <summary>
        /// Clears all three flags, notifies each binding and recomputes; the result is None, so
        /// nothing is written to the operation, but validation is still queued.
        /// </summary>
        public void DisbaleDesignProperties()
        {
            _enableReDesignDepth = _enableReDesignTemperature = _enableReDesignValve = false;
            OnPropertyChanged(() => EnableReDesignDepth);
            OnPropertyChanged(() => EnableReDesignTemperature);
            OnPropertyChanged(() => EnableReDesignValve);
            EnableDisableReDesign();
        }

        private void LaunchGasValvesCatalog(object parameter)
        {
            var viewModel = parameter as RedesignVlaveViewModel;
            if (viewModel == null)
            {
                return;
            }

            // The dialog lists only catalog GasLiftValves whose ValveType equals the operation's.
            var validValves = _catalogService.Get<GasLiftValve>(false).Where(v => v.ValveType == _operation.ValveType);
            var catalogSelectorViewModel = new GasliftValveCatalogSelectorViewModel(null, validValves);
            _viewService.ShowDialog<GasliftValveCatalogSelectorView>(catalogSelectorViewModel, DialogMode.OkCancel);
            var valueCatalog = catalogSelectorViewModel.CommitedValve;
            // A null CommitedValve after the dialog closes leaves the row unchanged; otherwise the
            // row takes the valve and a name always generated by DefineName.
            if (valueCatalog != null)
            {
                viewModel.Valve = valueCatalog;
                viewModel.Name = ValveDesign.ValvePlacement.DefineName(valueCatalog);
            }
        }

        private void LaunchVpcValvesCatalog(object parameter)
        {
            var viewModel = parameter as RedesignVlaveViewModel;
            if (viewModel == null)
            {
                return;
            }

            // This VPC variant filters on ValveTypeName instead.
            var validValves = _catalogService.Get<VpcValve>(false).Where(v => v.ValveTypeName == _operation.ValveType);
            var catalogSelectorViewModel = new VpcGasliftValveSelectorViewModel(null, validValves);
            _viewService.ShowDialog<GasliftValveCatalogSelectorView>(catalogSelectorViewModel, DialogMode.OkCancel);
            var qualifiedName = catalogSelectorViewModel.CommittedValve;
            if (qualifiedName != null)
            {
                viewModel.Valve = qualifiedName;
                var valveName = qualifiedName.Name;
                // The catalog name is kept when present; otherwise DefineName plus " " and the ID
                // is used, the same rule SetTaskExecution applies to VPC runs.
                if (string.IsNullOrEmpty(valveName))
                {
                    valveName = ValveDesign.ValvePlacement.DefineName(qualifiedName) + string.Format(" {0}", qualifiedName.ID);
                }

                viewModel.Name = valveName;
            }
        }

        private void Validate()
        {
            // Queues the whole operation for validation; the results arrive in each row's
            // ValidationCompleted handler.
            IDisposable disp = _validationService.QueueInActiveRootItemList(_operation);
            if (disp != null)
                RegisterContent(disp);
        }

        private void Operation_Changed(object sender, Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectChangeEventArgs e)
        {
            SetOperationRedesign();
        }

        private void LaunchGasValveCatalog(object parameter)
        {
            // The selector opens later at Background priority rather than inside the command call;
            // IsVpc, as set by the last SetTaskExecution, chooses the catalog.
            if (IsVpc)
                BeginInvoke(new Action(() => LaunchVpcValvesCatalog(parameter)), DispatcherPriority.Background);
            else
                BeginInvoke(new Action(() => LaunchGasValvesCatalog(parameter)), DispatcherPriority.Background);

        }

        #region ValveViewModel

        public class RedesignVlaveViewModel : ViewModel
        {
            private readonly IValidationService _validationService;
            private GLDesignOperation _operation;
            /// <summary>
            /// Names of every public property of this type, gathered once by reflection;
            /// TriggerValidationErrors raises a change for each name so bound error displays read
            /// GetPropertyError again.
            /// </summary>
            protected static readonly HashSet<string> _viewModelProperties;
            /// <summary>
            /// Maps a property name to its message from the latest validation pass; each completed
            /// pass rebuilds it from scratch.
            /// </summary>
            protected readonly Dictionary<string, string> _propertyErrors = new Dictionary<string, string>();
            private double _MD;
            private double _temperature;
            private IValve _valve;

            static RedesignVlaveViewModel()
            {
                _viewModelProperties = new HashSet<string>(
                    typeof(RedesignVlaveViewModel).GetProperties().Select(p => p.Name));
            }

            public RedesignVlaveViewModel(GLDesignOperation operation)
            {
                _validationService = ServiceDirectory.GetService<IValidationService>();
                // Each row subscribes to every validation completion and filters the issues by its
                // own Guid.
                RegisterSubscription(new ValidationCompletedSubscription(_validationService, ValidationService_ValidationCompleted));
                // A new Guid for each row; validation issues are matched against it.
                Guid = Guid.NewGuid();
                _operation = operation;
            }
                        
            public Guid Guid { get; set; }

            public double MD 
            {
                get { return _MD; }
                // MD and Temperature queue validation of the whole operation on every assignment,
                // even when the value is unchanged.
                set { _MD = value; OnPropertyChanged(() => MD); Validate(); }
            }

            public double Temperature 
            {
                get { return _temperature; }
                set { _temperature = value; OnPropertyChanged(() => Temperature); Validate(); }
            }

            public string Name { get; set; }

            public IValve Valve 
            {
                get { return _valve; }
                // Raises Name's change along with Valve's, since Name has no notification of its
                // own.
                set { _valve = value; OnPropertyChanged(() => Valve); OnPropertyChanged(() => Name); Validate(); }
            }
            private void Validate()
            {
                var disp = _validationService.QueueInActiveRootItemList(_operation);
                if (disp != null)
                    RegisterContent(disp);
            }

            public override string Title
            {
                get { throw new NotImplementedException(); }
            }

            protected override string GetPropertyError(string propertyName)
            {
                // An error from the latest pass takes precedence; properties without one fall back
                // to the base lookup.
                if (!_propertyErrors.ContainsKey(propertyName))
                {
                    return base.GetPropertyError(propertyName);
                }

                return _propertyErrors[propertyName];
            }
            protected virtual void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
            {
                // Old errors are dropped first, so a pass with null Issues leaves the row without
                // errors.
                _propertyErrors.Clear();
                Errors.Clear();

                if (e.Issues == null)
                {
                    return;
                }

                // Keeps only issues addressed to this row; when several target the same property,
                // the last message overwrites the earlier ones.
                var valIssues = e.Issues.Where(x => Equals(x.RedirectTo, Guid));

                foreach (var valIssue in valIssues)
                {
                    _propertyErrors[valIssue.Property] = valIssue.Message;
                }

                // Notifications are deferred to Background priority and raised for every property,
                // not only those with errors, so properties flagged before also clear.
                BeginInvoke(new Action(TriggerValidationErrors), DispatcherPriority.Background);
            }
            protected void TriggerValidationErrors()
            {
                foreach (var prop in _viewModelProperties)
                {
                    OnPropertyChanged(prop);
                }
            }
        }
        #endregion
    }
}
