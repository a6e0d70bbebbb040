#pragma warning disable SA1300
namespace Velroren.Production.Engineering.Views.Catalog
{
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.UI.Infrastructure;

    using SizeDimension = Velroren.Production.Engineering.UI.SizeDimension;

    /// <summary>
    /// Interaction logic for <see cref="SurveyCatalogDataSelectorView"/>.
    /// </summary>
    [ViewBehavior(FloatSize = SizeDimension.Medium)]
    [ExcludeFromCodeCoverage]
    public partial class SurveyCatalogDataSelectorView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SurveyCatalogDataSelectorView"/> class.
        /// </summary>
        public SurveyCatalogDataSelectorView()
        {
            // Builds the SurveyDataGrid declared in XAML. This view adds no handlers or columns,
            // so the grid's behavior comes from CustomDataGrid itself.
            this.InitializeComponent();
        }
    }
}
