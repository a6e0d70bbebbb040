/*
 * Lists every node of a cluster as one sequence, anchor first, followed by the members in the
 * order the cluster enumerates them.
 */
using NotNull = JetBrains.Annotations.NotNullAttribute;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public static class GeographicClusterExtensions
    {

        public static IEnumerable<T> GetAllMembers<T>([NotNull] this IGeographicCluster<T> cluster)
        {
            return cluster.Anchor.RepeatOnce().Concat(cluster.Members);
        }
    }
}
