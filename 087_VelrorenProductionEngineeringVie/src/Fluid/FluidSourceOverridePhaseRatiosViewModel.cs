/*
 * A view model that shows the gas and water phase ratios of an override fluid source and keeps
 * them in sync with the domain object. Each pair of ratios is chosen by a selector: the selector's
 * Value decides which stored ratio view model the GasOilRatio and GasWaterRatio properties expose.
 * Edits flow from the UI into the model through transactions, with the domain subscription
 * suspended during each write so the change does not echo back. Domain changes flow the other way
 * through FluidSource_DataChanged, which either rebuilds everything or patches single values.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public partial class FluidSourceOverridePhaseRatiosViewModel : FluidPhaseRatiosViewModel
    {
        /// <summary>
        /// Kept so the selector view models can be rebuilt each time the model's selector changes.
        /// </summary>
        private readonly IPropertyViewModelFactory viewModelFactory;
        private PropertyViewModel _useWaterRatioType;
        private PropertyViewModel _useGasRatioType;
        private PropertyViewModel _glr;
        private PropertyViewModel _gor;
        private PropertyViewModel _lgr;
        private PropertyViewModel _ogr;
        private PropertyViewModel _waterCut;
        private PropertyViewModel _gwr;
        private PropertyViewModel _wgr;
        /// <summary>
        /// Subscription handles are kept so each rebuild can unregister the old ones before
        /// registering replacements.
        /// </summary>
        ISubscription useGasRatioTypeSubscription;
        ISubscription useWaterRatioTypeSubscription;
        ISubscription gasOilRatioSubscription;
        ISubscription gasWaterRatioSubscribtion;
        /// <summary>
        /// Kept beyond the constructor so the write-back handlers can suspend it while they change
        /// the model.
        /// </summary>
        ISubscription fluidSourceSubscribtion;

        /// <summary>
        /// The base class receives the fluid associated with this override source in the given
        /// model, not the override source itself.
        /// </summary>
        public FluidSourceOverridePhaseRatiosViewModel(IOverrideFluidSource overrideFluidSource,
            Model.StandardDomain.Model model, IPropertyViewModelFactory viewModelFactory)
            : base(overrideFluidSource.GetAssociatedFluid(model), model, viewModelFactory)
        {
            this.viewModelFactory = viewModelFactory;
            OverrideFluidSource = overrideFluidSource;

            // The domain-change subscription needs the ModelItem behind the source, which is
            // looked up by its DurableId.
            ModelItem modelItem = FacadeAccessor.Resolve<ModelItem>(overrideFluidSource.DurableId);

            fluidSourceSubscribtion =
                RegisterSubscription(new DomainObjectChangedSubscription(modelItem, FluidSource_DataChanged));

            // The subscription exists before the first refresh, so no later model change is missed
            // once construction completes.
            RefreshPhaseRatios();
        }

        public IOverrideFluidSource OverrideFluidSource { get; set; }

        public override PropertyViewModel UseGasRatioType
        {
            get { return _useGasRatioType; }
        }

        /// <summary>
        /// Sealed override that maps the selector to a stored field; for example, a selector Value
        /// of GasOilRatioType.LGR returns _lgr. Any value outside the four listed members yields
        /// null.
        /// </summary>
        public override sealed PropertyViewModel GasOilRatio
        {
            get
            {
                switch ((GasOilRatioType)UseGasRatioType.Value)
                {
                    case GasOilRatioType.GLR:
                        return _glr;
                    case GasOilRatioType.GOR:
                        return _gor;
                    case GasOilRatioType.LGR:
                        return _lgr;
                    case GasOilRatioType.OGR:
                        return _ogr;
                    default:
                        return null;
                }
            }
        }

        public override PropertyViewModel UseWaterRatioType
        {
            get { return _useWaterRatioType; }
        }

        /// <summary>
        /// Works like GasOilRatio for the water pair: WaterCut, GWR or WGR, and null for any other
        /// selector value.
        /// </summary>
        public override PropertyViewModel GasWaterRatio
        {
            get
            {
                switch ((GasWaterRatioType)UseWaterRatioType.Value)
                {
                    case GasWaterRatioType.WaterCut:
                        return _waterCut;
                    case GasWaterRatioType.GWR:
                        return _gwr;
                    case GasWaterRatioType.WGR:
                        return _wgr;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// The per-ratio updates run before each selector rebuild because UpdateUseGasRatio and
        /// UpdateUseWaterRatio subscribe to whatever GasOilRatio or GasWaterRatio returns, and
        /// those read the ratio fields.
        /// </summary>
        private void RefreshPhaseRatios()
        {
            UpdateGLR();
            UpdateGOR();
            UpdateLGR();
            UpdateOGR();

            UpdateUseGasRatio();

            UpdateWaterCut();
            UpdateGWR();
            UpdateWGR();

            UpdateUseWaterRatio();
        }

        /// <summary>
        /// Replaces the water selector with a fresh view model and re-subscribes to it and to the
        /// ratio it now selects.
        /// </summary>
        private void UpdateUseWaterRatio()
        {
            // The old subscriptions are removed before their targets are replaced, so handlers
            // stay attached only to the current view models.
            UnregisterSubscription(gasWaterRatioSubscribtion);
            UnregisterSubscription(useWaterRatioTypeSubscription);
            UnregisterContent(UseWaterRatioType);

            _useWaterRatioType = RegisterContent(viewModelFactory.Create(GasWaterRatioType.WaterCut));
            // The value is set before the change subscription is registered, so loading it from
            // the model does not trigger UseWaterRatio_PropertyChanged and write back.
            UseWaterRatioType.Value = OverrideFluidSource.UseWaterRatio;

            useWaterRatioTypeSubscription =
                RegisterSubscription(new NotifyPropertyChangedSubscription(UseWaterRatioType,
                    UseWaterRatio_PropertyChanged));

            gasWaterRatioSubscribtion =
                RegisterSubscription(new NotifyPropertyChangedSubscription(GasWaterRatio,
                    GasWaterRatio_PropertyChanged));

            // Both names are raised because the ratio shown depends on the selector that was just
            // replaced.
            OnPropertyChanged("UseWaterRatioType");
            OnPropertyChanged("GasWaterRatio");
        }

        /// <summary>
        /// Same rebuild sequence as UpdateUseWaterRatio, applied to the gas selector.
        /// </summary>
        private void UpdateUseGasRatio()
        {
            UnregisterSubscription(gasOilRatioSubscription);
            UnregisterSubscription(useGasRatioTypeSubscription);
            UnregisterContent(UseGasRatioType);

            _useGasRatioType = RegisterContent(viewModelFactory.Create(GasOilRatioType.GOR));
            UseGasRatioType.Value = OverrideFluidSource.UseGasRatio;

            useGasRatioTypeSubscription =
                RegisterSubscription(new NotifyPropertyChangedSubscription(UseGasRatioType,
                    UseGasRatio_PropertyChanged));

            gasOilRatioSubscription =
                RegisterSubscription(new NotifyPropertyChangedSubscription(GasOilRatio,
                    GasOilRatio_PropertyChanged));

            OnPropertyChanged("UseGasRatioType");
            OnPropertyChanged("GasOilRatio");
        }

        /// <summary>
        /// Only the seven ratio names are checked against the domain validation service; every
        /// other property falls back to the base class.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            bool shouldValidate = false;
            switch (propertyName)
            {
                case "GLR":
                case "GOR":
                case "LGR":
                case "OGR":
                case "WaterCut":
                case "GWR":
                case "WGR":
                    shouldValidate = true;
                    break;
            }

            if (!shouldValidate)
                return base.GetPropertyError(propertyName);

            var validationService = ServiceDirectory.GetService<IValidationService>();
            // When no validation service is registered, an empty string is returned, which reports
            // no error.
            if (validationService == null)
                return string.Empty;

            ModelItem modelItem = FacadeAccessor.Resolve<ModelItem>(OverrideFluidSource.DurableId);

            // A null issue means the property passed validation, and that also gives an empty
            // string.
            var issue = validationService.ValidateProperty(modelItem, propertyName);

            if (issue != null)
            {
                issue.FormatValidationMessage();
                return issue.Message;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes the newly chosen gas selector into the model inside a transaction that locks the
        /// source, then raises GasOilRatio so the UI shows the field that matches the new choice.
        /// </summary>
        private void UseGasRatio_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            using (var txn = NuDataManager.NewTransaction())
            {
                txn.Lock(OverrideFluidSource);

                OverrideFluidSource.UseGasRatio = (GasOilRatioType)UseGasRatioType.Value;

                txn.Commit();
            }

            OnPropertyChanged("GasOilRatio");
        }

        /// <summary>
        /// Water counterpart of UseGasRatio_PropertyChanged.
        /// </summary>
        private void UseWaterRatio_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            using (var txn = NuDataManager.NewTransaction())
            {
                txn.Lock(OverrideFluidSource);

                OverrideFluidSource.UseWaterRatio = (GasWaterRatioType)UseWaterRatioType.Value;
                
                txn.Commit();
            }

            OnPropertyChanged("GasWaterRatio");
        }

        /// <summary>
        /// Changes to the fluid association or the override switch trigger a full refresh, and the
        /// early return skips per-property handling because everything has already been rebuilt.
        /// </summary>
        private void FluidSource_DataChanged(object sender, DomainObjectChangeEventArgs args)
        {
            if (args.PropertyNames.Contains("UseFluidOverrides") || args.PropertyNames.Contains("AssociatedBlackOilFluid") 
                || args.PropertyNames.Contains("AssociatedCompositionalFluid"))
            {
                RefreshPhaseRatios();
                return;
            }

            // Otherwise each reported name is handled in turn. A selector name rebuilds that
            // selector, and a ratio name copies the model value into its StorageValue. Names not
            // listed are ignored. For example, {"GOR", "UseGasRatio"} updates _gor and then
            // rebuilds the gas selector.
            foreach (var propertyName in args.PropertyNames)
            {
                switch (propertyName)
                {
                    case "UseGasRatio":
                        UpdateUseGasRatio();
                        continue;
                    case "GLR":
                        _glr.StorageValue = OverrideFluidSource.GLR;
                        continue;
                    case "GOR":
                        _gor.StorageValue = OverrideFluidSource.GOR;
                        continue;
                    case "LGR":
                        _lgr.StorageValue = OverrideFluidSource.LGR;
                        continue;
                    case "OGR":
                        _ogr.StorageValue = OverrideFluidSource.OGR;
                        continue;
                    case "UseWaterRatio":
                        UpdateUseWaterRatio();
                        continue;
                    case "WaterCut":
                        _waterCut.StorageValue = OverrideFluidSource.WaterCut;
                        continue;
                    case "GWR":
                        _gwr.StorageValue = OverrideFluidSource.GWR;
                        continue;
                    case "WGR":
                        _wgr.StorageValue = OverrideFluidSource.WGR;
                        continue;
                }
            }

        }

        /// <summary>
        /// Pushes the edited value of the active gas ratio into the model.
        /// </summary>
        private void GasOilRatio_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            // Suspending the domain subscription keeps this write from coming back through
            // FluidSource_DataChanged and resetting the field being edited; disposing the
            // suspension ends it, including on the early return.
            using (fluidSourceSubscribtion.Suspend())
            {
                switch ((GasOilRatioType)UseGasRatioType.Value)
                {
                    case GasOilRatioType.GLR:
                        Double temp = Convert.ToDouble(_glr.StorageValue);
                        // AlmostEqual skips writes that would not change the value; for example, a
                        // StorageValue of 150 against a model GLR of 150.0 opens no transaction.
                        if (!DataHelper.AlmostEqual(OverrideFluidSource.GLR, temp))
                        {
                            TransactionHelper.InsideTransaction(OverrideFluidSource, t => OverrideFluidSource.GLR = temp);
                        }
                        break;
                    case GasOilRatioType.GOR:
                        Double temp2 = Convert.ToDouble(_gor.StorageValue);
                        if (!DataHelper.AlmostEqual(OverrideFluidSource.GOR, temp2))
                        {
                            TransactionHelper.InsideTransaction(OverrideFluidSource, t => OverrideFluidSource.GOR = temp2);
                        }
                        break;
                    case GasOilRatioType.LGR:
                        Double temp3 = Convert.ToDouble(_lgr.StorageValue);
                        if (!DataHelper.AlmostEqual(OverrideFluidSource.LGR, temp3))
                        {
                            TransactionHelper.InsideTransaction(OverrideFluidSource, t => OverrideFluidSource.LGR = temp3);
                        }
                        break;
                    case GasOilRatioType.OGR:
                        Double temp4 = Convert.ToDouble(_ogr.StorageValue);
                        if (!DataHelper.AlmostEqual(OverrideFluidSource.OGR, temp4))
                        {
                            TransactionHelper.InsideTransaction(OverrideFluidSource, t => OverrideFluidSource.OGR = temp4);
                        }
                        break;
                    // An unlisted selector value writes nothing.
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Water-ratio counterpart of GasOilRatio_PropertyChanged, with the same suspension and
        /// near-equality check.
        /// </summary>
        private void GasWaterRatio_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            using (fluidSourceSubscribtion.Suspend())
            {
                switch ((GasWaterRatioType)UseWaterRatioType.Value)
                {
                    // Only the ratio chosen by the water selector is written; the other two stored
                    // fields are left alone.
                    case GasWaterRatioType.GWR:
                        Double temp = Convert.ToDouble(_gwr.StorageValue);
                        if (!DataHelper.AlmostEqual(OverrideFluidSource.GWR, temp))
                        {
                            TransactionHelper.InsideTransaction(OverrideFluidSource, t => OverrideFluidSource.GWR = temp);
                        }
                        break;
                    case GasWaterRatioType.WGR:
                        Double temp2 = Convert.ToDouble(_wgr.StorageValue);
                        if (!DataHelper.AlmostEqual(OverrideFluidSource.WGR, temp2))
                        {
                            TransactionHelper.InsideTransaction(OverrideFluidSource, t => OverrideFluidSource.WGR = temp2);
                        }
                        break;
                    case GasWaterRatioType.WaterCut:
                        Double temp3 = Convert.ToDouble(_waterCut.StorageValue);
                        if (!DataHelper.AlmostEqual(OverrideFluidSource.WaterCut, temp3))
                        {
                            TransactionHelper.InsideTransaction(OverrideFluidSource, t => OverrideFluidSource.WaterCut = temp3);
                        }
                        break;
                    // As in the gas handler, an unlisted selector value returns without writing.
                    default:
                        return;
                }
            }
        }
    }
}
