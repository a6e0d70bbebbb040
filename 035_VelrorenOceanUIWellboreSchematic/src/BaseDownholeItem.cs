/*
 * Base for items placed inside the wellbore, such as components docked within a tubular string.
 * Docking assigns a tubular string and a top depth through DockToTubularString. The TryDocking
 * variants pick the string from whatever the wellbore reports under the pointer, converting the
 * drag test point's Y to a depth. The outer diameter defaults to the inside diameter of the
 * tubular item found at that depth, and measuring runs this setup whenever OuterRadius is still 0.
 * Serialization skips values that equal the constructor's defaults.
 */
using System;
using System.Text;
using System.Windows;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// This class can serve as a base for all downhole type of item 
    /// </summary>
    public abstract class BaseDownholeItem : BaseWellboreItem
    {
        /// <summary>
        /// Z-order given to every downhole item at construction.
        /// </summary>
        internal const int DefaultZIndex = 1000;

        protected BaseDownholeItem()
        {
            // Downhole items default to being left out of depth mapping, which
            // ShouldSerializeIsExcludeFromDepthMapping relies on.
            IsExcludeFromDepthMapping = true;
            VerticalAlignment = VerticalAlignment.Center;
            MinHeight = 10;
            ZIndex = DefaultZIndex;
        }
        
        internal TubularString PreviouslyDockedToTubularString
        {
            get;
            set;
        }
        public bool IsAnnotation
        {
            get;
            set;
        }
        public virtual BaseTubularItem DockedAtTubularItem
        {
            get;
            set;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // An OuterRadius of 0 means no diameters have been set yet, so they are taken from the
            // docking position before the base measure runs.
            if (OuterRadius == 0)
            {
                InitDockingDiameters();
            }
            return base.MeasureOverride(availableSize);
        }

        internal virtual void DockToTubularString(TubularString parent, double depth)
        {
            if (parent == null)
            {
                // A null string is rejected with a localized message before any state changes.
                throw new ArgumentNullException("parent", WellboreResourceManager.GetInstance().GetString("ParentTubularStringMustNotBeNull"));
            }
            TopDepth = depth;
            TubularString = parent;
        }

        protected internal BaseTubularItem TryDockingAtTubularItem(TubularType type)
        {
            // The item under the pointer is returned even when its type does not match, so the
            // caller can tell whether anything was hit. Docking happens only when the type matches
            // or is All.
            BaseTubularItem item = Wellbore.GetItemForPtrOverTubularItem();
            if (item != null)
            {
                if (type == TubularType.All || item.TubularType == type)
                {
                    double depthOnTop = Wellbore.Transform.ToDepth(this.GetTestPointForDragItem().Y);
                    DockToTubularString(item.TubularString, depthOnTop);
                }
            }
            return item;
        }

        protected bool TryDockingAtAnnularVolume()
        {
            BaseWellboreItem item = Wellbore.GetItemForPtrOverAnnularVolume();
            if (item == null)
            {
                return false;
            }
            // The depth comes from the Y of the item's drag test point, converted through the
            // wellbore transform.
            double depthOnTop = Wellbore.Transform.ToDepth(this.GetTestPointForDragItem().Y);
            DockToTubularString(item.TubularString, depthOnTop);
            return true;
        }

        protected bool TryDockingAtTubularVolume()
        {
            BaseWellboreItem item = Wellbore.GetItemForPtrOverTubularVolume();
            if (item == null)
            {
                return false;
            }
            double depthOnTop = Wellbore.Transform.ToDepth(this.GetTestPointForDragItem().Y);
            DockToTubularString(item.TubularString, depthOnTop);
            return true;
        }

        public override string ToString()
        {
            return Name;
        }

        public override bool ShouldSerializeIsExcludeFromDepthMapping()
        {
            // Serialized only when false, because true is the value set in the constructor.
            return !IsExcludeFromDepthMapping;
        }

        protected override bool ShouldSerializeProperty(DependencyProperty dp)
        {
            // Center is the constructor default, so it is not written out.
            if ((dp == VerticalAlignmentProperty) && (VerticalAlignment == VerticalAlignment.Center))
            {
                return false;
            }
            if ((dp == MinHeightProperty) && (MinHeight == 5))
            {
                return false;
            }
            return base.ShouldSerializeProperty(dp);
        }

        /// <summary>
        /// Default implementation that sets the OD and ID depending upon the item it is 
        /// docked to. It works off the Inside diameter of the item. This method should
        /// only be called to initialize the default value when Width/Height etc is zero.
        /// </summary>
        protected virtual void InitDockingDiameters()
        {
            // An item with no tubular string keeps its current diameters. A parent item at the
            // depth takes precedence over the item found there; for example, a parent ID of 8.5
            // gives OD 8.5 and ID 0.
            if (TubularString == null)
            {
                return;
            }
            BaseTubularItem res;
            BaseTubularItem parent;
            TubularString.TubularItems.GetItemAtDepth(TopDepth, out res, out parent);
            if (parent != null)
            {
                OD = parent.ID;
                ID = 0;
            }
            else if (res != null)
            {
                OD = res.ID;
                ID = 0;
            }
        }

        protected internal override void TryDocking()
        {
            if (!TryDockingAtTubularVolume())
            {
                //Component is not docked
                ID = 0;
                // An undocked item gets a fallback size of 1/75 of the view height, converted to a
                // radial distance. For example, a view 750 high gives the radial distance for 10.
                OD = Wellbore.Transform.ToRadialDistance(Wellbore.Transform.ViewRect.Height / 75);
            }
            else
            {
                InitDockingDiameters();
            }
        }
    }
}
