/*
 * Presents a well head's gas lift fluid settings and the validation messages for them. The
 * property names of WellHead and of this view model are collected once. After each validation run,
 * errors owned by this well are stored by property name, and notifications for every collected
 * name are queued on the dispatcher. Fluid mode or workspace readiness topics can force the well
 * onto an existing fluid and refresh the visibility flags. A nested fluid source view model shows
 * only the missing-fluid message.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Views.Fluid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Velroren.Production.Engineering.Views.Well
{
    public class GasLiftFluidViewModel : DomainObjectPropertyBagViewModel<Model.StandardDomain.WellHead>
    {

        public GasLiftFluidViewModel(Model.StandardDomain.WellHead domainObject) : this(domainObject, ServiceDirectory.GetService<IStateService>()) { }
        /// <summary>
        /// Runs once per type: maps every public WellHead property by name and lists this class's
        /// own property names, so TriggerValidationErrors can raise a change for each name.
        /// </summary>
        static GasLiftFluidViewModel()
        {
            _wellProperties = new Dictionary<string, PropertyInfo>();

            foreach (var p in typeof(WellHead).GetProperties())
            {
                _wellProperties[p.Name] = p;
            }

            _viewModelproperties = typeof(GasLiftFluidViewModel).GetProperties().Select(p => p.Name).ToList();
        }
        /// <summary>
        /// A null state service is rejected before anything is registered. Template wells get no
        /// fluid source view model, so FluidSourceViewModel stays null for them.
        /// </summary>
        public GasLiftFluidViewModel(Model.StandardDomain.WellHead domainObject, IStateService stateService) : base(domainObject)
        {
            if (stateService is null)
            {
                throw new ArgumentNullException("stateService");
            }

            _model = domainObject.Network.Model;

            if (!domainObject.IsTemplate)
            {
                FluidSourceViewModel = RegisterContent(new GasliftFluidSourceViewModel(DataSource, _model));
            }

            RegisterSubscription(
                new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, OnStateChanged));

            RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationService_ValidationCompleted, false));
        }

        public Fluid.FluidSourceViewModel FluidSourceViewModel { get; private set; }

        public bool IsGasGravityVisible
        {
            get
            {
                // False for the wet gas, dry and stock tank modes, the same three that make
                // IsFluidVisible true.
                return _model.FluidType != FluidMode.WetGas && _model.FluidType != FluidMode.Dry && _model.FluidType != FluidMode.Stock_Tank;
            }
        }

        public bool IsGasPropertyVisible
        {
            get
            {
                return !DataSource.IsAdvancedType();
            }
        }
        public bool IsFluidVisible
        {
            get
            {
                if (_model.FluidType == FluidMode.WetGas || _model.FluidType == FluidMode.Dry || _model.FluidType == FluidMode.Stock_Tank)
                {
                    return true;
                }
                // Outside those three modes, the fluid picker shows only when the well is set to
                // associate an existing fluid.
                return DataSource.GasLiftInputOption == GasLiftInputOption.AssociateExistingFluid;
            }
        }
        private void OnStateChanged(ActionEventArgs<string, object, object> e)
        {
            // Only the fluid mode change and workspace ready topics matter; any other key leaves
            // the well and the flags untouched.
            if (e.Key != "topic://FluidModeTypeChanged" && e.Key != "topic://WorkspaceRootReady")
            {
                return;
            }
            if (DataSource.GasLiftInputOption != GasLiftInputOption.AssociateExistingFluid)
            {
                // In wet gas, dry or stock tank mode the well must use an existing fluid. A
                // differing option is overwritten inside a transaction that locks the well before
                // the write and commits after it.
                if (_model.FluidType == FluidMode.WetGas || _model.FluidType == FluidMode.Dry || _model.FluidType == FluidMode.Stock_Tank)
                {
                    using (var transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(DataSource);
                        DataSource.GasLiftInputOption = GasLiftInputOption.AssociateExistingFluid;
                        transaction.Commit();
                    }
                }
            }
            // Raised for both topics whether or not the option was written, since either the fluid
            // mode or the new option can change these flags.
            OnPropertyChanged(nameof(IsGasGravityVisible));
            OnPropertyChanged(nameof(IsFluidVisible));
        }
        private void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            // Old errors are dropped first, so a run with no matching issues leaves none. With
            // null Issues the method returns before queuing a refresh.
            _propertyErrors.Clear();
            if (e.Issues == null) return;
            // Only issues owned by this well are kept. If two issues name the same property, the
            // later message replaces the earlier one.
            var res = e.Issues.Where(x => x.PropertyOwner == DataSource);
            foreach (var item in res)
            {
                var prop = item.Property;
                _propertyErrors[prop] = item.Message;
            }
            // Posted at Background priority instead of raised here, so bindings re-read errors on
            // the dispatcher once all messages are stored.
            BeginInvoke(TriggerValidationErrors, System.Windows.Threading.DispatcherPriority.Background);
        }

        protected override string GetPropertyError(string propertyName)
        {
            return PropertyError(propertyName);
        }

        public string PropertyError(string propertyName)
        {
            if (!_propertyErrors.ContainsKey(propertyName))
            {
                return string.Empty;
            }
            return _propertyErrors[propertyName];
        }
        private void TriggerValidationErrors()
        {
            // Covers every WellHead and view model name, not just those with errors, so fields
            // whose error just cleared refresh too.
            foreach (var note in _wellProperties.Keys.Concat(_viewModelproperties))
            {
                OnPropertyChanged(note);
            }
        }

        private readonly Dictionary<string, string> _propertyErrors = new Dictionary<string, string>();
        private readonly Model.StandardDomain.Model _model;
        private static readonly Dictionary<string, PropertyInfo> _wellProperties;
        private static readonly List<string> _viewModelproperties;
        private class GasliftFluidSourceViewModel : Fluid.FluidSourceViewModel
        {
            /// <summary>
            /// Validation is watched only when the service is registered. The wrapper around the
            /// well itself is what GlobalFluid returns while a refresh runs.
            /// </summary>
            public GasliftFluidSourceViewModel(WellHead fluidSource, Model.StandardDomain.Model model) : base(fluidSource, model)
            {
                fluidValidationError = string.Empty;
                _wellHead = fluidSource;
                var validationService = ServiceDirectory.GetService<Model.StandardDomain.IValidationService>();
                if (validationService != null)
                {
                    RegisterSubscription(new ValidationCompletedSubscription(
                   validationService, ValidationService_ValidationCompleted, false));
                }

                _dummyViewModel = RegisterContent(new NamedItemViewModel(_wellHead));
            }


            private void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
            {
                fluidValidationError = string.Empty;
                if (e.Issues == null) return;
                // Keeps issues whose message contains the no-associated-fluid text and that belong
                // to this well or to any object of exactly type GLDesignOperation. Null owners are
                // skipped before GetType is called.
                var res = e.Issues.Where(x => x.PropertyOwner != null && (x.PropertyOwner == _wellHead || x.PropertyOwner.GetType() == typeof(GLDesignOperation)) && x.Message.Contains(CoreResourceStrings.Validation_NoAssociatedFluid)).ToList();
                if (res.Any())
                {

                    fluidValidationError = res.First().Message;
                }

                BeginInvoke(TriggerValidationErrors, System.Windows.Threading.DispatcherPriority.Background);
            }
            private bool _UpdatingValidation;
            private string fluidValidationError;

            public override NamedItemViewModel GlobalFluid
            {
                get => _UpdatingValidation ? _dummyViewModel : base.GlobalFluid;
                set => base.GlobalFluid = value;
            }

            /// <summary>
            /// GlobalFluid is announced once while it returns the wrapper and once after the flag
            /// clears. A binding thus reads a different value and then the real fluid again.
            /// </summary>
            private void TriggerValidationErrors()
            {
                _UpdatingValidation = true;
                OnPropertyChanged(() => FluidsCollection);
                OnPropertyChanged(() => GlobalFluid);
                _UpdatingValidation = false;
                OnPropertyChanged(() => GlobalFluid);
            }

            private WellHead _wellHead;
            private NamedItemViewModel _dummyViewModel;
            /// <summary>
            /// Ignores the name: every property reports the same missing-fluid message, or an empty
            /// string.
            /// </summary>
            protected override string GetPropertyError(string propertyName)
            {
                return fluidValidationError;
            }
        }
    }
}
