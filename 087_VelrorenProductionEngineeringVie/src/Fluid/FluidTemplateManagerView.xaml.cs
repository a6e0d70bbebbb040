/*
 * WPF user control code-behind whose layout comes from its paired XAML markup; it adds no logic.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Fluid
{
    [ExcludeFromCodeCoverage]
    public partial class FluidTemplateManagerView : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FluidTemplateManagerView()
        {
            // Builds the XAML-defined element tree; without it the control renders empty.
            InitializeComponent();
        }
    }
}
