/*
 * A tubing hanger that can dock at the top of the wellbore as its well head, deleting any other
 * well head already there. Docking sets a flag that pins the item: IsDraggable then reports false
 * and ignores sets. A drop of a docked hanger docks it again. The dual-string contract is met with
 * no secondary string; only ActiveHotSpot does real work, finding the hotspot under the dragged
 * item.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
namespace Velroren.Ocean.UI.WellboreSchematic
{
	public class TubingHanger : GenericTubularItem, IWellHeadDocking, IDualStringContainer
	{
		public TubingHanger()
		{
			this.BorderPen = new Pen( Brushes.Black, .25 );
			this.View = WellboreItemView.QUARTER;
			this.TubularItemType = TubularItemType.TubingHanger;
		}
		private double GetCasingIDAtDepth( Wellbore wellbore, double depth )
		{
			// there is no item at the exact depth so we add a little:
			depth++;
			// Also the method will look into inner strings at the exact depth but not into the outer selected string.
			for( TubularString outerString = wellbore.GetOuterTubularStringAtDepth( 0, depth );
				outerString != null; outerString = outerString.GetOuterTubularStringAtDepth( depth ) )
			{
				// Walks outward string by string from the depth and returns the ID of the first
				// casing tubular found there. If no string has one, the hanger's own OD is
				// returned.
				BaseTubularItem item, connectedAbove;
				if( outerString.TubularItems.GetItemAtDepth( depth, out item, out connectedAbove ) && item != null )
				{
					// Restrict the item type to casing... whatever is specified to the tubing hanger, the ID should be taken
					// from the casing.
					if( item is Tubular && item.TubularType == TubularType.Casing )
					{
						return item.ID;
					}
				}
			}
			return this.OD;
		}

		public void DockOnTop()
		{
			if( this.Wellbore == null )
				return;
			// A different existing well head is deleted and cleared before this hanger takes the
			// slot. If the hanger is already the well head, this step is skipped.
			if( this.Wellbore.WellHead != null && this.Wellbore.WellHead != this )
			{
				((BaseWellboreItem)this.Wellbore.WellHead).Delete();
				this.Wellbore.WellHead = null;
			}
			// Depths in the hanger's string are updated before it is marked docked and registered
			// as the well head.
			this.TubularString.TubularItems.UpdateDepths();
			docked = true;
			this.IsDraggable = false;
			this.Wellbore.WellHead = this;
		}

		internal override void OnDragItemDrop()
		{
			base.OnDragItemDrop();
			if( !IsDocked )
				return;
			this.DockOnTop();
		}

		public override bool IsDraggable
		{
			get
			{
				// While docked, the hanger reports not draggable whatever the base value is, and
				// the setter drops any change.
				return !docked && base.IsDraggable;
			}
			set
			{
				if( docked )
					return;
				base.IsDraggable = value;
			}
		}

		/// <summary>
		/// The hanger carries no secondary string, so these members return false or null, and their
		/// setters and the dock method do nothing.
		/// </summary>
		bool IDualStringContainer.HasDualString
		{
			get
			{
				return false;
			}
		}

		TubularString IDualStringContainer.SecondaryTubularString
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		bool IDualStringContainer.IsDragItemOverSecondaryString
		{
			get
			{
				return false;
			}
		}

		BaseTubularItem IDualStringContainer.SecondaryConnectedAbove
		{
			get
			{
				return null;
			}
		}

		Rect IDualStringContainer.ActiveHotSpot
		{
			get
			{
				Rect activeInsertHotSpot = Rect.Empty;
				if( HotspotRects == null || HotspotRects.Length == 0 )
					return activeInsertHotSpot;
				// The first hotspot that contains the drag item's test point wins. Rect.Empty
				// means there are no hotspots or none of them contains the point.
				Point dragItemPos = Wellbore.DragItem.GetTestPointForDragItem();
				foreach( Rect hotSpotRect in HotspotRects )
				{
					if( hotSpotRect.Contains( dragItemPos ) )
					{
						activeInsertHotSpot = hotSpotRect;
						break;
					}
				}
				return activeInsertHotSpot;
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

		void IDualStringContainer.DockItemToSecondaryString( BaseTubularItem itemToDock )
		{
		}

		private bool docked;
	}
}
