/*
 * WPF user control whose constructor only loads the content defined in its XAML markup.
 */
namespace Velroren.Production.Engineering.Views.Well {
    /// <summary>
    /// Gauge
    /// </summary>
    public partial class Gauge : System.Windows.Controls.UserControl {
        public Gauge() {
            // Builds the markup's elements; without this call the control renders empty.
            InitializeComponent();
        }
    }
}
