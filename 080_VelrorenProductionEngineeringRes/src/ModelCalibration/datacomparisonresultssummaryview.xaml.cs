/*
 * Code-behind for a WPF user control whose constructor only loads its XAML layout through
 * InitializeComponent. It is excluded from code coverage.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Results.ModelCalibration
{
    [ExcludeFromCodeCoverage]
    public partial class DataComparisonResultsSummaryView : UserControl
    {
        public DataComparisonResultsSummaryView()
        {
            this.InitializeComponent();
        }
    }
}
