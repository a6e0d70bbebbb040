/*
 * Presents the matching-quality table for one calibration test. At construction it asks a results
 * builder for the test's matching-quality data and creates one registered row per entry, filled
 * with measured, model, calibrated and normalized values and their diffs. Normalized values can
 * later be refreshed from the result manager's scalar results, which are matched to rows by label.
 * Visibility of the normalized columns comes from the shared results helper, and its visibility
 * events become a change notice for the bound NormalizedColumnsVisible property.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration.TestData
{
    public class WellCalibrationResultTestDataViewModel : Common.ViewModel, IWellCalibrationViewModel
    {
        public override string Title => string.Empty;

        /// <summary>
        /// Per-constant dictionaries of property descriptions, created on first use by
        /// AddValueToMap.
        /// </summary>
        private readonly WellCalibrationResultsDataMap wellCalibrationResultsDataMap = new WellCalibrationResultsDataMap();
        /// <summary>
        /// Rows in the order the builder returned the matching-quality data; this is also the list
        /// searched by label when normalized values are refreshed.
        /// </summary>
        private readonly List<WellCalibrationResultTestDataRowViewModel> _viewModels = new List<WellCalibrationResultTestDataRowViewModel>();

        public IEnumerable<WellCalibrationResultTestDataRowViewModel> ViewModels => _viewModels;

        /// <summary>
        /// Reads the helper, which is assigned late in the constructor, so this is only meaningful
        /// once construction has finished.
        /// </summary>
        public bool NormalizedColumnsVisible => _wellCalibrationResultsHelper.Visible;

        private readonly IWellCalibrationResultManager _wellCalibrationResultManager;
        private readonly IWellCalibrationResultsHelper _wellCalibrationResultsHelper;

        public IWellCalibrationCaseLabelProvider CaseLabelProvider { get; }

        public WellCalibrationResultTestDataViewModel(string resultTestName, IWellCalibrationResultManager wellCalibrationResultManager, IWellCalibrationResultsHelper wellCalibrationResultsHelper, IWellCalibrationCaseLabelProvider caseLabelProvider)
        {
            ResultTestName = resultTestName;
            CaseLabelProvider = caseLabelProvider;
            _wellCalibrationResultManager = wellCalibrationResultManager;
            // Rows are built here: after the manager is stored, because the builder reads it, but
            // before the helper is assigned, which row creation does not use.
            PopulateRowViewModels(resultTestName);
            _wellCalibrationResultsHelper = wellCalibrationResultsHelper;
            RegisterSubscription(new WellCalibrationNormalizedVisibilitySubscription(wellCalibrationResultsHelper, OnNormalizedVisibilityChanged));
        }

        private void OnNormalizedVisibilityChanged(object sender, System.EventArgs e)
        {
            // Raised each time the helper's visibility event fires, so bound normalized columns
            // show or hide without rebuilding the rows.
            OnPropertyChanged("NormalizedColumnsVisible");
        }

        public void UpdateNormalizedViewModels()
        {
            var resultScalars = _wellCalibrationResultManager[ResultTestName];
            // Normalized
            foreach (var resultConstant in WellCalibrationResultConstants.ResultConstantNames)
            {
                var rowLabel = WellCalibrationResultConstants.ResultsConstantsLabelsMap[resultConstant];
                // Indexed by result constant and the Normalized header; a missing or NaN value
                // means that constant's row is not updated.
                var resultScalar = resultScalars[resultConstant, WellCalibrationResultConstants.Normalized];
                if(resultScalar != null && resultScalar.DoubleValue.IsNotNaN() )
                {
                    // Compares the label with each row's Title; if no row title equals it, nothing
                    // is updated for that constant.
                    var rowViewModel = _viewModels.FirstOrDefault(v => v.Title.Equals(rowLabel));

                    if (rowViewModel != null)
                    {
                        rowViewModel.UpdateNormalizedViewModels(resultScalar.DoubleValue);
                        // Writes the test name, row label and value to the diagnostic trace
                        // listeners for each row that was updated.
                        Trace.WriteLine($"NAME:{ResultTestName} ROW:{rowLabel} VALUE:{resultScalar.DoubleValue}");
                    }
                }
            }
        }

        public string ResultTestName { get; }

        private void PopulateRowViewModels(string testName)
        {
            var resultBuilder = new WellCalibrationResultsBuilder(this._wellCalibrationResultManager);
            // One entry per matched quantity for this test; an empty list gives a table with no
            // rows.
            var matchingQualityDataList = resultBuilder.BuildMatchingQualityData(testName);
            
            foreach (var matchingQualityData in matchingQualityDataList)
            {
                // Seven entries per row, all sharing the entry's Measurement; any value the data
                // lacks becomes NaN, so a null Calibrated gives a NaN Calibrated cell.
                var valuesMap = new Dictionary<string, WellCalibrationPropertyDescription>();

                // Input
                valuesMap.Add(WellCalibrationResultConstants.Measured, new WellCalibrationPropertyDescription(matchingQualityData.Measurement, matchingQualityData.Measured ?? double.NaN));
                
                // Model
                valuesMap.Add(WellCalibrationResultConstants.Model, new WellCalibrationPropertyDescription(matchingQualityData.Measurement, matchingQualityData.OriginalModel ?? double.NaN));
                // Model diff
                valuesMap.Add(WellCalibrationResultConstants.ModelDiff, new WellCalibrationPropertyDescription(matchingQualityData.Measurement, matchingQualityData.OriginalModelDiff ?? double.NaN));
                
                // Calibrated
                valuesMap.Add(WellCalibrationResultConstants.Calibrated, new WellCalibrationPropertyDescription(matchingQualityData.Measurement, matchingQualityData.Calibrated ?? double.NaN));
                // Calibrated diff
                valuesMap.Add(WellCalibrationResultConstants.CalibratedDiff, new WellCalibrationPropertyDescription(matchingQualityData.Measurement, matchingQualityData.CalibratedDiff ?? double.NaN));
                
                // Normalized
                valuesMap.Add(WellCalibrationResultConstants.Normalized, new WellCalibrationPropertyDescription(matchingQualityData.Measurement, matchingQualityData.Normalized ?? double.NaN));
                // Normalized diff
                valuesMap.Add(WellCalibrationResultConstants.NormalizedDiff, new WellCalibrationPropertyDescription(matchingQualityData.Measurement, matchingQualityData.NormalizedDiff ?? double.NaN));

                // The row is registered as content of this view model and labelled with the
                // matching-quality data name, which is the label that UpdateNormalizedViewModels
                // later searches for.
                var viewModel = RegisterContent(new WellCalibrationResultTestDataRowViewModel(valuesMap, matchingQualityData.Name));
                _viewModels.Add(viewModel);
            }
        }

        private void AddValueToMap(WellCalibrationScalarResults resultScalars, string resultConstant, string variableHeader)
        {
            var scalarResult = resultScalars[resultConstant,variableHeader];
            if (scalarResult != null)
            {
                // Only scalars that are present are added; the per-constant dictionary is created
                // on first use and then receives the header with the scalar's Measurement and
                // double value.
                wellCalibrationResultsDataMap.GetOrCreate(resultConstant).Add(variableHeader, new WellCalibrationPropertyDescription(scalarResult.Measurement,scalarResult.DoubleValue));
            }
        }
    }   
}
