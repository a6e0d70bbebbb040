using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>
    /// Fluid Phase Ratios view model.
    /// </summary>
    public class FluidPhaseRatiosViewModel : DomainObjectPropertyCompositeViewModel<Model.StandardDomain.Fluid>
    {
        /// <summary>
        /// The model associated with the dataSource.
        /// </summary>
        private readonly Model.StandardDomain.Model _model;

        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="FluidPhaseRatiosViewModel"/> class.
        /// </summary>
        /// <param name="fluid">The fluid.</param>
        /// <param name="model">The model.</param>
        /// <param name="viewModelFactory">The view model factory.</param>
        public FluidPhaseRatiosViewModel(Model.StandardDomain.Fluid fluid, Model.StandardDomain.Model model, IPropertyViewModelFactory viewModelFactory)
            : base(fluid, viewModelFactory, true)
        {
            // The model is kept only to read FluidType; the fluid itself is the DataSource.
            this._model = model;

            // The subscription keeps the selected ratio fields in step with edits made to the
            // fluid from anywhere, not only through this view.
            RegisterSubscription(new DomainObjectChangedSubscription(fluid, this.DataSource_Changed, false));
        }

        #endregion

        #region Gas ratio properties

        /// <summary>
        /// Gets the Gas Oil Ratio property.
        /// As seen in IFluidRatios the underlying properties are GLR, GOR, LGR, OGR.
        /// </summary>
        public virtual PropertyViewModel GasOilRatio
        {
            get
            {
                // Returns null when the fluid does not carry ratios or when UseGasRatio holds a
                // value not listed here, so the bound field shows nothing rather than a wrong
                // ratio.
                if (DataSource is IFluidRatios)
                {
                    switch (((IFluidRatios)DataSource).UseGasRatio)
                    {
                        case GasOilRatioType.GLR:
                            // The keys must match the IFluidRatios property names exactly, because
                            // the indexer resolves them by name.
                            return this["GLR"];

                        case GasOilRatioType.GOR:
                            return this["GOR"];

                        case GasOilRatioType.LGR:
                            return this["LGR"];

                        case GasOilRatioType.OGR:
                            return this["OGR"];
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the Water Gas ratio property.
        /// As seen in IFluidRatios the underlying properties are WaterCut, GWR, WGR.
        /// </summary>
        public virtual PropertyViewModel GasWaterRatio
        {
            get
            {
                // Returns null under the same conditions as the gas ratio: no IFluidRatios, or an
                // unlisted UseWaterRatio value.
                if (DataSource is IFluidRatios)
                {
                    switch (((IFluidRatios)DataSource).UseWaterRatio)
                    {
                        case GasWaterRatioType.WaterCut:
                            return this["WaterCut"];

                        case GasWaterRatioType.GWR:
                            return this["GWR"];

                        case GasWaterRatioType.WGR:
                            return this["WGR"];
                    }
                }

                return null;
            }
        }

        #endregion

        #region Ratio type list properties

        /// <summary>
        /// Gets the UseGasRatioType ratio type property display list
        /// </summary>
        public virtual PropertyViewModel UseGasRatioType
        {
            get { return this["UseGasRatio"]; }
        }

        /// <summary>
        /// Gets the UseWaterRatioType ratio type property display list
        /// </summary>
        public virtual PropertyViewModel UseWaterRatioType
        {
            get { return this["UseWaterRatio"]; }
        }

        #endregion

        /// <summary>
        /// Determines if the fluid has a specific ratios editable depending on fluid type.
        /// </summary>
        public bool IsFluidRatioReadOnly
        {
            // Flash fluids show their ratios but do not allow editing them.
            get { return DataSource is IFlashFluid; }
        }

        /// <summary>
        /// Determines if the fluid ratios have to be disabled
        /// </summary>
        public bool AllowFluidRatios
        {
            // This is the exact negation of IsNameReadOnly, so in LiveOilBeggsRobinson mode the
            // ratios are disabled and the name is locked together.
            get { return this._model.FluidType != FluidMode.LiveOilBeggsRobinson; }
        }
        
        /// <summary>
        /// Determines if the fluid name property is ReadOnly
        /// </summary>
        public bool IsNameReadOnly
        {
            get { return this._model.FluidType == FluidMode.LiveOilBeggsRobinson; }
        }

        #region IDataErrorInfo implementation

        /// <summary>
        /// Returns the error validations for fluids that exceed their operating ranges.
        /// </summary>
        /// <param name="propertyName">The name of the property associated with the error.</param>
        /// <returns> The error validation. </returns>
        protected override string GetPropertyError(string propertyName)
        {
            // A fluid that is not IFluidRatios always yields an empty error, and the base
            // validation is skipped for it as well.
            var error = string.Empty;
            if (this.DataSource is IFluidRatios)
            {
                error = base.GetPropertyError(propertyName);
                if (!string.IsNullOrWhiteSpace(error))
                {
                    return error;
                }

                // Extreme-value checks run only after the base validation passes, so the base
                // error always takes precedence and only one message is reported per property.
                error = ((IFluidRatios)this.DataSource).FluidExtremeCasesValidationUI(propertyName, null);
            }

            return error;
        }
        #endregion
        #region Private methods

        /// <summary>
        /// Handles changes of the data source.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="DomainObjectChangeEventArgs" /> instance containing the event data.</param>
        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs args)
        {
            // Any change to the fluid re-raises all four bindings, so switching UseGasRatio or
            // UseWaterRatio moves the displayed ratio field to the newly selected property without
            // a separate handler.
            this.OnPropertyChanged("GasOilRatio");
            this.OnPropertyChanged("GasWaterRatio");
            this.OnPropertyChanged("UseGasRatioType");
            this.OnPropertyChanged("UseWaterRatioType");
        }
        #endregion
    }
}
