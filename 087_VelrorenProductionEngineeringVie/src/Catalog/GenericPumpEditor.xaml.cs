using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>The view of the generic pump catalog editor.</summary>
    public partial class GenericPumpEditor : UserControl
    {
        public GenericPumpEditor()
        {
            InitializeComponent();
        }
    }
}
