// Written for this build: the first commit's dashboard (AnalysisDockControlManager) wraps the views
// of child analyses that are no dock controls in this view, but no part holds it. The plainest
// working form: the wrapped view as its content, with the pane's title, image and id.
using System;
using System.Windows.Controls;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;
using Velroren.Production.Ofm.Charts.ViewPort.Messages;
using Velroren.Production.Ofm.Common.Dashboard;

namespace Velroren.Production.Ofm.Dashboard.Views
{
    /// <summary>
    /// A dock pane's control around a child analysis's view. A title the header's update callback
    /// refuses is not taken.
    /// </summary>
    public class AnalysisDockControlView : ContentControl, IDockControl, IDockHeader
    {
        private string headerTitle;

        public string ControlId { get; set; }

        public string HeaderTitle
        {
            get { return headerTitle; }
            set
            {
                if (headerTitle == value || (HeaderTitleUpdateCallback != null && !HeaderTitleUpdateCallback(value)))
                {
                    return;
                }

                headerTitle = value;
            }
        }

        public string HeaderTitleNoEvent
        {
            set { headerTitle = value; }
        }

        public Func<string, bool> HeaderTitleUpdateCallback { get; set; }

        public IDockControlManager DockControlManager { get; set; }

        public object DockParent { get; set; }

        public bool IsActive { get; set; }

        public bool IsSelected { get; set; }

        public bool CanEditHeader { get; set; } = true;

        public ImageSource HeaderImage { get; set; }

        public void Refresh()
        {
        }

        public object RunToolbarMessage(ToolbarMessage message)
        {
            return null;
        }

        public void Dispose()
        {
            (Content as IDisposable)?.Dispose();
        }
    }
}
