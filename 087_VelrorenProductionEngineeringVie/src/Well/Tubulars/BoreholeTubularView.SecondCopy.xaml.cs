/*
 * Code-behind for the tubulars editor. After the markup is loaded it stores the casing grid in
 * _grid and attaches data-context, load and unload handlers, and its header label is
 * CoreStrings.Tubulars.
 */
namespace Velroren.Production.Engineering.Views.Well.Tubulars
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;

    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    [ExcludeFromCodeCoverage]
    public partial class BoreholeTubularView : WellEditorValidationUpdate
    {
        public BoreholeTubularView()
        {
            this.InitializeComponent();
            // This must come after InitializeComponent, because the named DetailedViewCasingGrid
            // element only exists once the markup has been loaded.
            this._grid = this.DetailedViewCasingGrid;
            this.DataContextChanged += this.BoreholeTubingView_DataContextChanged;
            this.Loaded += this.OnLoaded;
            this.Unloaded += this.OnUnloaded;
        }

        public override string HeaderLabel
        {
            get
            {
                return CoreStrings.Tubulars;
            }
        }
    }
}
