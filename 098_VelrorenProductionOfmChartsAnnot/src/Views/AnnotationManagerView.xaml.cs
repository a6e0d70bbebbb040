// Written for this build: the first commit's annotation manager shows this view but no part holds
// it. The plainest working form: the commands and the list of annotations.
namespace Velroren.Production.Ofm.Charts.AnnotationManager.Views
{
    public partial class AnnotationManagerView
    {
        public AnnotationManagerView()
        {
            InitializeComponent();
        }
    }
}
