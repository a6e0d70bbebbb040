/*
 * Declares the map part by combining the map, background, context menu, graphics and bookmark
 * interfaces with methods that raise hyperlink, mouse-down, selection and layer-visibility events,
 * move to a point, configure and close.
 */
using System;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Data;
using System.Runtime.InteropServices;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Layer;

namespace Velroren.Production.Gis.Map
{
	/// <summary>
	/// Defines an interface for map
	/// </summary>
    public interface IMapPart : IMapParts, IMap, IMapBackground, IMapContextMenu, IMapGraphics, IMapBookmarks
    {
        void SetUnSelectableLayers();

        void MoveTo(IPoint point);

        void RaiseMapHyperLinkEvent(HyperLinkEventArgs e);

        void RaiseMapMouseDownEvent(ShapeEventArgs e);

        void RaiseSelectedEvent(StringEventArgs selectedName);

        /// <summary>
        /// ComVisible(false) leaves this one method out of COM exposure; its parameter is the
        /// generic ValueEventArgs&lt;Tuple&gt;, which COM interop cannot represent.
        /// </summary>
        [ComVisible(false)]
        void RaiseMapLayerVisibilityChangedEvent(ValueEventArgs<Velroren.Production.Gis.Data.Tuple> info);

		bool Loaded { get; }

        void Close();

		void Configure();

        void SetDragDropObject(DragDropObject dragDropObject, object control);
    }
}
