using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>The editor of a junction.</summary>
    public partial class JunctionView : UserControl
    {
        public JunctionView()
        {
            InitializeComponent();
        }
    }
}
