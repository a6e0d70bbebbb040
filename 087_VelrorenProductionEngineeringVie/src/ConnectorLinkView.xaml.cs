using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>The editor of a connection.</summary>
    public partial class ConnectorLinkView : UserControl
    {
        public ConnectorLinkView()
        {
            InitializeComponent();
        }
    }
}
