/*
 * A WPF user control whose code-behind loads its XAML-defined layout and asks for keyboard focus
 * for itself when a mouse button is pressed on it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Velroren.Production.Engineering.UI.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.UI.Grid
{
    /// <summary>
    /// Interaction logic for CustomDataGridSensitivityRangeView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class CustomDataGridSensitivityRangeView : UserControl
    {
        /////
        /// Constructors
        ///        
        public CustomDataGridSensitivityRangeView()
        {
            // Builds the element tree from the XAML markup and must run before any named child
            // element is used.
            InitializeComponent();
        }

        /////
        /// Methods
        ///
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Focus only succeeds when the control is focusable, visible and enabled; otherwise
            // keyboard focus stays where it was.
            this.Focus();
        }
    }
}
