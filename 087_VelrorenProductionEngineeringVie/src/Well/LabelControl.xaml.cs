/*
 * WPF code-behind for a user control excluded from coverage; construction loads its XAML-defined
 * content.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
    [ExcludeFromCodeCoverage]
    public partial class LabelControl : UserControl
    {
        public LabelControl()
        {
            // Builds the control's elements from the XAML, so named children exist only after this
            // call.
            this.InitializeComponent();
        }
    }
}
