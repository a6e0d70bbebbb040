using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>The editor of a packer.</summary>
    public partial class PackerView : UserControl
    {
        public PackerView()
        {
            InitializeComponent();
        }
    }
}
