using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>The editor of a user equipment.</summary>
    public partial class UserEquipmentView : UserControl
    {
        public UserEquipmentView()
        {
            InitializeComponent();
        }
    }
}
