/*
 * Keeps one shared list of ad hoc selectable items and a static event that broadcasts a changed
 * item to subscribers. Editing the list and raising the event are separate calls that the caller
 * makes.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common.Helpers
{
    public static class AdHocVariables
    {
        public static event EventHandler<AddHocEventArgs> AdHocVariablesUpdated;

        public static void RaiseAdHocVariablesUpdatedEvent(ISelectableItem selectable)
        {
            // Does nothing when there are no subscribers. The sender is the class's Type object
            // because a static class has no instance.
            AdHocVariablesUpdated?.Invoke(typeof(AdHocVariables), new AddHocEventArgs(selectable));
        }

        public static IList<ISelectableItem> AdHocVariableList = new List<ISelectableItem>();
    }

    public class AddHocEventArgs : EventArgs
    {
        public AddHocEventArgs(ISelectableItem selectable)
        {
            Selectable = selectable;
        }

        public ISelectableItem Selectable { get; }
    }
}
