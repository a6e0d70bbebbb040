using System.Windows;
using System.Windows.Controls;

using Velroren.Production.Gis.Map;

namespace Velroren.Production.Gis
{
    /// <summary>
    /// Defines action and properties that encompass a map control and components.
    /// 
    /// A map is contained within a container that is responsible for the following:
    /// - creation of the toolbar component that must contain  the map control.
    /// - setting the visibility of components.
    /// 
    /// During the lifecycle of a container instance, it encompasses the IMap instance created during container loading. This
    /// container is managed by the client session within a 'frame'.
    /// </summary>
    /// <seealso cref="Velroren.Production.Gis.IMap"/>
    /// <seealso cref="Velroren.Production.Gis.IMapParts"/>
    /// <seealso cref="Velroren.Production.Gis.IMapServer"/>
    /// <seealso cref="Velroren.Production.Gis.IToc"/>
    /// <seealso cref="Velroren.Production.Gis.IOverviewMap"/>
    public interface IMapContainer
    {
        /// <summary>
        /// Closes the map.
        /// 
        /// The action does not effect the backgound images for the map nor the map project.
        /// </summary>
        void Close();

        /// <summary>
        /// Launches the documentation for the map.
        /// </summary>
        void Help();

        /// <summary>
        /// Returns the window/system handle of the map container.
        /// </summary>
        object MapHwnd();

        /// <summary>
        /// Returns the map container width 
        /// </summary>
        int MapWidth();

        /// <summary>
        /// Returns the map container height
        /// </summary>
        int MapHeight();

        /// <summary>
        /// Returns the map container's contents as a bitmap
        /// </summary>
        System.Drawing.Bitmap MapBitMap();

        /// <summary>
        /// Sets the visibility of the map components within a map control.
        /// </summary>
        /// <param name="map">if set to <c>true</c> [map].</param>
        /// <param name="overviewMap">if set to <c>true</c> [overview map].</param>
        /// <param name="displayOverviewMap">if set to <c>true</c> [display overview map].</param>
        /// <param name="toc">if set to <c>true</c> [toc].</param>
        /// <param name="toolBar">if set to <c>true</c> [tool bar].</param>
        /// <param name="statusBar">if set to <c>true</c> [status bar].</param>
        /// <param name="layout">if set to <c>true</c> [layout].</param>
        void SetVisibility(bool map, bool overviewMap, bool displayOverviewMap, bool toc, bool toolBar, bool statusBar, bool layout);

        /// <summary>
        /// Binds to map control which has the same retalive position.
        /// </summary>
        void BindMapControl(IMapControl otherMapControl);

        /// <summary>
        /// Returns the map control within the map container.
        /// </summary>
        object MapControl { get; }

        /// <summary>
        /// Sets the drag and drop object for a control.
        /// </summary>
        /// <param name="dragDropObject">The drag and drop object.</param>
        /// <param name="control">The control.</param>
        void SetDragDropObject(DragDropObject dragDropObject, object control);

        /// <summary>
        /// Gets or sets the container's mouse wheel flag. This flag and Navigator are plain
        /// properties, separate from the component switches in SetVisibility.
        /// </summary>
        bool MouseWheel { get; set; }
        bool Navigator { get; set; }
    }
}
