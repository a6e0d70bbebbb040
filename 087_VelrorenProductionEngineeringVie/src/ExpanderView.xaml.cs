using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>The editor of an expander.</summary>
    public partial class ExpanderView : UserControl
    {
        public ExpanderView()
        {
            InitializeComponent();
        }
    }
}
