/*
 * Presents a distributed horizontal completion model and exposes its liquid and gas productivity
 * indices as NaN when the fluid link resolves to no associated fluid. It listens to its own
 * property changes, to changes on the model's fluid link and to the validation service. Geometry
 * edits re-notify the three linked geometry properties, and fluid changes re-notify both
 * calculated indices. A finished validation run refills an error map keyed by property name, which
 * GetPropertyError reads before the base; a deferred pass then raises a change for every model
 * property so those errors are fetched again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    public class IPRModelJoshiSSViewModel : IPRModelDistributedHorizontalViewModel
    {
        /// <summary>
        /// Built once per type from the public properties of DistributedCompletionModel; only its
        /// keys are read, as the names to re-notify after validation.
        /// </summary>
        private static readonly Dictionary<string, PropertyInfo> DistributedCompletionModelProperties;

        static IPRModelJoshiSSViewModel()
        {
            DistributedCompletionModelProperties = new Dictionary<string, PropertyInfo>();

            var properties = typeof(DistributedCompletionModel).GetProperties();
            foreach (var property in properties)
            {
                // Assigning by indexer rather than Add means a repeated name, such as a hidden
                // base property, overwrites the earlier entry instead of throwing.
                DistributedCompletionModelProperties[property.Name] = property;
            }
        }

        private readonly HashSet<string> _propertyErrors = new HashSet<string>();
        /// <summary>
        /// Maps a property name to the message from the latest validation run; it is cleared at the
        /// start of each run.
        /// </summary>
        private readonly Dictionary<string, string> _validationErrors = new Dictionary<string, string>();
        /// <summary>
        /// Kept so the self-listening handler can suspend it and Dispose can unregister it.
        /// </summary>
        private ISubscription notifyPropertyChangedSubscription;

        public IPRModelJoshiSSViewModel(DistributedCompletionModel model, IFluidLinkViewModel link, bool performCalculation = true)
            : base(model, link, new SkinDistributedViewModel(model, link, performCalculation), performCalculation)
        {
            this.notifyPropertyChangedSubscription = this.RegisterSubscription(new NotifyPropertyChangedSubscription(this, this.IPRModelJoshiSSViewModel_PropertyChanged));
            this.RegisterSubscription(new DomainObjectChangedSubscription(model.FluidLink, this.FluidLink_Changed));
            this.AddSupportForEffectiveHorizontalWellLength();

            this.RegisterSubscription(new ValidationCompletedSubscription(this.validationService, this.ValidationService_ValidationCompleted));
        }

        public double LiquidPICalculated
        {
            get
            {
                // NaN only when the whole chain from fluid link to network exists and its
                // associated fluid is a null object; a broken chain still shows the model's value.
                return this.CheckIsAssociatedFluidNullValue() ? double.NaN : this.DataSource.LiquidPI;
            }
        }

        public double GasPICalculated
        {
            get
            {
                return this.CheckIsAssociatedFluidNullValue() ? double.NaN : this.DataSource.GasPI;
            }
        }

        protected override string GetPropertyError(string propertyName)
        {
            // A validation-service message for the name wins over the base error; a null or
            // whitespace-only result counts as no error and drops the name from _propertyErrors.
            var result = this._validationErrors.ContainsKey(propertyName) ? this._validationErrors[propertyName] : base.GetPropertyError(propertyName);
            if (string.IsNullOrWhiteSpace(result))
            {
                this._propertyErrors.Remove(propertyName);
            }
            else
            {
                this._propertyErrors.Add(propertyName);
            }

            return result;
        }

        protected virtual void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            this._validationErrors.Clear();
            // With no issues the map stays empty and no re-notify is queued.
            if (e.Issues == null)
            {
                return;
            }

            // Only issues owned by this model are kept, and the list returned by
            // AddBoreholeDiameterToValidationIssues is used from here on.
            var modelValidationIssues = e.Issues.Where(x => x.PropertyOwner == this.DataSource).ToList();
            modelValidationIssues = this.AddBoreholeDiameterToValidationIssues(e, modelValidationIssues);
            foreach (var item in modelValidationIssues)
            {
                var key = item.Property;
                // Indexer assignment means a later issue for the same property replaces the
                // earlier message.
                this._validationErrors[key] = item.Message;
            }

            // Queued on the dispatcher at Background priority, so the re-notify runs after the
            // current work rather than inside the validation callback.
            this.BeginInvoke(new Action(this.TriggerValidationErrors), DispatcherPriority.Background);
        }

        protected void TriggerValidationErrors()
        {
            foreach (var propertyName in DistributedCompletionModelProperties.Keys)
            {
                this.OnPropertyChanged(propertyName);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Clearing the field makes a second Dispose skip the unregister.
            if (this.notifyPropertyChangedSubscription != null)
            {
                this.UnregisterSubscription(this.notifyPropertyChangedSubscription);
                this.notifyPropertyChangedSubscription = null;
            }

            base.Dispose(disposing);
        }

        private bool CheckIsAssociatedFluidNullValue()
        {
            return this.DataSource.FluidLink != null
                   && this.DataSource.FluidLink.WellString != null
                   && this.DataSource.FluidLink.WellString.Borehole != null
                   && this.DataSource.FluidLink.WellString.Borehole.WellHead != null
                   && this.DataSource.FluidLink.WellString.Borehole.WellHead.Network != null
                   && DataHelper.IsNullObject(this.DataSource.FluidLink.GetAssociatedFluid(this.DataSource.FluidLink.WellString.Borehole.WellHead.Network.Model));
        }

        private void IPRModelJoshiSSViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("WellLength") || e.PropertyName.Equals("ReservoirExtent") || e.PropertyName.Equals("LocationEccen"))
            {
                // Suspending stops the three notifications raised here from re-entering this
                // handler, so a change to any one of them re-notifies all three once instead of
                // looping.
                using (this.notifyPropertyChangedSubscription.Suspend())
                {
                    this.OnPropertyChanged("WellLength");
                    this.OnPropertyChanged("ReservoirExtent");
                    this.OnPropertyChanged("LocationEccen");
                }
            }

            if (e.PropertyName.Equals("LiquidPI"))
            {
                this.OnPropertyChanged("LiquidPICalculated");
            }

            if (e.PropertyName.Equals("GasPI"))
            {
                this.OnPropertyChanged("GasPICalculated");
            }
        }

        /// <summary>
        /// A change of associated fluid can change whether the calculated indices are NaN, so both
        /// are re-notified.
        /// </summary>
        private void FluidLink_Changed(object sender, Model.Infrastructure.Hosting.DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Contains("AssociatedBlackOilFluid") || e.PropertyNames.Contains("AssociatedCompositionalFluid") || e.PropertyNames.Contains("AssociatedFluid"))
            {
                this.OnPropertyChanged("GasPICalculated");
                this.OnPropertyChanged("LiquidPICalculated");
            }
        }
    }
}
