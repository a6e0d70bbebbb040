using System;
using System.ComponentModel;
using System.Drawing;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Menu;

namespace Velroren.Production.Gis
{
    /// <summary>
    /// Gis Context Menu Item
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IContextMenuItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the Name of the Context menu
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the Text of the Context menu
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Gets or sets the ToolTip of the Context menu
        /// </summary>
        string ToolTip { get; set; }

        /// <summary>
        /// Gets or sets the Image (bitmap) of the Context menu
        /// </summary>
        Bitmap Bitmap { get; set; }

        /// <summary>
        /// Gets or sets the Custom Cursor of the Context menu
        /// </summary>
        object Cursor { get; set; }

        /// <summary>
        /// Event handler for the ActionEvent
        /// </summary>
        event EventHandler<ContextMenuItemEventArgs> ActionEvent;

        /// <summary>
        /// Gets or sets the ActionType of the Context menu
        /// </summary>
        MenuActionType ActionType { get; set; }

        /// <summary>
        /// Gets or sets the ActionObject of the Context menu, it is cast to the respective type class defined by the ActionType
        /// </summary>
        object ActionObject { get; set; }

        /// <summary>
        /// Gets a value indicating if the Menu Item is a tool
        /// </summary>
        bool Tool { get; }

        /// <summary>
        /// Raises the Action event from a Command. Not all events are captured by a Command so this method is required to raise the event
        /// </summary>
        /// <param name="contextMenuEventArgs">Context menu event arguments</param>
        void RaiseActionEvent(ContextMenuItemEventArgs contextMenuEventArgs);

        /// <summary>
        /// Gets or sets a value indicating if the menu is enabled
        /// </summary>
        bool Enabled { get; set; }
    }    
}
