/*
 * Extends the fluid-source view model for equipment so that a missing-fluid message shows on the
 * GlobalFluid field. When validation completes, the handler keeps the first issue on this
 * equipment whose message contains the no-associated-fluid text. It then queues a background
 * dispatcher refresh that raises two GlobalFluid notifications. During the first notification the
 * getter returns a placeholder view model, so bound views see a changed value and query the error
 * again before the real value comes back.
 */
using System;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Common;
using System.Windows.Threading;
using Velroren.Production.Engineering.Views.Fluid;

namespace Velroren.Production.Engineering.Views
{
    using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;
    internal class EquipmentFluidSourceViewModel : FluidSourceViewModel
    {
        Equipment _source;
        private readonly NamedItemViewModel _dummyViewModel;
        /// <summary>
        /// True only inside TriggerValidationErrors, between its two notifications, so that the
        /// GlobalFluid getter returns the placeholder.
        /// </summary>
        private bool _UpdatingValidation;
        private readonly WellString _wellString;
        private string fluidValidationError;

        #region construction

        public EquipmentFluidSourceViewModel(IFluidSource fluidSource, Model model, WellString wellString = null)
            :base(fluidSource, model)
        {
            fluidValidationError = string.Empty;
            _source = fluidSource as Equipment;
            _wellString = wellString;

            var validationService = ServiceDirectory.GetService<IValidationService>();
            if (validationService != null)
                RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationService_ValidationCompleted));

            RegisterContent(_dummyViewModel = new NamedItemViewModel(_source));
        }

        #endregion

        #region Validation

        void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            // Cleared first, so a pass with null issues or no matching issue removes a message
            // left by an earlier pass.
            fluidValidationError = string.Empty;

            if (e.Issues == null)
                return;

            var myIssues = e.Issues.Where(x => x.PropertyOwner == _source
                && x.Message.Contains(CoreResourceStrings.Validation_NoAssociatedFluid))
                .ToList();

            if (myIssues.Any())
                fluidValidationError = myIssues.First().Message;

            BeginInvoke(new Action(TriggerValidationErrors), System.Windows.Threading.DispatcherPriority.Background);
        }

        #region public properties

        public override NamedItemViewModel GlobalFluid
        {
            get
            {
                if (_UpdatingValidation == true)
                    return _dummyViewModel;
                return base.GlobalFluid;
            }
            set
            {
                base.GlobalFluid = value;
            }
        }

        private void TriggerValidationErrors()
        {
            _UpdatingValidation = true;
            OnPropertyChanged(() => GlobalFluid);
            _UpdatingValidation = false;
            OnPropertyChanged(() => GlobalFluid);
        }

        #endregion

        protected override string GetPropertyError(string propertyName)
        {
            // Takes precedence over the stored message. With no fluid chosen, and the well head
            // set for fixed gas-lift injection through this same well string, the missing-fluid
            // text is returned. Otherwise the stored message, which may be empty, is returned for
            // any property name.
            if (propertyName == nameof(GlobalFluid) && 
                GlobalFluid == null && 
                _wellString != null && 
                _wellString.Borehole.WellHead.UseGasLiftFixedInjectionInAdvancedWell &&
                _wellString.Borehole.WellHead.InjectionThroughWellString == _wellString)
                return CoreResourceStrings.Validation_NoAssociatedFluid;
            return fluidValidationError;
        }
    }
    #endregion
}
