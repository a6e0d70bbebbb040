/*
 * Gives a category indexed and enumerable access to its values, which the category does not store
 * but looks up in the workspace's CategoryValue collection through
 * WorkspaceItem.Platform.ItemAccess. Lookup by name goes through the same "category→value" unique
 * name that CategoryValue.MakeUniqueName builds. Lookup by position and enumeration filter the
 * whole collection by Parent.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    [WorkspaceItem(WorkspaceItemType.Category)]
    [DataContract]
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Disposable Singleton")]
    public sealed class Category : NamedWorkspaceItem, IEnumerable<CategoryValue>
    {
        internal Category()
        {
        }

        internal Category(WorkspaceItemId id, string name, uint internalIndex)
                : base(id, name, internalIndex)
        {
        }

        public CategoryValue this[string categoryValueName]
        {
            get
            {
                // A value name of "High" under category "Zone" is looked up as "Zone→High". The
                // cast throws InvalidCastException if the item returned is not a CategoryValue.
                return (CategoryValue)WorkspaceItem.Platform.ItemAccess.GetItemByName(WorkspaceId, WorkspaceItemType.CategoryValue, CategoryValue.MakeUniqueName(Name, categoryValueName));
            }
        }

        public CategoryValue this[int index]
        {
            get
            {
                // Each read rescans the whole collection. The index counts only this category's
                // values, in collection order, and ElementAt throws ArgumentOutOfRangeException
                // when the index is negative or past the last one.
                return
                    WorkspaceItem.Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.CategoryValue)
                        .Cast<CategoryValue>().Where(cv => cv.Parent == this).ElementAt(index);
            }
        }

        IEnumerator<CategoryValue> IEnumerable<CategoryValue>.GetEnumerator()
        {
            return WorkspaceItem.Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.CategoryValue)
                .Cast<CategoryValue>().Where(cv => cv.Parent == this).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // This filters without Cast, so each element is checked as the collection's own item
            // type.
            return WorkspaceItem.Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.CategoryValue)
                .Where(cv => cv.Parent == this).GetEnumerator();
        }
    }
}
