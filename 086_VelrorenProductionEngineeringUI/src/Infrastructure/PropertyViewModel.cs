using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.UI.Infrastructure
{
    /// <summary>
    /// The view model of one editable property, made by an <see cref="IPropertyViewModelFactory"/>:
    /// its value as shown (in the current UI unit of its measurement) and as stored, its unit, its
    /// default and its error. Subclasses read and write the value; a change of the unit settings
    /// shows the value again in the new unit.
    /// </summary>
    public abstract class PropertyViewModel : ViewModel
    {
        private readonly Func<string, string> _getPropertyError;

        protected PropertyViewModel(string propertyName, Type type, string unitMeasurement, IUnitServiceSettings unitServiceSettings,
            Func<string, string> getPropertyError, bool subscribeToUnitService)
        {
            PropertyName = propertyName;
            Type = type;
            UnitMeasurement = unitMeasurement;
            _getPropertyError = getPropertyError;
            if (subscribeToUnitService && unitServiceSettings != null)
            {
                RegisterSubscription(new UnitSettingsChangedSubscription(unitServiceSettings, (sender, e) =>
                {
                    OnPropertyChanged(nameof(Unit));
                    OnPropertyChanged(nameof(Value));
                }));
            }
        }

        /// <summary>The name of the property shown.</summary>
        public string PropertyName { get; }

        /// <summary>The type of the property's value.</summary>
        public Type Type { get; }

        /// <summary>The measurement of the value, or null when it has no unit.</summary>
        public string UnitMeasurement { get; }

        private string _unit;

        /// <summary>The symbol of the unit the value is shown in: the one set, else the current UI unit of the measurement; empty when the value has no unit.</summary>
        public string Unit
        {
            get { return _unit ?? (string.IsNullOrWhiteSpace(UnitMeasurement) ? string.Empty : UnitsHelper.GetCurrentOrDefaultUISystemActiveSymbol(UnitMeasurement)); }
            set
            {
                _unit = value;
                OnPropertyChanged(nameof(Unit));
                OnPropertyChanged(nameof(Value));
            }
        }

        /// <summary>The symbols of the units of the property's measurement, to choose from.</summary>
        public IEnumerable<string> UnitSource =>
            string.IsNullOrWhiteSpace(UnitMeasurement)
                ? Enumerable.Empty<string>()
                : (ServiceDirectory.GetService<IUnitServiceSettings>()?.CurrentCatalog?.GetUnitMeasurement(UnitMeasurement)?.Units ?? Enumerable.Empty<IUnit>()).Select(u => u.Symbol);

        /// <summary>The value as shown.</summary>
        public object Value
        {
            get { return GetValue(); }
            set
            {
                SetValue(value);
                OnPropertyChanged(nameof(Value));
                OnPropertyChanged(nameof(StorageValue));
            }
        }

        /// <summary>The value as stored (in the invariant unit).</summary>
        public object StorageValue
        {
            get { return GetStorageValue(); }
            set
            {
                SetStorageValue(value);
                OnPropertyChanged(nameof(Value));
                OnPropertyChanged(nameof(StorageValue));
            }
        }

        public object DefaultValue => GetDefaultValue();

        protected abstract object GetValue();

        protected abstract void SetValue(object value);

        protected virtual object GetStorageValue() => GetValue();

        protected virtual void SetStorageValue(object value) => SetValue(value);

        protected virtual object GetDefaultValue() => null;

        /// <summary>The value's error is the error that the owner reports on the property.</summary>
        protected override string GetPropertyError(string propertyName)
        {
            return propertyName == nameof(Value) || propertyName == nameof(StorageValue) ? _getPropertyError?.Invoke(PropertyName) : null;
        }
    }
}
