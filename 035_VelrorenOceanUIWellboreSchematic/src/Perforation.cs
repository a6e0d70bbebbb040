/*
 * Draws a perforation as two columns of repeated bullets, one on each side of a string.
 * CalculateBounds places the columns either outside the base bounds or centred on them.
 * CreateGeometryDrawing stacks copies of one bullet down the height, and HitTestCore accepts
 * points only on the columns. OD and ID are copied from the string item at the top depth on first
 * measure or after docking.
 */
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System;
using System.Windows.Controls;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class Perforation : BaseDownholeItem
    {
        #region Private fields and constructors
        private bool isAlignedOutside;
        /// <summary>
        /// Spacing that sets the bullet count: a height of 42 with spacing 5 gives 8 bullets.
        /// </summary>
        private double perforationDistance = 5;
        private double perforationWidth = 6;
        private static string perfName;
        /// <summary>
        /// The bullet count used when Length or the spacing is 0.
        /// </summary>
        private int minPerforationCount = 2;

        public Perforation()
        {
            Name = perfName;
            
            MinHeight = 10;

            IsExcludeFromDepthMapping = false;
        }

        static Perforation()
        {
            perfName = WellboreResourceManager.GetInstance().GetString("PerforationName");

            DefaultStyleKeyProperty.OverrideMetadata(typeof(Perforation), new FrameworkPropertyMetadata(typeof(Perforation)));
        }
        #endregion Private fields and constructors

        #region Public properties
        public int MinPerforationCount
        {
            get
            {
                return minPerforationCount;
            }
            set
            {
                minPerforationCount = value;
            }
        }

        public bool IsAlignedOutside
        {
            get
            {
                return isAlignedOutside;
            }
            set
            {
                isAlignedOutside = value;
            }
        }

        public double PerforationWidth
        {
            get
            {
                return perforationWidth;
            }
            set
            {
                perforationWidth = value;
            }
        }

        public double PerforationDistance
        {
            get
            {
                return perforationDistance;
            }
            set
            {
                perforationDistance = value;
                // Only this setter triggers a new layout; the other settings show up at the next
                // measure.
                InvalidateMeasure();
            }
        }

        public override Geometry SelectionGeometry
        {
            get
            {
                // Selection follows the outline of the rendered drawing, not the bounds.
                return DrawingHelper.GetSkeletonGeometry(VisualTreeHelper.GetDrawing(this));
                
            }
        }
        #endregion Public properties
        #region Protected functions
        protected override void CalculateBounds()
        {
            base.CalculateBounds();

            double bulletWidth = PerforationWidth;

            // Outside: a bullet-wide column sits just left of the left edge and another just right
            // of the right edge. Inside: each side block widens by half a bullet width per side, 3
            // units for width 6.
            if (IsAlignedOutside)
            {
                LeftBounds = new Rect(Bounds.Left - bulletWidth, Bounds.Top, bulletWidth, Bounds.Height);
                RightBounds = new Rect(Bounds.Right, Bounds.Top, bulletWidth, Bounds.Height);
            }
            else
            {
                Rect newBounds = LeftBounds;
                newBounds.Inflate(bulletWidth / 2, 0);

                LeftBounds = newBounds;

                newBounds = RightBounds;
                newBounds.Inflate(bulletWidth / 2, 0);

                RightBounds = newBounds;
            }
        }

        protected override GeometryDrawing CreateGeometryDrawing(Geometry geometry)
        {
            double bulletHeight = geometry.Bounds.Height;
            // MinPerforationCount when Length or spacing is 0, otherwise floor(height / spacing);
            // either way capped at 50.
            int numberOfBullets = System.Math.Min(50, (Length == 0 || perforationDistance == 0) ? MinPerforationCount : (int) System.Math.Floor(Bounds.Height / perforationDistance));

            // A count of 0 or 1 draws the single bullet unchanged.
            if (numberOfBullets > 1)
            {
                GeometryGroup group = new GeometryGroup();
                group.Children.Add(geometry);

                for (int i = 1; i < numberOfBullets; ++i)
                {
                    GeometryGroup innerGroup = new GeometryGroup();
                    innerGroup.Children.Add(geometry);
                    // Copy i sits i bullet heights below the first, so the copies touch end to
                    // end; the spacing affects only the count.
                    innerGroup.Transform = new TranslateTransform(0, i*bulletHeight);

                    group.Children.Add(innerGroup);
                }

                geometry = group;
            }

            return base.CreateGeometryDrawing(geometry);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // The drawing is invalidated on every measure, so the bullet count follows the current
            // height.
            InvalidateDrawing();

            // Initialize the OD
            if (OD == 0)
            {
                InitDiameter();
            }

            return base.MeasureOverride(availableSize);
        }

        private void InitDiameter()
        {
            // Copies OD and ID from the item at the top depth of this perforation's string; with
            // no item there, both stay unchanged.
            BaseTubularItem tubularItem = null;
            BaseTubularItem nextTubularItem = null;

            TubularString.TubularItems.GetItemAtDepth(TopDepth, out tubularItem, out nextTubularItem);
            if (tubularItem == null)
            {
                return;
            }

            OD = tubularItem.OD;
            ID = tubularItem.ID;
        }

        // Try to dock the perforation to a tubularstring that it is
        // intersecting with. Always dock at the exact loction of the test-point.
        protected internal override void TryDocking()
        {
            // Docks only when the item under Location is a Tubular. The depth comes from the drag
            // test point's Y, and the diameters are then read from the new string.
            BaseWellboreItem dockFrom = Wellbore.GetWellboreItemForPoint(Location);
            if ((dockFrom != null) && (dockFrom is Tubular))
            {
                double dockAtDepth = Wellbore.Transform.ToDepth(GetTestPointForDragItem().Y);
                DockToTubularString(dockFrom.TubularString, dockAtDepth);
                InitDiameter();
            }
            else
            {
                // Otherwise OD falls back to 1/75 of the view height in radial units, and ID is
                // left as it was.
                OD = Wellbore.Transform.ToRadialDistance(Wellbore.Transform.ViewRect.Height / 75);
            }
        }

        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            // The hit areas are the left and right columns moved by the string-offset transform
            // and widened by 4 on each side; points between the columns return null.
            Matrix matrix = GetTubularStringOffsetTransform().Value;

            Rect leftBounds = LeftBounds;
            leftBounds.Transform(matrix);
            leftBounds.Inflate(4, 0);

            Rect rightBounds = RightBounds;
            rightBounds.Transform(matrix);
            rightBounds.Inflate(4, 0);

            if (!leftBounds.Contains(hitTestParameters.HitPoint) && !rightBounds.Contains(hitTestParameters.HitPoint))
            {
                return null;
            }

            return new PointHitTestResult(this, hitTestParameters.HitPoint);
        }

        protected override bool ShouldSerializeProperty(DependencyProperty dp)
        {
            // MinHeight is serialized only when it differs from the constructor's 10.
            return (dp != MinHeightProperty || MinHeight != 10) && base.ShouldSerializeProperty(dp);
        }
        #endregion Protected functions
    }
}
