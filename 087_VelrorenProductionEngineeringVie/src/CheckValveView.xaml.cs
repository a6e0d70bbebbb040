using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>The editor of a check valve.</summary>
    public partial class CheckValveView : UserControl
    {
        public CheckValveView()
        {
            InitializeComponent();
        }
    }
}
