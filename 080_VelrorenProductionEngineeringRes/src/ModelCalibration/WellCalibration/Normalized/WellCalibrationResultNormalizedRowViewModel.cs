/*
 * Builds one grid row for a single calibration parameter. The row holds one optimized-value cell
 * per test, in sorted test order, plus a leading cell with the normalized value read from the
 * first converged test. The first result item found fixes the row's measurement and unit
 * converter. Every cell receives this row as its display value converter, and OnUnitsChanged
 * passes a unit change on to each cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration;
using Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration.Normalized
{
    public class WellCalibrationResultNormalizedRowViewModel : DisplayUnitViewModel
    {
        private readonly IWellCalibrationResultManager _wellCalibrationResultManager;
        private readonly string _resultConstant;
        /// <summary>
        /// Set once by InitializeUnits from the first result item found, and null when no test has
        /// a value for this parameter.
        /// </summary>
        private string _measurement;
        private List<WellCalibrationResultNormalizedCellViewModel> _viewModels = new List<WellCalibrationResultNormalizedCellViewModel>();
        /// <summary>
        /// Converter for _measurement, created in the same step. It is null for a row that ended up
        /// with no cells.
        /// </summary>
        private OceanUnitConverter _unitConverter;

        public override string Title { get; }
        public IList<WellCalibrationResultNormalizedCellViewModel> ViewModels
        {
            get { return _viewModels; }
        }

        public override string Measurement
        {
            get { return _measurement; }
        }

        public WellCalibrationResultNormalizedRowViewModel(IWellCalibrationResultManager wellCalibrationResultManager, string resultConstant)
        {
            _wellCalibrationResultManager = wellCalibrationResultManager;
            _resultConstant = resultConstant;
            // Cells are built once, during construction, and nothing in this class rebuilds them
            // afterwards.
            PopulateViewModels();
            Title = resultConstant;
        }

        protected override OceanUnitConverter UnitConverter => _unitConverter;

        protected override void OnUnitsChanged()
        {
            // Forwards the change to every cell, including the all-tests cell inserted at index 0.
            foreach (var viewModel in _viewModels)
            {
                viewModel.OnUnitChanged();
            }
        }

        private void PopulateViewModels()
        {
            var orderedList = _wellCalibrationResultManager.TestNames.Select(t => new WellCalibrationTestName(t))
                .ToList();
            // The view binds cells by position, so this sorted order becomes the left-to-right
            // column order.
            orderedList.Sort(new TestCaseNameComparer());

            foreach (var caseTest in orderedList)
            {
                var wellCalibrationOptimizedResults = _wellCalibrationResultManager[caseTest.ResultTestName];
                var item = wellCalibrationOptimizedResults?[_resultConstant, WellCalibrationResultConstants.Optimized];
                // A test with no results, or with no optimized value for this parameter, gets no
                // cell. As a result the row can have fewer cells than there are test names.
                if (item == null)
                    continue;

                // Only the first item reaching this call sets the row's unit; later items leave it
                // unchanged.
                InitializeUnits(item);
                var normalizedFactor = _wellCalibrationResultManager.GetNormalizedFactor(caseTest.ResultTestName);
                var initialValue = new WellCalibrationPropertyDescription(item.Measurement, item.DoubleValue);
                var vm = RegisterContent(
                    new WellCalibrationResultNormalizedCellViewModel(initialValue.DoubleValue, this, caseTest.ResultTestName, normalizedFactor));
                _viewModels.Add(vm);
            }

            // Runs after the loop so that its Insert at index 0 puts the all-tests cell before
            // every per-test cell.
            AddNormalizedAllTestColumn();
        }

        private void AddNormalizedAllTestColumn()
        {
            // The shared value is read from the first converged test only. With no converged test,
            // or no normalized item there, the row gets no leading cell.
            var firstConvergedTest = _wellCalibrationResultManager.ConvergedTestNames().FirstOrDefault();
            if (firstConvergedTest == null) return;

            var wellCalibrationOptimizedResults = _wellCalibrationResultManager[firstConvergedTest];
            var item = wellCalibrationOptimizedResults?[_resultConstant, WellCalibrationResultConstants.Normalized];
            if (item == null)
                return;

            InitializeUnits(item);
            var initialValue = new WellCalibrationPropertyDescription(item.Measurement, item.DoubleValue);
            var vm = RegisterContent(
                new WellCalibrationResultNormalizedAllTestsCellViewModel(initialValue.DoubleValue, this));
            // Index 0 makes this cell the first value column in the grid.
            _viewModels.Insert(0, vm);
        }

        private void InitializeUnits(WellCalibrationScalarItemResult scalarItem)
        {
            // A non-empty measurement means the units are already set, so the first item to arrive
            // wins.
            if (!String.IsNullOrEmpty(_measurement))
                return;

            _measurement = scalarItem.Measurement;
            _unitConverter = OceanUnitConverterProvider.GetOceanUnitConverter(_measurement);
        }
    }
}
