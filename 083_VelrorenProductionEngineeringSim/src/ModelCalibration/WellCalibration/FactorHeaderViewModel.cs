using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    /// <summary>The header of one calibration factor's column: the test it belongs to and the factor's name.</summary>
    public class FactorHeaderViewModel : ViewModel
    {
        public FactorHeaderViewModel(string testName, string factorName)
        {
            TestName = testName;
            FactorName = factorName;
        }

        public string TestName { get; }

        public string FactorName { get; }
    }
}
