/*
 * Hosts a multiphase booster and swaps in a child view model that matches its booster type, with a
 * separate one each for generic, booster and wet-gas-compressor parameter bags. The child is built
 * in the constructor and rebuilt whenever the model reports a new selected parameter bag; the
 * power label and the four power and pressure fields are then re-announced. For generic boosters,
 * validation requires at least one of power, pressure, pressure differential and pressure ratio,
 * with NaN meaning empty. Changes to the selected bag or the active flag queue that bag for
 * validation.
 */
using System;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views
{
    public class MultiphaseBoosterViewModel : DomainObjectPropertyBagViewModel<MultiphaseBooster>
    {
        public MultiphaseBoosterViewModel(MultiphaseBooster model)
            : base(model)
        {
            // Built before the subscription is registered, so the first child view exists without
            // waiting for a change event.
            RefreshBoosterView();
            RegisterSubscription(new DomainObjectChangedSubscription(model, DataSource_Changed));
        }

        public BoosterType BoosterType
        {
            get => DataSource.BoosterType;
            // BoosterViewModel is rebuilt in DataSource_Changed when the model reports a
            // SelectedParameterBag change, not by this write itself.
            set => DataSource.BoosterType = value;
        }

        public ViewModel BoosterViewModel { get; private set; }

        public override ImageSource Image
        {
            get { return ImageKey.MultiphaseBooster.ToImageSource(); }
        }

        public string PowerLabel
        {
            get
            {
                // Both MelteTo types report power per unit; every other type shows total power.
                if (DataSource.BoosterType != BoosterType.melteToBooster && DataSource.BoosterType != BoosterType.melteToWetGasCompressor)
                {
                    return CoreStrings.Power;
                }
                return CoreStrings.PowerPerUnit;
            }
        }

        protected override string GetPropertyError(string propertyName)
        {
            string error = string.Empty;
            if (BoosterType == BoosterType.generic)
            {
                error = GetGenericBoosterValidationError(propertyName);
            }

            // An empty string from the generic check, or any non-generic type, falls through to
            // the base class's rules.
            if (!string.IsNullOrEmpty(error)) return error;

            return base.GetPropertyError(propertyName);
        }

        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Any(x =>
                x == GetPropertyName(() => DataSource.Power)
                || x == GetPropertyName(() => DataSource.Pressure)
                || x == GetPropertyName(() => DataSource.PressureDifferential)
                || x == GetPropertyName(() => DataSource.PressureRatio)))
            {
                // All four are re-announced together because the one-of-four rule makes each
                // field's error depend on the other three; filling Power must also clear the error
                // shown on Pressure.
                TriggerGeneralPropertiesChanged();
            }

            if (e.PropertyNames.Contains(GetPropertyName(() => DataSource.SelectedParameterBag)))
            {
                RefreshBoosterView();
                TriggerGeneralPropertiesChanged();
                OnPropertyChanged(GetPropertyName(() => BoosterViewModel));

                OnPropertyChanged(nameof(PowerLabel));
            }

            if (e.PropertyNames.Any(x => x == GetPropertyName(() => DataSource.SelectedParameterBag) ||
                                          x == GetPropertyName(() => DataSource.IsActive)))
            {
                // Queued for validation on a bag replacement or an IsActive change, after the
                // child view has been rebuilt above.
                validationService.QueueInToBeValidatedItem(DataSource.SelectedParameterBag);
            }
        }

        private string GetGenericBoosterValidationError(string propertyName)
        {
            if (propertyName.Equals(GetPropertyName(() => DataSource.Power)) ||
                propertyName.Equals(GetPropertyName(() => DataSource.Pressure)) ||
                propertyName.Equals(GetPropertyName(() => DataSource.PressureDifferential)) ||
                propertyName.Equals(GetPropertyName(() => DataSource.PressureRatio)))
            {
                // Example: Power, Pressure and PressureDifferential all NaN with PressureRatio 2.5
                // gives false and no error; all four NaN returns the one-of-four message for each
                // of the four properties.
                bool allValuesEmpty = double.IsNaN(DataSource.Power) && double.IsNaN(DataSource.Pressure) &&
                                      double.IsNaN(DataSource.PressureDifferential) &&
                                      double.IsNaN(DataSource.PressureRatio);
                if (allValuesEmpty)
                {
                    return CoreStrings.UIValidation_Pump_OneOfFourRequired;
                }
            }

            return string.Empty;
        }

        private void RefreshBoosterView()
        {
            // There is no default branch: any other type leaves BoosterViewModel as it was, which
            // is null if no case has matched yet.
            switch (BoosterType)
            {
                case BoosterType.generic:
                    BoosterViewModel =
                        RegisterContent(
                            new GenericMultiphaseBoosterViewModel(DataSource.GetSelectedParameterBag<GenericBoosterParameterBag>()));
                    break;
                case BoosterType.melteToBooster:
                    BoosterViewModel =
                        RegisterContent(
                            new MelteToMultiphaseBoosterViewModel(DataSource
                                .GetSelectedParameterBag<MelteToBoosterParameterBag>()));
                    break;
                case BoosterType.melteToWetGasCompressor:
                    BoosterViewModel =
                        RegisterContent(
                            new MelteToWetGasCompressorViewModel(DataSource
                                .GetSelectedParameterBag<MelteToWetGasCompressorParameterBag>()));
                    break;
            }
        }

        private void TriggerGeneralPropertiesChanged()
        {
            OnPropertyChanged(GetPropertyName(() => DataSource.Power));
            OnPropertyChanged(GetPropertyName(() => DataSource.Pressure));
            OnPropertyChanged(GetPropertyName(() => DataSource.PressureDifferential));
            OnPropertyChanged(GetPropertyName(() => DataSource.PressureRatio));
        }
    }
}
