/*
 * Immutable cluster of nodes built from a list sorted by the cluster rules' Compare. The node that
 * sorts first becomes the anchor, and every later node goes into a hash set of members. Count adds
 * one for the anchor, and Equals compares the anchor together with the member sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class GeographicCluster<T> : IGeographicCluster<T>
    {
        private readonly T _anchor;
        private readonly HashSet<T> _members = new HashSet<T>();

        public GeographicCluster([NotNull] IEnumerable<T> nodeList, IGeographicClusterRules<T> clusterRules)
        {
            var comparer = Comparer<T>.Create(clusterRules.Compare);

            var enumerator = nodeList.OrderBy(x => x, comparer).GetEnumerator();

            // An empty input throws. A single node gives an anchor with no members and a Count of
            // 1.
            if (!enumerator.MoveNext())
                throw new ArgumentException("Cluster cannot be empty");

            _anchor = enumerator.Current;

            while (enumerator.MoveNext())
            {
                // Repeated nodes collapse in the hash set, so Count reflects distinct members plus
                // the anchor.
                _members.Add(enumerator.Current);
            }
        }

        public T Anchor => _anchor;
        
        public int Count => _members.Count + 1;

        public IEnumerable<T> Members => _members;

        public override bool Equals(object obj)
        {
            if (!(obj is GeographicCluster<T> other))
                return false;

            return Anchor.Equals(other.Anchor) && Members.SequenceEqual(other.Members);
        }

        public override int GetHashCode()
        {
            // Hashing on the anchor alone agrees with Equals, because equal clusters must share an
            // anchor.
            return Anchor.GetHashCode();
        }
    }
}
