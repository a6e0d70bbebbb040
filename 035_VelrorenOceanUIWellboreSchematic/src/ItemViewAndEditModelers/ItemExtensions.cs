using System;

namespace Velroren.Ocean.UI.WellboreSchematic.ItemViewAndEditModelers
{
    /// <summary>
    /// Lets an item be set up within one expression, e.g. when it is created.
    /// </summary>
    public static class ItemExtensions
    {
        /// <summary>Runs the action on the item and returns the item.</summary>
        public static T To<T>(this T item, Action<T> action)
        {
            action(item);
            return item;
        }

        /// <summary>Runs the action on the item and returns the item.</summary>
        public static T Then<T>(this T item, Action<T> action)
        {
            return item.To(action);
        }
    }
}
