using System;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.UI.Converters;

namespace Velroren.Production.Engineering.Simulation.Settings.ViewModels
{
    using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;

    /// <summary>
    /// View for heat transfer options (used in the list).
    /// </summary>
    public class HeatTransferViewModel<T> : DomainObjectViewModel<T> where T : NamedItem
    {
        /// <summary>
        /// Lists the heat transfer settings of one item, or of the defaults when the item is null,
        /// and exposes whichever options set is active for it.
        /// </summary>
        private readonly Model _model;
        private readonly Func<T, HeatTransferOptions> _activeTransferOptionsProvider;
        private string _name;
        private HeatTransferOptions _heatTransferOptions;

        private bool isPipeBurialMethodOptionEnabled=true;

        /// <summary>
        /// Class initializer.
        /// </summary>
        /// <param name="item">The domain object that SimulationSettings belongs to. If this is null, we assume that it represents the default options.</param>
        public HeatTransferViewModel(T item, Func<T, HeatTransferOptions> activeTransferOptionsProvider, Model model)
            : base(item)
        {
            // The provider decides which options object is active for the item, for example its
            // own override or the defaults; it is called again whenever that choice may have
            // changed.
            _activeTransferOptionsProvider = activeTransferOptionsProvider;
            _model = model;

			//Model should not have an "active" default heat transfer options, it is the properties displayed for equipment that do not have their own specific heat transfers.
            if (model.DefaultHeatTransferOptions.IsActive)
            {
                // The default options must never be marked active; clearing the flag needs a
                // transaction that locks both the model and its default options.
                using (var txn = NuDataManager.NewTransaction())
                {
                    txn.Lock(model);
                    txn.Lock(model.DefaultHeatTransferOptions);
                    model.DefaultHeatTransferOptions.IsActive = false;
                    txn.Commit();
                }
            }

            //If not default item, item will not be null.
            if (item != null)
            {
                // Watching the item lets a change to OverrideTransferOptions swap in a new options
                // view model.
                RegisterSubscription(new DomainObjectChangedSubscription(item, DataSource_Changed));

                // Do not allow heat transfer options active to be changed in Riser OR Well Head items
                if (DataSource is Flowline)
                {
                    // Risers and wellheads cannot change the burial method, so the option is
                    // turned off once here and never turned back on.
                    if ((DataSource as Flowline).ShowAsRiser)
                    {
                        isPipeBurialMethodOptionEnabled = false;
                    }
                }

                if (item is WellHead)
                {
                    isPipeBurialMethodOptionEnabled = false;
                }
            }

            var overridableEquipment = item as IHeatTransferOptionsOverridable;
            if (overridableEquipment != null)
            {
                // Edits inside the override object do not show up as a change on the item itself,
                // so that object is watched separately.
                RegisterSubscription(new DomainObjectChangedSubscription(overridableEquipment.OverrideTransferOptions, OverrideTransferOptions_Changed));
            }

            // IsDefault must be set before UpdateHeatTransferOptions, because it is passed into
            // the new options view model.
            IsDefault = item == null;
            if (IsDefault)
            {
                Name = CoreStrings.Default;
            }
            UpdateHeatTransferOptions();
        }

        /// <summary>
        /// Boolean to denote if IsEnabled (read-only).
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                // Only the defaults or an overridden item are editable; an item using the defaults
                // shows them read-only.
                return IsDefault || HeatTransferOptionsIsOveridden;
            }
        }

        /// <summary>
        /// Permits the Hydrate Calculation Option to be available (read-only).
        /// </summary>
        public bool IsHydrateSubcoolCalcOptionAvailable
        {
            get
            {
                return IsEnabled
                    && _model != null
                    && _model.IsHydrateCalculationAvailable;
            }
        }

        /// <summary>
        /// Boolean to check IsPipeBurialMethodOptionEnabled is defaulted.
        /// </summary>
        public bool IsPipeBurialMethodOptionEnabled
        {
            get
            {
                return this.isPipeBurialMethodOptionEnabled;
            }
        }
        /// <summary>
        /// Is the heat transfer option overridden.
        /// </summary>
        public bool HeatTransferOptionsIsOveridden
        {
            get
            {
                // Only wellheads and flowlines can override; any other type always reports false
                // and ignores the setter.
                var wellHead = DataSource as WellHead;
                if (wellHead != null)
                {
                    return !wellHead.UseDefaultHeatTransfer;
                }

                var flowline = DataSource as Flowline;

                return flowline != null && !flowline.UseDefaultHeatTransfer;
            }
            set
            {
                var wellHead = DataSource as WellHead;
                if (wellHead != null)
                {
                    // Stored as UseDefaultHeatTransfer, the inverse of this property, so equal
                    // values mean a change is needed.
                    if (wellHead.UseDefaultHeatTransfer == value)
                    {
                        using (var txn = NuDataManager.NewTransaction())
                        {
                            txn.Lock(wellHead);
                            wellHead.UseDefaultHeatTransfer = !value;
                            txn.Commit();
                        }
                        // Switching between default and override changes which options are active,
                        // so the view model is rebuilt before dependent properties are raised.
                        UpdateHeatTransferOptions();
                        OnPropertyChanged("HeatTransferOptionsIsOveridden");
                        OnPropertyChanged("IsEnabled");
                        OnPropertyChanged("IsHydrateSubcoolCalcOptionAvailable");
                    }
                    return;
                }

                var flowline = DataSource as Flowline;
                if (flowline != null && flowline.UseDefaultHeatTransfer == value)
                {
                    using (var txn = NuDataManager.NewTransaction())
                    {
                        txn.Lock(flowline);
                        flowline.UseDefaultHeatTransfer = !value;
                        txn.Commit();
                    }
                    UpdateHeatTransferOptions();
                    OnPropertyChanged("HeatTransferOptionsIsOveridden");
                    OnPropertyChanged("IsEnabled");
                    OnPropertyChanged("IsHydrateSubcoolCalcOptionAvailable");
                }
            }
        }

        /// <summary>
        /// Gets or sets name (taken from the DomainObject or explicitly set for the default).
        /// </summary>
        public string Name
        {
            get
            {
                // Domain items supply their own name; the stored name is used only for the default
                // row.
                if (DataSource != null)
                {
                    return DataSource.Name;
                }
                else
                {
                    return _name;
                }
            }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets the equipment type for a line.
        /// </summary>
        public string EquipmentType
        {
            get
            {
                var dataType = DataSource == null
                    ? EquipmentDataType.Default
                    : DataSource.GetEquipmentDataType();

                // Wellbore gets a dedicated string; every other type uses the enum's display
                // value.
                if (dataType == EquipmentDataType.Wellbore)
                {
                    return CoreStrings.Wellbore;
                }
                else
                {
                    return new EnumResource(dataType, false).DisplayValue;
                }
            }
        }

        /// <summary>
        /// True if the item represents default options (used in list).  These do not associate with an actual domain object.
        /// </summary>
        public bool IsDefault { get; private set; }

        /// <summary>
        /// Heat transfer options view model
        /// </summary>
        public HeatTransferOptionsViewModel HeatTransferOptionsVM { get; private set; }

        /// <summary>
        /// Clean up any resources used.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; 
        /// False to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the cached reference is cleared; the registered options view model and
            // subscriptions are left to the base class.
            _heatTransferOptions = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets the error message for the specified property name.
        /// </summary>
        /// <param name="propertyName">The name of the property whose error message to get.</param>
        /// <returns>The error message for the property. The default is an empty string ("").</returns>
        protected override string GetPropertyError(string propertyName)
        {
            var isEnabled = false;
            // Errors are reported only for UValueMultiplier, and only while it is editable, so
            // read-only default values show no errors on item rows.
            if (propertyName.Equals("UValueMultiplier"))
            {
                if (IsDefault)
                {
                    isEnabled = true;
                }
                else if (HeatTransferOptionsIsOveridden)
                {
                    isEnabled = true;
                }
                if (isEnabled)
                {
                    return base.GetPropertyError(propertyName);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Set the heat transfer options from the item.
        /// </summary>
        private void UpdateHeatTransferOptions()
        {
            var heatTransferOptions = _activeTransferOptionsProvider(DataSource);
            // A reference compare avoids rebuilding when the provider returns the same object as
            // before.
            if (_heatTransferOptions != heatTransferOptions)
            {
                _heatTransferOptions = heatTransferOptions;
                // When the provider returns null, the previous view model stays in place, yet the
                // notifications below are still raised.
                if (_heatTransferOptions != null)
                {
                    // The old options view model is unregistered first so its content and
                    // subscriptions do not stay alive next to the new one.
                    if (HeatTransferOptionsVM != null)
                    {
                        UnregisterContent(HeatTransferOptionsVM);
                        UnregisterSubscriptions(HeatTransferOptionsVM);
                    }
                    HeatTransferOptionsVM = RegisterContent(new HeatTransferOptionsViewModel(heatTransferOptions, DataSource, _model, IsDefault));
                    RegisterSubscription(new NotifyPropertyChangedSubscription(HeatTransferOptionsVM, HeatTransferOptionsViewModel_PropertyChanged));
                    OnPropertyChanged("IsPipeBurialMethodOptionEnabled");
                }

                OnPropertyChanged("HeatTransferOptionsVM");
                OnPropertyChanged("IsEnabled");
                OnPropertyChanged("HeatTransferOptionsIsOveridden");
            }
        }

        #region Event handlers
        /// <summary>
        /// Forwards PropertyChanged events.
        /// </summary>
        private void HeatTransferOptionsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any change in the inner view model re-raises all four editable properties, since the
            // sender's property name is not inspected.
            OnPropertyChanged("BurialMethod");
            OnPropertyChanged("FilmMethod");
            OnPropertyChanged("UValueMultiplier");
            OnPropertyChanged("EnableHydrateSubcoolCalc");
        }

        /// <summary>
        /// Listens for changes in the properties that could indirectly change the set of SimulationSettings that are active.
        /// </summary>
        /// <param name="sender">The source of the event, i.e. the DomainObject on which the properties were changed.</param>
        /// <param name="e">The arguments for the event, i.e. the refreshed properties that were changed.</param>
        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Contains("OverrideTransferOptions"))
            {
                UpdateHeatTransferOptions();
            }
        }

        /// <summary>
        /// Listens for changes in the OverrideTransferOptions that could indirectly change the set of SimulationSettings that are active.
        /// </summary>
        /// <param name="sender">The source of the event, i.e. the DomainObject on which the properties were changed.</param>
        /// <param name="e">The arguments for the event, i.e. the refreshed properties that were changed.</param>
        private void OverrideTransferOptions_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Only these property names can alter the displayed options; other changes on the
            // override object are ignored.
            if (e.PropertyNames.Contains("IsActive") || e.PropertyNames.Contains("FilmMethod") || e.PropertyNames.Contains("BurialMethod") || e.PropertyNames.Contains("UValueMultiplier"))
            {
                UpdateHeatTransferOptions();
            }
        }
        #endregion

    }
}
