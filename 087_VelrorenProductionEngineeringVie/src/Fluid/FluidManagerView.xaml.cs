/*
 * WPF code-behind for a user control that carries a medium-small float size through the
 * ViewBehavior attribute and otherwise only loads its XAML layout.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Views.Fluid
{
    [ExcludeFromCodeCoverage]
    [ViewBehavior(FloatSize = UI.SizeDimension.MediumSmall)]
    public partial class FluidManagerView : UserControl
    {
        public FluidManagerView()
        {
            // Named XAML elements stay null until this call, so it must run before they are used.
            this.InitializeComponent();
        }
    }
}
