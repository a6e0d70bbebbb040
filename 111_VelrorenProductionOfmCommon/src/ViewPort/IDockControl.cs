// Written for this build: the first commit uses this interface of the view port (the dock
// controls of 110's MultiViewPortControl) but no part holds it. It stands here, in the view
// port's namespace, because its DockControlManager is an Ofm common type that the common
// DockControlManager sets; 110 takes it from this assembly. Only the members that this part calls.
using Velroren.Production.Ofm.Common.Dashboard;

namespace Velroren.Production.Ofm.Charts.ViewPort.Interface
{
    /// <summary>
    /// A control shown in a pane of a dashboard's view port.
    /// </summary>
    public interface IDockControl
    {
        /// <summary>
        /// Identifies the control in its view port.
        /// </summary>
        string ControlId { get; }

        /// <summary>
        /// The pane's title.
        /// </summary>
        string HeaderTitle { get; set; }

        /// <summary>
        /// The manager that created or took in the control.
        /// </summary>
        IDockControlManager DockControlManager { get; set; }
    }
}
