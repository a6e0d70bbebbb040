/*
 * Orders nodes by descending priority, then by key in ordinal ascending order, so the node that
 * sorts first is the one of highest priority. Example: priorities 5 and 2 put the 5 first. With
 * equal priorities, keys "A" and "B" put "A" first.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public abstract class GeographicClusterRules<T> : IGeographicClusterRules<T>
    {
        protected abstract string GetKey(T node);
        protected abstract int GetPriority(T node);

        public int Compare(T node1, T node2)
        {
            var cmp = GetPriority(node2).CompareTo(GetPriority(node1));
            if (cmp == 0)
            {
                //If priorities are equal, compare by key string
                return string.Compare(GetKey(node1), GetKey(node2), StringComparison.Ordinal);
            }

            return cmp;
        }
    }
}
