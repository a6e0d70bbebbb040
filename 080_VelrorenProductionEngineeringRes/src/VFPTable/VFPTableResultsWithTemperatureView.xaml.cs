/*
 * Code-behind for a WPF user control whose content comes from XAML; the constructor only loads
 * that markup.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Results.VFPTable
{
    [ExcludeFromCodeCoverage]
    public partial class VFPTableResultsWithTemperatureView : UserControl
    {
        public VFPTableResultsWithTemperatureView()
        {
            InitializeComponent();
        }
    }
}
