/*
 * Draws a packer as a left and a right block set between a string and the one around it.
 * MeasureOverride sizes it lazily through InitDiameters, which reads the item and volume at the
 * packer's mid depth. TryDocking resets those diameters and recomputes them. CalculateLocation and
 * CalculateBounds then place the two blocks around the centreline, narrowed by the string's
 * lateral offset at the top depth.
 */
using System.Windows;
using System.Windows.Markup;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class Packer : BaseDownholeItem
    {
        #region Private fields and constructors
        private static string packerName;
        public Packer()
        {
            Name = packerName;
            VerticalAlignment = VerticalAlignment.Bottom;
            IsExcludeFromDepthMapping = false;

            // Default height; ShouldSerializeProperty leaves MinHeight out while it stays 10.
            MinHeight = 10;
        }

        static Packer()
        {
            packerName = WellboreResourceManager.GetInstance().GetString("PackerName");
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Packer), new FrameworkPropertyMetadata(typeof(Packer)));
        }
        #endregion Private fields and constructors

        #region Protected functions
        protected override Size MeasureOverride(Size availableSize)
        {
            // Initialize the diameters of the concentric cylinders
            if (OuterRadius == 0)
            {
                InitDiameters();
            }

            return base.MeasureOverride(availableSize);
        }
        #endregion Protected functions

        #region Private functions
        private void InitDiameters()
        {
            BaseTubularItem tubularItem = null;
            BaseTubularItem nextTubularItem = null;
            VolumeInfo innerVolume = null;
            VolumeInfo outerVolume = null;
            TubularString currentString = TubularString;
            bool setID = false;

            // The middle of the packer's depth span; every lookup below uses this one depth.
            double packerMidPoint = TopDepth + Length / 2;

            // Existing ID has precedence over the nested string
            if (currentString != null && (ID != 0 || currentString.TubularType == TubularType.Tubing))
            {
                // ID becomes the OD of the item on the packer's own string at mid depth (a 3.5
                // tubing joint gives ID 3.5), and the search moves to the string outside it.
                TubularString.TubularItems.GetItemAtDepth(packerMidPoint, out tubularItem, out nextTubularItem);

                if (tubularItem != null)
                {
                    ID = tubularItem.OD;

                    setID = true;
                    currentString = currentString.GetOuterTubularStringAtDepth(packerMidPoint);
                }
            }
            // With no string, or no outer string at that depth, the diameters stay as they are.
            if (currentString == null)
            {
                return;
            }

            currentString.TubularItems.GetItemAtDepth(packerMidPoint, out tubularItem, out nextTubularItem);
            if (tubularItem == null)
            {
                return;
            }

            tubularItem.GetVolumeAtDepth(packerMidPoint, out innerVolume, out outerVolume);

            if (innerVolume == null)
            {
                return;
            }

            // OD is twice the outer radius of the inner volume found at mid depth.
            OD = innerVolume.OuterRadius * 2;

            // ID comes from the volume's inner radius only when it wasn't set from the nested
            // string and the volume is annular.
            if (setID || !innerVolume.IsAnnular)
            {
                return;
            }
            ID = innerVolume.InnerRadius * 2;
        }

        protected internal override void TryDocking()
        {
            // If docking fails, the bore is cleared and OD becomes 1/75 of the view height in
            // radial units, so the width scales with the view.
            if (!TryDockingAtAnnularVolume())
            {
                ID = 0;
                OD = Wellbore.Transform.ToRadialDistance(Wellbore.Transform.ViewRect.Height / 75);
            }
            else
            {
                // Zeroing both makes InitDiameters start fresh; with ID at 0, the nested-string
                // branch runs only for tubing strings.
                OD = ID = 0;
                InitDiameters();
            }

        }
        protected override void CalculateLocation()
        {
            // The outer radius is reduced by the absolute string offset at the top depth, and the
            // left edge sits at minus that radius. Any alignment other than Top, Bottom or Center
            // leaves Location unchanged.
            double correctedRadius = OuterRadius - System.Math.Abs(GetTubularStringOffsetAtDepth(TopDepth));

            if (VerticalAlignment == VerticalAlignment.Top)
            {
                Location = new Point(Wellbore.Transform.ToXWellbore(-correctedRadius), Wellbore.Transform.ToYWellbore(TopDepth));
            }
            else if (VerticalAlignment == VerticalAlignment.Bottom)
            {
                Location = new Point(Wellbore.Transform.ToXWellbore(-correctedRadius), Wellbore.Transform.ToYWellbore(BottomDepth) - Bounds.Height);
            }
            else if (VerticalAlignment == VerticalAlignment.Center)
            {
                Location = new Point(Wellbore.Transform.ToXWellbore(-correctedRadius), (Wellbore.Transform.ToYWellbore(TopDepth) + Wellbore.Transform.ToYWellbore(BottomDepth)) / 2 - Bounds.Height / 2);
            }
        }

        protected override void CalculateBounds()
        {
            double innerRadius = InnerRadius;
            double correctedRadius = OuterRadius - System.Math.Abs(GetTubularStringOffsetAtDepth(TopDepth));

            // The left block spans from the corrected outer radius in to the inner radius, with
            // width clamped at 0. Height is the depth span when docked and long enough, else label
            // height plus 2, and never below MinHeight.
            LeftBounds = new Rect()
            {
                Width = System.Math.Max(Wellbore.Transform.ToDeltaXWellbore(correctedRadius - innerRadius), 0),
                Height = System.Math.Max(MinHeight, IsDocked && (Length > 0 || MinHeight != 0) ? Wellbore.Transform.ToYWellbore(BottomDepth) - Wellbore.Transform.ToYWellbore(TopDepth) : Label.FontSize + 2)
            };
           
            Rect newBounds = LeftBounds;
            // The right block has the same size and starts at corrected + inner radius. With
            // corrected 4 and inner 2, the left block covers 0–2 and the right 6–8, so the union
            // is 8 wide.
            newBounds.X = Wellbore.Transform.ToDeltaXWellbore(correctedRadius + innerRadius);

            RightBounds = newBounds;

            Bounds = Rect.Union(RightBounds, LeftBounds);
        }

        protected override bool ShouldSerializeProperty(DependencyProperty dp)
        {
            return (dp != MinHeightProperty || MinHeight != 10) && base.ShouldSerializeProperty(dp);
        }
        #endregion Private functions
    }
}
