// Written for this build: the first commit's MultiViewPortControl (and 112's dashboard) use these
// types of the view port but no part holds them. Only the members that their callers use.
using System.Collections.Generic;
using System.Windows;
using Infragistics.Windows.DockManager;

namespace Velroren.Production.Ofm.Charts.ViewPort
{
    /// <summary>
    /// What closing a pane does: hide it, or remove it with its view.
    /// </summary>
    public enum DockPortCloseAction
    {
        HideDockPort,
        RemoveDockPort
    }

    /// <summary>
    /// Where a new view goes: below the others (Horizontal splitter) or beside them (Vertical).
    /// </summary>
    public enum DockPortAddOrientation
    {
        Horizontal,
        Vertical,
        Bottom = Horizontal,
        Far = Vertical
    }

    /// <summary>
    /// The visibility of each pane, kept while a floating window closes and put back after.
    /// </summary>
    internal class PaneState
    {
        private readonly Dictionary<ContentPane, Visibility> visibilities = new Dictionary<ContentPane, Visibility>();

        public void SaveState(IEnumerable<ContentPane> panes)
        {
            visibilities.Clear();
            foreach (var pane in panes)
            {
                visibilities[pane] = pane.Visibility;
            }
        }

        public void RestoreState(IEnumerable<ContentPane> panes)
        {
            foreach (var pane in panes)
            {
                if (visibilities.TryGetValue(pane, out var visibility))
                {
                    pane.Visibility = visibility;
                }
            }
        }
    }
}
