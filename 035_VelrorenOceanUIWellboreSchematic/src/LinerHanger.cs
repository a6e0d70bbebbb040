/*
 * Models a liner hanger that sits at the top of a tubular and sizes itself from the hole or
 * annulus volume at its top depth. Docking links the hanger and the tubular, setting the tubular's
 * ConnectedAbove and giving the hanger the tubular's top depth. InitDiameters derives OD and ID
 * from the volume found there, and CalculateBounds turns them into two rectangles on either side
 * of the docked tubular. While undocked, the hanger offers a dragged tubular a drop hotspot at its
 * bottom.
 */
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;
using System;
using SMath = System.Math;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Class LinerHanger is a WellboreItem representing a liner hanger located in a tubular string of a downhole.
    /// </summary>
    public class LinerHanger : BaseDownholeItem
    {
        /// <summary>
        /// Display name loaded once from resources and given to each new hanger.
        /// </summary>
        private static string linerHangerName;
        private BaseTubularItem dockedTo;

        static LinerHanger()
        {
            linerHangerName = WellboreResourceManager.GetInstance().GetString("LinerHangerName");
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(LinerHanger), new FrameworkPropertyMetadata(typeof(LinerHanger)));
        }

        public LinerHanger()
        {
            this.Name = linerHangerName;
            this.VerticalAlignment = global::System.Windows.VerticalAlignment.Top;
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public BaseTubularItem DockedTo
        {
            get
            {
                return this.dockedTo;
            }
            set
            {
                if(this.dockedTo == value)
                {
                    return;
                }
                this.dockedTo = value;
                if (value != null)
                {
                    // Only a non-null tubular is linked back and lends its top depth to the
                    // hanger.
                    value.ConnectedAbove = this;
                    base.TopDepth = value.TopDepth;
                }
                OnPropertyChanged("DockedTo");
            }
        }

        protected override bool ShouldSerializeProperty(DependencyProperty dp)
        {
            if(dp == FrameworkElement.VerticalAlignmentProperty)
            {
                // Top is the constructor default, so it is not serialized.
                if(this.VerticalAlignment == global::System.Windows.VerticalAlignment.Top)
                {
                    return false;
                }
            }

            return base.ShouldSerializeProperty(dp);
        }

        /// <summary>
        /// Sizes the hanger from the volume just below its top depth. OD is the volume's outer
        /// diameter; ID is the docked tubular's OD, or two thirds of OD when undocked. Example: an
        /// outer radius of 4.25 gives OD 8.5 and, undocked, an ID of about 5.67.
        /// </summary>
        private void InitDiameters()
        {
            BaseTubularItem tubularItemAbove = null;
            BaseTubularItem tubularItemBelow = null;

            VolumeInfo innerVolumeAtDepth = null;
            VolumeInfo outerVolumeAtDepth = null;
            VolumeInfo volumeAtDepth = null;

            TubularString currentTubularString = this.TubularString;
            // When the hanger is docked to a tubular in its own string and is not being dragged,
            // the string enclosing that tubular is searched instead.
            if(!this.IsDragged && (this.DockedTo != null) && (this.DockedTo.TubularString == currentTubularString))
            {
                currentTubularString = this.Wellbore.GetOuterTubularStringAtDepth(this.DockedTo.OD, this.DockedTo.TopDepth);
            }

            if (currentTubularString == null)
            {
                return;
            }

            currentTubularString.TubularItems.GetItemAtDepth(this.TopDepth, out tubularItemAbove, out tubularItemBelow);
            if (tubularItemAbove == null)
            {
                return;
            }

            tubularItemAbove.GetVolumeAtDepth(this.TopDepth, out innerVolumeAtDepth, out outerVolumeAtDepth);
            // An annular volume is preferred and also supplies the tubular to dock to when none is
            // set; otherwise the bore volume is used.
            if (outerVolumeAtDepth != null)
            {
                volumeAtDepth = outerVolumeAtDepth;
                if (this.dockedTo == null)
                {
                    this.DockedTo = volumeAtDepth.InnerItem;
                }
            }
            else if (innerVolumeAtDepth != null)
            {
                volumeAtDepth = innerVolumeAtDepth;
            }

            if (volumeAtDepth == null)
            {
                return;
            }

            this.OD = 2 * volumeAtDepth.OuterRadius;
            if (this.dockedTo != null)
            {
                this.ID = this.DockedTo.OD;
            }
            else
            {
                this.ID = this.OD * 2.0 / 3.0;
            }
        }

        protected internal override void TryDocking()
        {
            bool isDocked = TryDockingAtTubularVolume();
            if (!isDocked)
            {
                isDocked = TryDockingAtAnnularVolume();
            }
            if (!isDocked)
            {
                ID = 0;
                // With nothing to dock to, the hanger falls back to a small default size: zero ID
                // and an OD equal to 1/75 of the view height.
                OD = this.Wellbore.Transform.ToRadialDistance(this.Wellbore.Transform.ViewRect.Height / 75);

                return;
            }
            this.InitDiameters();
            if (this.DockedTo == null)
            {
                return;
            }
            // Moves the docked tubular's top to the hanger's top so the two stay aligned.
            this.DockedTo.TopDepth = this.TopDepth;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // Diameters are recomputed while the hanger has no size or no tubular.
            if (this.OuterRadius == 0 || this.DockedTo==null)
            {
                this.InitDiameters();
            }
            return base.MeasureOverride(availableSize);
        }

        protected override void CalculateBounds()
        {
            double holeRadius = this.OuterRadius;
            // The inner edge is the docked tubular's radius, or two thirds of the outer radius
            // when undocked.
            double tubularRadius = (this.dockedTo == null) ? this.OuterRadius * 2.0 / 3.0 : this.dockedTo.OD / 2.0;

            // The left rectangle covers the gap between tubular and hole and is at least 1/75 of
            // the view height tall; the right one has the same size and starts at hole radius plus
            // tubular radius. Example: hole radius 4.25 and tubular OD 5.5 give a gap of 1.5,
            // converted to screen width.
            this.LeftBounds = new Rect
            {
                Width = SMath.Max(this.Wellbore.Transform.ToDeltaXWellbore(holeRadius - tubularRadius), 0),
                Height = SMath.Max(this.Wellbore.Transform.ViewRect.Height / 75, this.Wellbore.Transform.ToYWellbore(BottomDepth) - this.Wellbore.Transform.ToYWellbore(TopDepth))
            };

            Rect rightRect = this.LeftBounds;
            rightRect.X = this.Wellbore.Transform.ToDeltaXWellbore(holeRadius + tubularRadius);
            this.RightBounds = rightRect;

            this.Bounds = Rect.Union(this.RightBounds, this.LeftBounds);
        }

        protected internal override void CreateHotspot(BaseWellboreItem dragItem)
        {
            bool isValidDrop = false;
            int yShift = 5;

            // Clears any earlier hotspot so that invalid drags show none.
            this.HotspotRects = null;
            // Only an undocked hanger accepts a dropped Tubular.
            if ((this.DockedTo == null) && (dragItem is Tubular))
            {
                isValidDrop = true;
            }

            if (!isValidDrop)
            {
                return;
            }

            double ro = this.OuterRadius;
            double ri = this.InnerRadius;

            Rect rect1 = new Rect{X = this.Wellbore.Transform.ToXWellbore(ri)};
            rect1.Width = this.Wellbore.Transform.ToXWellbore(ro) - rect1.X;
            // The hotspot spans from 5 units above to 5 units below the bottom-depth y, 10 in all,
            // between the inner and outer radii, and is shifted by the string's offset at that y.
            rect1.Y = this.Wellbore.Transform.ToYWellbore(this.BottomDepth) - yShift;
            rect1.Height = this.Wellbore.Transform.ToYWellbore(this.BottomDepth) - rect1.Y + yShift;
            rect1.X += this.GetTubularStringOffsetAtWellboreY(rect1.Y);

            this.HotspotRects = new Rect[1];
            this.HotspotRects[0] = rect1;
            this.IsHotspotVisible = true;
        }
    }
}
