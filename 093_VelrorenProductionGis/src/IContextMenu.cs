using System;
using System.Collections.Generic;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis
{
    /// <summary>
    /// Gis Context Menu
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IContextMenu
    {
        /// <summary>
        /// Adds a menu item
        /// </summary>
        /// <param name="menuItem">Menu Object</param>
        void AddMenuItem(IContextMenuItem menuItem);

        /// <summary>
        /// Removes a menu item
        /// </summary>
        /// <param name="menuItem">Menu Object</param>
        void RemoveMenuItem(IContextMenuItem menuItem);

        /// <summary>
        /// Gets a specific menu item
        /// </summary>
        /// <param name="name">Menu name</param>
        IContextMenuItem GetMenuItem(string name);

        /// <summary>
        /// Gets a list of menu items
        /// </summary>
        List<IContextMenuItem>GetMenuItems();

        /// <summary>
        /// Sets the specific menu item
        /// </summary>
        /// <param name="name"></param>
        /// <param name="menuItem"></param>
        bool SetMenuItem(string name, IContextMenuItem menuItem);

        /// <summary>
        /// Returns the number of items in the menu
        /// </summary>
        /// <returns></returns>
        int Count();

        /// <summary>
        /// Event handler for the OnMapMenuOpened event
        /// </summary>
        event EventHandler<ValueEventArgs<object>> OnMapMenuOpened;
    }    
}
