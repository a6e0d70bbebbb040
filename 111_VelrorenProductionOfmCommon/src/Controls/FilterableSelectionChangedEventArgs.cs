// Written for this build: the first commit uses this class of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Ofm.Common.Controls
{
    /// <summary>
    /// The selection change of a filterable combo box, raised as the box's own routed event.
    /// </summary>
    public class FilterableSelectionChangedEventArgs : RoutedEventArgs
    {
        public FilterableSelectionChangedEventArgs(RoutedEvent routedEvent, SelectionChangedEventArgs e)
            : base(routedEvent)
        {
            AddedItems = e.AddedItems;
            RemovedItems = e.RemovedItems;
        }

        public IList AddedItems { get; }

        public IList RemovedItems { get; }
    }
}
