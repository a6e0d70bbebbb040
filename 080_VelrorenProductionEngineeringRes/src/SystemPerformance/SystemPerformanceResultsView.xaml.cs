/*
 * Code-behind for a WPF user control whose layout lives in its XAML; the constructor only loads
 * that markup.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    [ExcludeFromCodeCoverage]
    public partial class SystemPerformanceResultsView : UserControl
    {
        public SystemPerformanceResultsView()
        {
            InitializeComponent();
        }
    }
}
