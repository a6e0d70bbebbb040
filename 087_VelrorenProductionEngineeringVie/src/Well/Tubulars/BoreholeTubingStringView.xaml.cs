using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Well.Tubulars
{
    /// <summary>
    /// Interaction logic for BoreholeTubingStringView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class BoreholeTubingStringView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BoreholeTubingStringView" /> class.
        /// </summary>
        public BoreholeTubingStringView()
        {
            // Must stay first in the constructor, since code touching named XAML elements before
            // it finds null.
            InitializeComponent();
        }
    }
}
