/*
 * Stores map service settings as XML strings in one settings section and rebuilds view models from
 * them. Save and Delete address an entry by the settings' XmlKey. GetMapServices walks every key
 * in the section, filters them, gets a parser from MapServiceParserFactory and wraps each parsed
 * result in a MapServiceViewModel. Every view model it returns is added to one
 * CompositeDisposable, so disposing the store disposes all of them.
 */
using System.Collections.ObjectModel;
using System.Reactive.Disposables;

using Velroren.Production.Engineering.GISNetwork.ViewModels;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.GIS;
#pragma warning disable CS1591

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    internal class MapServiceSettingsStore : IMapServiceSettingsService, System.IDisposable
    {
        private readonly ISettingsService _settingService;
        /// <summary>
        /// Grows with each GetMapServices call; earlier view models stay in it until the store is
        /// disposed.
        /// </summary>
        private readonly CompositeDisposable _csSubjects = new CompositeDisposable();
        private bool _isDisposed;

        public MapServiceSettingsStore(ISettingsService settingsService)
        {
            _settingService = settingsService;
        }

        public void Delete(IMapServiceSettings mapServiceSettings)
        {
            _settingService.DeleteValue(MapServiceXmlKeys.Section, mapServiceSettings.XmlKey);
        }

        public ObservableCollection<MapServiceViewModel> GetMapServices()
        {
            var serviceCollection = new ObservableCollection<MapServiceViewModel>();
            var keyValues = _settingService.GetAllKeyValues(MapServiceXmlKeys.Section);
            foreach (var keyValue in keyValues)
            {
                // Keeps keys such as MapServices_<guid>, which the default settings constructor
                // generates, and drops entries whose value begins with the EndOfMapServices
                // marker.
                if (!IsMapServiceKey(keyValue.Key) || IsEodSetting(keyValue.Value))
                {
                    continue;
                }
                var mapServiceParser = MapServiceParserFactory.Instance.Create(keyValue.Key, keyValue.Value);
                // The factory can return null; such entries are skipped instead of failing the
                // whole list.
                if (mapServiceParser == null)
                {
                    continue;
                }
                try
                {
                    var mapService = mapServiceParser.Parse();
                    var mapServiceVm = TrackForDisposal(new MapServiceViewModel(mapService));
                    serviceCollection.Add(mapServiceVm);
                }
                catch (System.Exception)
                {
                    // Settings that cannot be parsed are skipped.
                }
            }
            return serviceCollection;
        }

        public void Save(IMapServiceSettings mapServiceSettings)
        {

            var serializer = MapServiceWriterFactory.Instance.Create(mapServiceSettings);
            // Stored under the same section and XmlKey that Delete removes and GetMapServices
            // reads back.
            _settingService.SetValue(MapServiceXmlKeys.Section, mapServiceSettings.XmlKey, serializer.ToXml());
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // This guard makes repeated Dispose calls harmless; when disposing is false, only the
            // flag is set.
            if (_isDisposed) return;

            if (disposing)
            {
                _csSubjects.Dispose();
            }

            _isDisposed = true;
        }

        private static bool IsEodSetting(string xmlData)
        {
            return xmlData.StartsWith(MapServiceXmlKeys.EOD, System.StringComparison.InvariantCultureIgnoreCase);
        }
        private static bool IsMapServiceKey(string xmlKey)
        {
            return xmlKey.StartsWith(MapServiceXmlKeys.MAPSERVICES, System.StringComparison.InvariantCultureIgnoreCase);
        }

        private MapServiceViewModel TrackForDisposal(MapServiceViewModel vm)
        {
            _csSubjects.Add(vm);
            return vm;
        }
    }
}
