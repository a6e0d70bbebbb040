/*
 * Keeps workspace item name references in the order they were added and enumerates them as
 * resolved items. Each yielded item comes from the reference's Reference getter, so items are
 * looked up only as the sequence is walked.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Velroren.Production.Ofm.Api.Internals
{
    internal class EnumeratorFromNameReference<T> : IEnumerable<T>, IAdd<WorkspaceItemNameReference<T>> where T : NamedWorkspaceItem
    {
        private LinkedList<WorkspaceItemNameReference<T>> itemReferences = new LinkedList<WorkspaceItemNameReference<T>>();

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            Contract.Ensures(Contract.Result<IEnumerator<T>>() != null);
            // The loop variable is a copy of the stored struct, so a resolved item is cached only
            // in that copy and every new enumeration looks the items up again.
            foreach (WorkspaceItemNameReference<T> item in itemReferences)
            {
                yield return item.Reference;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            Contract.Ensures(Contract.Result<IEnumerator>() != null);
            foreach (WorkspaceItemNameReference<T> item in itemReferences)
            {
                yield return item.Reference;
            }
        }

        public void Add(WorkspaceItemNameReference<T> item)
        {
            itemReferences.AddLast(item);
        }
    }
}
