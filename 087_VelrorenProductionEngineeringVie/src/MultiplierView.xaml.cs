using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>The editor of a multiplier/adder.</summary>
    public partial class MultiplierView : UserControl
    {
        public MultiplierView()
        {
            InitializeComponent();
        }
    }
}
