using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis
{
    /// <summary>
    /// Defines action and properties that allow a client to draw static graphics on a map.
    /// 
    /// The object is created at map component creation time and is available as a property of the map component.
    ///  These graphics are added to the end of the map's toc and can not be managed by the toc.
    /// </summary>
    [ComVisible(false)]
    public interface IMapGraphics
    {
        ///<summary>
        /// Add a graphic (IGraphicShape and Optional IGraphicText) to the map.
        ///</summary>
        ///<param name="shape">the graphicshape.</param>
        void Add(IGraphicShape shape);

        ///<summary>
        /// Add a list of graphics (IGraphicShape and Optional IGraphicText) to the map.
        ///</summary>
        ///<param name="shapes">the list of graphicshape.</param>
        void Add(List<IGraphicShape> shapes);

        ///<summary>
        /// Add a graphic (IGraphicShape and Optional IGraphicText) to the map.
        ///</summary>
        ///<param name="shape">the shape.</param>
        ///<param name="text">graphictext</param>
        void Add(IGraphicShape shape, IGraphicText text);

        ///<summary>
        /// Remove a graphic (IGraphicShape and Optional IGraphicText) from the map.
        ///</summary>
        ///<param name="id">The item identifier</param>
        void Remove(string id);

        ///<summary>
        /// Remove all graphics (IGraphicShape and Optional IGraphicText) from the map.
        ///</summary>
        void Clear();

        ///<summary>
        /// Get the extent of all graphic shapes added to the map .
        ///</summary>
        IExtent GraphicsExtent { get; }
    }
}
