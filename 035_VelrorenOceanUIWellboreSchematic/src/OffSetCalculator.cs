/*
 * Shifts tubular strings sideways in the wellbore view, with subclasses deciding which strings
 * move and by how much. Calculate runs the subclass's DoCalculate between BeginUpdate and
 * EndUpdate on the shared wellbore, and EndUpdate sits in a finally block so it runs even if
 * DoCalculate throws. Callers check CanCalculate first. GetItemsOfType collects items of one type
 * from every string. GetToolOffset turns a tool's OD into a lateral offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Ocean.UI.WellboreSchematic;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    [Obsolete("Not recommended to use")]
    public abstract class OffSetCalculator
    {
        protected OffSetCalculator(Wellbore wellbore)
        {
            Wellbore = wellbore;
        }
        public Wellbore Wellbore { get; private set; }

        protected IEnumerable<T> GetItemsOfType<T>()
        {
            return Wellbore.VerticalView.TubularStrings.SelectMany(str => str.TubularItems.OfType<T>(), (str, item) => item);
        }

        public abstract bool CanCalculate();

        protected abstract void DoCalculate();

        protected double GetToolOffset<T>(T dualStringItem, TubularString tstring) where T : GenericTubularItem
        {
            var dualTubularStringTopDepth = GetDualTubularStringTopDepth(dualStringItem);

            var outerTubularString = tstring.GetOuterTubularStringAtDepth(dualTubularStringTopDepth);

            double offset = 0;

            if (outerTubularString != null)
            {
                double outerTubularStringID = outerTubularString.GetMinID(tstring.TopDepth);
                // This reduces to 0.05 × OD, so the outer ID has no effect on the result; for OD
                // 6.5 the offset is 0.325. When there is no outer string, the offset stays 0.
                offset = (outerTubularStringID - dualStringItem.OD) / 2 -
                         (outerTubularStringID / 2 - dualStringItem.OD / 2 - 0.1 * dualStringItem.OD / 2);
            }

            return offset;
        }

        private static double GetDualTubularStringTopDepth<T>(T dualStringItem) where T : GenericTubularItem
        {
            // Stays NaN when the list is empty or holds only tubing hangers, and that NaN is then
            // passed as the lookup depth.
            var dualTubularStringTopDepth = Double.NaN;

            foreach (var item in dualStringItem.TubularString.TubularItems)
            {
                if (item is TubingHanger) continue;

                dualTubularStringTopDepth = item.TopDepth;
                break;
            }

            return dualTubularStringTopDepth;
        }

        public void Calculate()
        {
            Wellbore.BeginUpdate();
            try
            {
                DoCalculate();
            }
            finally
            {
                Wellbore.EndUpdate();
            }
        }
    }
}
