// Written for this build: the first commit uses these types of the Ofm common assembly (the
// dashboard's dock control managers) but no part holds them. Only the members that their callers
// use.
using System.Collections.Generic;
using System.Windows.Media;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;

namespace Velroren.Production.Ofm.Common.Dashboard
{
    /// <summary>
    /// Creates and keeps the dock controls (view ports) of one kind of analysis in a dashboard.
    /// </summary>
    public interface IDockControlManager
    {
        /// <summary>
        /// What the manager creates, for the dashboard's menus.
        /// </summary>
        DockControlManagerDescriptor Descriptor { get; }

        IEnumerable<IDockControlManager> Parent { get; set; }
    }

    /// <summary>
    /// Names what a dock control manager creates: the analysis type, its name, tooltip and menu
    /// group.
    /// </summary>
    public class DockControlManagerDescriptor
    {
        public string Name { get; set; }

        public string ToolTip { get; set; }

        public AnalysisType AnalysisType { get; set; }

        public string GroupName { get; set; }

        public ImageSource SmallImage { get; set; }
    }

    /// <summary>
    /// How a dock control asks to be sized in its view port.
    /// </summary>
    public enum DockControlWindowSize
    {
        Normal,
        Full,
        UnFull,
        Custom,
        Closed,
        Max,
        Close = Closed,
        Maximum = Max,
        ShowAll = UnFull
    }

    /// <summary>
    /// A dock control asks its manager for another size.
    /// </summary>
    public delegate void ResizeWindow(IDockControl sender, DockControlWindowSize windowSize);

    /// <summary>
    /// A part of a dashboard that offers a service (such as annotations) to the others.
    /// </summary>
    public interface IServiceProvider
    {
    }

    /// <summary>
    /// A part of a dashboard that takes a service from an IServiceProvider.
    /// </summary>
    public interface IServiceReceiver
    {
    }
}
