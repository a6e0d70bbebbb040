/*
 * Builds the sensitivity grids for a system performance operation. The constructor creates one
 * SensitivityGridControlViewModel per sensitivity slot and stores it under the slot's name. Each
 * grid column later calls InitializeValues, which copies the column's factory, target variable and
 * equipment list from that map. The equipment list is built on first use and shared by every grid
 * view model. Each sensitivity variable gets a change subscription that increments HasErrorsCount.
 * Switching between permuted and row-based mode writes the operation inside a transaction and then
 * raises change notices for the properties that depend on the mode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;
using Velroren.Production.Engineering.Simulation.Controls;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Simulation.SystemPerformance
{
    public class SystemPerformanceSensitivitiesViewModel : ViewModel, ISensitivityColumnInitializer
    {
        public override string Title
        {
            get
            {
                return string.Empty;
            }
        }

        public int MaxSensitivityValues { get { return Operation.MaxSensitivityValues; } }
        public bool IsPermuted { get { return Operation.IsPermutedSensitivity; } }

        /// <summary>
        /// Permuted mode gives each column 175 units of width. Row-based mode gives half of that,
        /// 87.5.
        /// </summary>
        public double SensitivityColumnWidth
        {
            get
            {
                if (IsPermuted)
                    return 175.0;
                else
                    return 175.0 / 2;
            }
        }
        
        #region HasErrors

        private int _hasErrorsCount;

        /// <summary>
        /// SensitivityChanged increments this once for every change event from a subscribed
        /// sensitivity variable. The setter raises the notice even when the value does not change.
        /// </summary>
        public int HasErrorsCount
        {
            get => _hasErrorsCount;
            set
            {
                _hasErrorsCount = value;
                OnPropertyChanged(nameof(HasErrorsCount));
            }
        }

        public bool HasSensitivityData
        {
            get
            {
                // True as soon as any variable has a base object, a property owner, a non-empty
                // property name or at least one valid value. An empty variable list gives false.
                return Operation.SensitivityVariables.Any(s => s.BaseObject != null || s.PropertyOwner != null || !string.IsNullOrEmpty(s.PropertyName) || s.ValidValues.Any());
            }
        }


        #endregion

       


        

        #region EquipmentList

        /// <summary>
        /// Stays null until the first grid view model is created. After that, the same list
        /// instance is passed to every grid.
        /// </summary>
        private List<NamedItem> _equipmentList;
        #endregion

        #region Protected & Private

        #region Methods

        /// <summary>
        /// The column is matched by its Name against the names produced by NameFromIndex at
        /// construction. A name with no match leaves the column unchanged.
        /// </summary>
        public void InitializeValues(ICustomDataGridSensitivityVariableColumn sensitivityColumn)
        {
            if (_sensitivityViewModelsMap.TryGetValue(sensitivityColumn.Name,
                out SensitivityGridControlViewModel sensitivityViewModel))
            {
                sensitivityColumn.ValueViewModelFactory = sensitivityViewModel.ValueViewModelFactory;
                sensitivityColumn.MinimumRows = MinimumRows;
                sensitivityColumn.TargetOperationVariable = sensitivityViewModel.TargetVariable;
                sensitivityColumn.Objects = sensitivityViewModel.EquipmentList;
                sensitivityColumn.CalculatedVariableType = CalcVariableType.Property;
                sensitivityColumn.ApplyAllVisible = null;
                sensitivityColumn.ActiveObjectFromModel = sensitivityViewModel.ActiveObjectFromModel;
                sensitivityColumn.ActiveVariableFromModel = sensitivityViewModel.ActiveVariableFromModel;
            }
        }

        /// <summary>
        /// Inverse of the NameFromIndex mapping used when the grids were registered, so a column's
        /// index follows from its name alone.
        /// </summary>
        public int GetColumnIndex(ICustomDataGridSensitivityVariableColumn sensitivityColumn)
        {
            return SensitivityVariableNameProvider.IndexFromName(sensitivityColumn.Name);
        }

       
        #endregion

        #endregion

        #region Locals

        /// <summary>
        /// Applied both to each grid view model and to each column initialized from the map.
        /// </summary>
        private const int MinimumRows = 5;

        private readonly Dictionary<string, SensitivityGridControlViewModel> _sensitivityViewModelsMap =
            new Dictionary<string, SensitivityGridControlViewModel>();

        /// <summary>
        /// Keyed by variable, so when a view model is rebuilt for the same variable the old
        /// subscription can be found and disposed. Without that, every change would be counted
        /// twice.
        /// </summary>
        private readonly Dictionary<SensitivityVariable, ISubscription> _sensitivityChangedSubscriptions =
            new Dictionary<SensitivityVariable, ISubscription>();
        #endregion

        #region Constructor

        public SystemPerformanceSensitivitiesViewModel(SystemPerformanceOperation operation)
        {
            // Must be assigned before InitializeSensitivityVariables, because that method and the
            // equipment-list build both read Operation.
            Operation = operation;            
            InitializeSensitivityVariables();
        }
        #endregion

        #region Model Dependent Properties

        public long NumberOfCases
        {
            get { return Operation.NumberOfCases(); }
        }

        public SystemPerformanceOperation Operation { get; }

        #endregion

        #region Private Methods
        private SensitivityGridControlViewModel GetSensitivityGridControlViewModel(
            SensitivityVariable sensitivityVariable, string sensitivityVariableName)
        {
            // Runs only on the first call. The list comes from the model's first network, with the
            // operation's wellhead as both terminating and initial wellhead.
            if (_equipmentList == null)
            {
                var terminatedWellhead = Operation.WellHead;
                var initialWellhead = Operation.WellHead;

                _equipmentList = DisplaySensitivitiesHelper.GenerateTerminatedEquipmentList(Operation,
                    Operation.Model.Networks[0],
                    SensitivityVariableType.WellString, terminatedWellhead, initialWellhead);

                // We need to consider well head injecting streams too.
                foreach (var wellStreamSource in Operation.BoundaryConditions.Where(b => b.IsWellStreamNode)
                             .Select(b => b.WellStreamNode))
                {
                    // Well strings reached from wellhead boundary streams are appended. Ones
                    // already in the list are skipped, so no duplicates are added.
                    var wellString = Operation.WellHead.DefaultBorehole.GetWellStringFromSource(wellStreamSource);

                    if (!_equipmentList.Contains(wellString))
                    {
                        _equipmentList.Add(wellString);
                    }
                }
            }
            
            var result = new SensitivityGridControlViewModel(_equipmentList, sensitivityVariable,
                sensitivityVariableName, Operation.Model);

            
            result.MinimumRows = MinimumRows;

            // The previous subscription for this variable is disposed before the new one is
            // registered, so each variable keeps at most one live subscription.
            if (_sensitivityChangedSubscriptions.ContainsKey(sensitivityVariable))
            {
                _sensitivityChangedSubscriptions[sensitivityVariable].Dispose();
                _sensitivityChangedSubscriptions.Remove(sensitivityVariable);
            }

            _sensitivityChangedSubscriptions[sensitivityVariable] = RegisterSubscription(new DomainObjectChangedSubscription(sensitivityVariable,
                SensitivityChanged));

            // A repeated name overwrites the earlier entry, so the last view model built for a
            // name is the one columns receive.
            _sensitivityViewModelsMap[sensitivityVariableName] = result;
            return result;
        }

        private void SensitivityChanged(object sender, DomainObjectChangeEventArgs e)
        {
            HasErrorsCount++;
        }

        private void InitializeSensitivityVariables()
        {
            // Indexes ten slots, 0 through 9, of SensitivityList. Each slot's name is produced
            // from its index.
            for (int i = 0; i < 10; i++)
            {
                RegisterContent(
                    GetSensitivityGridControlViewModel(Operation.SensitivityList[i],
                        SensitivityVariableNameProvider.NameFromIndex(i)));
            }

            // Raised once, after all ten grids are registered, so bindings read the finished
            // state.
            OnPropertyChanged(nameof(HasSensitivityData));
        }
        #endregion

        #region Validation overrides

        protected override bool SupportsValidationSystemErrors
        {
            get
            {
                return true;
            }
        }

        protected override void OnValidationCompleted(object sender, ValidateArgs e)
        {
            // The NumberOfCases refresh is deferred to application-idle priority, so the case
            // count is re-read once validation has finished and the dispatcher is free.
            BeginInvoke(() => OnPropertyChanged(nameof(NumberOfCases)), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }
        #endregion

        #region Permuted/Row Based
        public class SensitivityConfigurationOption
        {
            public SensitivityConfigurationType ConfigurationType { get; set; }
            public string DisplayLabel { get; set; }
        }

        public enum SensitivityConfigurationType
        {
            Permuted,
            RowBased,
        }

        /// <summary>
        /// Created on first access. The item order matches the enum values, Permuted at 0 and
        /// RowBased at 1, which the getter below relies on when it casts the enum to an index.
        /// </summary>
        private readonly Lazy<ObservableCollection<SensitivityConfigurationOption>> _sensitivityConfigurationOptions =
                new Lazy<ObservableCollection<SensitivityConfigurationOption>>(() =>
                  new ObservableCollection<SensitivityConfigurationOption> {
                        new SensitivityConfigurationOption { ConfigurationType = SensitivityConfigurationType.Permuted, DisplayLabel = CoreStrings.SystemSensitivityMethod_Permuted},
                        new SensitivityConfigurationOption { ConfigurationType = SensitivityConfigurationType.RowBased, DisplayLabel = CoreStrings.SystemSensitivityMethod_RowBased},
                  });

        public ObservableCollection<SensitivityConfigurationOption> SensitivityConfigurationOptions { get { return _sensitivityConfigurationOptions.Value; } }


        public SensitivityConfigurationOption CurrentSensitivityConfiguration
        {
            get
            {
                // For example, IsPermutedSensitivity false gives index (int)RowBased = 1, the
                // second option.
                return Operation.IsPermutedSensitivity ? SensitivityConfigurationOptions[(int)SensitivityConfigurationType.Permuted] : SensitivityConfigurationOptions[(int)SensitivityConfigurationType.RowBased];
            }
            set
            {
                // The mode is written inside a transaction on the operation. The three properties
                // that read the mode from the operation are then notified so their bindings
                // refresh.
                TransactionHelper.InsideTransaction(Operation, _ => Operation.IsPermutedSensitivity = value.ConfigurationType == SensitivityConfigurationType.Permuted);
                OnPropertyChanged(nameof(IsPermuted));
                OnPropertyChanged(nameof(SensitivityColumnWidth));
                OnPropertyChanged(nameof(MaxSensitivityValues));
            }
        }
        #endregion
    }
}
