// Written for this build: the first commit's dock views (102, 107, 109) implement these interfaces
// of the view port and 112's dashboard calls them, but no part holds them. Only the members that
// their callers use.
using System;
using Velroren.Production.Ofm.Common.Dashboard;

namespace Velroren.Production.Ofm.Charts.ViewPort.Interface
{
    /// <summary>
    /// How a dock control is being shown by the dashboard when PostViewActivated is called.
    /// </summary>
    public enum DockControlStatus
    {
        Add,
        Added,
        InitLayout,
        InitEmptyLayout
    }

    /// <summary>
    /// A dock control that the dashboard tells when it has been shown, and that asks the dashboard
    /// for another size (for example to fill the view port while it is edited).
    /// </summary>
    public interface IDockControlExtension
    {
        event ResizeWindow ResizeWindowHandler;

        /// <summary>The control's view model (the dock controls are views).</summary>
        object DataContext { get; }

        void PostViewActivated(DockControlStatus status);
    }

    /// <summary>
    /// A dock control whose header title the user may edit; the dashboard's callback may refuse a
    /// new title (returns false).
    /// </summary>
    public interface IDockHeader
    {
        bool CanEditHeader { get; }

        Func<string, bool> HeaderTitleUpdateCallback { get; set; }
    }
}
