/*
 * Shows one CalibrationPoint and reports an error for each of its properties. Errors come first
 * from the validation service's latest results and otherwise from checks against the owning
 * SinglePointCalibration. A finished validation rebuilds the stored error map and, at background
 * dispatcher priority, re-raises notices for Value, Pressure and Temperature so that bindings ask
 * for errors again. An edit to the point writes the bubblepoint saturated gas value back to itself
 * in a transaction, except when the edit is a Value change on the bubblepoint point itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Utility;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration
{
    public class CalibrationPointViewModel : DomainObjectPropertyBagViewModel<CalibrationPoint>
    {
        /// <summary>
        /// AtBBP marks the view model that wraps the bubblepoint saturated gas point.
        /// </summary>
        public CalibrationPointViewModel(CalibrationPoint point, SinglePointCalibration data, bool AtBBP = false) : base(point)
        {
            calibrationData = data;
            isAtBBP = AtBBP;
            // The handle is kept so DataSource_Changed can suspend this subscription during its
            // own write.
            dataSourceSubscription = RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSource_Changed));
            RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationService_ValidationCompleted));
        }

        /// <summary>
        /// Clears the map first so errors from an earlier run do not linger. When Issues is null,
        /// the method returns before any notices are queued. Only issues owned by this point are
        /// kept, and a later issue on the same property replaces an earlier one.
        /// </summary>
        protected virtual void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            this._validationErrors.Clear();
            if (e.Issues == null)
            {
                return;
            }
            var issues = e.Issues.Where(x => x.PropertyOwner == this.DataSource);
            foreach (var issue in issues)
            {
                var prop = issue.Property;
                _validationErrors[prop] = issue.Message;
            }
            // Notices are deferred to background priority on the dispatcher rather than raised
            // inside the validation callback.
            this.BeginInvoke(TriggerValidationErrors, System.Windows.Threading.DispatcherPriority.Background);
        }

        protected void TriggerValidationErrors()
        {
            // Only these three names are re-notified, so errors on any other property are not
            // re-queried here.
            List<string> propertyList = new List<string> { "Value", "Pressure", "Temperature" };
            foreach (var propAdd in propertyList)
            {
                OnPropertyChanged(propAdd);
            }
        }

        /// <summary>
        /// Checks run in this order: service errors, then a missing calibration (no error), the
        /// bubblepoint Value check, the base class for non-Value properties, and finally the
        /// point's own rule. For example, with isAtBBP true, UseCalibration on and Value NaN, the
        /// saturated-gas resource message is returned.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            if (this._validationErrors.ContainsKey(propertyName))
            {
                return this._validationErrors[propertyName];
            }

            if (calibrationData == null)
            {
                return string.Empty;
            }
            var useCalibration = calibrationData.UseCalibration;
            if (isAtBBP && propertyName.Equals(nameof(CalibrationPoint.Value)) && DataSource != null && useCalibration && double.IsNaN(DataSource.Value))
            {
                return CoreResourceStrings.Validation_BOFluid_CalibrationData_OilSaturatedGasContent;
            }

            if (!propertyName.Equals(nameof(CalibrationPoint.Value)))
            {
                return base.GetPropertyError(propertyName);
            }

            // The rule check applies only while calibration is switched on, so with calibration
            // off a Value error can come only from the service map.
            if (DataSource != null && DataSource.ValidationRule != null && useCalibration)
            {
                // validate and add validation error if any is found
                var valMsg = DataSource.ValidatePropertyWithRule(propertyName, DataSource.ValidationRule);
                if (valMsg != null)
                {
                    // The message is formatted in place before its text is returned.
                    valMsg.FormatValidationMessage();
                    return valMsg.Message;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// For a non-bubblepoint point every change triggers the rewrite; for the bubblepoint
        /// point, only changes that do not include Value do. The own subscription is suspended
        /// because on the bubblepoint instance the written object is its own DataSource.
        /// </summary>
        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            if (!isAtBBP || !e.PropertyNames.Contains(nameof(CalibrationPoint.Value)))
            {
                using (dataSourceSubscription.Suspend())
                {
                    //recalc on Bubblepoint Convergence;
                    double gasSaturation = calibrationData.BubblepointSatGas.Value;
                    using (var transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(calibrationData.BubblepointSatGas);
                        calibrationData.BubblepointSatGas.Value = gasSaturation;
                        transaction.Commit();
                    }
                }
            }
            // Value is re-notified once for each changed name, so a change listing three names
            // raises it three times.
            foreach (string name in e.PropertyNames)
            {
                this.OnPropertyChanged(name);
                this.OnPropertyChanged(nameof(CalibrationPoint.Value));
            }
        }

        protected readonly Dictionary<string, string> _validationErrors = new Dictionary<string, string>();
        private readonly SinglePointCalibration calibrationData;
        private readonly bool isAtBBP;
        private readonly ISubscription dataSourceSubscription;
    }
}
