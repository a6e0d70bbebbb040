using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>The editor of a rod pump.</summary>
    public partial class RodPumpView : UserControl
    {
        public RodPumpView()
        {
            InitializeComponent();
        }
    }
}
