/*
 * Binds a SinglePointCalibration to a view by wrapping each of its eight calibration points in a
 * CalibrationPointViewModel registered as child content. It also keeps the live-oil viscosity
 * correlation in step between the calibration and the owning BlackOilFluid. Two change
 * subscriptions do the syncing: a change on one side is written to the other inside a transaction
 * while the opposite subscription is suspended, so the write does not echo back. Each handler
 * raises a property-changed notice afterwards, whether or not anything was copied.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil.Calibration
{
    public class BlackOilSinglePointCalibrationViewModel : DomainObjectPropertyBagViewModel<SinglePointCalibration>
    {
        public BlackOilSinglePointCalibrationViewModel(SinglePointCalibration data, BlackOilFluid blackOilFluid) : base(data)
        {
            _blackOilFluid = blackOilFluid;
            AboveBBPDensityViewModel = RegisterContent(new CalibrationPointViewModel(data.AboveBBPDensity, data));
            AboveBBPOFVFViewModel = RegisterContent(new CalibrationPointViewModel(data.AboveBBPOFVF, data));
            // Only the bubblepoint saturated gas point gets the at-bubblepoint flag, which in
            // CalibrationPointViewModel turns on the required-value check and skips the
            // recalculation after its own Value edits.
            BubblepointSatGasViewModel = RegisterContent(new CalibrationPointViewModel(data.BubblepointSatGas, data, true));
            BelowBBPDensityViewModel = RegisterContent(new CalibrationPointViewModel(data.BelowBBPDensity, data));
            BelowBBPOFVFViewModel = RegisterContent(new CalibrationPointViewModel(data.BelowBBPOFVF, data));
            BelowBBPLiveOilViscosityViewModel = RegisterContent(new CalibrationPointViewModel(data.BelowBBPLiveOilViscosity, data));
            BelowBBPGasViscosityViewModel = RegisterContent(new CalibrationPointViewModel(data.BelowBBPGasViscosity, data));
            BelowBBPGasZViewModel = RegisterContent(new CalibrationPointViewModel(data.BelowBBPGasZ, data));
            // Both subscriptions are kept in fields so that each handler can suspend the other one
            // while it writes.
            _calibrationSubscription = RegisterSubscription(new DomainObjectChangedSubscription(data, CalibrationData_Changed));
            _fluidSubscription = RegisterSubscription(new DomainObjectChangedSubscription(blackOilFluid, Fluid_changed));
            // Offers the calibration types Multi and Single, in that order.
            CalibrationTypeSubset = new List<CalibrationType>();
            CalibrationTypeSubset.Add(CalibrationType.Multi);
            CalibrationTypeSubset.Add(CalibrationType.Single);
        }

        public List<CalibrationType> CalibrationTypeSubset { get; set; }

        public CalibrationPointViewModel AboveBBPDensityViewModel { get; private set; }

        public CalibrationPointViewModel AboveBBPOFVFViewModel { get; private set; }

        public CalibrationPointViewModel BubblepointSatGasViewModel { get; private set; }

        public CalibrationPointViewModel BelowBBPDensityViewModel { get; private set; }

        public CalibrationPointViewModel BelowBBPOFVFViewModel { get; private set; }

        public CalibrationPointViewModel BelowBBPLiveOilViscosityViewModel { get; private set; }

        public CalibrationPointViewModel BelowBBPGasViscosityViewModel { get; private set; }

        public CalibrationPointViewModel BelowBBPGasZViewModel { get; private set; }

        /// <summary>
        /// Read from the fluid on every access rather than cached.
        /// </summary>
        public bool IsBuiltinTemplate => _blackOilFluid.IsBuiltinTemplate;

        /// <summary>
        /// Copies the correlation to the fluid only when the change names LiveOilViscCorrelation
        /// and the two values differ. For example, if the calibration switches to correlation X
        /// while the fluid still holds Y, the fluid is locked, set to X and committed, and
        /// Fluid_changed stays silent because its subscription is suspended.
        /// </summary>
        private void CalibrationData_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            using (_fluidSubscription.Suspend())
            {
                if (e.PropertyNames.Contains(nameof(SinglePointCalibration.LiveOilViscCorrelation)) &&
                    _blackOilFluid.LiveOilViscosityCorr != this.DataSource.LiveOilViscCorrelation)
                {
                    // The fluid is locked in the transaction before its property is assigned, and
                    // the change is kept by the commit.
                    using (var transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(_blackOilFluid);
                        _blackOilFluid.LiveOilViscosityCorr = this.DataSource.LiveOilViscCorrelation;
                        transaction.Commit();
                    }
                }
            }
            // Raised after the suspension ends and even when nothing was copied, using the fluid's
            // property name.
            OnPropertyChanged(nameof(BlackOilFluid.LiveOilViscosityCorr));
        }

        /// <summary>
        /// Runs on any fluid change, not only the correlation property. It compares the fluid's
        /// value with the fluid's own CalibrationData, which is reached through the fluid rather
        /// than through this DataSource, and copies the value across while the calibration
        /// subscription is suspended.
        /// </summary>
        private void Fluid_changed(object sender, DomainObjectChangeEventArgs e)
        {
            using (_calibrationSubscription.Suspend())
            {
                if (_blackOilFluid.CalibrationData.LiveOilViscCorrelation != _blackOilFluid.LiveOilViscosityCorr)
                {
                    using (var transaction = NuDataManager.NewTransaction())
                    {
                        transaction.Lock(_blackOilFluid.CalibrationData);
                        _blackOilFluid.CalibrationData.LiveOilViscCorrelation = _blackOilFluid.LiveOilViscosityCorr;
                        transaction.Commit();
                    }
                }
            }
            // Raised even when the values already matched, so bindings on the calibration's
            // correlation always re-read.
            OnPropertyChanged(nameof(SinglePointCalibration.LiveOilViscCorrelation));
        }

        private readonly BlackOilFluid _blackOilFluid;
        private readonly ISubscription _fluidSubscription;
        private readonly ISubscription _calibrationSubscription;
    }
}
