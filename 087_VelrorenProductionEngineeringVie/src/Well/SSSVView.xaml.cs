/*
 * Code-behind for SSSVView, whose constructor only loads the layout declared in XAML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
    [ExcludeFromCodeCoverage]
    public partial class SSSVView : UserControl
    {
        #region constructors

        public SSSVView()
        {
            // Builds the control's content from its paired XAML markup.
            this.InitializeComponent();
        }

        #endregion

    }
}
