using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>The editor of a compressor.</summary>
    public partial class CompressorView : UserControl
    {
        public CompressorView()
        {
            InitializeComponent();
        }
    }
}
