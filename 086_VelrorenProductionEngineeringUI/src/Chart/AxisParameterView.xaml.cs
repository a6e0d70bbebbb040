/*
 * WPF user control code-behind that only loads its XAML markup; the class is excluded from
 * coverage measurement.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Chart
{
    [ExcludeFromCodeCoverage]
    public partial class AxisParameterView : UserControl
    {
        #region Constructors and Destructor

        public AxisParameterView()
        {
            // Creates the elements declared in the XAML for this control.
            InitializeComponent();
        }

        #endregion
    }
}
