namespace Velroren.Production.Engineering.Views
{
    #region using

    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;
    #endregion


    /// <summary>
    /// Interaction logic for ZoneView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class ZoneView : UserControl
    {
        /// <summary>
        /// Initializes a new instance
        /// </summary>
        public ZoneView()
        {
            // Loads the layout from ZoneView.xaml; named elements stay null until this call has
            // run.
            this.InitializeComponent();
        }
    }
}
