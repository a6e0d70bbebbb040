using System.Windows.Controls;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    /// <summary>The editor of a study.</summary>
    public partial class StudyView : UserControl
    {
        public StudyView()
        {
            InitializeComponent();
        }
    }
}
