/*
 * Joins up to two ModelCalibrationCaseResult objects for one table row, an initial model and a
 * calibrated model. Update places each incoming result in one slot according to its status. The
 * constructor calls Update with the first result, and a later Update call fills the other slot.
 * The Calibrated factor and RMS getters read from the calibrated slot, and most other getters read
 * from the initial slot. Status and DisplayStatus read the calibrated result when present and the
 * initial one otherwise. IsComplete tells whether the slots this row needs have been filled.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration
{
    public class ModelCalibrationResultRowModel : IModelCalibrationResultRowModel
    {
        /// <summary>
        /// Set only by the constructor. When true, IsComplete waits for both a calibrated and an
        /// initial result, except in the Unconverged case.
        /// </summary>
        private readonly bool _calibrationSimulation;
        private ModelCalibrationCaseResult _initialModel = null;
        private ModelCalibrationCaseResult _calibratedModel = null;

        public ModelCalibrationResultRowModel(ModelCalibrationCaseResult caseResult, bool clibrationResults)
        {
            _calibrationSimulation = clibrationResults;
            Update(caseResult);
        }

        /// <summary>
        /// Worked case for a calibration simulation: an Unconverged result arrives first and fills
        /// the initial slot, so the display model is Unconverged and the row is complete with one
        /// result. If an Initial result arrives first instead, the row stays incomplete until a
        /// second result fills the calibrated slot.
        /// </summary>
        public bool IsComplete
        {
            get
            {
                //Conditions:
                // 1. only initial model is available because calibration could not run
                // 2. both initial and calibrated models are available
                var displayModel = _calibratedModel ?? _initialModel;

                return (displayModel != null && displayModel.DisplayStatus == ModelCalibrationResultStatus.Unconverged)
                    ? (_initialModel != null) :
                    _calibrationSimulation? (_initialModel != null && _calibratedModel != null) : this._initialModel != null;
            }
        }

        /// <summary>
        /// The calibrated factor getters return NaN when no calibrated model exists, while the
        /// calibrated RMS getters below return 0 in that case.
        /// </summary>
        public double CalibratedVerticalHoldupFactor => _calibratedModel != null ? _calibratedModel.ModelCalibrationDataRow.VerticalHoldup : double.NaN;

        public double CalibratedVerticalFrictionFactor => _calibratedModel != null ? _calibratedModel.ModelCalibrationDataRow.VerticalFriction : double.NaN;

        public double CalibratedHorizontalFrictionFactor => _calibratedModel != null ? _calibratedModel.ModelCalibrationDataRow.HorizontalFriction : double.NaN;

        public double CalibratedHorizontalHoldupFactor => _calibratedModel != null ? _calibratedModel.ModelCalibrationDataRow.HorizontalHoldup : double.NaN;

        public double CalibratedUValueMultiplier => _calibratedModel != null ? _calibratedModel.ModelCalibrationDataRow.UFactor : double.NaN;

        public double CalibratedHoldupRMS => _calibratedModel != null ? _calibratedModel.ModelCalibrationDataRow.RMSHoldup : 0;

        public double CalibratedPressureRMS => _calibratedModel != null ? _calibratedModel.ModelCalibrationDataRow.RMSPressure : 0;

        public double CalibratedTemperatureRMS => _calibratedModel != null ? _calibratedModel.ModelCalibrationDataRow.RMSTemperature : 0;

        public double CalibratedTotalRMS => _calibratedModel != null ? _calibratedModel.ModelCalibrationDataRow.RMSTotal : 0;

        
        /// <summary>
        /// This and the other getters that read only _initialModel have no null check. Each one
        /// needs an Initial, IllConditioned or Unconverged result to have reached Update first.
        /// </summary>
        public double InitialHoldupRMS => _initialModel.ModelCalibrationDataRow.RMSHoldup;
        
        public double InitialPressureRMS => _initialModel.ModelCalibrationDataRow.RMSPressure;
        
        public double InitialTemperatureRMS =>_initialModel.ModelCalibrationDataRow.RMSTemperature;

        public double InitialTotalRMS => _initialModel.ModelCalibrationDataRow.RMSTotal;

        public PipeBurialMethod FlowlineBurialMethod => _initialModel.ModelCalibrationDataRow.FlowlineBurialMethod;
        
        public FilmCoeffMethod FlowlineFilmMethod => _initialModel.ModelCalibrationDataRow.FlowlineFilmMethod;

        public FilmCoeffMethod WellFilmMethod => _initialModel.ModelCalibrationDataRow.WellFilmMethod;

        public bool IsFlowlineHeatTransferOptionOverridden =>_initialModel.ModelCalibrationDataRow.IsFlowlineHeatTransferOptionOverridden;

        public bool IsWellHeatTransferOptionOverridden => _initialModel.ModelCalibrationDataRow.IsWellHeatTransferOptionOverridden;

        /// <summary>
        /// The correlation names fall back to the calibrated model, so they still work when only an
        /// Optimized result has arrived.
        /// </summary>
        public string HorizontalCorrelationName => _initialModel != null ? _initialModel.HorizontalName : _calibratedModel.HorizontalName;

        public string VerticalCorrelationName => _initialModel != null ? _initialModel.VerticalName : _calibratedModel.VerticalName;

        public string BranchNodeDurableIds => _initialModel.ModelCalibrationDataRow.BranchNodeDurableIds;

        public bool IsHorizontalFlowCorrelationCalibrated => _initialModel.ModelCalibrationDataRow.IsHorizontalFlowCorrelationCalibrated;

        public bool IsVerticalFlowCorrelationCalibrated => _initialModel.ModelCalibrationDataRow.IsVerticalFlowCorrelationCalibrated;

        public bool IsHorizontalFrictionCalibrated => _initialModel.ModelCalibrationDataRow.IsHorizontalFrictionCalibrated;

        public bool IsHorizontalHoldupCalibrated => _initialModel.ModelCalibrationDataRow.IsHorizontalHoldupCalibrated;

        public bool IsVerticalFrictionCalibrated => _initialModel.ModelCalibrationDataRow.IsVerticalFrictionCalibrated;

        public bool IsVerticalHoldupCalibrated => _initialModel.ModelCalibrationDataRow.IsVerticalHoldupCalibrated;

        public bool IsUFactorCalibrated => _initialModel.ModelCalibrationDataRow.IsUFactorCalibrated;

        public bool IsHorizontalFrictionSelected => _initialModel.ModelCalibrationDataRow.IsHorizontalFrictionSelected;

        public bool IsHorizontalHoldupSelected => _initialModel.ModelCalibrationDataRow.IsHorizontalHoldupSelected;

        public bool IsVerticalFrictionSelected => _initialModel.ModelCalibrationDataRow.IsVerticalFrictionSelected;

        public bool IsVerticalHoldupSelected => _initialModel.ModelCalibrationDataRow.IsVerticalHoldupSelected;

        public bool IsUFactorSelected => _initialModel.ModelCalibrationDataRow.IsUFactorSelected;

        public double SwapAngle => _initialModel.ModelCalibrationDataRow.SwapAngle;

        /// <summary>
        /// Any status except IllConditioned is shown by its enum name. IllConditioned uses the
        /// localized CoreStrings text instead.
        /// </summary>
        public string Status => (_calibratedModel ?? _initialModel).Status != ModelCalibrationResultStatus.IllConditioned ?
                        (_calibratedModel ?? _initialModel).Status.ToString() : CoreStrings.ModelCalibrationResultStatus_IllConditioned;

        public bool IsCalibratedResult => _calibratedModel != null;

        /// <summary>
        /// Same pattern as Status, but over each result's DisplayStatus property, which is also
        /// what IsComplete checks for Unconverged.
        /// </summary>
        public string DisplayStatus => (_calibratedModel ?? _initialModel).DisplayStatus != ModelCalibrationResultStatus.IllConditioned ?
                (_calibratedModel ?? _initialModel).DisplayStatus.ToString() : CoreStrings.ModelCalibrationResultStatus_IllConditioned;
     
        /// <summary>
        /// Each status goes to a fixed slot: Optimized to calibrated and Initial to initial.
        /// IllConditioned and Unconverged go to whichever slot is decided below. A result with any
        /// other status is ignored, and a second result for an occupied slot overwrites the first.
        /// </summary>
        public void Update(ModelCalibrationCaseResult caseResult)
        {
            if (caseResult.Status == ModelCalibrationResultStatus.Optimized)
            {
                this._calibratedModel = caseResult;
            }
            else if (caseResult.Status == ModelCalibrationResultStatus.Initial)
            {
                this._initialModel = caseResult;
            }
            else if (caseResult.Status == ModelCalibrationResultStatus.IllConditioned || caseResult.Status == ModelCalibrationResultStatus.Unconverged)
            {
                // The placement depends on arrival order. If Initial comes first and then
                // Unconverged, the Unconverged result becomes the calibrated model. If Unconverged
                // comes first, it takes the initial slot, and a later Initial result would replace
                // it.
                if (this._initialModel == null)
                    this._initialModel = caseResult;
                else
                    this._calibratedModel = caseResult;
            }
        }

    }
}
