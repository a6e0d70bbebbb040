/*
 * WPF user-control code-behind; its layout and behaviour come from the paired XAML markup.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
    [ExcludeFromCodeCoverage]
    public partial class WellStringOutletView : UserControl
    {
        public WellStringOutletView()
        {
            // Builds the XAML-defined content; without this the control renders empty.
            InitializeComponent();
        }
    }
}
