/*
 * Orders tubing sections for sorting. Sections whose depth intervals overlap are ranked by inner
 * diameter, and sections that don't overlap are ranked by depth position. If any depth or diameter
 * on either section is NaN, the order falls back to Id.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class CasingLiningComparer : IComparer<TubingSection>
    {
        private readonly int _sortDirection;

        /// <summary>
        /// Descending, the default, gives -1, which flips every result. So among overlapping
        /// sections the larger diameter comes first, and a shallower section sorts before a deeper
        /// one.
        /// </summary>
        public CasingLiningComparer(bool sortByDescending = true) => _sortDirection = !sortByDescending ? 1 : -1;

        public int Compare(TubingSection a, TubingSection b)
        {
            if (a == b)
                return 0;
            if (double.IsNaN(a.InnerDiameter) || double.IsNaN(a.TopMeasuredDepth) || double.IsNaN(a.BottomMeasuredDepth) ||
                double.IsNaN(b.InnerDiameter) || double.IsNaN(b.TopMeasuredDepth) || double.IsNaN(b.BottomMeasuredDepth))
                return a.Id.CompareTo(b.Id) * _sortDirection;
            // Two intervals overlap only when each starts above the other's end and they don't
            // merely touch. For example, 0–1000 and 500–1500 overlap, so inner diameter decides.
            if (a.BottomMeasuredDepth > b.TopMeasuredDepth && a.TopMeasuredDepth < b.BottomMeasuredDepth
                && !DataHelper.AlmostEqual(a.TopMeasuredDepth, b.BottomMeasuredDepth) && !DataHelper.AlmostEqual(a.BottomMeasuredDepth, b.TopMeasuredDepth))
                return a.InnerDiameter.CompareTo(b.InnerDiameter) * _sortDirection;
            // a ends at or above b's top, so a is shallower. With the default -1, a sorts first.
            if (DataHelper.AlmostLessThanOrEqualTo(a.BottomMeasuredDepth, b.TopMeasuredDepth))
                return _sortDirection;
            if (DataHelper.AlmostLessThanOrEqualTo(b.BottomMeasuredDepth, a.TopMeasuredDepth))
                return -1 * _sortDirection;
            return a.TopMeasuredDepth.CompareTo(b.TopMeasuredDepth) * _sortDirection;
        }
    }
}
