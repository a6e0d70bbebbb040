/*
 * Builds one entity named "All Completions" over a collection of completions, placing its new id
 * in the workspace of the first completion. A null collection throws ArgumentNullException.
 */
using System;
using System.Linq;

namespace Velroren.Production.Ofm.Api
{
    public static class CompletionCollectionExtensions
    {
        /// <summary>
        /// Creates an entity based on the completions in this collection.
        /// </summary>
        public static Entity GetEntity(this INamedWorkspaceItemReadOnlyCollection<Completion> completions)
        {
            if (completions == null)
            {
                throw new ArgumentNullException("completions");
            }
            var item = completions.FirstOrDefault();
            // An empty collection has no first item, so the platform's current workspace supplies
            // the id instead.
            var workspaceId = item != null ? item.Id.WorkspaceId : WorkspaceItem.Platform.ItemAccess.GetCurrentWorkspace().WorkspaceId;
            return new Entity(Internals.WorkspaceItemId.New(workspaceId, Internals.WorkspaceItemType.Entity), "All Completions", completions);
        }
    }
}
