using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    /// <summary>
    /// One test parameter as a row of the test data table: a value per test, in the sorted test
    /// order, of which the columns from the first visible one on are shown.
    /// </summary>
    public class TestParameterRowViewModel : ViewModel
    {
        private readonly WellCalibrationParameterProperty _parameter;

        public TestParameterRowViewModel(IEnumerable<WellCalibrationScalarItem> testDataPoints, WellCalibrationParameterProperty parameter)
        {
            _parameter = parameter;
            ViewModels = RegisterContentCollection(testDataPoints.Select(point => new TestDataPointViewModel(point)).ToList()).ToList();
            SetTestVisibleItems(0);
        }

        public string Name => _parameter.Name;

        public IList<TestDataPointViewModel> ViewModels { get; }

        public int IndexOfFirstVisibleViewModel { get; private set; }

        /// <summary>Shows the test columns from <paramref name="startIndex"/> on, as many as the table shows at once.</summary>
        public void SetTestVisibleItems(int startIndex)
        {
            IndexOfFirstVisibleViewModel = startIndex;
            for (var index = 0; index < ViewModels.Count; index++)
            {
                ViewModels[index].IsVisible = index >= startIndex && index < startIndex + WellCalibrationOperationViewModel.CountTestDataVisibleColumn;
            }
        }
    }
}
