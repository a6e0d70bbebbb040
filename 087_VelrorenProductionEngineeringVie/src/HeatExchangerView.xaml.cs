using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>The editor of a heat exchanger.</summary>
    public partial class HeatExchangerView : UserControl
    {
        public HeatExchangerView()
        {
            InitializeComponent();
        }
    }
}
