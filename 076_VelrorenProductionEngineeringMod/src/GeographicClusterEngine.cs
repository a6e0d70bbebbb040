using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class GeographicClusterEngine<T> : IGeographicClusterEngine<T>
    {
        private readonly IGeographicClusterRules<T> _clusterRules;

        public GeographicClusterEngine(IGeographicClusterRules<T> clusterRules)
        {
            _clusterRules = clusterRules;
        }

        public IEnumerable<IGeographicCluster<T>> GetClusters(IEnumerable<T> nodeCollection,
            IGeographicConnectionProvider<T> connectionProvider)
        {
            //Stores the current clusters along with their members
            var clusterToMemberMap = new Dictionary<T, HashSet<T>>();

            //Stores all members along with the current cluster i.e the anchor node to which they belong
            var memberToClusterMap = new Dictionary<T, T>();

            //Seed the queue with all provided nodes
            var workQueue = new Queue<T>(nodeCollection);

            while (workQueue.Count > 0)
            {
                var currentNode = workQueue.Dequeue();
                var connections = connectionProvider.GetConnectedNodes(currentNode);

                foreach (var node in ProcessCluster(currentNode, connections, clusterToMemberMap, memberToClusterMap))
                {
                    workQueue.Enqueue(node);
                }
            }

            return clusterToMemberMap.Values.Select(x => new GeographicCluster<T>(x, _clusterRules));
        }

        private static void MergeClusters(T previousCluster, T proposedCluster,
            IDictionary<T, HashSet<T>> clusterToMemberMap, IDictionary<T, T> memberToClusterMap)
        {
            if (previousCluster.Equals(proposedCluster))
            {
                //If both clusters are the same we don't have anything to merge
                return;
            }

            var fromCluster = clusterToMemberMap[previousCluster];

            //Update all of the members to belong to the new cluster
            foreach (var member in fromCluster)
            {
                memberToClusterMap[member] = proposedCluster;
            }

            //Remove the previous cluster
            clusterToMemberMap.Remove(previousCluster);
            //Update the new cluster
            clusterToMemberMap[proposedCluster].UnionWith(fromCluster);
        }

        private static IEnumerable<T> ProcessCluster(T node, IEnumerable<T> connections,
            IDictionary<T, HashSet<T>> clusterToMemberMap, IDictionary<T, T> memberToClusterMap)
        {
            if (!memberToClusterMap.TryGetValue(node, out var clusterToken))
            {
                clusterToken = node;

                //Insert the initial details
                memberToClusterMap.Add(clusterToken, node);
                clusterToMemberMap.Add(clusterToken, new HashSet<T> {node});
            }

            return connections.SelectMany(x => ProcessMember(clusterToken, x, clusterToMemberMap, memberToClusterMap));
        }

        private static IEnumerable<T> ProcessMember(T proposedCluster, T member, IDictionary<T, HashSet<T>> clusterToMemberMap,
            IDictionary<T, T> memberToClusterMap)
        {
            if (memberToClusterMap.TryGetValue(member, out var previousCluster))
            {
                MergeClusters(previousCluster, proposedCluster, clusterToMemberMap, memberToClusterMap);
                yield break;
            }

            memberToClusterMap.Add(member, proposedCluster);
            clusterToMemberMap[proposedCluster].Add(member);
            yield return member;
        }
    }
}
