/*
 * Code-behind for a WPF user control whose only logic is loading its XAML-defined content in the
 * constructor.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Primitives
{
    /// <summary>
    /// Interaction logic for ColorPickerView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class ColorPickerView : UserControl
    {
        public ColorPickerView()
        {
            // Loads and connects the elements declared in ColorPickerView.xaml.
            this.InitializeComponent();
        }
    }
}
