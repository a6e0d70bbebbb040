/*
 * The renderer contract. A renderer is attached to a host, renders a view-object tree with a
 * coordinate converter, and answers pick queries by view object or by model bounds. It also
 * reports its model-space bounds and object count.
 */
using Velroren.Production.Common.Visualization.Primitives;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface IRenderer : IDisposable
    {
        void InstallHost(IRendererHost rendererHost);
        void Render(IViewObject tileRoot, IDrawingCoordinateConverter converter);
        IEnumerable<IPickedItem> FindObjects(IViewObject viewObject);
        IEnumerable<IPickedItem> FindObjects(IBounds<Coordinates2D<ModelCT>> bound);
        IBounds<Coordinates2D<ModelCT>> Bounds { get; }
        int ObjectsCount { get; }
        void RenderCallback(IDrawingCoordinateConverter converter);
    }
}
