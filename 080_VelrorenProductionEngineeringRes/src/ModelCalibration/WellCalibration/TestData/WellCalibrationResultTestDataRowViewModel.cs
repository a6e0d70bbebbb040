/*
 * Builds one row of the calibration test table, holding measured, model, calibrated and normalized
 * cells, each of the last three with a diff against the measured value. Once the base class has
 * populated the cells, the row replaces its normalized diff cell with one bound to the current
 * Normalized and Measured cells and announces the change. UpdateNormalizedViewModels later feeds a
 * normalized value together with the measured value and recomputes that diff.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration.TestData
{
    public class WellCalibrationResultTestDataRowViewModel : WellCalibrationRowViewModel
    {
        /// <summary>
        /// Each key is a diff column, and its array gives the compared column first and the
        /// reference column second, which is Measured for all three.
        /// </summary>
        protected override Dictionary<string, string[]> DiffPropertiesMap { get; } = new Dictionary<string, string[]>
        {
            { CoreStrings.WellCalibrationTestResultModelDiff, new[]{CoreStrings.WellCalibrationTestResultModel, CoreStrings.WellCalibrationTestResultMeasured} },
            { CoreStrings.WellCalibrationTestResultCalibratedDiff, new[]{CoreStrings.WellCalibrationTestResultCalibrated, CoreStrings.WellCalibrationTestResultMeasured} },
            { CoreStrings.WellCalibrationTestResultNormalizedDiff, new[]{CoreStrings.WellCalibrationTestResultNormalized, CoreStrings.WellCalibrationTestResultMeasured} },
        };

        public WellCalibrationResultTestDataRowViewModel(Dictionary<string, WellCalibrationPropertyDescription> valuesMap, string rowLabel) : base(valuesMap, rowLabel)
        {
        }

        protected override void OnViewModelsPopulated()
        {
            // Redefine the Diff ViewModel using the new instances of Normalized and Measured view models
            if (NormalizedDiff != null)
            {
                UnregisterContent(NormalizedDiff);
            }
            NormalizedDiff = RegisterContent(new WellCalibrationResultCellViewModelNormalizedDiff(Normalized, Measured));

            // Update the Diff ViewModel itself
            OnPropertyChanged("NormalizedDiff");
        }

        public WellCalibrationResultCellViewModel Measured => GetViewModel(CoreStrings.WellCalibrationTestResultMeasured);

        public WellCalibrationResultCellViewModel Model => GetViewModel(CoreStrings.WellCalibrationTestResultModel);

        public WellCalibrationResultCellViewModel ModelDiff => GetViewModel(CoreStrings.WellCalibrationTestResultModelDiff);

        public WellCalibrationResultCellViewModel Calibrated => GetViewModel(CoreStrings.WellCalibrationTestResultCalibrated);

        public WellCalibrationResultCellViewModel CalibratedDiff => GetViewModel(CoreStrings.WellCalibrationTestResultCalibratedDiff);

        public void UpdateNormalizedViewModels(double normalizedValue)
        {
            // A row without a measured cell is left unchanged, since there is no reference value
            // to pass with the normalized value.
            if (Measured is null)
            {
                return;
            }
            var measuredValue = System.Convert.ToDouble(Measured.Value);
            Normalized.UpdateValues(normalizedValue, measuredValue);
            // Called without a null check, so OnViewModelsPopulated must already have created the
            // diff cell.
            NormalizedDiff.UpdateValues();
        }
    }
}
