/*
 * Keeps a DataGrid's SelectedItems in two-way sync with a bound list that implements both IList
 * and INotifyCollectionChanged. Setting SelectedItemsSource registers the grid in a static table
 * keyed by the list's hash code. It also subscribes to the list's CollectionChanged once per list
 * and to the grid's SelectionChanged. List changes are replayed onto every live grid bound to that
 * list, and grid selection changes are written back into the list. Two flags stop the echo: a
 * per-list flag while the list is pushed into grids, and a per-grid attached flag while a grid
 * writes to the list. After each grid selection change, a CustomDataGrid is also told which real
 * items were added and removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Grid
{
    public static class DataGridMultipleSelection
    {
        /// <summary>
        /// One entry per bound list: the grids sharing it and whether a list-to-grid update is
        /// running.
        /// </summary>
        private class DataGridsAndInitiatedSelectionChange
        {

            /// <summary>
            /// Weak references stop this static table from keeping grids alive. Entries whose grid
            /// was collected stay in the list and are skipped by IsAlive checks.
            /// </summary>
            public readonly List<WeakReference> BoundDataGridReferences = new List<WeakReference>();

            /// <summary>
            /// True while list changes are being pushed into grids; the grid's SelectionChanged
            /// handler then skips writing those changes back.
            /// </summary>
            public bool InitiatedSelectionChange
            {
                get; set;
            }
        }

        /// <summary>
        /// Keyed by GetHashCode of the bound list, so every handler must compute the key the same
        /// way. An entry is removed when its last grid unbinds.
        /// </summary>
        private static readonly Dictionary<int, DataGridsAndInitiatedSelectionChange> SelectedItemsSources = new Dictionary<int, DataGridsAndInitiatedSelectionChange>();

        /// <summary>
        /// Per-grid flag, true while that grid's own selection change is being copied into the
        /// list, so the resulting CollectionChanged is not pushed back into the same grid.
        /// </summary>
        private static readonly DependencyProperty InitiatedSelectionChangeProperty = DependencyProperty.RegisterAttached("InitiatedSelectionChange"
                                                                                                                          ,typeof(bool)
                                                                                                                          ,typeof(DataGridMultipleSelection)
                                                                                                                          ,new PropertyMetadata(false));

        private static bool GetInitiatedSelectionChange(DataGrid element)
        {
            return (bool)element.GetValue(InitiatedSelectionChangeProperty);
        }

        private static void SetInitiatedSelectionChange(DataGrid element,bool value)
        {
            element.SetValue(InitiatedSelectionChangeProperty,value);
        }

        /// <summary>
        /// The declared type is INotifyCollectionChanged, but the change callback also requires
        /// IList and throws ArgumentException otherwise.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsSourceProperty = DependencyProperty.RegisterAttached("SelectedItemsSource"
                                                                                                                   ,typeof(INotifyCollectionChanged)
                                                                                                                   ,typeof(DataGridMultipleSelection)
                                                                                                                   ,new PropertyMetadata(null,SelectedItemsSourceChanged));

        public static INotifyCollectionChanged GetSelectedItemsSource(DataGrid element)
        {
            return element.GetValue(SelectedItemsSourceProperty) as INotifyCollectionChanged;
        }

        public static void SetSelectedItemsSource(DataGrid element, INotifyCollectionChanged value)
        {
            element.SetValue(SelectedItemsSourceProperty,value);
        }

        /// <summary>
        /// Called when the value of the SelectedItemsSource property is changed.  The old and new values
        /// will be dealt with appropriately.
        /// </summary>
        /// <param name="sender">The DataGrid whose property value is being changed.</param>
        /// <param name="args">Information about the property change.</param>
        private static void SelectedItemsSourceChanged(DependencyObject sender,DependencyPropertyChangedEventArgs args)
        {
            // The direct cast throws InvalidCastException if the property is attached to anything
            // but a DataGrid.
            DataGrid dataGrid = (DataGrid)sender;

            // Verify the new value is an allowed one before dealing with it.  Any changes to the
            // bound value are not reflected back through this method!
            if (args.NewValue != null)
            {
                // This won't accept a collection that doesn't implement IList...sorry!
                IList boundCollection = args.NewValue as IList;

                if (boundCollection == null)
                {
                    throw new ArgumentException("The value for SelectedItemsSource must implement IList.");
                }

                INotifyCollectionChanged boundNotificationCollection = args.NewValue as INotifyCollectionChanged;

                if (boundNotificationCollection == null)
                {
                    throw new ArgumentException("The value for SelectedItemsSource must implement INotifyCollectionChanged.");
                }

                // Only assign the event handler once per DataGrid.
                if (args.OldValue == null)
                {
                    dataGrid.SelectionChanged += UpdateSourceListOnDataGridSelectionChanged;
                }

                // The DataGrid is added to the WeakReference list, rather than direct so as
                // not to keep the DataGrid in memory when everyone else has forgotten about
                // it.  This makes it more complex, but there may be a valid case for dealing
                // with a bound SelectedItems collection from multiple DataGrids, so I didn't
                // simply give up and register them all directly.  Pragmatism or indecisiveness?
                DataGridsAndInitiatedSelectionChange dataGridsAndInitiatedSelectionChange;
                // An existing entry means the list's CollectionChanged handler is already
                // attached, so only the grid is added.
                if (SelectedItemsSources.TryGetValue(boundCollection.GetHashCode(),out dataGridsAndInitiatedSelectionChange))
                {
                    dataGridsAndInitiatedSelectionChange.BoundDataGridReferences.Add(new WeakReference(dataGrid));
                }
                else
                {
                    // First grid for this list: create the entry and subscribe to the list's
                    // CollectionChanged exactly once.
                    dataGridsAndInitiatedSelectionChange = new DataGridsAndInitiatedSelectionChange { InitiatedSelectionChange = false };
                    dataGridsAndInitiatedSelectionChange.BoundDataGridReferences.Add(new WeakReference(dataGrid));
                    SelectedItemsSources.Add(boundCollection.GetHashCode(),dataGridsAndInitiatedSelectionChange);
                    boundNotificationCollection.CollectionChanged += UpdateDataGridsOnSourceCollectionChanged;
                }

                // The flag is raised around the initial Reset so the SelectionChanged events it
                // causes are not written back. Reset clears the grid's selection and then selects
                // every item in the list.
                dataGridsAndInitiatedSelectionChange.InitiatedSelectionChange = true;
                UpdateDataGrid(dataGrid,boundCollection,new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                dataGridsAndInitiatedSelectionChange.InitiatedSelectionChange = false;
            }
            else
            {
                // Unsubscribing before clearing keeps the clear from emptying any list through the
                // write-back handler.
                dataGrid.SelectionChanged -= UpdateSourceListOnDataGridSelectionChanged;
                dataGrid.SelectedItems.Clear();
            }
            // If the OldValue is already in the dictionary, the DataGrid will be removed from the
            // associated list.  If there are no more DataGrids associated, the event handler for 
            // updating them will be removed from the list once and for all.
            if (args.OldValue != null)
            {
                DataGridsAndInitiatedSelectionChange dataGridsAndInitiatedSelectionChange = SelectedItemsSources[args.OldValue.GetHashCode()];
                // Finds this grid's weak reference among the old list's grids.
                WeakReference weakReference = null;
                foreach (WeakReference dataGridReference in dataGridsAndInitiatedSelectionChange.BoundDataGridReferences)
                {
                    if (dataGridReference.IsAlive && (dataGridReference.Target == dataGrid))
                    {
                        weakReference = dataGridReference;
                        break;
                    }
                }
                // If no live reference matched, weakReference is still null and Remove(null)
                // leaves the list unchanged.
                dataGridsAndInitiatedSelectionChange.BoundDataGridReferences.Remove(weakReference);
                // Last grid gone: drop the entry and unsubscribe from the old list's
                // CollectionChanged.
                if (dataGridsAndInitiatedSelectionChange.BoundDataGridReferences.Count == 0)
                {
                    SelectedItemsSources.Remove(args.OldValue.GetHashCode());
                    INotifyCollectionChanged oldCollection = args.OldValue as INotifyCollectionChanged;
                    if (oldCollection != null)
                    {
                        oldCollection.CollectionChanged -= UpdateDataGridsOnSourceCollectionChanged;
                    }
                }
            }
        }

        private static void UpdateDataGridsOnSourceCollectionChanged(object source,NotifyCollectionChangedEventArgs collectionChangedArgs)
        {
            // Looked up by the sender's hash code, the same key used at registration.
            DataGridsAndInitiatedSelectionChange dataGridsAndInitiatedSelectionChange = SelectedItemsSources[source.GetHashCode()];
            dataGridsAndInitiatedSelectionChange.InitiatedSelectionChange = true;
            IList sourceList = source as IList;
            DataGrid dataGrid;
            foreach (WeakReference dataGridReference in dataGridsAndInitiatedSelectionChange.BoundDataGridReferences)
            {
                // Skips grids whose own flag is set, because they started this change. Example:
                // the user selects a row in grid A, so A's flag is true during the list's Add
                // event; A is skipped and grid B gets the item selected.
                if (dataGridReference.IsAlive && !GetInitiatedSelectionChange(dataGridReference.Target as DataGrid))
                {
                    dataGrid = dataGridReference.Target as DataGrid;
                    UpdateDataGrid(dataGrid,sourceList,collectionChangedArgs);
                }
            }
            dataGridsAndInitiatedSelectionChange.InitiatedSelectionChange = false;
        }

        /// <summary>
        /// Applies one collection change to one grid. Add and Remove touch only the listed items,
        /// while Reset rebuilds the whole selection from sourceList.
        /// </summary>
        private static void UpdateDataGrid(DataGrid dataGrid,IList sourceList,NotifyCollectionChangedEventArgs collectionChangedArgs)
        {
            switch (collectionChangedArgs.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var item in collectionChangedArgs.NewItems)
                    {
                        dataGrid.SelectedItems.Add(item);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var item in collectionChangedArgs.OldItems)
                    {
                        dataGrid.SelectedItems.Remove(item);
                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    dataGrid.SelectedItems.Clear();
                    foreach (var item in sourceList)
                    {
                        dataGrid.SelectedItems.Add(item);
                    }
                    break;
                // Replace and Move on the bound list throw here.
                default:
                    throw new NotImplementedException("Only Add, Remove, and Reset actions are implemented.");
            }
        }

        private static void UpdateSourceListOnDataGridSelectionChanged(object sender,SelectionChangedEventArgs selectionChangedArgs)
        {
            // SelectionChanged is a routed event that also bubbles up from selectors inside cells;
            // only events raised by the grid itself are handled.
            if (sender != selectionChangedArgs.OriginalSource)
            {
                return;
            }

            DataGrid dataGrid = sender as DataGrid;
            // Reads the bound list at event time; this handler is attached only while
            // SelectedItemsSource is set.
            IList sourceList = GetSelectedItemsSource(dataGrid) as IList;
            // Skips the write-back when the selection change came from the list itself.
            if (!SelectedItemsSources[sourceList.GetHashCode()].InitiatedSelectionChange)
            {
                SetInitiatedSelectionChange(dataGrid,true);
                // Null and new-item-placeholder entries are filtered out. Removals are applied
                // before additions.
                var removedCollection = selectionChangedArgs.RemovedItems.OfType<object>().Where(item => !DataGridRowExtension.IsInvalidItem(item)).ToList();
                foreach (object item in removedCollection)
                {
                    sourceList.Remove(item);
                }
                // Additions skip items the list already contains, so reselecting an item does not
                // duplicate it.
                var addedCollection = selectionChangedArgs.AddedItems.OfType<object>().Where(item => !DataGridRowExtension.IsInvalidItem(item)).ToList();
                foreach (object item in addedCollection)
                {
                    sourceList.AddToSelectedIfNotExist(item);
                }
                SetInitiatedSelectionChange(dataGrid,false);
            }

            // Runs even when the write-back was skipped, so CustomDataGrid is told about every
            // selection change of the grid.
            MultipleSelectionChangedAction(sender,selectionChangedArgs);
        }

        /// <summary>
        /// handling MultipleSelectionFinishedSend after all items have been selected / unselected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="selectionChangedArgs"></param>
        private static void MultipleSelectionChangedAction(object sender, SelectionChangedEventArgs selectionChangedArgs)
        {
            // Uses the same filtering as the write-back, so placeholders never reach the event.
            var addedItems = selectionChangedArgs.AddedItems.OfType<object>()
                .Where(item => !DataGridRowExtension.IsInvalidItem(item))
                .ToList();
            var removedItems = selectionChangedArgs.RemovedItems.OfType<object>()
                .Where(item => !DataGridRowExtension.IsInvalidItem(item))
                .ToList();

            // Other DataGrid types are ignored by the null-conditional call.
            var dataGrid = sender as CustomDataGrid;
            dataGrid?.SendMultipleSelectionFinishedEvent(addedItems, removedItems);
        }

        /// <summary>
        /// Adds only when Contains returns false, using the list's own equality check.
        /// </summary>
        private static void AddToSelectedIfNotExist(this IList list, object item)
        {
            if (!list.Contains(item))
            {
                list.Add(item);
            }
        }
    }
}
