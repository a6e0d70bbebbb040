/*
 * Builds the parameter tuning table for one test, with one row per tuning parameter. Each row
 * holds the original, optimized and normalized values and the two differences. Rows are created
 * once from the items WellCalibrationResultsBuilder returns. After that, two subscriptions keep
 * the table current: one pushes refreshed normalized values into matching rows after a weight
 * refresh, and the other announces changes to the normalized columns' visibility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration;
using Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration.ParameterData
{
    public class WellCalibrationResultParameterTuningViewModel : Common.ViewModel, IWellCalibrationViewModel
    {
        private readonly List<WellCalibrationResultParameterDataRowViewModel> _viewModels = new List<WellCalibrationResultParameterDataRowViewModel>();
        private readonly IWellCalibrationResultManager _wellCalibrationResultManager;
        private readonly WellCalibrationResultsDataMap wellCalibrationResultsParameterDataMap;
        /// <summary>
        /// Source of NormalizedColumnsVisible and of the visibility event that
        /// OnNormalizedVisibilityChanged relays.
        /// </summary>
        private readonly IWellCalibrationResultsHelper wellCalibrationResultsHelper;

        public override string Title
        {
            get { return string.Empty; }
        }

        public IList<WellCalibrationResultParameterDataRowViewModel> ViewModels
        {
            get { return _viewModels; }
        }

        /// <summary>
        /// Read live from the helper on each get, so only a change notification is needed to
        /// refresh the binding.
        /// </summary>
        public bool NormalizedColumnsVisible
        {
            get { return wellCalibrationResultsHelper.Visible; }
        }

        public IWellCalibrationCaseLabelProvider CaseLabelProvider { get; }

        public string ResultTestName { get; }

        public WellCalibrationResultParameterTuningViewModel(string resultTestName,
            IWellCalibrationResultManager wellCalibrationResultManager, IWellCalibrationResultsHelper wellCalibrationResultsHelper, IWellCalibrationCaseLabelProvider caseLabelProvider)
        {
            ResultTestName = resultTestName;
            this.wellCalibrationResultsHelper = wellCalibrationResultsHelper;
            wellCalibrationResultsParameterDataMap = new WellCalibrationResultsDataMap();
            CaseLabelProvider = caseLabelProvider;
             _wellCalibrationResultManager = wellCalibrationResultManager;
            // Rows are populated before the subscriptions are registered, so OnWeightRefreshed
            // always finds the rows already built.
            PopulateRowViewModels(resultTestName);
            RegisterSubscription(
                new WellCalibrationOperationWeightRefreshedSubscription(wellCalibrationResultManager, OnWeightRefreshed));
            RegisterSubscription(
                new WellCalibrationNormalizedVisibilitySubscription(wellCalibrationResultsHelper,
                    OnNormalizedVisibilityChanged));
        }

        public void UpdateNormalizedViewModels()
        {
        }

        private void OnNormalizedVisibilityChanged(object sender, EventArgs e)
        {
            // Raises only the notification; the new value comes from the helper when the binding
            // reads the property.
            OnPropertyChanged(nameof(NormalizedColumnsVisible));
        }

        private void OnWeightRefreshed(object sender, EventArgs e)
        {
            // Results are fetched from the manager again on each refresh instead of being cached,
            // so the handler uses the current data for this test.
            var wellCalibrationOptimizedResults = _wellCalibrationResultManager[ResultTestName];
            foreach (var rowLabel in wellCalibrationOptimizedResults.GetAvailableParameterKeys())
            {
                var wellCalibrationResultNormalized =
                    wellCalibrationOptimizedResults[rowLabel, WellCalibrationResultConstants.Normalized];
                // A missing or NaN normalized value is skipped, and the row keeps its previous
                // normalized values.
                if (wellCalibrationResultNormalized == null || DataHelper.IsNaN(wellCalibrationResultNormalized.DoubleValue))
                    continue;

                // Matches a row by comparing its Title with the result key. When no row matches,
                // the refreshed value is dropped.
                var rowViewModel = _viewModels.FirstOrDefault(v => v.Title.Equals(rowLabel));
                rowViewModel?.UpdateNormalizedViewModels(wellCalibrationResultNormalized.DoubleValue);
            }
        }

        private void PopulateRowViewModels(string testName)
        {
            var wellCalibrationResultsBuilder = new WellCalibrationResultsBuilder(_wellCalibrationResultManager);
            // The builder returns the rows already shaped for this test, and rows appear in the
            // order it yields them.
            var tuningParameterDataItems = wellCalibrationResultsBuilder.BuildTuningParameterData(testName);

            foreach (var tuningParameterDataItem in tuningParameterDataItems)
            {
                // A null or empty measurement falls back to "Dimensionless" so that every cell has
                // a unit name.
                var measurement = !String.IsNullOrEmpty(tuningParameterDataItem.Measurement)
                    ? tuningParameterDataItem.Measurement
                    : "Dimensionless";
                // All five keys are always present; a missing value becomes NaN instead of leaving
                // the key out, so every row has the same columns. For example, Initial 2.5 with
                // Optimized null gives Original 2.5 and Optimized NaN.
                var dictionary = new Dictionary<string, WellCalibrationPropertyDescription>
                {
                    {
                        WellCalibrationResultConstants.Original,
                        new WellCalibrationPropertyDescription(measurement, tuningParameterDataItem.Initial ?? double.NaN)
                    },
                    {
                        WellCalibrationResultConstants.Optimized,
                        new WellCalibrationPropertyDescription(measurement, tuningParameterDataItem.Optimized ?? double.NaN)
                    },
                    {
                        WellCalibrationResultConstants.OptimizedDiff,
                        new WellCalibrationPropertyDescription(measurement, tuningParameterDataItem.OptimizedDiff ?? double.NaN)
                    },
                    {
                        WellCalibrationResultConstants.Normalized,
                        new WellCalibrationPropertyDescription(measurement, tuningParameterDataItem.Normalized ?? double.NaN)
                    },
                    {
                        WellCalibrationResultConstants.NormalizedDiff,
                        new WellCalibrationPropertyDescription(measurement, tuningParameterDataItem.NormalizedDiff ?? double.NaN)
                    }
                };
                // The item's Name is passed to the row, and later refreshes match rows against
                // result keys through the row's Title.
                var vm = RegisterContent(new WellCalibrationResultParameterDataRowViewModel(dictionary,
                    tuningParameterDataItem.Name));
                _viewModels.Add(vm);
            }
        }

        private void AddValueToMap(WellCalibrationScalarResults resultScalars, string resultConstant, string variableHeader)
        {
            var cellValue = resultScalars[resultConstant, variableHeader];
            if (cellValue!=null)
                wellCalibrationResultsParameterDataMap.GetOrCreate(resultConstant).Add(variableHeader, new WellCalibrationPropertyDescription(cellValue.Measurement, cellValue.DoubleValue));
        }
    }
}
