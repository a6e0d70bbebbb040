/*
 * Code-behind for SlidingSleeveView, which adds no logic beyond loading its XAML layout.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well
{
    [ExcludeFromCodeCoverage]
    public partial class SlidingSleeveView : UserControl
    {
        #region constructors

        public SlidingSleeveView()
        {
            // Without this call the control would show none of its markup content.
            this.InitializeComponent();
        }

        #endregion
    }
}
