/*
 * Extends the distributed horizontal IPR view model with errors from the validation service mapped
 * onto its properties, NaN-guarded PI values, and linked notices between paired geometry
 * properties. The static constructor gathers the names of every public DistributedCompletionModel
 * property plus the tubing section's borehole diameter. After each validation pass, issues owned
 * by this model are stored by property name, and a background callback raises a notice for each
 * gathered name, so bindings read their errors again. A property-changed subscription re-raises
 * notices for paired properties and suspends itself meanwhile, so those notices do not loop back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    public class IPRModelBabuOdehPSSViewModel : IPRModelDistributedHorizontalViewModel
    {
        /// <summary>
        /// Names that TriggerValidationErrors notifies after each validation pass.
        /// </summary>
        private static readonly HashSet<string> DistributedCompletionModelProperties;
        private readonly HashSet<string> _propertyErrors = new HashSet<string>();
        /// <summary>
        /// Latest validation service message per property, emptied at the start of each pass; an
        /// entry here takes precedence over the base error.
        /// </summary>
        private readonly Dictionary<string, string> _validationErrors = new Dictionary<string, string>();
        private static readonly string boreHolePropertyName;
        private ISubscription notifyPropertyChangedSubscription;

        static IPRModelBabuOdehPSSViewModel()
        {
            DistributedCompletionModelProperties = new HashSet<string>();
            // The borehole diameter belongs to TubingSection, so its name is added separately;
            // issues on it are shown under WellRw.
            boreHolePropertyName = Expressions.GetPropertyName<TubingSection, double>(m => m.BoreholeDiameter);
            DistributedCompletionModelProperties.Add(boreHolePropertyName);
            PropertyInfo[] properties =
                typeof(DistributedCompletionModel).GetProperties();
            foreach (PropertyInfo propertyInfo in properties)
            {
                DistributedCompletionModelProperties.Add(propertyInfo.Name);
            }
        }

        public IPRModelBabuOdehPSSViewModel(DistributedCompletionModel model, IFluidLinkViewModel link, bool performCalculation = true)
            : base(model, link, new SkinDistributedViewModel(model, link, performCalculation), performCalculation)
        {
            // Kept in a field so the handler can suspend it and Dispose can unregister it.
            notifyPropertyChangedSubscription = RegisterSubscription(new NotifyPropertyChangedSubscription(this, IPRModelBabuOdehPSSViewModel_PropertyChanged, false));

            RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationService_ValidationCompleted, false));
            AddSupportForEffectiveHorizontalWellLength();
        }

        public double LiquidPICalculated
        {
            get
            {
                // NaN only when the whole chain from fluid link to network exists and the
                // associated fluid for the network model is a null object; if any link in the
                // chain is null, the model's value is shown.
                return CheckIsAssociatedFluidNullValue() ? double.NaN : DataSource.LiquidPI;
            }
        }

        public double GasPICalculated
        {
            get
            {
                return CheckIsAssociatedFluidNullValue() ? double.NaN : DataSource.GasPI;
            }
        }

        protected override string GetPropertyError(string propertyName)
        {
            // A stored service message wins even when base validation finds nothing. Each call
            // also adds the name to _propertyErrors or removes it, according to whether the
            // message is blank.
            var errorMsg = this._validationErrors.ContainsKey(propertyName)
                ? this._validationErrors[propertyName]
                : base.GetPropertyError(propertyName);

            if (string.IsNullOrWhiteSpace(errorMsg))
            {
                this._propertyErrors.Remove(propertyName);
            }
            else
            {
                this._propertyErrors.Add(propertyName);
            }

            return errorMsg;
        }

        #region event handler

        protected virtual void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            // Emptied before the null check, so fixed errors disappear even when a pass reports no
            // issues.
            _validationErrors.Clear();

            if (e.Issues == null)
            {
                return;
            }

            var validationIssues = e.Issues.Where(x => x.PropertyOwner == DataSource).ToList();
            validationIssues = AddBoreholeDiameterToValidationIssues(e, validationIssues);
            foreach (ValidationIssue issue in validationIssues)
            {
                var property = issue.Property;
                // A borehole diameter issue is stored under WellRw, so it appears on that field of
                // this view.
                if (property == boreHolePropertyName)
                {
                    property = Expressions.GetPropertyName<DistributedCompletionModel, double>(d => d.WellRw);
                }

                // A later issue for the same property overwrites an earlier one, so each property
                // keeps one message.
                this._validationErrors[property] = issue.Message;
            }

            // Queued at background priority, so the notices are raised after the validation
            // callback returns.
            this.BeginInvoke(TriggerValidationErrors, System.Windows.Threading.DispatcherPriority.Background);
        }
       
        protected void TriggerValidationErrors()
        {
            // Every gathered name is notified, not only those with issues, so errors removed by
            // the clear also vanish from the view.
            foreach (var prop in DistributedCompletionModelProperties)
            {
                OnPropertyChanged(prop);
            }
        }

        #endregion

        /// <summary>
        /// Only this one subscription is unregistered here; the others registered in the
        /// constructor are left to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (notifyPropertyChangedSubscription != null)
            {
                UnregisterSubscription(notifyPropertyChangedSubscription);
                notifyPropertyChangedSubscription = null;
            }

            base.Dispose(disposing);
        }

        private bool CheckIsAssociatedFluidNullValue()
        {
            return DataSource.FluidLink != null
                && DataSource.FluidLink.WellString != null
                && DataSource.FluidLink.WellString.Borehole != null
                && DataSource.FluidLink.WellString.Borehole.WellHead != null
                && DataSource.FluidLink.WellString.Borehole.WellHead.Network != null
                && DataHelper.IsNullObject(DataSource.FluidLink.GetAssociatedFluid(DataSource.FluidLink.WellString.Borehole.WellHead.Network.Model));
        }

        private void IPRModelBabuOdehPSSViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Each property in a pair is re-notified when its partner changes, so bindings on both
            // read their values and errors again.
            if (e.PropertyName.Equals(nameof(DataSource.LocationXPos)) || e.PropertyName.Equals(nameof(DataSource.ReservoirXDim)))
            {
                // While suspended, the notices raised inside do not re-enter this handler.
                using (notifyPropertyChangedSubscription.Suspend())
                {
                    OnPropertyChanged(nameof(DataSource.LocationXPos));
                    OnPropertyChanged(nameof(DataSource.ReservoirXDim));
                }
            }
            else if (e.PropertyName.Equals(nameof(DataSource.LocationYPos)) || e.PropertyName.Equals(nameof(DataSource.ReservoirYDim)))
            {
                using (notifyPropertyChangedSubscription.Suspend())
                {
                    OnPropertyChanged(nameof(DataSource.LocationYPos));
                    OnPropertyChanged(nameof(DataSource.ReservoirYDim));
                }
            }
            else if (e.PropertyName.Equals(nameof(DataSource.LocationZPos)) || e.PropertyName.Equals(nameof(DataSource.ReservoirThickness)))
            {
                using (notifyPropertyChangedSubscription.Suspend())
                {
                    OnPropertyChanged(nameof(DataSource.LocationZPos));
                    OnPropertyChanged(nameof(DataSource.ReservoirThickness));
                }
            }

            // Separate ifs rather than else-ifs, so one change can notify several pairs. For
            // example, a ReservoirYDim change notifies LocationYPos and ReservoirYDim, then
            // WellLength and ReservoirYDim.
            if (e.PropertyName.Equals(nameof(DataSource.WellLength)) || e.PropertyName.Equals(nameof(DataSource.ReservoirYDim)))
            {
                using (notifyPropertyChangedSubscription.Suspend())
                {
                    OnPropertyChanged(nameof(DataSource.WellLength));
                    OnPropertyChanged(nameof(DataSource.ReservoirYDim));
                }
            }

            if (e.PropertyName.Equals(nameof(DataSource.LocationYPos)) || e.PropertyName.Equals(nameof(DataSource.WellLength)))
            {
                using (notifyPropertyChangedSubscription.Suspend())
                {
                    OnPropertyChanged(nameof(DataSource.LocationYPos));
                    OnPropertyChanged(nameof(DataSource.WellLength));
                }
            }

            // Raw PI changes are forwarded to the calculated wrappers, which may show NaN instead.
            if (e.PropertyName.Equals(nameof(DataSource.LiquidPI)))
            {
                OnPropertyChanged(nameof(LiquidPICalculated));
            }

            if (e.PropertyName.Equals(nameof(DataSource.GasPI)))
            {
                OnPropertyChanged(nameof(GasPICalculated));
            }
        }
    }
}
