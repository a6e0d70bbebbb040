using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;

using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Map;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis
{
    /// <summary>
    /// The main entry point to the SOM map control.
    /// 
    /// This interface creates and manages the relationships of the many objects that make up the map control.
    /// It also provides objects for interaction with the control and components.
    /// </summary>
    [ComVisible(false)]
    public interface IMap: IMapBackground, IMapContextMenu, IMapGraphics, IMapBookmarks
    {
        /// <summary>
        /// The current map coordinate system.
        /// 
        /// The coordinate system determines how map data is interpreted and how it is drawn on the screen.
        /// </summary>
        CoordinateSystem Crs { get; set; }
        /// <summary>
        /// The units of the map coordinate system.
        /// </summary>
        Unit Unit { get; }
        /// <summary>
        /// The currently selected display unit for the map. 
        /// 
        /// The display unit determines the units that are used to displayed by the scale bar. 
        /// </summary>
        Unit DisplayUnit { get; set; }

        /// <summary>
        /// The currently selected display Z unit for the map. 
        /// 
        /// The display Z unit determines the units that are used to displayed by the scale bar. 
        /// </summary>
        Unit DisplayZUnit { get; set; }
        /// <summary>
        /// The current map scale.
        /// 
        /// The scale is the ratio between the current map extent and the control pixels on-screen size.
        /// It defines the relation between a distance on the map and the same distance in reality.
        /// </summary>
        double Scale { get;set; }

        /// <summary>
        /// Enumerate all the available scales
        /// </summary>
        /// <param name="scales"></param>
        /// <returns></returns>
        bool GetScales(out List<string> scales);

        /// <summary>
        /// Controls whether the map is visible or not.
        /// 
        /// Setting the visiblity to false hides the map component in the client aplication.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// The map type, Canvas or Animation.
        /// 
        /// The Animation map type allows animating a range of datasets for improved visualization of temporally varying data. 
        /// </summary>
        MapSubType Type { get; set; }

        /// <summary>
        /// The smallest rectangle that encompasses all the displayable shapes in the map.
        /// </summary>
        IExtent FullExtent { get; }
        /// <summary>
        /// The currently visible portion of the map.
        /// </summary>
        IExtent CurrentExtent { get; }

        /// <summary>
        /// The extent of the data that makes up the map content.
        /// </summary>
        IExtent DataExtent { get; }

        /// <summary>
        /// Converts a map location in coordinate system units to a point in map control pixels.
        /// 
        /// The pixel point is relative to the upper left corner of the map control.
        /// </summary>
        /// <returns> the pixel map location.</returns>
        /// <param name="p">The coordinate system map location</param>
        System.Windows.Point ToPixel(IPoint p);

        /// <summary>
        /// Converts a map control pixel point to a map location in coordinate system units.
        /// 
        /// The pixel point is relative to the upper left corner of the map control.
        /// </summary>
        /// <returns> a map point.</returns>
        /// <param name="p">The map control pixel point.</param>
        IPoint ToMap(System.Windows.Point p);

        /// <summary>
        /// Returns the current map mouse position.
        /// </summary>
        /// <returns>The map mouse position</returns>
        /// <param name="pixelPosition">The pixel position.</param>
        IPoint MousePosition(out System.Windows.Point pixelPosition);

        /// <summary>
        /// Returns the status of a mouse button.
        /// </summary>
        /// <returns>Returns the status of a mouse button.</returns>
        /// <param name="type">The type of button.</param>
        MapMouseButtonState MouseState(MapMouseButtonType type);

        /// <summary>
        /// Returns the shapes that fall inside the current extent.
        /// 
        /// Only returns the records up to a display limit.
        /// </summary>
        /// <returns>The shape records.</returns>
        /// <param name="shapeRecordSet">The shape record set.</param>
        ShapeRecordSet DisplayedSubSet(ShapeRecordSet shapeRecordSet);

        /// <summary>
        /// An event that is raised whenever the map extent is updated.
        /// </summary>
        event EventHandler<EventArgs> OnMapExtentUpdated;
        /// <summary>
        /// An event that is raised whenever the map is resized.
        /// </summary>
        event EventHandler<EventArgs> OnMapResized;
        /// <summary>
        /// An event that is raised whenever the map is drawn.
        /// </summary>
        event EventHandler<EventArgs> OnMapAfterDraw;
        /// <summary>
        /// An event that is raised whenever the left mouse button is pressed on the map.
        /// </summary>
        event EventHandler<ShapeEventArgs> OnMapMouseDown;
        /// <summary>
        /// An event that is raised whenever a key on the keyboard is pressed on the map.
        /// </summary>
        event EventHandler<ValueEventArgs<object>> OnMapKeyDown;
        /// <summary>
        /// An event that is raised whenever the left mouse button is released on the map.
        /// </summary>
        event EventHandler<ShapeEventArgs> OnMapMouseUp;
        /// <summary>
        /// An event that is raised whenever a key on the keyboard is released on the map.
        /// </summary>
        event EventHandler<ValueEventArgs<object>> OnMapKeyUp;
        /// <summary>
        /// An event that is raised whenever the user clicks a portion of the map that has attached link information.
        /// </summary>
        event EventHandler<HyperLinkEventArgs> OnMapHyperLink;
        /// <summary>
        /// An event that is raised whenever the crs of the map is changed.
        /// </summary>
        event EventHandler<EventArgs> OnMapCrsChanged;
        /// <summary>
        /// An event that is raised whenever the map mode is changed between canvas and animation.
        /// </summary>
        event EventHandler<ValueEventArgs<MapSubType>> OnMapModeChanged;
        /// <summary>
        /// An event that is raised when the map is double clicked. 
        /// </summary>
        event EventHandler<ValueEventArgs<string>> OnMapDoubleClick;
        /// <summary>
        /// An event that is raised when the mouse is moved. 
        /// </summary>
        event EventHandler<EventArgs> OnMapMouseMove;
        /// <summary>
        /// An event that is raised when a set is being loaded. 
        /// </summary>
        event EventHandler<ValueEventArgs<object>> OnMapDataLoading;

        /// <summary>
        /// Raised when a set load is canceled, as the counterpart of OnMapDataLoading. Both carry
        /// ValueEventArgs&lt;object&gt;, so the static type says nothing about the value and
        /// handlers must cast it themselves. IMapAction.CancelDataLoad and SetDataLoad are the
        /// matching load controls on the action interface.
        /// </summary>
        event EventHandler<ValueEventArgs<object>> OnMapDataLoadingCanceled;
        /// <summary>
        ///  Switch between  animation and canvase mode
        /// </summary>
        /// <param name="type"></param>
        void Switch(MapSubType type);
        /// <summary>
        /// Switch between  animation and canvase mode
        /// </summary>
        void Switch();

        /// <summary>
        /// Test the layer drawing
        /// </summary>
        void Test();

        /// <summary>
        /// Controls whether the map should be redrawn.
        /// </summary>
        bool Refresh { get; set; }

        /// <summary>
        /// Sets the mouse pointer to a wait cursor type over the map.
        /// </summary>
        void SetMousePointerWait();

        /// <summary>
        /// Restores the current mouse pointer to the last active cursor type.
        /// </summary>
        void UnSetMousePointerWait();

        /// <summary>
        /// The callback that is used to handle exceptions that occur within the map.
        /// </summary>
        /// <value>The exception callback.</value>
        ExceptionCallBack ExceptionDelegate { get; set; }

        /// <summary>
        /// The callback that is used to convert data between coordinate systems.
        /// </summary>
        /// <value>The convert data callback.</value>
        ConvertDataCallBack ConvertDelegate { get; set; }

        /// <summary>
        /// The collection of application variables for the map.
        /// </summary>
        Dictionary<string,string> Globals {get;}

        /// <summary>
        /// Gets the global digit for one string.
        /// </summary>
        /// <param name="globalName"></param>
        /// <returns></returns>
        object GetGlobal(string globalName);

        /// <summary>
        /// Sets an value in the global dictionary
        /// </summary>
        /// <returns><c>true</c>, if global variable was set, <c>false</c> otherwise.</returns>
        /// <param name="globalName">Global variabel key name.</param>
        /// <param name="globalObject">Global object value.</param>
        bool SetGlobal(string globalName, object globalObject);




    }
}
