/*
 * Code-behind for a WPF user control that only loads its XAML layout and adds no state or
 * behaviour.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil
{
    /// <summary>
    /// Interaction logic for BlackOilFluidEditor.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class BlackOilFluidEditor : UserControl
    {
        public BlackOilFluidEditor()
        {
            // Builds the controls declared in the XAML; without this call the control shows
            // nothing.
            this.InitializeComponent();
        }
    }
}
