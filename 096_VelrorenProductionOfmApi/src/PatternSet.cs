/*
 * Gives a pattern set name, position and enumeration access to its patterns by querying the
 * workspace's Pattern collection through WorkspaceItem.Platform.ItemAccess rather than holding
 * them. Name lookup uses Pattern.MakeUniqueName, so set "Decline" and name "P1" become
 * "Decline→P1". Position and enumeration keep only patterns whose Parent is this set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    [WorkspaceItem(WorkspaceItemType.PatternSet)]
    [DataContract]
    public sealed class PatternSet : NamedWorkspaceItem, IEnumerable<Pattern>
    {
        internal PatternSet()
        {
        }

        internal PatternSet(WorkspaceItemId id, string name, uint internalIndex)
            : base(id, name, internalIndex)
        {
        }

        public Pattern this[string patternName]
        {
            get { return (Pattern) WorkspaceItem.Platform.ItemAccess.GetItemByName(WorkspaceId, WorkspaceItemType.Pattern, Pattern.MakeUniqueName(Name, patternName)); }
        }

        public Pattern this[int index]
        {
            get
            {
                // Rescans the collection on every read. The index counts this set's patterns in
                // collection order, and ElementAt throws ArgumentOutOfRangeException when it is
                // out of range.
                return WorkspaceItem.Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.Pattern)
                .Cast<Pattern>().Where(cv => cv.Parent == this).ElementAt(index);
            }
        }

        IEnumerator<Pattern> IEnumerable<Pattern>.GetEnumerator()
        {
            return WorkspaceItem.Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.Pattern)
                .Cast<Pattern>().Where(cv => cv.Parent == this).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return WorkspaceItem.Platform.ItemAccess.GetWorkspaceItemCollection(WorkspaceId, WorkspaceItemType.Pattern)
                .Cast<Pattern>().Where(cv => cv.Parent == this).GetEnumerator();
        }
    }
}
