/*
 * WPF user control whose code-behind only loads its XAML layout.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views
{
    [ExcludeFromCodeCoverage]
    public partial class EngineKeywordsView : UserControl
    {
        public EngineKeywordsView()
        {
            // Without this call, the content declared in XAML never gets built.
            InitializeComponent();
        }
    }
}
