using System.Collections.Generic;

namespace NORVOTOR.Data
{
    /// <summary>
    /// Orders items by their position in a reference list. Items that are not in the list come
    /// after all listed ones, and compare equal among themselves.
    /// </summary>
    public class ListPositionComparer<T> : IComparer<T>
    {
        readonly Dictionary<T, int> _positions = new Dictionary<T, int>();

        public ListPositionComparer(IEnumerable<T> list)
        {
            int position = 0;
            foreach (var item in list)
            {
                // The first occurrence of an item gives its position.
                if (item != null && !_positions.ContainsKey(item))
                    _positions.Add(item, position);
                position++;
            }
        }

        public int Compare(T x, T y)
        {
            return PositionOf(x).CompareTo(PositionOf(y));
        }

        int PositionOf(T item)
        {
            int position;
            if (item != null && _positions.TryGetValue(item, out position))
                return position;
            return int.MaxValue;
        }
    }
}
