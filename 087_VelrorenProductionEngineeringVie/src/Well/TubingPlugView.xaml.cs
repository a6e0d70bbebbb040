using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>The editor of a tubing plug.</summary>
    public partial class TubingPlugView : UserControl
    {
        public TubingPlugView()
        {
            InitializeComponent();
        }
    }
}
