namespace Velroren.Production.Engineering.Views.Fluid
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Validators;

    /// <summary>
    /// The View Model for the component of a compositional fluid.
    /// </summary>
    public class FluidCompositionComponentFractionViewModel : DomainObjectPropertyBagViewModel<FluidComponentFraction>
    {
        /// <summary>
        /// Held so the fluid stays the same instance for the view model's lifetime; both
        /// subscriptions and all validation go through it rather than re-reading DataSource.Fluid.
        /// </summary>
        private readonly CompositionalFluid _compositionalFluid;
        private double _molecularFraction;

        /// <summary>
        /// Initializes a new instance of the <see cref="FluidCompositionComponentFractionViewModel"/> class.
        /// </summary>
        /// <param name="fluidComponentFraction"> A fluid component fraction.</param>
        /// <param name="componentData"> A component data.</param>
        public FluidCompositionComponentFractionViewModel(FluidComponentFraction fluidComponentFraction, ComponentData componentData)
            : base(fluidComponentFraction)
        {
            if (fluidComponentFraction == null)
            {
                throw new ArgumentNullException("fluidComponentFraction");
            }

            // Must run after the null check above, since DataSource is the fraction passed to the
            // base constructor.
            this._compositionalFluid = this.DataSource.Fluid;

            this.Data = this.RegisterContent(new ComponentDataViewModel(componentData));
            // Any change on the fluid may alter the salinity or water messages shown for this row,
            // so the fluid's changes are watched, not just the fraction's.
            this.RegisterSubscription(
                new DomainObjectChangedSubscription(this._compositionalFluid, this.DataSource_Changed));
            // The salinity model type lives on the fluid's model, not the fluid, so it needs its
            // own subscription.
            this.RegisterSubscription(
                new DomainObjectChangedSubscription(this._compositionalFluid.Model, this.Model_Changed));
        }

        /// <summary>
        /// Gets or sets the component data.
        /// </summary>
        /// <value> The data.</value>
        public ComponentDataViewModel Data { get; set; }

        /// <summary>
        /// Gets or sets the molecular fraction.
        /// </summary>
        /// <value> The molecular fraction.</value>
        public double MolecularFraction
        {
            get
            {
                return this._molecularFraction;
            }

            set
            {
                this._molecularFraction = value;
                this.OnPropertyChanged("MolecularFraction");
            }
        }

        /// <summary>
        /// True if we want to disable editing for the component.
        /// This is the case for H2O when Fluid Package Model Type is Salt Analysis.
        /// </summary>
        public bool IsComponentReadOnly
        {
            // Read-only only when both hold: the component is a salt component and the package is
            // salt analysis; any other package leaves it editable.
            get { return this.Data.ComponentData.IsSaltComponent && this.Data.ComponentData.Model.FluidPackage == FluidPackageType.SaltAnalysis; }
        }

        /// <summary>
        /// Gets the validation message for the given property name considering the compositional fluid.
        /// </summary>
        private string GetValidationMessage(string propertyName)
        {
            // Validation runs against the whole fluid, since the salinity properties belong to the
            // fluid rather than to this component.
            var issue = this.validationService.ValidateProperty(this._compositionalFluid, propertyName);
            if (issue != null)
            {
                ValidationIssueMessageHelper.FormatValidationMessage(issue);

                string propertyPathFormat;
                // The prefix places the message under the salinity analysis path, adding a cations
                // or anions level when the property is one of those ions.
                if (this._compositionalFluid.Cations.Contains(propertyName))
                {
                    propertyPathFormat = CoreResourceStrings.SalinityAnalysis + CoreResourceStrings.Validation_PathSeparator +
                                         CoreResourceStrings.Cations + CoreResourceStrings.Validation_PathSeparator;
                }
                else if (this._compositionalFluid.Anions.Contains(propertyName))
                {
                    propertyPathFormat = CoreResourceStrings.SalinityAnalysis + CoreResourceStrings.Validation_PathSeparator +
                                         CoreResourceStrings.Anions + CoreResourceStrings.Validation_PathSeparator;
                }
                else
                {
                    propertyPathFormat = CoreResourceStrings.SalinityAnalysis + CoreResourceStrings.Validation_PathSeparator;
                }

                string msg = propertyPathFormat + issue.Rule.DisplayPropertyName + ": " + issue.Message;

                return msg;
            }

            // Null means no issue, so string.Join later contributes an empty line that the cleanup
            // removes.
            return null;
        }

        /// <summary>
        /// Gets the error message for the property with the given name.
        /// </summary>
        /// <remarks> Returns null (or empty) if there is no error.</remarks>
        /// <param name="propertyName">  Name of the property to retrieve the error message for.</param>
        /// <returns> The error message for the property.The default is null (or empty).</returns>
        protected override string GetPropertyError(string propertyName)
        {
            // Only the specified fraction gets fluid-level checks; every other property falls
            // through to the base rules.
            if (propertyName == "SpecifiedFraction")
            {
                // Salt components report salinity and water messages instead of the plain fraction
                // check, and only when the fluid allows salinity analysis.
                if (this.Data.ComponentData.IsSaltComponent && CompositionalFluidValidator.CanValidateSalinityAnalysis(this._compositionalFluid))
                {
                    List<string> messages = new List<string>();

                    // validate the molality of the salt water component.
                    messages.Add(CompositionalFluidValidator.ValidateWaterFractionExistence(this._compositionalFluid, false));

                    switch (this._compositionalFluid.Model.SalinityModelType)
                    {
                        case SalinityModelType.IonAnalysis:
                            // validate the salt components.
                            messages.Add(CompositionalFluidValidator.ValidateCations(this._compositionalFluid, true));
                            messages.Add(CompositionalFluidValidator.ValidateAnions(this._compositionalFluid, true));

                            // validate the individual ions.
                            foreach (SaltAnalysisIon ionValue in Enum.GetValues(typeof(SaltAnalysisIon)))
                            {
                                // Every ion value is checked by its enum name, so each
                                // SaltAnalysisIon name must match a property name on the fluid.
                                messages.Add(this.GetValidationMessage(ionValue.ToString()));
                            }

                            break;

                        case SalinityModelType.TDS:
                            // validate the TDS.
                            messages.Add(this.GetValidationMessage("TotalDissolvedSolids"));
                            break;
                    }

                    // Only the property matching the chosen density type is checked; other types
                    // add nothing.
                    switch (this._compositionalFluid.SaltWaterDensityType)
                    {
                        case SaltWaterDensityType.Density:
                            messages.Add(this.GetValidationMessage("SaltWaterDensity"));
                            break;
                        case SaltWaterDensityType.Salinity:
                            messages.Add(this.GetValidationMessage("SaltWaterSalinity"));
                            break;
                    }

                    // Validators may return null or empty results, so joining leaves blank lines
                    // between real messages.
                    string message = string.Join(Environment.NewLine, messages);
                    // Strips whitespace-only lines and their line breaks; if nothing failed the
                    // result is empty, which means no error.
                    message = SafeRegex.Replace(message, @"^\s+$[\r\n]*", string.Empty, RegexOptions.Multiline);
                    return message;
                }
                else if (this.DataSource.Component.Name == "Water")
                {
                    // if water component is validated, then need to validate the below properties to ensure water.fraction is calculate-able
                    string msg = CompositionalFluidValidator.ValidateWaterFractionForRequiredData(this._compositionalFluid, false);

                    // The fraction itself is checked only once the data needed to compute the
                    // water fraction is complete; otherwise that missing-data message is shown
                    // instead.
                    if (string.IsNullOrEmpty(msg))
                    {
                        return FluidComponentFractionValidator.ValidateFluidComponentSpecifiedFraction(this.DataSource);
                    }
                    else
                    {
                        return msg;
                    }
                }
                else
                {
                    return FluidComponentFractionValidator.ValidateFluidComponentSpecifiedFraction(this.DataSource);
                }
            }

            return base.GetPropertyError(propertyName);
        }

        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            foreach (string changedProperty in e.PropertyNames)
            {
                // These are the fluid properties whose change can alter the messages built in
                // GetPropertyError, so the error is requested again whenever one changes.
                if (changedProperty == "ComponentFractions" || changedProperty == "TotalDissolvedSolids" ||
                    changedProperty == "SaltWaterDensityType" || changedProperty == "SaltWaterDensity" ||
                    changedProperty == "SaltWaterSalinity" ||
                    changedProperty == "SodiumIon" || changedProperty == "CalciumIon" ||
                    changedProperty == "MagnesiumIon" || changedProperty == "PotassiumIon" ||
                    changedProperty == "StrontiumIon" || changedProperty == "BariumIon" ||
                    changedProperty == "IronIon" || changedProperty == "ChlorideIon" ||
                    changedProperty == "SulphateIon" || changedProperty == "BicarbonateIon" ||
                    changedProperty == "BromideIon")
                {
                    // Raising a change for the specified fraction makes the binding query
                    // GetPropertyError again, refreshing the shown error.
                    this.OnPropertyChanged("SpecifiedFraction");
                }
            }
        }

        private void Model_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Contains("SalinityModelType"))
            {
                // A change of salinity model switches which salinity checks apply, so both
                // fraction values are told to refresh.
                this.OnPropertyChanged("SpecifiedFraction");
                this.OnPropertyChanged("MolecularFraction");
            }
        }
    }
}
