/*
 * Code-behind for the dashboard cache manager control; it only loads the layout defined in XAML
 * and holds no logic.
 */
using System.Windows.Controls;


namespace Velroren.Production.Ofm.Common.Controls.DashboardCacheControl
{
    /// <summary>
    /// Interaction logic for DashboardCacheManager.xaml
    /// </summary>
    public partial class DashboardCacheManager : UserControl
    {
        public DashboardCacheManager()
        {
            InitializeComponent();
        }
    }
}
