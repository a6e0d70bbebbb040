using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>The editor of a spot report.</summary>
    public partial class SpotReportView : UserControl
    {
        public SpotReportView()
        {
            InitializeComponent();
        }
    }
}
