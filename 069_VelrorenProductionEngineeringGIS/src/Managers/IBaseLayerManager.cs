/*
 * Disposable source of layer view models through LayerMaps, alongside an InitializeLayers call.
 */
using System;
using System.Collections.Generic;

using Velroren.Production.Engineering.GISNetwork.Layers;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    public interface IBaseLayerManager : IDisposable
    {
        void InitializeLayers();

        IEnumerable<BaseLayerViewModel> LayerMaps { get; }
    }
}
