/*
 * Code-behind for a plain view that only loads its XAML and holds no logic.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Infrastructure
{
    [ExcludeFromCodeCoverage]
    public partial class DummyView : UserControl
    {
        public DummyView()
        {
            InitializeComponent();
        }
    }
}
