using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    /// <summary>One test's value of a test parameter: its cell and whether its column is shown.</summary>
    public class TestDataPointViewModel : ViewModel
    {
        private bool _isVisible;

        public TestDataPointViewModel(WellCalibrationScalarItem testDataPoint)
        {
            DoubleValue = new CalibrationValueViewModel(testDataPoint, () => testDataPoint.DoubleValue, value => testDataPoint.DoubleValue = value);
        }

        public CalibrationValueViewModel DoubleValue { get; }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (_isVisible == value)
                    return;
                _isVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }
    }
}
