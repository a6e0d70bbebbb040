/*
 * A WPF user control whose partial class only loads its markup; the ViewBehavior attribute gives
 * it SizeDimension.Width as its FloatSize setting.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Simulation
{
    [ExcludeFromCodeCoverage]
    [ViewBehavior( FloatSize = SizeDimension.Width )]
    public partial class TaskView : UserControl
    {
        public TaskView()
        {
            InitializeComponent();
        }
    }
}
