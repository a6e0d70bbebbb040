using System.Collections.Generic;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Orders shapes by their palette Index, then by name.
    /// </summary>
    public class ShapeIndexComparer : IComparer<Shape>
    {
        public int Compare(Shape x, Shape y)
        {
            if (ReferenceEquals(x, y))
            {
                return 0;
            }

            if (x == null || y == null)
            {
                return x == null ? -1 : 1;
            }

            var result = x.Index.CompareTo(y.Index);
            return result != 0 ? result : string.CompareOrdinal(x.Name, y.Name);
        }
    }
}
