/*
 * Disposable view fed by two observers: one receives viewport changes and the other receives
 * successful tile responses.
 */
using System;
using Velroren.Production.Common.Visualization.Drawing.Events;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    internal interface ITileView : IDisposable
    {
        IObserver<ViewPortChangedEventArg> ViewportChanged { get; }
        IObserver<ISuccessfulResponse> TileInlet { get; }
    }
}
