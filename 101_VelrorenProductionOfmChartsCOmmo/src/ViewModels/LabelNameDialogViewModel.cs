// Written for this build: the first commit's axis label behaviours (100, 107, 108) edit a name in
// LabelNameDialog through this view model of the chart common library but no part holds it. Only
// the members that they call.
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// The name that LabelNameDialog edits.
    /// </summary>
    public class LabelNameDialogViewModel : ViewModelBase
    {
        private string labelName;

        public string LabelName
        {
            get { return labelName; }
            set { Set(ref labelName, value); }
        }
    }
}
