/*
 * Exposes a gravel pack's properties and adds a cross-object check on GravelScreenSize. It listens
 * to the gravel pack and, when the fluid link's completion model is a Darcy model, to that model
 * as well. A change to the gravel casing ID or to the wellbore diameter raises a notice for
 * GravelScreenSize, so that its error is read again. The error comes from two fluid link
 * validators in turn, and the first non-blank message is returned.
 */
using System;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Views.Well
{
    public class GravelPackViewModel : DomainObjectPropertyBagViewModel<GravelPack> 
    {
        private FluidLink _fluidLink;
        /// <summary>
        /// Null when no fluid link is given or its completion model is not a DarcyCompletionModel;
        /// in that case wellbore diameter changes are not watched.
        /// </summary>
        private DarcyCompletionModel _darcyModel;

        public GravelPackViewModel(GravelPack DataSource, FluidLink fluidLink)
            : base(DataSource)
        {
            if (fluidLink != null)
            {
                _fluidLink = fluidLink;
                if (fluidLink.CompModel != null)
                    _darcyModel = fluidLink.CompModel as DarcyCompletionModel;
            }

            this.RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSource_Changed, false));

            if (_darcyModel != null)
            {
                this.RegisterSubscription(new DomainObjectChangedSubscription(_darcyModel, DarcyModel_Changed, false));
            }
        }

        private void DarcyModel_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // The screen size value does not change here, but its validity depends on the wellbore
            // diameter, so the notice makes bindings re-read its error.
            if (e.PropertyNames.Contains("WellboreDiameter"))
                OnPropertyChanged("GravelScreenSize");
        }

        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Contains("GravelCasingId"))
                OnPropertyChanged("GravelScreenSize");
        }

        protected override string GetPropertyError(string propertyName)
        {
            if (propertyName.Equals("GravelScreenSize"))
            {
                // Without a fluid link no screen size error is reported, and base validation is
                // skipped for this property as well.
                if (_fluidLink == null)
                {
                    return string.Empty;
                }

                // The casing ID check runs first, and the well diameter check runs only if it
                // passes. If both pass, base validation decides.
                var error = FluidLinkValidator.ValidateCasingIDScreenId(_fluidLink);
                if (!string.IsNullOrWhiteSpace(error))
                    return error;

                error = FluidLinkValidator.ValidateWellDiameterScreenId(_fluidLink);
                if (!string.IsNullOrWhiteSpace(error))
                    return error;
            }

            return base.GetPropertyError(propertyName);
        }
    }
}
