namespace Velroren.Production.Engineering.Views.Well
{
    #region using

    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    #endregion

    /// <summary>
    /// Interaction logic for well outlet view
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class AdvancedOutletView : UserControl
    {
        /// <summary>
        /// Initializes a new instance
        /// </summary>
        public AdvancedOutletView()
        {
            // Builds the layout declared in the XAML file; named child controls are null before
            // this returns.
            this.InitializeComponent();
        }
    }
}
