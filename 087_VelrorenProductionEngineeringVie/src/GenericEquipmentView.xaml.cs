using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>The editor of a generic equipment.</summary>
    public partial class GenericEquipmentView : UserControl
    {
        public GenericEquipmentView()
        {
            InitializeComponent();
        }
    }
}
