/*
 * A quarter-view tubular accessory whose OD is refitted to the surrounding string after it is
 * dropped and docked; both thread sizes are derived from that OD.
 */
using System.Windows.Markup;
using System.Windows.Media;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class PumpSub : GenericTubularItem
    {
        /// <summary>
        /// Fraction of the outer string's minimum ID used as OD after a drop: an ID of 8.0 gives OD
        /// 7.0.
        /// </summary>
        public const double OdOffset = 0.875;

        public PumpSub()
        {
            BorderPen = new Pen(Brushes.Black, 0.25);
            View = WellboreItemView.QUARTER;

            OD = 6.5;
            // ID is 90% of OD, which is 5.85 for the default 6.5.
            ID = OD * 0.9;
            TubularItemType = TubularItemType.Accessory;

            RadialOffset = 0;

            ConnectionType =  ConnectionType.None;
        }

        internal override void OnDragItemDrop()
        {
            base.OnDragItemDrop(); // needed for docking
            
            if (!IsDocked)
            {
                return;
            }

            // With no outer string at the top depth, GetCasingIDAtDepth returns 0, so OD becomes
            // 0.
            OD = GetCasingIDAtDepth(Wellbore, TopDepth) * OdOffset;
        }

        private double GetCasingIDAtDepth(Wellbore wellbore, double depth)
        {
            var outerString = TubularString.GetOuterTubularStringAtDepth(depth);
            if (outerString == null)
            {
                return 0;
            }
            return outerString.GetMinID(depth);
        }

        public override double BottomThreadSize
        {
            get
            {
                // The bottom thread is 45% of OD (2.925 for 6.5); the offset calculator snaps the
                // next item below to this size.
                return OD * 0.45;
            }
        }

        public override double TopThreadSize
        {
            get
            {
                return OD;
            }
        }
    }
}
