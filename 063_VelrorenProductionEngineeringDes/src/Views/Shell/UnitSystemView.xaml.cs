/*
 * WPF user control code-behind whose constructor only loads the control's XAML-defined content.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    /// <summary>
    /// UnitSystemView.xaml に対するコードビハインド
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class UnitSystemView : System.Windows.Controls.UserControl
    {
        public UnitSystemView()
        {
            // Loads the XAML markup and connects its named elements, so it must run before they
            // are used.
            InitializeComponent();
        }
    }
}
