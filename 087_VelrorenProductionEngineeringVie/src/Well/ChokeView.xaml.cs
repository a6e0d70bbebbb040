using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>The editor of a choke.</summary>
    public partial class ChokeView : UserControl
    {
        public ChokeView()
        {
            InitializeComponent();
        }
    }
}
