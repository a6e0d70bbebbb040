using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>The editor of an electric submersible pump.</summary>
    public partial class ESPView : UserControl
    {
        public ESPView()
        {
            InitializeComponent();
        }
    }
}
