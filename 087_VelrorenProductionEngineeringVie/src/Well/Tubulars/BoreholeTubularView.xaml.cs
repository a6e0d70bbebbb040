namespace Velroren.Production.Engineering.Views.Well.Tubulars
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;

    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    /// <summary>
    /// Interaction logic for BoreholeTubularView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class BoreholeTubularView : WellEditorValidationUpdate
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BoreholeTubularView"/> class.
        /// </summary>
        public BoreholeTubularView()
        {
            this.InitializeComponent();
            // The base class reads the grid through this field, so it must be set after
            // InitializeComponent creates the named grid and before any handler below can run.
            this._grid = this.DetailedViewCasingGrid;
            this.DataContextChanged += this.BoreholeTubingView_DataContextChanged;
            this.Loaded += this.OnLoaded;
            this.Unloaded += this.OnUnloaded;
        }

        /// <summary>
        /// Gets the header label of this document.
        /// </summary>
        public override string HeaderLabel
        {
            get
            {
                // Shown as the document tab title; the text is a localized resource, not a
                // literal.
                return CoreStrings.Tubulars;
            }
        }
    }
}
