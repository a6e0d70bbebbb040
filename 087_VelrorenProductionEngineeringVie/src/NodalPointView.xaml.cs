using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>The editor of a nodal point.</summary>
    public partial class NodalPointView : UserControl
    {
        public NodalPointView()
        {
            InitializeComponent();
        }
    }
}
