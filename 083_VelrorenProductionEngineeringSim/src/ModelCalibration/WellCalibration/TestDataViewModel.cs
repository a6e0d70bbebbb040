using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    /// <summary>
    /// One test of a well calibration as a column of the test data table: its name in the header,
    /// whether it is the selected test, and the table's command that its header runs.
    /// </summary>
    public class TestDataViewModel : ViewModel
    {
        private readonly ITestDataCommand _commands;
        private bool _isSelected;

        public TestDataViewModel(WellCalibrationTestData testData, ITestDataCommand commands, IRefreshActions refreshActions)
        {
            TestData = testData;
            _commands = commands;
        }

        public WellCalibrationTestData TestData { get; }

        public string TestName => TestData.GetTestName();

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value)
                    return;
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>Selects the test's column.</summary>
        public ICommand SelectColumnCommand => _commands.SelectColumnCommand;
    }
}
