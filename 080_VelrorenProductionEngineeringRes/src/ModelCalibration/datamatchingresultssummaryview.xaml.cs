/*
 * Code-behind for a WPF user control whose constructor only loads its XAML layout. It is excluded
 * from code coverage.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Results.ModelCalibration
{
    [ExcludeFromCodeCoverage]
    public partial class DataMatchingResultsSummaryView : UserControl
    {
        public DataMatchingResultsSummaryView()
        {
            this.InitializeComponent();
        }
    }
}
