/*
 * Disposable store that lists map services as observable view models and saves or deletes
 * individual settings.
 */
using System;
using System.Collections.ObjectModel;

using Velroren.Production.Engineering.GISNetwork.ViewModels;

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    public interface IMapServiceSettingsService : IDisposable
    {
        ObservableCollection<MapServiceViewModel> GetMapServices();

        void Save( IMapServiceSettings mapServiceSettings );

        void Delete( IMapServiceSettings mapServiceSettings );
    }
}
