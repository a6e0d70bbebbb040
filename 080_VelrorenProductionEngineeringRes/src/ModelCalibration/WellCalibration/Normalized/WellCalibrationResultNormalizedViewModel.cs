/*
 * Builds the normalized results grid as one row view model per calibration parameter. The
 * parameter list is taken from the first converged test that reports any parameter keys. Each row
 * then collects its own values across all tests from the shared result manager.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration.Normalized
{
    public class WellCalibrationResultNormalizedViewModel: Common.ViewModel
    {
        private readonly IWellCalibrationResultManager _wellCalibrationResultManager;
        private readonly List<WellCalibrationResultNormalizedRowViewModel> _viewModels = new List<WellCalibrationResultNormalizedRowViewModel>();

        public override string Title
        {
            get { return string.Empty; }
        }

        public IList<WellCalibrationResultNormalizedRowViewModel> ViewModels
        {
            get { return _viewModels; }
        }

        public WellCalibrationResultNormalizedViewModel(IWellCalibrationResultManager wellCalibrationResultManager)
        {
            _wellCalibrationResultManager = wellCalibrationResultManager;
            // Rows are built once, during construction.
            PopulateRowViewModels();
        }

        private void PopulateRowViewModels()
        {
            var availableParameterKeys = GetAvailableParameterKeys();
            // Null means no converged test reported any parameters, and the grid is then left
            // empty.
            if (availableParameterKeys == null)
                return;

            foreach (var resultConstant in availableParameterKeys)
            {
                var vm = RegisterContent(new WellCalibrationResultNormalizedRowViewModel(_wellCalibrationResultManager, resultConstant));
                _viewModels.Add(vm);
            }
        }

        private List<string> GetAvailableParameterKeys()
        {
            // Tests are tried in the order ConvergedTestNames returns them, and the first
            // non-empty key list wins. Parameters that appear only in later tests get no row.
            foreach (var convergedTestName in _wellCalibrationResultManager.ConvergedTestNames())
            {
                var wellCalibrationResults = _wellCalibrationResultManager[convergedTestName];
                var resultConstants = wellCalibrationResults.GetAvailableParameterKeys().ToList();
                if (resultConstants.Any())
                    return resultConstants;
            }

            // Null, rather than an empty list, is the signal that PopulateRowViewModels checks
            // for.
            return null;
        }
    }
}
