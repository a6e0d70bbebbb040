using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well.Tubulars
{
    /// <summary>
    /// Interaction logic for BoreholeTubingDetailView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class BoreholeTubingDetailView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BoreholeTubingDetailView" /> class.
        /// </summary>
        public BoreholeTubingDetailView()
        {
            // Builds the layout from the XAML; fields for named markup elements remain null until
            // this call.
            InitializeComponent();
        }
    }
}
