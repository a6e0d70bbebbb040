/*
 * Disposable manager exposing one call for the network's initial location.
 */
using System;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    public interface IRelocateNetworkManager : IDisposable
    {
        void InitialLocateIfRequired();
    }
}
