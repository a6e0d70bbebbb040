/*
 * Caches one layout service and one equipment location service per network, keyed by the network's
 * DurableId. Each equipment location service is built on the cached layout service of the same
 * network. Both caches are disposed and emptied by Create, or when the state service reports a
 * change under the current-model key.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using StateStore = Velroren.Production.Engineering.Model.StandardDomain.StateStore;
using IStateService = Velroren.Production.Engineering.Model.StandardDomain.IStateService;

namespace Velroren.Production.Engineering.Desktop.Services;

public class PositionServiceFactory : IPositionServiceFactory
{
    #region Fields

    /// <summary>
    /// Static, so this lock is shared by every factory instance, not just this one.
    /// </summary>
    private static readonly object Syncer = new object();
    private readonly ConcurrentDictionary<DurableId, INetworkLayoutService> _layoutServiceCollection = new();
    private readonly ConcurrentDictionary<DurableId, IEquipmentLocationService> _equipmentLocationServiceCollection = new();

    #endregion

    #region Constructor

    public PositionServiceFactory()
    {
        var stateService = ServiceDirectory.GetService<IStateService>();
        // A matching key drops both caches. Without a state service nothing is subscribed, and
        // only Create clears them.
        stateService?.Subscribe<ActionEventArgs<string, object, object>>(m => { if (m.Key == StateStore.Instance.CurrentModel) ClearEquipmentLocationServices(); });
    }

    #endregion

    #region IPositionServiceFactory implement

    public void Create(Network network)
    {
        if (network == null)
        {
            throw new ArgumentNullException(nameof(network));
        }

        // Disposing everything first means the layout service created next is always new.
        ClearEquipmentLocationServices();

        CreateNetworkLayoutService(network.DefaultView);
    }

    public IEquipmentLocationService CreateEquipmentLocationService(Network network, Action<IEquipmentLocationService> initializeCompletedCallBack)
    {
        if (network == null)
        {
            return null;
        }

        lock (Syncer)
        {
            // The check and the insert share the lock, so two callers cannot build two services
            // for one network.
            if (!_equipmentLocationServiceCollection.TryGetValue(network.DurableId, out var service))
            {
                service = new NetworkEquipmentLocationService(network, CreateNetworkLayoutService(network.DefaultView), initializeCompletedCallBack, true);
                _equipmentLocationServiceCollection[network.DurableId] = service;
            }
            else
            {
                // On a cache hit the callback runs synchronously with the existing service; for a
                // new service it is only passed to the constructor.
                initializeCompletedCallBack?.Invoke(service);
            }

            return service;
        }
    }

    public IEquipmentLocationService GetEquipmentLocationService(Network network)
    {
        if (network == null)
        {
            return null;
        }

        lock (Syncer)
        {
            _equipmentLocationServiceCollection.TryGetValue(network.DurableId, out var service);
            return service;
        }
    }

    public INetworkLayoutService CreateNetworkLayoutService(NetworkView layout)
    {
        // Keyed by the network, not the view: a later call with another view of an already cached
        // network returns the service built from the first view.
        return _layoutServiceCollection.GetOrAdd(layout.Network.DurableId, _ =>
                                                                            {
                                                                                return new NetworkLayoutService(layout);
                                                                            });
    }

    public IPositionService[] GetAll(Network network)
    {
        // Layout services come first in the array, and the network argument does not filter the
        // result.
        return _layoutServiceCollection.Values
                                       .Concat<IPositionService>(_equipmentLocationServiceCollection.Values)
                                       .ToArray();
    }

    #endregion

    #region Methods

    private void ClearEquipmentLocationServices()
    {
        // Keys is a snapshot, and TryRemove makes only the caller that removed a service dispose
        // it.
        foreach (var layoutServiceKey in _layoutServiceCollection.Keys)
        {
            if (_layoutServiceCollection.TryRemove(layoutServiceKey, out var service))
            {
                service.Dispose();
            }
        }

        foreach (var key in _equipmentLocationServiceCollection.Keys)
        {
            if (_equipmentLocationServiceCollection.TryRemove(key, out var service))
            {
                service.Dispose();
            }
        }
    }

    #endregion
}
