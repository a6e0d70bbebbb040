/*
 * WPF user-control code-behind whose only work is loading its paired XAML markup.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
    [ExcludeFromCodeCoverage]
    public partial class WellTemplateManagerView : UserControl
    {
        public WellTemplateManagerView()
        {
            // Must run in the constructor so named XAML elements exist before use.
            InitializeComponent();
        }
    }
}
