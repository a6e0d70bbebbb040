/*
 * Backs one well's row in the optimizer's initial-conditions table. The numeric properties read
 * and write the well's boundary pair inside transactions, and NaN resets a value to the well's own
 * equipment setting; the control type list comes from the well's lift flags, and the choice is
 * stored on the local constraint. The dual-string (sibling well) choice is built from the shared
 * OptimizerDualStringManager, written back on the dispatcher, and kept in step with outside edits
 * of SiblingWellId. Validation results arrive by subscription, are stored per property and
 * re-raised later as property changes so the view re-queries GetPropertyError.
 */
namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Threading;
    using Model.Infrastructure.Basics;
    using Model.Infrastructure.Data;
    using Model.Infrastructure.Hosting;
    using Model.Infrastructure.Subscription;
    using Model.Infrastructure.Toolkit.Common;
    using Model.Infrastructure.Transaction;
    using Model.StandardDomain;
    using Model.StandardDomain.Properties;
    using Common;

    public class InitCondRowViewModel : ViewModel
    {
        private readonly OptimizerDualStringManager _dualStringManager;
        /// <summary>
        /// Kept so SetDuaStringValue can suspend it while writing SiblingWellId itself.
        /// </summary>
        private readonly ISubscription _constraintChangedSubscription;
        private readonly WellOptimizerOperation _operation;
        // Off while the dual string list and its selection refresh together; nothing here reads it.
        private bool _thowOnException = true;
        private readonly WellHead _well;
        private OptimizerControlTypeViewModel _selectedControlledType;
        /// <summary>
        /// Guards only the rebuild of the dual string list and its selection.
        /// </summary>
        private readonly object lockObject = new object();
        /// <summary>
        /// Starts as the shared Empty option, so the setter's first comparison sees WellId -1.
        /// </summary>
        private DualStringViewModel _selectedDualStringViewModel = DualStringViewModel.Empty;
        /// <summary>
        /// Maps property names to validation messages, where an empty string means no error; it is
        /// written and enumerated under a lock on the dictionary itself.
        /// </summary>
        internal readonly Dictionary<string, string> _propertyErrors = new Dictionary<string, string>();

        public InitCondRowViewModel(WellOptimizerOperation op, WellHead well, LocalConstraintItem constraint,
            OptimizerDualStringManager m)
        {
            _operation = op;
            _well = well;
            _dualStringManager = m;
            Constraint = constraint;
            // First throws InvalidOperationException if the operation has no boundary pair whose
            // node matches this well's DurableId.
            BoundaryCondition = op.BoundaryConditions.First(c => c.BoundaryNode.DurableId == _well.DurableId);

            // Preselects a type only when the constraint's stored type is one the well supports.
            InitializeConstraintTypeViewModels(constraint);

            if (_selectedControlledType == null)
            {
                // Otherwise the first supported type goes through the setter, which writes it to
                // the constraint and notifies the manager; a well with no lift flags gives null,
                // which the setter ignores.
                SelectedControlledType = PossibleControlledTypes.FirstOrDefault();
            }

            var validationService = ServiceDirectory.GetService<IValidationService>();

            if (validationService != null)
            {
                // Without a validation service no issues arrive, and every property reports no
                // error.
                RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationCompleted, false));
            }

            _constraintChangedSubscription =
                RegisterSubscription(
                    new DomainObjectChangedSubscription(Constraint, Constraint_Changed, false));

            // Runs last, after the control type is settled, because the candidate list depends on
            // that type being gaslift.
            InitializeDualStringViewModels();
        }

        private void SetDuaStringValue(DualStringViewModel oldValue)
        {
            // The subscription is suspended so this write of SiblingWellId does not come back
            // through Constraint_Changed; the manager gets the released sibling id, or -1 when
            // there was none, in the same transaction as the new one.
            using (_constraintChangedSubscription.Suspend())
            {
                using (var transaction = NuDataManager.NewTransaction())
                {
                    transaction.TryLock(Constraint);
                    Constraint.SiblingWellId = _selectedDualStringViewModel.WellId;
                    _dualStringManager.DualStringChanged(this, oldValue?.WellId ?? -1, transaction);
                    transaction.Commit();
                }
            }
        }

        private void Constraint_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Only sibling changes matter here; the field is set directly rather than through the
            // setter, so nothing is written back.
            if (!e.PropertyNames.Contains("SiblingWellId"))
            {
                return;
            }

            if (Constraint.SiblingWellId >= 0)
            {
                // For example, SiblingWellId 7 selects the option with WellId 7, or Empty if 7 is
                // not among the candidates.
                _selectedDualStringViewModel = PossibleDualStringsViewModels.FirstOrDefault(v => v.WellId == Constraint.SiblingWellId) ?? DualStringViewModel.Empty;
                OnPropertyChanged("SelectedDualStringViewModel");
            }
            else
            {
                _selectedDualStringViewModel = DualStringViewModel.Empty;
                OnPropertyChanged("SelectedDualStringViewModel");
            }
        }

        private void InitializeConstraintTypeViewModels(LocalConstraintItem constraint)
        {
            // Flags are tested in a fixed order (gaslift, ESP, PCP, choke) and a well may match
            // several, so that order decides the default type.
            PossibleControlledTypes = new List<OptimizerControlTypeViewModel>();

            if (_well.IsGasliftWell)
            {
                OptimizerControlTypeViewModel gasliftVm = OptimizerControlTypeViewModel.Gaslift;
                PossibleControlledTypes.Add(gasliftVm);

                if (constraint.ConstraintType == OptimizerConstraintTypes.Gaslift)
                {
                    _selectedControlledType = gasliftVm;
                }
            }

            if (_well.IsEspWell)
            {
                OptimizerControlTypeViewModel espVm = OptimizerControlTypeViewModel.ESP;
                PossibleControlledTypes.Add(espVm);

                if (constraint.ConstraintType == OptimizerConstraintTypes.ESP)
                {
                    _selectedControlledType = espVm;
                }
            }

            if (_well.IsPcpWell)
            {
                OptimizerControlTypeViewModel pcpVm = OptimizerControlTypeViewModel.PCP;
                PossibleControlledTypes.Add(pcpVm);

                if (constraint.ConstraintType == OptimizerConstraintTypes.PCP)
                {
                    _selectedControlledType = pcpVm;
                }
            }

            if (_well.IsChokeWell)
            {
                OptimizerControlTypeViewModel chokeVm = OptimizerControlTypeViewModel.Choke;
                PossibleControlledTypes.Add(chokeVm);

                if (constraint.ConstraintType == OptimizerConstraintTypes.Choke)
                {
                    _selectedControlledType = chokeVm;
                }
            }
        }

        private void OnDualStringsChanged()
        {
            _thowOnException = false;
            // The selection, the list and CanHaveDualStrings are all raised so the combo box
            // refreshes together; Initializing is cleared at the end of each refresh.
            OnPropertyChanged("SelectedDualStringViewModel");
            OnPropertyChanged("PossibleDualStringsViewModels");
            OnPropertyChanged("CanHaveDualStrings");
            Initializing = false;
            _thowOnException = true;
        }

        public bool Initializing { get; set; }

        public void InitializeDualStringViewModels()
        {
            // Any type but gaslift, including none, has no dual strings: the list becomes null and
            // the selection resets through its setter, which writes SiblingWellId -1 unless the
            // selection already had WellId -1.
            if (SelectedControlledType?.ConstraintType != OptimizerConstraintTypes.Gaslift)
            {
                PossibleDualStringsViewModels = null;
                SelectedDualStringViewModel = null;
            }
            else
            {
                lock (lockObject)
                {
                    // Candidates are the manager's port-using options minus this constraint's own
                    // boundary node, so a well can't be its own sibling.
                    PossibleDualStringsViewModels =
                        _dualStringManager.DualStringViewModels.Where(v => v.UsesPort && v.WellId != Constraint.BoundaryNode.Id).ToList();
                    // A stored sibling missing from the list falls back to Empty; the setter
                    // writes -1 back only if the previous selection had another WellId.
                    SelectedDualStringViewModel = PossibleDualStringsViewModels.FirstOrDefault(v => v.WellId == Constraint.SiblingWellId) ?? DualStringViewModel.Empty;
                }
            }

            OnDualStringsChanged();
        }

        public bool CanHaveDualStrings
        {
            get
            {
                // Needs at least two candidates and a host well without a gaslift valve; for
                // example, one candidate gives false.
                return PossibleDualStringsViewModels != null && PossibleDualStringsViewModels.Count > 1 &&
                       _well != null && !_well.UseGasliftValve;
            }
        }

        private bool BoundaryValid
        {
            get
            {
                // All four numeric setters return without writing when this is false.
                return BoundaryCondition != null && BoundaryCondition.IsGood && BoundaryCondition.BoundaryNode.IsGood;
            }
        }

        #region View Model Properties

        private static readonly HashSet<string> _viewModelProperties = new HashSet<string> {
            "InjectionRate",
            "ESPOperatingFrequency",
            "PCPOperatingSpeed",
            "BeanSize",
            "SelectedDualStringViewModel"
        };

        public BoundaryPair BoundaryCondition { get; }

        public bool IsControlTypeEnabled => PossibleControlledTypes.Count > 1;

        public List<OptimizerControlTypeViewModel> PossibleControlledTypes { get; set; }

        public List<DualStringViewModel> PossibleDualStringsViewModels { get; set; }

        public string Name
        {
            get => BoundaryCondition.BoundaryNode.Name;
            // Writes are ignored; the name always comes from the boundary node.
            set { }
        }

        public double InjectionRate
        {
            get => BoundaryCondition.InjectionRate;
            set
            {
                if (!BoundaryValid)
                {
                    return;
                }

                // NaN resets to the well's default, which is its target injection rate with a
                // gaslift valve and otherwise the total port injection rate. This path neither
                // clears errors nor raises a change.
                if (DataHelper.IsNaN(value))
                {
                    if (_well.UseGasliftValve)
                    {
                        TransactionHelper.InsideTransaction(BoundaryCondition, transaction =>
                        {
                            BoundaryCondition.InjectionRate = _well.TargetInjectionRate;
                        });
                    }
                    else
                    {
                        TransactionHelper.InsideTransaction(BoundaryCondition, transaction =>
                        {
                            BoundaryCondition.InjectionRate = _well.TotalPortInjectionRate();
                        });
                    }
                }
                else
                {
                    TransactionHelper.InsideTransaction(BoundaryCondition, transaction =>
                    {
                        BoundaryCondition.InjectionRate = value;
                    });
                    // Blanks every stored message, not only this property's.
                    CleanPropertyErrors();
                    OnPropertyChanged();
                }
            }
        }

        public OptimizerControlTypeViewModel SelectedControlledType
        {
            get => _selectedControlledType;
            set
            {
                // Picking the same type again does nothing. A null value is ignored.
                if (value == null || (_selectedControlledType != null && _selectedControlledType.ConstraintType == value.ConstraintType))
                {
                    return;
                }

                _selectedControlledType = value;

                TransactionHelper.InsideTransaction(Constraint, transaction =>
                {
                    Constraint.ConstraintType = value.ConstraintType;
                });
                // Called after the new type is stored on the constraint, so the manager sees the
                // updated constraint type.
                _dualStringManager.UpdatePossibleDualStringVms(Constraint);
            }
        }

        public void RefreshSelectedDualStringViewModel()
        {
            OnPropertyChanged("SelectedDualStringViewModel");
        }

        public DualStringViewModel SelectedDualStringViewModel
        {
            get => _selectedDualStringViewModel;
            set
            {
                DualStringViewModel oldValue = _selectedDualStringViewModel;
                // Null maps to Empty, and a choice with the same WellId as the current one is a
                // no-op.
                DualStringViewModel newValue = value ?? DualStringViewModel.Empty;

                if (oldValue != null && newValue.WellId == oldValue.WellId)
                {
                    return;
                }

                _selectedDualStringViewModel = newValue;

                // This is a reference test against the shared Empty. A real well is accepted only
                // if the manager has a gaslift constraint for it; otherwise the old selection is
                // kept and nothing is written.
                if (_selectedDualStringViewModel != DualStringViewModel.Empty)
                {
                    LocalConstraintItem constraintFromWell = _dualStringManager.GetConstraintFromWellId(_selectedDualStringViewModel.WellId);

                    if (constraintFromWell == null || !constraintFromWell.IsGaslift)
                    {
                        _selectedDualStringViewModel = oldValue;
                        return;
                    }
                }

                // The constraint write is deferred on the dispatcher at Normal priority, after the
                // setter returns; oldValue is captured so the manager learns which sibling was
                // released.
                BeginInvoke(() =>
                {
                    SetDuaStringValue(oldValue);
                },
                DispatcherPriority.Normal);
            }
        }

        public double ESPOperatingFrequency
        {
            get => BoundaryCondition.ESPOperatingFrequency;
            set
            {
                if (!BoundaryValid)
                {
                    return;
                }

                // NaN resets to the frequency of the well's single ESP, or stays NaN when
                // SingleEsp is null.
                if (DataHelper.IsNaN(value))
                {
                    ESP esp = _well.SingleEsp;
                    TransactionHelper.InsideTransaction(BoundaryCondition, transaction =>
                    {
                        BoundaryCondition.ESPOperatingFrequency = esp?.OperatingFrequency ?? double.NaN;
                    });
                }
                else
                {
                    TransactionHelper.InsideTransaction(BoundaryCondition, transaction =>
                    {
                        BoundaryCondition.ESPOperatingFrequency = value;
                    });
                    CleanPropertyErrors();
                    OnPropertyChanged();
                }
            }
        }

        public double PCPOperatingSpeed
        {
            get => BoundaryCondition.PCPOperatingSpeed;
            set
            {
                if (!BoundaryValid)
                {
                    return;
                }

                // Same reset as ESP: the single PCP's speed, or NaN without one.
                if (DataHelper.IsNaN(value))
                {
                    PCP pcp = _well.SinglePcp;
                    TransactionHelper.InsideTransaction(BoundaryCondition, transaction =>
                    {
                        BoundaryCondition.PCPOperatingSpeed = pcp?.OperatingSpeed ?? double.NaN;
                    });
                }
                else
                {
                    TransactionHelper.InsideTransaction(BoundaryCondition, transaction =>
                    {
                        BoundaryCondition.PCPOperatingSpeed = value;
                    });
                    CleanPropertyErrors();
                    OnPropertyChanged();
                }
            }
        }

        public double BeanSize
        {
            get => BoundaryCondition.BeanSize;
            set
            {
                if (!BoundaryValid)
                {
                    return;
                }
                // Same reset using the single choke's bean size, or NaN without one.
                if (DataHelper.IsNaN(value))
                {
                    Choke choke = _well.SingleChoke;
                    TransactionHelper.InsideTransaction(BoundaryCondition, transaction =>
                    {
                        BoundaryCondition.BeanSize = choke?.BeanSize ?? double.NaN;
                    });
                }
                else
                {
                    TransactionHelper.InsideTransaction(BoundaryCondition, transaction =>
                    {
                        BoundaryCondition.BeanSize = value;
                    });
                    CleanPropertyErrors();
                    OnPropertyChanged();
                }
            }
        }

        public override string Title { get; }

        public LocalConstraintItem Constraint { get; set; }

        #endregion

        #region Dynamic property names

        /// <summary>
        /// Element names for the view are built from the row name; for example, a row named W1
        /// gives ControlType_W1.
        /// </summary>
        public string ControlTypeComboxName => "ControlType_" + Name;

        public string DualStringComboxName => "DualString_" + Name;

        public string InjectionGasTextName => "InjectionGas_" + Name;

        public string ESPFrequenceTextName => "ESPFrequence_" + Name;

        public string PCPSpeedTextName => "PCPSpeed_" + Name;

        public string ChokeSizeTextName => "ChokeSize_" + Name;

        #endregion

        private void CleanPropertyErrors()
        {
            lock (_propertyErrors)
            {
                // Keys stay in place with empty messages so TriggerValidationErrors still
                // re-raises them and bindings drop the old error.
                foreach (string key in _propertyErrors.Keys.ToList())
                {
                    _propertyErrors[key] = string.Empty;
                }

                // Also clears the inherited Errors collection.
                Errors.Clear();
            }
        }

        private void ValidationCompleted(object sender, ValidateArgs e)
        {
            lock (_propertyErrors)
            {
                // Every stored message is blanked before the new issues are applied.
                foreach (string key in _propertyErrors.Keys.ToList())
                {
                    _propertyErrors[key] = string.Empty;
                }

                Errors.Clear();

                // With no issues the method returns inside the lock, before the notification pass
                // is scheduled.
                if (e.Issues == null)
                {
                    return;
                }

                // Keeps only this operation's issues on this row's boundary pair, plus its Dual
                // string issues on this row's constraint.
                var errorsByProperties = e.Issues.Where(x => x.PropertyOwner == BoundaryCondition && x.RootItem == _operation).ToList();
                errorsByProperties.AddRange(e.Issues.Where(x => x.Property == "Dual string" && x.PropertyOwner == Constraint && x.RootItem == _operation));

                foreach (ValidationIssue issue in errorsByProperties)
                {
                    string propertyName = issue.Property;

                    if (propertyName == "Dual string")
                    {
                        // Dual string issues are filed under the selection property's name so
                        // GetPropertyError returns them for it.
                        propertyName = "SelectedDualStringViewModel";
                    }

                    // Several issues for one property leave only the last message.
                    _propertyErrors[propertyName] = issue.Message;
                }
            }

            // Scheduled at Background priority and outside the lock, so the notifications run
            // after the current dispatcher work.
            BeginInvoke(TriggerValidationErrors, DispatcherPriority.Background);
        }

        protected void TriggerValidationErrors()
        {
            lock (_propertyErrors)
            {
                // Raises every key, blank ones included, so the view re-queries GetPropertyError
                // for each.
                foreach (KeyValuePair<string, string> propPair in _propertyErrors)
                {
                    OnPropertyChanged(propPair.Key);
                }
            }
        }

        protected override string GetPropertyError(string propertyName)
        {
            // Unknown names report no error.
            string errorMessage = _propertyErrors.ContainsKey(propertyName) ? _propertyErrors[propertyName] : string.Empty;

            return errorMessage;
        }
    }
}
