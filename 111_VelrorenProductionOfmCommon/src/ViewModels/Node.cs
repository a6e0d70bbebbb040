// Written for this build: the first commit uses this view model of the Ofm common assembly but no
// part holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Common.ViewModels
{
    /// <summary>
    /// A check box node of a selector tree over child items; it is selected and runs its command
    /// as any selectable item does. Children shows the items the filter lets through (all without
    /// a filter), as of the last Refresh.
    /// </summary>
    public class Node<T> : SelectableItemViewModel<object> where T : ISelectableItem
    {
        private readonly IEnumerable<T> allChildren;

        private readonly Func<T, bool> filter;

        public Node(string displayName, IEnumerable<T> children, ICommand command = null, object model = null, Func<T, bool> filter = null)
            : base(model, displayName, false, command)
        {
            allChildren = children ?? Enumerable.Empty<T>();
            this.filter = filter;
            Refresh();
        }

        public IList<T> Children { get; private set; }

        /// <summary>
        /// Applies the filter to the children again.
        /// </summary>
        public void Refresh()
        {
            Children = (filter == null ? allChildren : allChildren.Where(filter)).ToList();
            OnPropertyChanged(nameof(Children));
        }
    }
}
