using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>The editor of a generic pump.</summary>
    public partial class GenericPumpView : UserControl
    {
        public GenericPumpView()
        {
            InitializeComponent();
        }
    }
}
