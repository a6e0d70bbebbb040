/*
 * Extension methods that walk an IWebApiType's inheritance graph through ImmediateParents.
 * FlattenAllParents gathers every ancestor into a HashSet by depth-first recursion.
 * FlattenAllProperties and IsSubclassOf both build on that ancestor set, so a type reached through
 * several paths is counted once.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem
{
    public static class WebApiTypeExtensions
    {
        [NotNull]
        public static IEnumerable<IWebApiProperty> FlattenAllProperties([NotNull] this IWebApiType type)
        {
            Preconditions.ArgumentNotNull(type, nameof(type));

            // Walks every ancestor once; the HashSet then removes properties inherited through
            // more than one path.
            var allParentProperitys = type.FlattenAllParents().SelectMany(parent => parent.Properties.Values).ToList();
            // The type's own properties are merged with those of all ancestors; duplicates are
            // judged by IWebApiProperty's equality.
            var uniqueProperities = new HashSet<IWebApiProperty>(type.Properties.Values.Concat(allParentProperitys));
            return uniqueProperities;
        }

        [NotNull]
        public static IEnumerable<IWebApiType> FlattenAllParents([NotNull] this IWebApiType type)
        {
            Preconditions.ArgumentNotNull(type, nameof(type));

            var uniqueParents = new HashSet<IWebApiType>();
            FlattenAllParentsImpl(uniqueParents, type);
            return uniqueParents;
        }

        /// <summary>
        /// Adds a parent before descending into it, so shared ancestors and cycles are walked once:
        /// if C has parents A and B, which both have parent Root, the second Add of Root returns
        /// false and Root's parents are not walked again.
        /// </summary>
        private static void FlattenAllParentsImpl(HashSet<IWebApiType> visitedTypes, IWebApiType type)
        {
            foreach (var parent in type.ImmediateParents)
            {
                if (visitedTypes.Add(parent))
                {
                    FlattenAllParentsImpl(visitedTypes, parent);
                }
            }
        }

        public static bool IsSubclassOf(this IWebApiType type, IWebApiType candidateParent)
        {
            Preconditions.ArgumentNotNull(type, nameof(type));
            Preconditions.ArgumentNotNull(candidateParent, nameof(candidateParent));

            // Interface operands make == a reference comparison, and a type is never counted as
            // its own subclass.
            var isSelf = type == candidateParent;
            if (isSelf)
            {
                return false;
            }

            var isSubclass = type.FlattenAllParents().Any(parent => parent == candidateParent);
            return isSubclass;
        }
    }
}
