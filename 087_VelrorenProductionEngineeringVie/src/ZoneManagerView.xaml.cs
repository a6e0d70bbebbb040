/*
 * Code-behind for a WPF view whose layout lives in the matching XAML file; an attribute asks for
 * an extra-large float size, and the constructor only loads the markup.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Results;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Grid;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.Views
{
    [ExcludeFromCodeCoverage]
    [ViewBehavior(FloatSize = SizeDimension.ExtraLarge)]
    public partial class ZoneManagerView
    {
        public ZoneManagerView()
        {
            // Builds the element tree from the XAML; named elements stay null until this returns,
            // so any constructor code added later must follow it.
            InitializeComponent();
        }
    }
}
