using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>The editor of a gas lift injection.</summary>
    public partial class GasLiftInjectionCommonView : UserControl
    {
        public GasLiftInjectionCommonView()
        {
            InitializeComponent();
        }
    }
}
