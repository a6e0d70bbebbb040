using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>The editor of a multiphase booster.</summary>
    public partial class MultiphaseBoosterView : UserControl
    {
        public MultiphaseBoosterView()
        {
            InitializeComponent();
        }
    }
}
