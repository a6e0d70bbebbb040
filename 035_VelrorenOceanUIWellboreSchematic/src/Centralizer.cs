/*
 * A centralizer that sizes itself from the tubing around it. On measure, while OuterRadius is
 * still 0, InitDiameters finds the tube at the item's mid-depth and takes the diameters from that
 * tube's internal volume. TryDocking either clears the diameters before that lookup, when docking
 * into an annular volume succeeds, or falls back to a zero ID and an OD derived from the view
 * height. CalculateBounds then builds left and right rectangles around the string's offset and
 * unions them into Bounds.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class Centralizer : BaseDownholeItem
    {
        private static string centralizerName;

        public Centralizer()
        {
            this.Name = centralizerName;
            VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            IsExcludeFromDepthMapping = false;
            MinHeight = 10;
        }

        static Centralizer()
        {
            centralizerName = WellboreResourceManager.GetInstance().GetString("CentralizerName");
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Centralizer), new FrameworkPropertyMetadata(typeof(Centralizer)));
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            if (OuterRadius == 0)
            {
                InitDiameters();
            }

            return base.MeasureOverride(availableSize);
        }

        /// <summary>
        /// Works at mid-depth; e.g. TopDepth 1000 and Length 20 give 1010. When ID is non-zero and
        /// the item's own string has a tube there, ID becomes that tube's OD, and the search moves
        /// to the outer string at that diameter. OD then comes from the internal volume's outer
        /// radius, and ID comes from its inner radius only when the own tube was not used and the
        /// volume is annular. A missing string, tube or volume stops the method and leaves the
        /// remaining diameters unchanged.
        /// </summary>
        private void InitDiameters()
        {
            BaseTubularItem leftTube = null;
            BaseTubularItem rightTube = null;

            VolumeInfo internalVolume = null;
            VolumeInfo externalVolume = null;

            TubularString tubularString = TubularString;
            bool useParent = false;
            double depth = TopDepth + Length / 2;
            if (ID != 0 && tubularString != null)
            {
                tubularString.TubularItems.GetItemAtDepth(depth, out leftTube, out rightTube);
                if (leftTube != null)
                {
                    ID = leftTube.OD;
                    useParent = true;
                    tubularString = Wellbore.GetOuterTubularStringAtDepth(leftTube.OD, depth);
                }
            }

            if (tubularString == null)
                return;

            tubularString.TubularItems.GetItemAtDepth(depth, out leftTube, out rightTube);
            if (leftTube == null)
                return;

            leftTube.GetVolumeAtDepth(depth, out internalVolume, out externalVolume);
            if (internalVolume == null)
                return;

            OD = internalVolume.OuterRadius * 2;
            if (useParent || !internalVolume.IsAnnular)
                return;

            ID = internalVolume.InnerRadius * 2;
        }

        internal protected override void TryDocking()
        {
            if (TryDockingAtAnnularVolume())
            {
                // Zeroing both diameters makes InitDiameters skip its first branch and search the
                // centralizer's own string, so ID can come from the annular volume.
                OD = ID = 0;
                InitDiameters();
            }
            else
            {
                ID = 0;
                // Fallback size taken from the view height; e.g. a view 750 high gives 750 / 75 =
                // 10 before conversion to a radial distance.
                OD = Wellbore.Transform.ToRadialDistance(Wellbore.Transform.ViewRect.Height / (12 * 6.25));
            }
        }

        protected override void CalculateBounds()
        {
            double innerRadius = InnerRadius;
            double delta = GetTubularStringOffsetAtDepth(TopDepth);
            // The height is never less than MinHeight. When the item is not docked, or has no
            // length and no MinHeight, the height is the label font size plus 2; otherwise it is
            // the view distance between the top and bottom depths.
            LeftBounds = new Rect
            {
                X = Wellbore.Transform.ToDeltaXWellbore(-delta),
                Width = Math.Max(Wellbore.Transform.ToDeltaXWellbore(delta + innerRadius), 0),
                Height = Math.Max(MinHeight, (!IsDocked || (Length <= 0 && MinHeight == 0)) ? Label.FontSize + 2 :
                Wellbore.Transform.ToYWellbore(BottomDepth) - Wellbore.Transform.ToYWellbore(TopDepth))
            };

            Rect rect = LeftBounds;
            // The right rectangle copies the left one's height and lies beyond the outer radius;
            // its width is clamped at zero like the left one.
            rect.X = Wellbore.Transform.ToDeltaXWellbore(OuterRadius + innerRadius);
            rect.Width = Math.Max(Wellbore.Transform.ToDeltaXWellbore(innerRadius - delta), 0);
            RightBounds = rect;

            Bounds = Rect.Union(RightBounds, LeftBounds);
        }
    }
}
