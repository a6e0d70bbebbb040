using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>The editor of a sink.</summary>
    public partial class SinkView : UserControl
    {
        public SinkView()
        {
            InitializeComponent();
        }
    }
}
