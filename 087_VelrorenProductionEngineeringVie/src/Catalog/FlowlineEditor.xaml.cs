using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>The view of the flowline and riser catalog editor.</summary>
    public partial class FlowlineEditor : UserControl
    {
        public FlowlineEditor()
        {
            InitializeComponent();
        }
    }
}
