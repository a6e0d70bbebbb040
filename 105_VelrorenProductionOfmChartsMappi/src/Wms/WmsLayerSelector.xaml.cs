/*
 * A WPF user control whose code-behind does nothing beyond loading the visual tree declared in its
 * paired XAML markup.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.Wms
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for WmsLayerSelector.xaml
    /// </summary>
    public partial class WmsLayerSelector : UserControl
    {
        // -----------------------------------------------------------------------
        // Constructor
        // -----------------------------------------------------------------------
        public WmsLayerSelector()
        {
            // Builds the XAML-declared elements; named fields stay null until this returns, so any
            // later constructor code must follow it.
            InitializeComponent();
        }
    }
}
