// Written for this build: the first commit uses this class of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Api;

namespace Velroren.Production.Ofm.Common.Helpers
{
    public static class WorkspaceUtilities
    {
        /// <summary>
        /// The name of the category an entity stands in, as the workspace lists its categories:
        /// "Completion", "Wellbore", "FilterArchive", "Pattern: " and the pattern set's name, or the
        /// name of the category of a category value; null for an entity without such a target.
        /// </summary>
        public static string GetCategoryName(Entity entity)
        {
            var target = entity?.Target;
            if (target is Completion)
            {
                return "Completion";
            }

            if (target is Wellbore)
            {
                return "Wellbore";
            }

            if (target is Pattern)
            {
                return "Pattern: " + ((Pattern)target).PatternSet?.Name;
            }

            if (target is CategoryValue)
            {
                return ((CategoryValue)target).Category?.Name;
            }

            if (target is FilterArchive)
            {
                return "FilterArchive";
            }

            return null;
        }
    }
}
