/*
 * WPF user control code-behind with no logic of its own; its layout and behaviour come from the
 * paired XAML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Chart
{
    [ExcludeFromCodeCoverage]
    public partial class AxisDefinitionView : UserControl
    {
        #region Constructors and Destructor

        public AxisDefinitionView()
        {
            // Loads the XAML-defined element tree before the control is used.
            this.InitializeComponent();
        }

        #endregion
    }
}
