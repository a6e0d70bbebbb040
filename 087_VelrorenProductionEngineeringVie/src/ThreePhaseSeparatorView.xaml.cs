using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>The editor of a three-phase separator.</summary>
    public partial class ThreePhaseSeparatorView : UserControl
    {
        public ThreePhaseSeparatorView()
        {
            InitializeComponent();
        }
    }
}
