/*
 * Carries the ids of the group items added and removed in one change. Both sequences are kept
 * exactly as passed, so a lazy sequence is evaluated again each time a handler enumerates it.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class GroupEntityItemsChangedEventArgs : EventArgs
    {
        public GroupEntityItemsChangedEventArgs(IEnumerable<GroupItemId> addedItems,
            IEnumerable<GroupItemId> deletedItems)
        {
            AddedItems = addedItems;
            RemovedItems = deletedItems;
        }

        public IEnumerable<GroupItemId> AddedItems
        {
            get;
            private set;
        }

        public IEnumerable<GroupItemId> RemovedItems
        {
            get;
            private set;
        }
    }
}
