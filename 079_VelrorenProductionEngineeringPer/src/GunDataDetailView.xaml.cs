/*
 * Code-behind for a partial WPF view whose constructor only loads the content defined in its XAML
 * markup.
 */
using Velroren.Production.Engineering.UI;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows;
using AppUI = Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class GunDataDetailView
    {
        public GunDataDetailView()
        {
            // InitializeComponent is generated from the XAML, and named elements stay null until
            // it runs, so any added setup must come after it.
            InitializeComponent();
        }
    }
}
