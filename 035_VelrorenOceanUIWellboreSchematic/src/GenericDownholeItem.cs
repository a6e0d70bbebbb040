/*
 * Represents a downhole item drawn from a shape, which takes its name from that shape when none is
 * set. When dragged it keeps the shape's aspect ratio. TryDocking picks one of three docking
 * targets from DockVolumeType. Docking to a tubular item copies that item's OD and ID. Docking to
 * an annular or tubular volume sizes OD from the volume found at TopDepth. A failed attempt falls
 * back to fixed sizes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class GenericDownholeItem : BaseDownholeItem
    {
        public GenericDownholeItem()
        {
            VerticalAlignment = System.Windows.VerticalAlignment.Center;
            Background = new SolidColorBrush(Color.FromRgb(70, 98, 210));
            IsKeepAspectRatio = true;
            IsNoBending = false;
            IsExcludeFromDepthMapping = false;
        }    
    
        static GenericDownholeItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GenericDownholeItem), new FrameworkPropertyMetadata(typeof(GenericDownholeItem)));
        }

        public override string Name
        {
            get
            {
                // An explicitly set name wins, and the shape's name is only a fallback when the
                // item's own name is null.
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

        private DockVolumeType dockVolumeType;
        public DockVolumeType DockVolumeType
        {
            get { return dockVolumeType; }
            set
            {
                // Assigning the same value returns early, so no change notification is raised.
                if (dockVolumeType == value)
                {
                    return;
                }
                dockVolumeType = value;
                OnPropertyChanged("DockVolumeType");
            }
        }

        public override System.Windows.Media.Geometry SelectionGeometry
        {
            get
            {
                // With no shape, an empty Rect gives an empty selection area.
                return new RectangleGeometry(Shape == null ? new Rect() : Shape.GetOriginalBounds(Bounds));
            }
        }
        protected override void CalculateBounds()
        {
            base.CalculateBounds();
            Rect actBounds = Bounds;

            // While dragging with the ratio locked, height follows width: a width of 20 with
            // AspectRatio 4 gives a height of 5.
            if (IsDragged && IsKeepAspectRatio)
            {
                actBounds.Height = actBounds.Width / AspectRatio;
                this.Bounds = actBounds;
            }            

            // Without a shape, the method returns before LeftBounds and RightBounds are assigned,
            // so they keep their previous values.
            if (this.Shape == null)
            {
                return;
            }
            this.RightBounds = this.Bounds = actBounds;
            this.LeftBounds = actBounds;
        }

        protected internal override void TryDocking()
        {
            bool dockedSuccessfully = false;

            switch (dockVolumeType)
            {
                case DockVolumeType.TubularItem:
                    {
                        // On success this returns straight away and skips the volume-based sizing
                        // below. On failure it breaks with dockedSuccessfully still false, so the
                        // fallback applies.
                        BaseTubularItem item = TryDockingAtTubularItem(TubularType.None);
                        if (item != null)
                        {
                            OD = item.OD;
                            ID = item.ID;
                            return;
                        }
                    }
                    break;
                case DockVolumeType.Annular:
                    dockedSuccessfully = TryDockingAtAnnularVolume();
                    break;
                case DockVolumeType.Tubular:
                    dockedSuccessfully = TryDockingAtTubularVolume();
                    break;
            }
            // This also runs for any DockVolumeType not listed in the switch, since
            // dockedSuccessfully starts out false.
            if (!dockedSuccessfully)
            {
                ID = 0;
                OD = 3.5;
            }
            else
            {
                BaseTubularItem innerItem, outerItem;
                // The item is located at TopDepth. If no inner item is found there, OD keeps
                // whatever value it had.
                TubularString.TubularItems.GetItemAtDepth(TopDepth, out innerItem, out outerItem);
                if (innerItem == null)
                {
                    return;
                }
                VolumeInfo vol, outerVol;
                innerItem.GetVolumeAtDepth(TopDepth, out vol, out outerVol);
                // The volume's outer radius is doubled to give a diameter: a radius of 2.5 gives
                // an OD of 5.
                OD = vol.OuterRadius * 2;
            }
        }
    }
}
