using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>The editor of an injection point.</summary>
    public partial class InjectionPointView : UserControl
    {
        public InjectionPointView()
        {
            InitializeComponent();
        }
    }
}
