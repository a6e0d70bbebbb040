using System.Collections;
using System.Windows;

using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.ToolBar;

namespace Velroren.Production.Gis
{
    /// <summary>
    /// Access to the toolbar's controls. GetAllControls and GetAllNames span both the map and
    /// layout parts. The overloads taking a ComponentTarget limit the lookup to MAP or LAYOUT.
    /// </summary>
    public interface IToolBar
    {
        /// <summary>
        /// When true indicates the toolbar can be seen.
        /// </summary>
        /// <value>true</value>
        bool Visible { get; set; }

        /// <summary>
        /// Returns all controls in both the map and layot part of the toolbar.
        /// </summary>
        Hashtable GetAllControls();

        /// <summary>
        /// Returns all names in both the map and layot part of the toolbar.
        /// </summary>
        ArrayList GetAllNames();

        Control GetControl(string name);
        Hashtable GetControls(ComponentTarget target);

        ArrayList GetNames(ComponentTarget target);
        Hashtable GetControls();
        ArrayList GetNames();
        bool HasControls();

        /// <summary>
        /// Determines whether the current tool allows selection on mouse down.
        /// </summary>
        /// <returns>true if the current tool is selectable on mouse down.</returns>
        bool IsCurrentToolMouseDownSelectable();
    }
}
