// Written for this build: the view of TypeWellSelectorViewModel, which TypeWellSelectorWindow
// shows; no part holds it.
using System.Windows.Controls;

namespace Velroren.Production.Ofm.Charts.Common.Views
{
    public partial class TypeWellSelector : UserControl
    {
        public TypeWellSelector()
        {
            InitializeComponent();
        }
    }
}
