/*
 * Lets a wellbore item pass through binary serialization without serializing the item itself:
 * before writing, the item reference is parked in a static field, and after reading, the new
 * container takes it back, so it refers to the original object.
 */
using System;
using System.Drawing.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Threading;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    [Serializable()]
    public class DragAndDropContainer
    {

        /// <summary>
        /// Static and shared by every instance, so it holds the item of the most recently
        /// serialized container.
        /// </summary>
        private static BaseWellboreItem holder;
        /// <summary>
        /// Kept out of the stream; restored from holder instead.
        /// </summary>
        [NonSerialized]
        private BaseWellboreItem item;

        public DragAndDropContainer(BaseWellboreItem item)
        {
            this.item = item;
        }

        public BaseWellboreItem Item
        {
            get { return item; }
            set { item = value; }
        }

        [OnSerializing()]
        private void OnSerializing(StreamingContext context)
        {
            holder = Item;
        }

        [OnDeserialized()]
        private void OnDeserialized(StreamingContext context)
        {
            // Restores the original reference only within the same process that serialized it.
            Item = holder;
        }

    }
}
