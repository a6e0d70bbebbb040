using System.Windows.Controls;

namespace DataAPI
{
    /// <summary>
    /// The Data API analysis view; its data context is the analysis.
    /// </summary>
    public partial class AnalysisUserControl : UserControl
    {
        public AnalysisUserControl()
        {
            InitializeComponent();
        }
    }
}
