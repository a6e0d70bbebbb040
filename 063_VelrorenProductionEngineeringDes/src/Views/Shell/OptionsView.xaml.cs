/*
 * Code-behind for an options user control that only loads its XAML layout, tagged with a FloatSize
 * view behavior and excluded from code coverage.
 */
namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.UI.Infrastructure;

    /// <summary>
    /// Interaction logic for OptionsView.xaml
    /// </summary>
    [ViewBehavior(FloatSize = SizeDimension.OneHundred)]
    [ExcludeFromCodeCoverage]
    public partial class OptionsView : UserControl
    {
        public OptionsView()
        {
            // Loads the generated XAML markup; without this call the control shows nothing and its
            // named elements stay unassigned.
            this.InitializeComponent();
        }
    }
}
