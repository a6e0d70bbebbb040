/*
 * Event data for a context menu action: carries the menu item involved, an untyped result object
 * and the action type. Every property has a setter, so a handler can fill in Result or change Type
 * after construction.
 */
using System;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Menu
{
    public class ContextMenuItemEventArgs : EventArgs
    {
        IContextMenuItem _contextMenuItem;
        object _result;
        MenuActionType _actionType;

        public ContextMenuItemEventArgs() { }

        public ContextMenuItemEventArgs(IContextMenuItem item)
        {
            _contextMenuItem = item;
        }

        public IContextMenuItem Item
        {
            get { return _contextMenuItem; }
            set { _contextMenuItem = value; }
        }

        public object Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public MenuActionType Type
        {
            get { return _actionType; }
            set { _actionType = value; }
        }
    }
}
