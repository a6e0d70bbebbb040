/*
 * Builds one row of the calibration parameter table from a map of named cell values, and declares
 * which diff columns compare which value columns. Once the base class has populated the cells, the
 * row rebuilds its normalized diff cell against the Original cell. UpdateNormalizedViewModels then
 * pushes a new normalized value and refreshes that diff, and unit changes are passed on to the
 * diff cell as well.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration.ParameterData
{
    public class WellCalibrationResultParameterDataRowViewModel : WellCalibrationRowViewModel
    {
        /// <summary>
        /// Each key is a diff column, and its array gives the compared column first and the
        /// reference column second; here both diffs are taken against Original.
        /// </summary>
        protected override Dictionary<string, string[]> DiffPropertiesMap { get; } = new Dictionary<string, string[]>
        {
            { CoreStrings.WellCalibrationParameterResultOptimizedDiff, new[]{CoreStrings.WellCalibrationParameterResultOptimized, CoreStrings.WellCalibrationParameterResultOriginal} },
            { CoreStrings.WellCalibrationTestResultNormalizedDiff, new[]{CoreStrings.WellCalibrationTestResultNormalized, CoreStrings.WellCalibrationParameterResultOriginal} },
        };

        public WellCalibrationResultParameterDataRowViewModel(Dictionary<string, WellCalibrationPropertyDescription> valuesMap, string rowLabel) : base(valuesMap, rowLabel)
        {
        }

        public void UpdateNormalizedViewModels(double normalizedValue)
        {
            //The weight requires an absolute difference between the 2 values this is not possible, so ignore the diff as 
            //it will look the same as the row above.
            Normalized.UpdateValues(normalizedValue, double.NaN);
            // Null-conditional because the diff cell only exists once OnViewModelsPopulated has
            // run.
            NormalizedDiff?.UpdateValues();
        }

        protected override void OnViewModelsPopulated()
        {
            // Redefine the Diff ViewModel using the new instances of Normalized and Measured view models
            if (NormalizedDiff != null)
            {
                // The old diff cell is unregistered before its replacement is registered, so a
                // repopulated row does not keep both.
                UnregisterContent(NormalizedDiff);
            }
            NormalizedDiff = RegisterContent(new WellCalibrationResultCellViewModelNormalizedDiff(Normalized, Original));
        }

        protected override void OnUnitsChanged()
        {
            base.OnUnitsChanged();
            // The separately built diff cell gets the unit change after the base handling; the
            // null check covers a row whose diff cell was never created.
            NormalizedDiff?.OnUnitChanged();
        }

        public WellCalibrationResultCellViewModel Original => GetViewModel(CoreStrings.WellCalibrationParameterResultOriginal);

        public WellCalibrationResultCellViewModel Optimized => GetViewModel(CoreStrings.WellCalibrationParameterResultOptimized);

        public WellCalibrationResultCellViewModel OptimizedDiff => GetViewModel(CoreStrings.WellCalibrationParameterResultOptimizedDiff);
    }   
}
