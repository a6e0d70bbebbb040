/*
 * Keeps a list of registered dock controls and routes toolbar messages by the message's
 * ParamterType: to the owning view port control, to each dock, to each dock that is also a chart
 * with a non-null inner chart, or to the dock itself to run. The Execute path runs the message on
 * every matching target, while the GetReturn path stops at the first non-null result in
 * registration order. ActiveWindowOnly narrows each loop to selected docks. A dock only receives
 * messages after Register, and Reset drops all of them at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;
using Velroren.Production.Ofm.Charts.ViewPort.Messages;

namespace Velroren.Production.Ofm.Charts.ViewPort
{
    public class MultiViewMessenger
    {
        /// <summary>
        /// Registration order decides which dock's result GetReturnMessage hands back when several
        /// docks could answer.
        /// </summary>
        internal readonly List<IDockControl> DockPorts;
        private readonly IMultiViewPortControl control;
        internal MultiViewMessenger(IMultiViewPortControl control)
        {
            this.control = control;
            this.DockPorts = new List<IDockControl>();
        }
        /// <summary>
        /// The Contains check keeps duplicates out, so a dock registered twice still runs each
        /// message only once.
        /// </summary>
        public void Register(IDockControl dockControl)
        {
            if (!this.DockPorts.Contains(dockControl))
            {
                this.DockPorts.Add(dockControl);
            }
        }
        /// <summary>
        /// Unregistering a dock that is not in the list does nothing.
        /// </summary>
        public void UnRegister(IDockControl dockControl)
        {
            if (this.DockPorts.Contains(dockControl))
            {
                this.DockPorts.Remove(dockControl);
            }
        }
        public void Reset()
        {
            this.DockPorts.Clear();
        }
        /// <summary>
        /// The comparisons are on exact types, so any other ParamterType, including an interface
        /// derived from these, falls through to ExecuteViewMessage, where the dock itself runs the
        /// message.
        /// </summary>
        public void ExecuteMessage(ToolbarMessage message)
        {
            if (message.ParamterType == typeof (IMultiViewPortControl))
            {
                this.ExecuteMessageForViewPortControl(message);
            }
            else if (message.ParamterType == typeof (IDockControl))
            {
                this.ExecuteMessageForViewPort(message);
            }
            else if (message.ParamterType == typeof (IPmiCharting))
            {
                this.ExecuteMessageForChart(message);
            }
            else
            {
                this.ExecuteViewMessage(message);
            }
        }
        void ExecuteMessageForViewPortControl(ToolbarMessage message)
        {
                message.RunToolbarMessage(this.control);
        }
        void ExecuteMessageForViewPort(ToolbarMessage message)
        {
            foreach (var dock in this.DockPorts)
            {
                // With ActiveWindowOnly false every dock runs; with it true only docks whose
                // IsSelected is set run, so nothing runs if no dock is selected.
                if (!message.ActiveWindowOnly || dock.IsSelected)
                {
                    message.RunToolbarMessage(dock);
                }
            }
        }
        void ExecuteMessageForChart(ToolbarMessage message)
        {
            foreach (var dock in this.DockPorts)
            {
                if (!message.ActiveWindowOnly || dock.IsSelected)
                {
                    // A dock that does not implement IPmiCharting yields null and is skipped, as
                    // is a chart whose GetNevronChart returns null.
                    var chart = this.GetChartFromDockControl(dock);
                    if (chart != null && chart.GetNevronChart() != null)
                    {
                        message.RunToolbarMessage(chart);
                    }

                }
            }
           
        }
        void ExecuteViewMessage(ToolbarMessage message)
        {
            foreach (var dock in this.DockPorts)
            {
                // A null entry in the list is skipped here.
                if (dock != null)
                {
                    if (!message.ActiveWindowOnly || dock.IsSelected)
                    {
                        dock.RunToolbarMessage(message);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same routing as ExecuteMessage but returns a value; for the dock-level types
        /// the first non-null result wins. For example, with docks A, B and C registered in that
        /// order and A returning null, B's result is returned and C never runs; if no dock answers,
        /// the result is null.
        /// </summary>
        public object GetReturnMessage(ToolbarMessage message)
        {
            if (message.ParamterType == typeof(IMultiViewPortControl))
            {
                return this.GetReturnMethodForControl(message);
            }
            
            if (message.ParamterType == typeof(IDockControl))
            {
                return this.GetReturnMethodForViewPort(message);
            }
            
            if (message.ParamterType == typeof(IPmiCharting))
            {
                return this.GetReturnMessageForChart(message);
            }
            
            return this.GetReturnMessageForView(message);
        }

        object GetReturnMethodForControl(ToolbarMessage message)
        {
            return message.RunToolbarMessage(this.control);
        }

        object GetReturnMethodForViewPort(ToolbarMessage message)
        {
            foreach (var dock in this.DockPorts)
            {
                if (!message.ActiveWindowOnly || dock.IsSelected)
                {
                    var result = message.RunToolbarMessage(dock);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            return null;
        }
        
        object GetReturnMessageForChart(ToolbarMessage message)
        {
            foreach (var dock in this.DockPorts)
            {
                if (!message.ActiveWindowOnly || dock.IsSelected)
                {
                    var chart = this.GetChartFromDockControl(dock);
                    if (chart != null && chart.GetNevronChart() != null)
                    {
                        var result = message.RunToolbarMessage(chart);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                }
            }
            return null;
            
        }
        object GetReturnMessageForView(ToolbarMessage message)
        {
            foreach (var dock in this.DockPorts)
            {
                if (!message.ActiveWindowOnly || dock.IsSelected)
                {
                    var result = dock.RunToolbarMessage(message);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            return null;
        }
        IPmiCharting GetChartFromDockControl(IDockControl dockControl)
        {
            return dockControl as IPmiCharting;
        }
        /// <summary>
        /// The as cast yields null when the result is null or is not an IEnumerable&lt;object&gt;;
        /// a list of strings passes through covariance, but a list of ints or a single value gives
        /// null.
        /// </summary>
        public IEnumerable<object> GetOptionsMessage(ToolbarMessage message)
        {
            return this.GetReturnMessage(message) as IEnumerable<object>;
        }
    }
}
