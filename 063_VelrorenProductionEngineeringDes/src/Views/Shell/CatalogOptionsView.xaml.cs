namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    #region using directives

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Reactive;
    using System.Diagnostics.CodeAnalysis;
    #endregion

    /// <summary>
    /// Catalog Options view.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class CatalogOptionsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogOptionsView"/> class.
        /// </summary>
        public CatalogOptionsView()
        {
            this.InitializeComponent();
        }
    }
}
