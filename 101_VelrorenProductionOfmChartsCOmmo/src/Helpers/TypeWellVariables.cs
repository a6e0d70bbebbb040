/*
 * Keeps a shared list of type well selectable items and a static event announcing a changed item.
 * The list is a get-only property, so its contents can change but the list itself cannot be
 * replaced.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common.Helpers
{
    public static class TypeWellVariables
    {
        public static event EventHandler<TypeWellEventArgs> TypeWellVariablesUpdated;

        public static void RaiseTypeWellVariablesUpdatedEvent(ISelectableItem selectable)
        {
            // Does nothing without subscribers. The sender is the Type object of the static class.
            TypeWellVariablesUpdated?.Invoke(typeof(TypeWellVariables), new TypeWellEventArgs(selectable));
        }

        public static IList<ISelectableItem> TypeWellVariableList { get; } = new List<ISelectableItem>();
    }
    public class TypeWellEventArgs : EventArgs
    {
        public TypeWellEventArgs(ISelectableItem selectable)
        {
            Selectable = selectable;
        }

        public ISelectableItem Selectable { get; }
    }
}
