// Written for this build: the first commit uses these types of the view port's messages (110's
// MultiViewMessenger and the dock controls' RunToolbarMessage) but no part holds them. They stand
// here beside IDockControl, whose RunToolbarMessage takes a ToolbarMessage. Only the members that
// their callers use.
using System;

namespace Velroren.Production.Ofm.Charts.ViewPort.Messages
{
    /// <summary>
    /// What a view port's toolbar asks of a message: run it, or ask whether it can run, its
    /// state, its options or its selected option.
    /// </summary>
    public enum ToolBarRunType
    {
        Execute,
        CanExecute,
        GetState,
        Options,
        SelectedOption
    }

    /// <summary>
    /// A message from a view port's toolbar. ParamterType names what it runs on: the view port
    /// control, each dock control, each dock's chart, or (any other type, or none) the view inside
    /// each dock, which gets it through IDockControl.RunToolbarMessage.
    /// </summary>
    public class ToolbarMessage
    {
        public Type ParamterType { get; set; }

        /// <summary>Only the selected docks take the message.</summary>
        public bool ActiveWindowOnly { get; set; }

        public ToolBarRunType RunType { get; set; }

        /// <summary>Runs the message on the given target and returns its answer (null for none).</summary>
        public virtual object RunToolbarMessage(object target)
        {
            return null;
        }
    }
}
