using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>The editor of a progressive cavity pump.</summary>
    public partial class PCPView : UserControl
    {
        public PCPView()
        {
            InitializeComponent();
        }
    }
}
