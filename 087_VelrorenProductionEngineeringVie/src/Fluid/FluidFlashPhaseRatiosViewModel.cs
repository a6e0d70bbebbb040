/*
 * Presents a fluid's gas and water phase ratios as display properties filled from flash results
 * that are looked up by the data source's durable id. Seven value holders are created up front
 * with NaN, and two selector view models decide which one the GasOilRatio and GasWaterRatio
 * getters hand out. Changing a selector raises PropertyChanged for the matching getter so bindings
 * re-read it. Whenever the provider reports new results, every holder is rewritten from the latest
 * lookup, and Dispose detaches that event handler.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>
    /// Phase ratios view model, for use where the flash results are generated and stored 
    /// in an implementation of <see cref="IFlashResultProvider"/>.
    /// </summary>
    public class FluidFlashPhaseRatiosViewModel : FluidPhaseRatiosViewModel
    {
        /// <summary>
        /// Read only to check the fluid type before each refresh of the ratio values.
        /// </summary>
        private readonly Velroren.Production.Engineering.Model.StandardDomain.Model _model;
        /// <summary>
        /// May be null; every use is null-guarded, in which case all ratio holders keep NaN.
        /// </summary>
        private readonly IFlashResultProvider _flashResultProvider;
        /// <summary>
        /// One holder per ratio kind, each starting at NaN until a refresh writes a value; the
        /// getters below pick among them.
        /// </summary>
        private readonly PropertyViewModel _glr;
        private readonly PropertyViewModel _gor;
        private readonly PropertyViewModel _lgr;
        private readonly PropertyViewModel _ogr;
        private readonly PropertyViewModel _waterCut;
        private readonly PropertyViewModel _gwr;
        private readonly PropertyViewModel _wgr;

        public FluidFlashPhaseRatiosViewModel(Velroren.Production.Engineering.Model.StandardDomain.Fluid fluid, Velroren.Production.Engineering.Model.StandardDomain.Model model, IFlashResultProvider flashResultProvider, IPropertyViewModelFactory viewModelFactory) 
            : base(fluid, model, viewModelFactory)
        {
            this._model = model;
            this._flashResultProvider = flashResultProvider;

            // The selector starts at GOR, so GasOilRatio initially returns _gor.
            this.UseGasRatioType = RegisterContent(viewModelFactory.Create(GasOilRatioType.GOR));
            this._glr = RegisterContent(viewModelFactory.Create("Gas_To_Liquid_Ratio", double.NaN, true));
            this._gor = RegisterContent(viewModelFactory.Create("Gas_To_Liquid_Ratio", double.NaN, true));
            this._lgr = RegisterContent(viewModelFactory.Create("Liquid_To_Gas_Ratio", double.NaN, true));
            this._ogr = RegisterContent(viewModelFactory.Create("Liquid_To_Gas_Ratio", double.NaN, true));

            // The selector starts at WaterCut, so GasWaterRatio initially returns _waterCut.
            this.UseWaterRatioType = RegisterContent(viewModelFactory.Create(GasWaterRatioType.WaterCut));
            this._waterCut = RegisterContent(viewModelFactory.Create("Water_Cut", double.NaN, true));
            this._gwr = RegisterContent(viewModelFactory.Create("Gas_To_Liquid_Ratio", double.NaN, true));
            this._wgr = RegisterContent(viewModelFactory.Create("Liquid_To_Gas_Ratio", double.NaN, true));

            if (_flashResultProvider != null)
            {
                // The delegate references this instance, so it is removed again in Dispose.
                this._flashResultProvider.FlashResultsChanged += FlashResultsChanged;
            }
            RegisterSubscription(new NotifyPropertyChangedSubscription(UseGasRatioType, UseGasRatio_PropertyChanged, false));
            RegisterSubscription(new NotifyPropertyChangedSubscription(UseWaterRatioType, UseWaterRatio_PropertyChanged, false));
            // Runs last, after every holder exists, so the first refresh can write into all seven.
            UpdateFlashResults();
        }

        /// <inheritdoc />
        public override PropertyViewModel UseGasRatioType { get; }

        /// <inheritdoc />
        public override PropertyViewModel GasOilRatio
        {
            get
            {
                // A selector value outside the four handled cases falls through and the getter
                // yields null.
                switch ((GasOilRatioType)this.UseGasRatioType.Value)
                {
                    case GasOilRatioType.GLR:
                        return this._glr;
                    case GasOilRatioType.GOR:
                        return this._gor;
                    case GasOilRatioType.LGR:
                        return this._lgr;
                    case GasOilRatioType.OGR:
                        return this._ogr;
                }
                return null;
            }
        }

        /// <inheritdoc />
        public override PropertyViewModel UseWaterRatioType { get; }

        /// <inheritdoc />
        public override PropertyViewModel GasWaterRatio
        {
            get
            {
                // Only three water ratio kinds are handled; any other value returns null below.
                switch ((GasWaterRatioType)this.UseWaterRatioType.Value)
                {
                    case GasWaterRatioType.WaterCut:
                        return this._waterCut;
                    case GasWaterRatioType.GWR:
                        return this._gwr;
                    case GasWaterRatioType.WGR:
                        return this._wgr;
                }
                return null;
            }
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (this._flashResultProvider != null)
            {
                // Mirrors the null-checked subscription in the constructor so the provider stops
                // calling into a disposed view model.
                this._flashResultProvider.FlashResultsChanged -= FlashResultsChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called when the <see cref="UseGasRatioType"/> view model PropertyChanged event is fired.
        /// </summary>
        private void UseGasRatio_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The string must match the property name exactly, or bound views keep showing the
            // previously selected holder.
            this.OnPropertyChanged("GasOilRatio");
        }

        /// <summary>
        /// Called when the <see cref="UseWaterRatioType"/> view model PropertyChanged event is fired.
        /// </summary>
        private void UseWaterRatio_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // As above, but refreshes bindings to GasWaterRatio after the water selector changes.
            this.OnPropertyChanged("GasWaterRatio");
        }

        /// <summary>
        /// Called when <see cref="IFlashResultProvider"/> fires its FlashResultsChanged event.
        /// </summary>
        private void FlashResultsChanged(object sender, EventArgs e)
        {
            UpdateFlashResults();
        }

        /// <summary>
        /// Method that retrieves the latest flash results from the <see cref="IFlashResultProvider"/> and updates the view models accordingly.
        /// </summary>
        private void UpdateFlashResults()
        {
            // With an undefined fluid type nothing is written, so holders keep their previous
            // values, NaN if never refreshed.
            if (_model.FluidType != FluidMode.Undefined)
            {
                // The cast requires DataSource to derive from OdtDomainObjectBase, otherwise it
                // throws InvalidCastException; a null provider makes results null.
                ParsedFlashResults results = _flashResultProvider?.GetFlashResults(((OdtDomainObjectBase)this.DataSource).DurableId);
                // When results is null, each assignment falls back to NaN, so all seven holders
                // read NaN rather than keeping stale values.
                this._glr.StorageValue = results?.GLR ?? double.NaN;
                this._gor.StorageValue = results?.GOR ?? double.NaN;
                this._lgr.StorageValue = results?.LGR ?? double.NaN;
                this._ogr.StorageValue = results?.OGR ?? double.NaN;
                this._waterCut.StorageValue = results?.WaterCut ?? double.NaN;
                this._wgr.StorageValue = results?.WGR ?? double.NaN;
                // All seven holders are refreshed on every call, including the ones no selector
                // currently points at, so switching selectors shows current data at once.
                this._gwr.StorageValue = results?.GWR ?? double.NaN;
            }
        }
    }
}
