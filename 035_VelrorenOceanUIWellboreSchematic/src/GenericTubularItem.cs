 /*
  * Represents a tubular item drawn from a shape, which defaults to a 10-long tubing joint with ID
  * 4 and OD 5. Items of packer type get their own handling. When not dragged and with no radial
  * offset, they are placed from the outer radius and VerticalAlignment. After docking, they are
  * resized to fill the casing bore or annulus they sit over. Hotspots are created only for tubular
  * drag items, and casing pairs only with casing. A white fill brush is left out of serialization.
  */
 using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Ink;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class GenericTubularItem : BaseTubularItem
    {
        public override string Name
        {
            get
            {
                if (base.Name == null && Shape != null)
                {
                    return Shape.Name;
                }
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }

        public GenericTubularItem()
        {
            Length = 10.0;
            ID = 4.0;
            OD = 5.0;
            IsKeepAspectRatio = true;
            ConnectionType = ConnectionType.None;
            FillBrush = MaterialBrushes.TubingFillBrush;
            FillPen = new System.Windows.Media.Pen(Brushes.Black, 0.25);
            Background = new SolidColorBrush(Color.FromRgb(70, 98, 210));
            TubularType = TubularType.Tubing;
            // Clearing the name lets the Name getter fall back to the shape's name.
            Name = null;
        }

        
        static GenericTubularItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GenericTubularItem), new FrameworkPropertyMetadata(typeof(GenericTubularItem)));
        }

        protected override void CalculateLocation()
        {
            // Only packers that are not being dragged and have no explicit RadialOffset (NaN) use
            // this placement; everything else uses the base logic.
            if (!IsDragged && double.IsNaN(RadialOffset) && TubularItemType == TubularItemType.Packer)
            {
                // The horizontal extent is the outer radius less the string's offset magnitude:
                // OuterRadius 4 with an offset of -1.5 gives w = 2.5, placed at x = -2.5.
                double w = OuterRadius - Math.Abs(GetTubularStringOffsetAtDepth(TopDepth));

                // Any alignment other than Top, Bottom or Center leaves Location unchanged but
                // still skips the base placement.
                if (VerticalAlignment == System.Windows.VerticalAlignment.Top)
                {
                    Location = new System.Windows.Point(Wellbore.Transform.ToXWellbore(-w), Wellbore.Transform.ToYWellbore(TopDepth));
                }
                else if (VerticalAlignment == System.Windows.VerticalAlignment.Bottom)
                {
                    // The height is subtracted so that the item's bottom edge sits at BottomDepth.
                    Location = new System.Windows.Point(Wellbore.Transform.ToXWellbore(-w), Wellbore.Transform.ToYWellbore(BottomDepth) - Bounds.Height);
                }
                else if (VerticalAlignment == System.Windows.VerticalAlignment.Center)
                {
                    // The item is centred on the midpoint of the top and bottom Y positions,
                    // shifted up by half its height.
                    Location = new System.Windows.Point(Wellbore.Transform.ToXWellbore(-w), (Wellbore.Transform.ToYWellbore(TopDepth) + Wellbore.Transform.ToYWellbore(BottomDepth)) / 2 - Bounds.Height / 2);
                }
                return;
            }
            base.CalculateLocation();
        }

        protected override bool ShouldSerializeProperty(DependencyProperty dp)
        {
            if (dp == BaseTubularItem.FillBrushProperty)
            {
                // The comparison is by reference, so only the shared Brushes.White instance is
                // skipped; a separately created white brush is still serialized.
                if (FillBrush == Brushes.White)
                {
                    return false;
                }
            }
            return base.ShouldSerializeProperty(dp);
        }

        public override System.Windows.Media.Geometry SelectionGeometry
        {
            get
            {
                // The selection area follows the rendered content bounds rather than the computed
                // Bounds.
                return new RectangleGeometry(VisualTreeHelper.GetContentBounds(this));
            }
        }

        protected override void CalculateBounds()
        {
            base.CalculateBounds();
            Rect actBounds = Bounds;

            // While dragging with the ratio locked, height is derived from width: a width of 12
            // with AspectRatio 3 gives a height of 4.
            if (IsDragged && IsKeepAspectRatio)
            {
                actBounds.Height = actBounds.Width / AspectRatio;
                this.Bounds = actBounds;
            }

            // Without a shape, LeftBounds and RightBounds are not updated.
            if (this.Shape == null)
            {
                return;
            }
            this.RightBounds = this.Bounds = actBounds;
            this.LeftBounds = actBounds;
        }

        protected internal override void DockToItem(BaseWellboreItem parentItem)
        {
            base.DockToItem(parentItem);

            // Only packers are resized after the base docking has run.
            if (TubularItemType != TubularItemType.Packer)
            {
                return;
            }

            BaseWellboreItem p = Wellbore.GetItemForPtOverCasingVolume();
            if (p != null)
            {
                if (p.TubularString.TubularType == TubularType.Casing)
                {
                    // Over casing, both ID and OD take the casing's ID, so the packer fills the
                    // bore.
                    ID = OD = p.ID;
                }
                else
                {
                    var vis = p.AnnularVolumes;
                    // If there are no annular volumes, the packer keeps its current sizes.
                    if (vis.Count > 0)
                    {

                        // The first annular volume's outer radius is doubled to give a diameter: a
                        // radius of 3.0 gives ID = OD = 6.0.
                        ID = OD = vis[0].OuterRadius * 2;
                    }
                }
            }
        }

        protected internal override void CreateHotspot(BaseWellboreItem dragItem)
        {
            //Casing only connects to casing; other tubular types connect freely
            bool docked = false;
            // Drag items that are not tubular leave docked false, so they never get a hotspot.
            BaseTubularItem currentItem = dragItem as BaseTubularItem;
            if (currentItem != null)
            {
                if (currentItem.TubularType == TubularType.Casing || this.TubularType == TubularType.Casing)
                {
                    if (currentItem.TubularType == this.TubularType)
                    {
                        docked = true;
                    }
                }
                else
                {
                    docked = true;
                }
            }
            // When the pairing is rejected, no hotspot is created and the base implementation is
            // not called.
            if (docked == false)
            {
                return;
            }
            base.CreateHotspot(dragItem);      
        }
    }
}
