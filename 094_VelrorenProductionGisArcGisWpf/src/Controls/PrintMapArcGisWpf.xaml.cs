/*
 * WPF user control code-behind whose constructor only loads the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace Velroren.Production.Gis.ArcGisWpf.Controls
{
    /// <summary>
    /// Interaction logic for PrintMapArcGisWpf.xaml
    /// </summary>

    public partial class PrintMapArcGisWpf : UserControl
    {
        public PrintMapArcGisWpf()
        {
            // Elements named in the markup exist only after this call.
            this.InitializeComponent();
        }
    }
}
