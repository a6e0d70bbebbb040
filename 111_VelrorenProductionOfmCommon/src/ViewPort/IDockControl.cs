// Written for this build: the first commit uses this interface of the view port (the dock
// controls of 110's MultiViewPortControl) but no part holds it. It stands here, in the view
// port's namespace, because its DockControlManager is an Ofm common type that the common
// DockControlManager sets; 110 takes it from this assembly. Only the members that its callers use.
using System;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.ViewPort.Messages;
using Velroren.Production.Ofm.Common.Dashboard;

namespace Velroren.Production.Ofm.Charts.ViewPort.Interface
{
    /// <summary>
    /// A control shown in a pane of a dashboard's view port.
    /// </summary>
    public interface IDockControl : IDisposable
    {
        /// <summary>
        /// Identifies the control in its view port.
        /// </summary>
        string ControlId { get; set; }

        /// <summary>
        /// The pane's title.
        /// </summary>
        string HeaderTitle { get; set; }

        /// <summary>
        /// Sets the title without asking the header's update callback.
        /// </summary>
        string HeaderTitleNoEvent { set; }

        /// <summary>
        /// The manager that created or took in the control.
        /// </summary>
        IDockControlManager DockControlManager { get; set; }

        /// <summary>
        /// The view port's pane that shows the control.
        /// </summary>
        object DockParent { get; set; }

        bool IsActive { get; set; }

        bool IsSelected { get; set; }

        bool CanEditHeader { get; set; }

        ImageSource HeaderImage { get; set; }

        object DataContext { get; set; }

        /// <summary>
        /// Called when the pane becomes visible again.
        /// </summary>
        void Refresh();

        /// <summary>
        /// Runs a toolbar message of the view port on the view; returns its answer, or null.
        /// </summary>
        object RunToolbarMessage(ToolbarMessage message);
    }
}
