using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>The editor of a two-phase separator.</summary>
    public partial class TwoPhaseSeparatorView : UserControl
    {
        public TwoPhaseSeparatorView()
        {
            InitializeComponent();
        }
    }
}
