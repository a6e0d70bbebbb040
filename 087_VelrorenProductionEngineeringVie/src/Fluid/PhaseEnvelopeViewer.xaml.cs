using System.Windows.Controls;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>The phase envelope viewer: the envelope of each selected fluid or fluid source.</summary>
    public partial class PhaseEnvelopeViewer : UserControl
    {
        public PhaseEnvelopeViewer()
        {
            InitializeComponent();
        }
    }
}
