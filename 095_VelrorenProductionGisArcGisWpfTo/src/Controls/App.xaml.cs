using System.Windows;
using System.Windows.Markup;
namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// InitializeComponent loads the markup in App.xaml through the generated partial class.
        /// </summary>
        public App()
        {
            InitializeComponent();
        }
    }
}
