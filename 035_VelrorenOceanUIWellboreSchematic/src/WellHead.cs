/*
 * Defines a docking contract and a well head item that, once docked, becomes the wellbore's
 * registered well head, bottom-aligned and no longer draggable. DockOnTop deletes any other well
 * head on the wellbore first, and a drop runs it again when the item reports itself docked. The
 * dual-string members report no secondary string and null neighbours; only the active-hotspot
 * lookup does any work.
 */
namespace Velroren.Ocean.UI.WellboreSchematic
{
    using System;
    using System.Windows;
    using System.Windows.Media;
    using System.Linq;

    public interface IWellHeadDocking
    {
        void DockOnTop();
        bool IsDocked { get; }
    }

    /// <summary>
    /// Represents a well head.
    /// </summary>
    /// <remarks>
    /// A Well head is a specialization of GenericTubing, but without wall thickness.  
    /// A Well head is always attached to the top of a wellbore.
    /// </remarks>
    public class WellHead : GenericDownholeItem, IWellHeadDocking, IDualStringContainer
    {
        /// <summary>
        /// Set only by DockOnTop and never cleared here; while it is true, IsDraggable reports
        /// false and ignores assignments.
        /// </summary>
        private bool docked;

        public WellHead()
        {
            this.BorderPen = new Pen(Brushes.Black, 0.25);
            this.View = WellboreItemView.QUARTER;
        }

        public void DockOnTop()
        {
            // Without a wellbore there is nowhere to register, so the call does nothing and the
            // item stays undocked.
            if (this.Wellbore == null)
            {
                return;
            }

            // Delete the current wellhead.
            if (this.Wellbore.WellHead != null && this.Wellbore.WellHead != this)
            {
                ((BaseWellboreItem)this.Wellbore.WellHead).Delete();
                this.Wellbore.WellHead = null;
            }

            this.VerticalAlignment = VerticalAlignment.Bottom;
            this.docked = true;
            // Because docked was set on the previous line, the overridden setter returns early
            // here; the getter already reports false once docked.
            this.IsDraggable = false;
            this.Wellbore.WellHead = this;
        }

        internal override void OnDragItemDrop()
        {
            base.OnDragItemDrop();
            if (this.IsDocked)
            {
                // Docking again after a drop registers this item as the wellbore's well head and
                // deletes any other one found there.
                this.DockOnTop();
            }
        }


        public override bool IsDraggable
        {
            get
            {
                return !this.docked && base.IsDraggable;
            }
            set
            {
                if (this.docked)
                {
                    return;
                }

                base.IsDraggable = value;
            }
        }



        public bool HasDualString
        {
            get { return false; }
            set { }
        }

        public TubularString SecondaryTubularString
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        public BaseTubularItem SecondaryConnectedBelow
        {
            get { return null; }
        }

        public bool IsDragItemOverSecondaryString
        {
            get { return false; }
        }

        public BaseTubularItem SecondaryConnectedAbove
        {
            get { return null; }
        }

        /// <summary>
        /// Returns the first hotspot that contains the drag item's test point, or Rect.Empty when
        /// none does or there are no hotspots; the Wellbore and its DragItem must be set whenever
        /// hotspots exist.
        /// </summary>
        Rect IDualStringContainer.ActiveHotSpot
        {
            get
            {
                Rect rectangle = Rect.Empty;

                if ((this.HotspotRects == null) || (this.HotspotRects.Length == 0))
                {
                    return rectangle;
                }

                Point pointOfDraggedItem = this.Wellbore.DragItem.GetTestPointForDragItem();

                foreach (Rect hotspotRect in this.HotspotRects)
                {
                    if (hotspotRect.Contains(pointOfDraggedItem))
                    {
                        rectangle = hotspotRect;
                        break;
                    }
                }

                return rectangle;
            }
        }

        BaseTubularItem IDualStringContainer.SecondaryConnectedBelow
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        void IDualStringContainer.DockItemToSecondaryString(BaseTubularItem itemToDock)
        {

        }
    }
}
