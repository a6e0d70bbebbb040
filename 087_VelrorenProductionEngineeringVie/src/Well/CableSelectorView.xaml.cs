using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// The cable catalogue dialog of an ESP: the cables offered and the one selected.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class CableSelectorView : UserControl
    {
        public CableSelectorView()
        {
            InitializeComponent();
        }
    }
}
