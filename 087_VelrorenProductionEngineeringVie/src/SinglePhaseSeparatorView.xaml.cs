using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>The editor of a single-phase separator.</summary>
    public partial class SinglePhaseSeparatorView : UserControl
    {
        public SinglePhaseSeparatorView()
        {
            InitializeComponent();
        }
    }
}
