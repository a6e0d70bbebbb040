/*
 * Exposes one calibration tuning factor of a data-matching operation for editing: whether it is
 * enabled, and its minimum and maximum bounds. Each setter writes to the underlying calculation
 * variable inside a transaction, then raises change notifications for the properties whose
 * validation depends on it, so bound views re-read and revalidate them. GetPropertyError decides
 * the message for each property from the factor's identity within the operation, the state of the
 * operation's flow-correlation lists and the current bounds.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration
{
    public class FlowCorrelationTuningFactorViewModel : ViewModel
    {
        /// <summary>
        /// Holds the vertical and horizontal flow-correlation lists and the friction, holdup and
        /// UValue factors that validation compares this factor against.
        /// </summary>
        private readonly DataMatchingOperation operation;
        private readonly CalculationVariable tuningFactor;
        private readonly IValidationService validationService;

        public FlowCorrelationTuningFactorViewModel(
            CalculationVariable factor, 
            DataMatchingOperation operation, 
            IValidationService validationService)
        {
            this.operation = operation;
            this.tuningFactor = factor;
            this.validationService = validationService;
            // Either list changing can make an enabled IsSelected valid or invalid, so both lists
            // re-raise IsSelected.
            this.RegisterSubscription(new CollectionChangedSubscription(this.operation.VerticalFlowCorrelations, FlowCorrelationSelectionChanged, false));
            this.RegisterSubscription(new CollectionChangedSubscription(this.operation.HorizontalFlowCorrelations, FlowCorrelationSelectionChanged, false));
        }

        private void FlowCorrelationSelectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.OnPropertyChanged(() => IsSelected);
        }

        public bool IsSelected
        {
            get { return this.tuningFactor.IsEnabled; }
            set
            {
                // Enabling or disabling switches whether the bounds are validated at all, so
                // MinValue and MaxValue are re-raised too.
                this.tuningFactor.InsideTransaction(transaction => this.tuningFactor.IsEnabled = value);
                this.OnPropertyChanged(() => IsSelected);
                this.OnPropertyChanged(() => MaxValue);
                this.OnPropertyChanged(() => MinValue);
            }
        }

        public double MaxValue
        {
            get { return this.tuningFactor.MaxValue; }
            set
            {
                this.tuningFactor.InsideTransaction(transaction => this.tuningFactor.MaxValue = value);
                // MinValue is re-raised with MaxValue because the min-greater-than-max check reads
                // both; for example, setting MaxValue to 2 while MinValue is 5 puts MinValue in
                // error as well.
                this.OnPropertyChanged(() => MaxValue);
                this.OnPropertyChanged(() => MinValue);
            }
        }

        public double MinValue
        {
            get { return this.tuningFactor.MinValue; }
            set
            {
                this.tuningFactor.InsideTransaction(transaction => this.tuningFactor.MinValue = value);
                this.OnPropertyChanged(() => MinValue);
                this.OnPropertyChanged(() => MaxValue);
            }
        }

        public string Name
        {
            get { return this.tuningFactor.DisplayName; }
        }

        protected override string GetPropertyError(string propertyName)
        {
            string error = null;
            // Name is never validated, and a disabled factor has no errors, so both cases fall
            // through and return null.
            if (propertyName != GetPropertyName(() => Name) && IsSelected)
            {
                // An enabled friction or holdup factor is an error when its direction has no flow
                // correlations; reference equality with the operation's factor fields picks the
                // message.
                if (propertyName == GetPropertyName(() => IsSelected))
                {
                    if (!this.operation.HorizontalFlowCorrelations.Any())
                    {
                        if (this.tuningFactor == this.operation.HorizontalFrictionFactor)
                        {
                            return CoreResourceStrings.Validation_DataMatching_DisableHorizontalFrictionFactor;
                        }

                        if (this.tuningFactor == this.operation.HorizontalHoldupFactor)
                        {
                            return CoreResourceStrings.Validation_DataMatching_DisableHorizontalHoldupFactor;
                        }
                    }

                    if (!this.operation.VerticalFlowCorrelations.Any())
                    {
                        if (this.tuningFactor == this.operation.VerticalFrictionFactor)
                        {
                            return CoreResourceStrings.Validation_DataMatching_DisableVerticalFrictionFactor;
                        }

                        if (this.tuningFactor == this.operation.VerticalHoldupFactor)
                        {
                            return CoreResourceStrings.Validation_DataMatching_DisableVerticalHoldupFactor;
                        }
                    }

                    // An empty string marks IsSelected as valid, and the bound checks below are
                    // not run for it.
                    return string.Empty;
                }
                else if (this.Name == this.operation.UValue.DisplayName)
                {
                    // The UValue factor, matched by display name, gets a fixed range of 0 to 1e10
                    // for both bounds.
                    if (propertyName == GetPropertyName(() => MinValue))
                    {
                        if (this.MinValue < 0 ||
                            this.MinValue > 1e10)
                        {
                            // For example, a MinValue of -1 yields this range message, and the
                            // order check below is then skipped.
                            error = String.Format(CoreResourceStrings.Validation_ValueBetweenRange,
                                0d, 1e10);
                        }
                    }

                    if (propertyName == GetPropertyName(() => MaxValue))
                    {
                        if (this.MaxValue < 0 ||
                            this.MaxValue > 1e10)
                        {
                            error = String.Format(CoreResourceStrings.Validation_ValueBetweenRange,
                                0d, 1e10);
                        }
                    }

                    // The order check runs only when no range error was found, so a single message
                    // is reported per property.
                    if (string.IsNullOrEmpty(error))
                    {
                        if (this.MinValue > this.MaxValue)
                        {
                            error = CoreResourceStrings.Validation_PT_CalculatedVariable_CustomMinLargerThanMax;
                        }
                    }
                }
                else
                {
                    // Other factors get their rules from the validation service, keyed by this
                    // view model's type and the property name; any property other than MinValue
                    // passes MaxValue.
                    var issue = this.validationService.ValidateProperty(GetType(), propertyName,
                        propertyName == GetPropertyName(() => MinValue) ? this.MinValue : this.MaxValue);
                    if (issue != null)
                    {
                        // The message is formatted before it is read.
                        issue.FormatValidationMessage();
                        error = issue.Message;
                    }

                    if (string.IsNullOrEmpty(error))
                    {
                        if (this.MinValue > this.MaxValue)
                        {
                            error = CoreResourceStrings.Validation_PT_CalculatedVariable_CustomMinLargerThanMax;
                        }
                    }
                }

                // Null here means the enabled factor's property passed every check.
                return error;
            }

            return null;
        }
    }
}
