using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Controls;

using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis
{
    /// <summary>
    /// A map context object.  This map component provides access to the context menus in the map.
    /// 
    /// Context menus occur on clicking (right mouse button) in the map canvas.
    /// 
    /// The object is created at map component creation time and is available as a property of the map component.
    /// </summary>
    [ComVisible(false)]
    public interface IMapContextMenu
    {
        /// <summary>
        /// Add a menu item to the map's context menu.
        /// </summary>
        /// <param name="menuItem"></param>
        void AddMenuItem(IContextMenuItem menuItem);

        /// <summary>
        /// Removes a menu item from the map's context menu.
        /// </summary>
        /// <param name="menuItem"></param>
        void RemoveMenuItem(IContextMenuItem menuItem);

        /// <summary>
        /// Gets an IContextMenuItem instance with the specified name.
        /// </summary>
        /// <param name="name">Name of the menuitem to return.</param>
        IContextMenuItem GetMenuItem(string name);

        /// <summary>
        /// Gets the full collection of menu items currently in the context menu.
        /// </summary>
        List<IContextMenuItem> GetMenuItems();

        /// <summary>
        /// Sets a specific menu item in the collection of menu items.
        /// </summary>
        /// <param name="name">The name of the menu item.</param>
        /// <param name="menuItem">The new menu item.</param>
        bool SetMenuItem(string name, IContextMenuItem menuItem);

        /// <summary>
        /// Gets the number of menu items currently in the map's context menu.
        /// </summary>
        int Count();

        /// <summary>
        /// Event which fires whenever the Map's context menu is opened.
        /// </summary>
        event EventHandler<ValueEventArgs<Object>> OnMapMenuOpened;
    }
}
