/*
 * The full canvas contract. It gathers renderer hosting, zoom, pan, picking, view and layer
 * control and disposal into one interface. It adds the hosting Windows Forms control, the
 * event-handler host that supplies input streams, and the cursor stack. Objects can be found
 * either from a view object or from model-space bounds, the same two lookups IRenderer offers.
 * Iconification can be toggled with an optional zoom direction, matching
 * ViewPortChangedEventArg.ZoomedIn.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface ICanvas : IRendererHost, IZoomable, IPanable, IPickable, IDisposable, IViewControl, ILayerControl
    {
        Control HostForm { get; }

        /// <summary>
        /// obsolete and no visualization change will be triggered
        /// </summary>
        void InitializeBounds(Bounds<Coordinates3D<ModelCT>> bounds);

        IEventHandlerHost EventHandlerHost { get; }

        ICursorStack CursorStack { get; }

        IEnumerable<IPickedItem> FindObjects(IViewObject viewObject);
        IEnumerable<IPickedItem> FindObjects(IBounds<Coordinates2D<ModelCT>> bounds);

        void ToggleIconification(bool forceDeiconied, bool? zoomedIn = null);

        void SetDynamicScalerFactor(float factor);

        void SetCanvasStyle(CanvasStyle canvasStyle);

    }
}
