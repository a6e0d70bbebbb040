/*
 * Builds one entry per calibration factor: GOR, oil FVF above and at or below bubble point, oil
 * viscosity above and at or below bubble point, gas Z, and gas viscosity. Each entry gets a getter
 * for its current correlation and the shared SetPropertyCorrelation to write a pick back. Change
 * subscriptions on the calibration and on the fluid call RefreshCorrelation on every entry when a
 * relevant correlation property changes. After that, one change notification is raised for the
 * collection.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using System;
using System.Collections.ObjectModel;
using System.Linq;


namespace Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration
{
    public partial class MultiPointCalibrationFactorDataCollectionViewModel : DomainObjectPropertyBagViewModel<SinglePointCalibration>
    {
        /// <summary>
        /// Kept so each handler can suspend its own subscription while refreshing, which stops
        /// changes made during the refresh from re-entering the handler.
        /// </summary>
        private readonly ISubscription _calibrationSubscription;
        private readonly ISubscription _fluidSubscription;
        private  readonly BlackOilFluid _fluid;
        /// <summary>
        /// The calibration is the base view model's data source, so this property and the
        /// constructor argument are the same object.
        /// </summary>
        private SinglePointCalibration CalibrationData => DataSource;

        public ObservableCollection<ICalibrationCorrelationFactors> MultiPointCalibrationViewModels { get; set; }
            = new ObservableCollection<ICalibrationCorrelationFactors>();

        public MultiPointCalibrationFactorDataCollectionViewModel(SinglePointCalibration calibrationData, BlackOilFluid fluid)
            : base(calibrationData)
        {
            _fluid = fluid;
            _calibrationSubscription = RegisterSubscription(new DomainObjectChangedSubscription(calibrationData, CalibrationData_Changed));
            _fluidSubscription = RegisterSubscription(new DomainObjectChangedSubscription(fluid, Fluid_changed));
            // Entries are built after both subscriptions are registered, so the handlers already
            // find the fields assigned.
            Initialize();
        }

        private void CalibrationData_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Events arriving before the field is assigned, or after the data source is gone, are
            // ignored.
            if (_calibrationSubscription == null || CalibrationData == null)
            {
                return;
            }

            using (_calibrationSubscription.Suspend())
            {
                // Because && binds tighter than ||, a LiveOilViscCorrelation change always
                // refreshes, while a CalibrationMode change refreshes only in multi-point mode.
                if ( e.PropertyNames.Contains("CalibrationMode") &&  CalibrationData.IsMultiPointCalibration || e.PropertyNames.Contains("LiveOilViscCorrelation"))
                {
                    RefreshCorrelation();
                }
            }
        }

        private void Fluid_changed(object sender, DomainObjectChangeEventArgs e)
        {
            if (_fluidSubscription == null || _fluid == null)
            {
                return;
            }

            using (_fluidSubscription.Suspend())
            {
                // Only the undersaturated viscosity correlation lives on the fluid, so that is the
                // single fluid property watched.
                if (e.PropertyNames.Contains("UndersaturatedOilViscosityCorr"))
                {
                    RefreshCorrelation();
                }
            }
        }

        /// <summary>
        /// Existing entries are unregistered and cleared before repopulating, so calling this again
        /// does not leave duplicates or stale registrations. At construction the collection is
        /// still empty.
        /// </summary>
        private void Initialize()
        {
            if (MultiPointCalibrationViewModels != null)
            {
                UnregisterContentCollection(MultiPointCalibrationViewModels);
                foreach (var viewModel in MultiPointCalibrationViewModels)
                {
                    UnregisterContent(viewModel);
                }
                MultiPointCalibrationViewModels.Clear();
            }

            PopulateCalibrationCorrelationFactors();
        }

        private void RefreshCorrelation()
        {
            if (MultiPointCalibrationViewModels == null || MultiPointCalibrationViewModels.Count == 0)
            {
                return;
            }

            foreach (var viewModel in MultiPointCalibrationViewModels)
            {
                viewModel.RefreshCorrelation();
            }

            // Raised once, after every entry has refreshed.
            OnPropertyChanged(nameof(MultiPointCalibrationViewModels));
        }
        /// <summary>
        /// The call order sets the display order of the entries. The casts sit inside the getters,
        /// so a calibration that is not a BlackOilCalibration fails only when an entry reads its
        /// correlation.
        /// </summary>
        private void PopulateCalibrationCorrelationFactors()
        {
            AddViewModel(CalibrationData.GorCalibrationFactorData,
                () => ((BlackOilCalibration)CalibrationData).SolutionGas);
            AddViewModel(CalibrationData.OilFvfAboveBpCalibrationFactorData,
                () => CalibrationData.OilFVFAboveBpCorrelation);
            AddViewModel(CalibrationData.OilFvfAtOrBelowBpCalibrationFactorData,
                () => ((BlackOilCalibration)CalibrationData).OilFVFCorrelation);
            AddViewModel(CalibrationData.OilViscosityAboveBpCalibrationFactorData,
                () => _fluid.UndersaturatedOilViscosityCorr);
            AddViewModel(CalibrationData.OilViscosityAtOrBelowBpCalibrationFactorData,
                () => ((BlackOilCalibration)CalibrationData).LiveOilViscCorrelation);
            AddViewModel(CalibrationData.GasZCalibrationFactorData,
                () => ((BlackOilCalibration)CalibrationData).GasCompressCorrelation);
            AddViewModel(CalibrationData.GasViscosityCalibrationFactorData,
                () => ((BlackOilCalibration)CalibrationData).GasViscCorrelation);

        }

        /// <summary>
        /// T is inferred from the getter's return type. The entry is registered as content before
        /// being added, which matches the unregistering done in Initialize.
        /// </summary>
        private void AddViewModel<T>(CalibrationFactorData data, Func<T> correlationGetter)
    where T : Enum
        {
          MultiPointCalibrationViewModels.Add(RegisterContent(new MultiPointCalibrationCorrelationFactorViewModel<T>(data, CalibrationData,correlationGetter,SetPropertyCorrelation)));
        }

        /// <summary>
        /// Stores a correlation picked in an entry on the object that owns it, the counterpart of
        /// the getters above: the fluid holds the undersaturated oil viscosity correlation, the
        /// calibration all the others.
        /// </summary>
        private void SetPropertyCorrelation<T>(T correlation)
    where T : Enum
        {
            // The cast runs before the fluid branch, so even an undersaturated pick requires a
            // BlackOilCalibration.
            var calibration = (BlackOilCalibration)CalibrationData;
            if (correlation is UndersaturatedOilViscosityCorrelation undersaturated)
            {
                // The fluid property is written inside the fluid's own transaction, not the
                // calibration's.
                _fluid.InsideTransaction(transaction => _fluid.UndersaturatedOilViscosityCorr = undersaturated);
                return;
            }

            CalibrationData.InsideTransaction(transaction =>
            {
                // The runtime enum type selects the target property. An enum type with no case
                // here assigns nothing, although the transaction still runs.
                switch (correlation)
                {
                    case SolutionGasCorrelation solutionGas:
                        calibration.SolutionGas = solutionGas;
                        break;
                    case OilDensityAboveBubblePointCorrelation oilFvfAbove:
                        // This correlation is set on the calibration itself without the cast,
                        // matching the getter passed for it.
                        CalibrationData.OilFVFAboveBpCorrelation = oilFvfAbove;
                        break;
                    case OilDensityCorrelation oilFvf:
                        calibration.OilFVFCorrelation = oilFvf;
                        break;
                    case LiveOilViscosityCorrelation liveOilViscosity:
                        calibration.LiveOilViscCorrelation = liveOilViscosity;
                        break;
                    case GasZCorrelation gasZ:
                        calibration.GasCompressCorrelation = gasZ;
                        break;
                    case GasViscosityCorrelation gasViscosity:
                        calibration.GasViscCorrelation = gasViscosity;
                        break;
                }
            });
        }
    }
}
