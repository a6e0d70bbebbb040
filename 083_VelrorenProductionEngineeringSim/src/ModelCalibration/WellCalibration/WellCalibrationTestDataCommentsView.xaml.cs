/*
 * Code-behind for the test data comments view; its constructor just loads the XAML-defined
 * content, and the class is excluded from code coverage.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    [ExcludeFromCodeCoverage]
    public partial class WellCalibrationTestDataCommentsView : UserControl
    {
        #region constructors

        public WellCalibrationTestDataCommentsView()
        {
            InitializeComponent();
        }

        #endregion constructors
    }
}
