/*
 * Presents generic equipment as a property bag, adding a location child view model and validation
 * of its pressure and temperature specifications. A static map links each spec value to the
 * property name it drives. GetPropertyError checks those six properties against the equipment
 * validator. A domain-change subscription re-raises notifications for the validator's properties
 * so views re-read them after any edit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views
{
    public class GenericEquipmentViewModel : DomainObjectPropertyBagViewModel<GenericEquipment>
    {
        /// <summary>
        /// Shared by all instances and built on the first read of PropNamesMapCollection. Keys are
        /// pressure and temperature spec values, and values are bag property names.
        /// </summary>
        private static Dictionary<object, string> _propNamesMapCollection;

        public GenericEquipmentViewModel(GenericEquipment model)
            : base(model)
        {
            LocationViewModel = RegisterContent(new LocationViewModel(model.Location));
            // Calls DataSource_Changed whenever the equipment object reports a change.
            RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSource_Changed, false));
        }

        public override System.Windows.Media.ImageSource Image
        {
            get { return ImageKey.Equipment.ToImageSource(ImageSizes.Size16); }
        }

        public override Dictionary<Object, string> PropNamesMapCollection
        {
            get
            {
                if (_propNamesMapCollection == null)
                {
                    _propNamesMapCollection = new Dictionary<Object, string>();
                    _propNamesMapCollection.Add(EquipmentPressureSpec.dischargePressure, "DischargePressure");
                    _propNamesMapCollection.Add(EquipmentPressureSpec.deltaPressure, "PressureDrop");
                    _propNamesMapCollection.Add(EquipmentPressureSpec.pressureRatio, "PressureRatio");
                    _propNamesMapCollection.Add(EquipmentTemperatureSpec.deltaTemperature, "TemperatureDifferential");
                    _propNamesMapCollection.Add(EquipmentTemperatureSpec.dischargeTemperature, "DischargeTemperature");
                    _propNamesMapCollection.Add(EquipmentTemperatureSpec.duty, "Duty");
                }

                return _propNamesMapCollection;
            }
        }

        public LocationViewModel LocationViewModel { get; private set; }

        /// <summary>
        /// For the six spec properties, a validator entry with this name and a false flag means no
        /// error, and the base check is skipped. Otherwise, if neither a pressure nor a temperature
        /// spec is set (both NaN), the one-of-two-required message is returned; any other case
        /// falls through to the base check.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            switch (propertyName)
            {
                case "PressureDrop":
                case "DischargePressure":
                case "PressureRatio":
                case "TemperatureDifferential":
                case "DischargeTemperature":
                case "Duty":
                    if (GenericEquipmentValidator.ValidatePressureTemperaturePropertySpecifications(DataSource).Any(item => item.Value.Item1 == propertyName && !item.Value.Item2))
                    {
                        return string.Empty;
                    }
                    if (double.IsNaN(DataSource.GetPressureSpec()) && double.IsNaN(DataSource.GetTemperatureSpec()))
                    {
                        return CoreResourceStrings.Validation_GenrericEquipment_OneOfTwoRequired;
                    }
                    break;
                default:
                    break;
            }
            return base.GetPropertyError(propertyName);
        }

        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Re-announces each of the validator's property names not already in this change
            // event, since each one's error depends on the other specs.
            var defaultSpecs = GenericEquipmentValidator.ValidatePressureTemperaturePropertySpecifications(DataSource).Select(item => item.Value.Item1).ToArray();
            foreach (string propertyName in defaultSpecs)
            {
                if (!e.GetPropertyNames().Contains(propertyName))
                {
                    OnPropertyChanged(propertyName);
                }
            }
        }
    }
}
