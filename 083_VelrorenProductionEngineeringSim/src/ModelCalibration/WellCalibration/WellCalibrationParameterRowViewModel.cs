using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    /// <summary>
    /// One calibration parameter as a row of the parameter table: whether it is calibrated, and
    /// its factors per test in the sorted test order, of which the one from the current test on is shown.
    /// </summary>
    public class WellCalibrationParameterRowViewModel : ViewModel
    {
        private readonly WellCalibrationParameterProperty _parameter;
        private readonly WellCalibrationOperation _operation;

        public WellCalibrationParameterRowViewModel(IEnumerable<WellCalibrationParameterFactor> factors, WellCalibrationParameterProperty parameter,
            WellCalibrationOperation operation, IRefreshActions refreshActions)
        {
            _parameter = parameter;
            _operation = operation;
            ViewModels = RegisterContentCollection(factors.Select(factor => new WellCalibrationParameterFactorViewModel(factor)).ToList()).ToList();
            SetCalibrationFactorVisibleItems(0);
        }

        public string Name => _parameter.Name;

        public IList<WellCalibrationParameterFactorViewModel> ViewModels { get; }

        public bool Calibrate
        {
            get { return CalibrationParameter?.Calibrate ?? false; }
            set
            {
                var calibrationParameter = CalibrationParameter;
                if (calibrationParameter == null)
                    return;
                calibrationParameter.InsideTransaction(transaction => calibrationParameter.Calibrate = value);
                OnPropertyChanged(nameof(Calibrate));
            }
        }

        private WellCalibrationParameter CalibrationParameter =>
            _operation.WellCalibrationParameterProvider?.GetCalibrationParameterFromKey(_parameter.ParameterKey);

        /// <summary>Shows the factor columns from <paramref name="startIndex"/> on, as many as the table shows at once.</summary>
        public void SetCalibrationFactorVisibleItems(int startIndex)
        {
            for (var index = 0; index < ViewModels.Count; index++)
            {
                ViewModels[index].IsVisible = index >= startIndex && index < startIndex + WellCalibrationOperationViewModel.CountFactorDataVisibleColumn;
            }
        }
    }
}
