/*
 * Code-behind for a WPF user control defined in XAML; the constructor only loads the markup.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Results.VFPTable
{
    [ExcludeFromCodeCoverage]
    public partial class VFPTableResultsView : UserControl
    {
        public VFPTableResultsView()
        {
            InitializeComponent();
        }
    }
}
