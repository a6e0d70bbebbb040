/*
 * Pairs a key of type TType with the items grouped under it; the key is fixed once constructed,
 * while the collection can be swapped within the assembly.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    internal class GroupedItems<TType, TItem>
    {
        public GroupedItems(TType type, ICollection<TItem> items)
        {
            Type = type;
            Items = items;
        }

        public TType Type
        {
            get;
            private set;
        }

        public ICollection<TItem> Items
        {
            get;
            internal set;
        }
    } // class GroupedItems
}
