/*
 * Orders annotations first by where the first letter of the short name sits in a fixed key string,
 * then alphabetically by short name using invariant culture.
 */
using System.Collections.Generic;

using Velroren.Production.Engineering.Common.Services;

namespace Velroren.Production.Engineering.Desktop.Services
{
    public class AnnotationDisplayComparer : IComparer<IAnnotationDisplay>
    {
        private const string ALL_SORT_KEYS = "PTQGLW";

        public int Compare(IAnnotationDisplay x, IAnnotationDisplay y)
        {
            int ixRank = GetRank(x);
            int iyRank = GetRank(y);
            var rankCompare = ixRank - iyRank;
            if (rankCompare != 0)
            {
                return rankCompare;
            }

            return string.Compare(x.ShortName, y.ShortName, System.StringComparison.InvariantCulture);
        }

        private static int GetRank(IAnnotationDisplay p)
        {
            var index = ALL_SORT_KEYS.IndexOf(p.ShortName[0]);
            // A first letter that is not among the keys ranks after all of them. For example, 'Q…'
            // ranks 2 and 'Z…' ranks 6, so the subtraction above stays within -6 to 6.
            return index < 0 ? ALL_SORT_KEYS.Length : index;
        }
    }
}
