using System;
using System.Collections.Generic;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// This comparer is to order items by the following rules
    /// 1. If items' Z-Order are different, we compare them by Z-Order
    /// 2. If items' Z-Order are same and only one of them is a downhole item,
    /// the one that is not a downhole item is always in the front.
    /// 3. Otherwise we compare their top depth, the smaller one is in the front.
    /// </summary>
    internal class BaseWellboreItemZOrderComparer : IComparer<BaseWellboreItem>
    {
        /// <summary>
        /// Nulls sort before any item; two nulls or the same instance compare equal.
        /// </summary>
        public int Compare(BaseWellboreItem x, BaseWellboreItem y)
        {
            if (x==y)
			{
				return 0;
			}

			if(x==null)
			{
				return -1;
			}

			if(y==null)
			{
				return 1;
			}

			int result;
            result = x.ZIndex.CompareTo(y.ZIndex);
            // Annotations are ordered by Z-index alone, so equal Z-index returns 0 with no depth
            // tie-break.
            if (x is AnnotationItem && y is AnnotationItem)
            {
                return result;
            }
            //if two items are same zOrder, one item is downholeItem and one is not
            //we need to make sure the one is not downholeItem is always at front.
            else if (result == 0 && (x is BaseDownholeItem) != (y is BaseDownholeItem))
            {
                // Maps non-downhole to 0 and downhole to 1, so the non-downhole item sorts first.
                return (x is BaseDownholeItem ? 1 : 0).CompareTo(y is BaseDownholeItem ? 1 : 0);
            }
            //if tube items' zOrder are same, we do special processing
            else if(result==0)
            {
                // The thread sizes chosen here are never used afterwards: this branch always ends
                // with result 0 and falls through to the top-depth comparison.
                double xOD = x.OD;
                double yOD = y.OD;

                BaseTubularItem tubularX = x as BaseTubularItem;
                BaseTubularItem tubularY = y as BaseTubularItem;
                if (tubularX != null && tubularY != null)
                {
                    if (tubularX.TopDepth < tubularY.TopDepth)
                    {
                        xOD = tubularX.BottomThreadSize;
                        yOD = tubularY.TopThreadSize;
                    }
                    else
                    {
                        xOD = tubularX.TopThreadSize;
                        yOD = tubularY.BottomThreadSize;
                    }
                }

                result=0;
            }

            // Final tie-break: the shallower top depth sorts first.
            if (result == 0)
			{
				result=x.TopDepth.CompareTo(y.TopDepth);
			}

			return result;
        }
    }
}
