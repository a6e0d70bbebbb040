using System;
using System.Text;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// EventArgs for the WellboreControl events
    /// </summary>
    public class WellboreEventArgs : EventArgs
    {
        /// <summary>
        /// The item for which event has occurred
        /// </summary>
        BaseWellboreItem _item;

        /// <summary>
        /// Whether the event has been cancelled or not
        /// </summary>
        bool isCancel;

        /// <summary>
        /// The colliding item
        /// </summary>
        BaseWellboreItem _collidingItem;

        /// <summary>
        /// Instantiates a new instance of the WellboreEventArgs class
        /// </summary>
        /// <param name="item">The item for which event has occurred</param>
        public WellboreEventArgs(BaseWellboreItem item)
        {
            // The colliding item stays null here, and ToString prints "null" for it.
            this._item = item;
        }

        /// <summary>
        /// Instantiates a new instance of the WellboreEventArgs class
        /// </summary>
        /// <param name="item">The item for which event has occurred</param>
        /// <param name="collidingItem">The colliding item</param>
        public WellboreEventArgs(BaseWellboreItem item, BaseWellboreItem collidingItem)
        {
            this._item = item;
            _collidingItem = collidingItem;
        }

        /// <summary>
        /// Instantiates a new instance of the WellboreEventArgs class
        /// </summary>
        public WellboreEventArgs()
        {
        }

        /// <summary>
        /// The item for which event has occurred
        /// </summary>
        public BaseWellboreItem Item
        {
            get { return _item; }
        }

        /// <summary>
        /// The colliding item
        /// </summary>
        public BaseWellboreItem CollidingItem
        {
            get { return _collidingItem; }
            // Only code in this assembly can set the colliding item, so it may be filled in after
            // construction, while Item stays fixed once built.
            internal set { _collidingItem = value; }
        }

        /// <summary>
        /// Gets/ sets the cancellation property.
        /// </summary>
        public bool Cancel
        {
            get { return isCancel; }
            // Handlers set this to cancel the action; it starts false.
            set { isCancel = value; }
        }

        /// <summary>
        /// Converts the object's state to an easily readable string.
        /// </summary>
        /// <returns>The object's state as a string</returns>
        public override string ToString()
        {
            // Only the three labels come from localized resources; the " : " separators and the
            // "null" text are fixed.
            StringBuilder sb = new StringBuilder(WellboreResourceManager.GetInstance().GetString("Item") + " : ");

            if (Item != null)
            {
                sb.Append(Item.ToString());
            }
            else
            {
                sb.Append("null");
            }
            // Lines are joined with "\n" whatever the platform's newline is.
            sb.Append("\n" + WellboreResourceManager.GetInstance().GetString("CollidingItem") + " : ");
            if (CollidingItem != null)
            {
                sb.Append(CollidingItem.ToString());
            }
            else
            {
                sb.Append("null");
            }

            sb.Append("\n" + WellboreResourceManager.GetInstance().GetString("Cancelled") + " : ");
            // The bool is written as "True" or "False" and is not localized.
            sb.Append(Cancel);

            return sb.ToString();
        }
    }
}
