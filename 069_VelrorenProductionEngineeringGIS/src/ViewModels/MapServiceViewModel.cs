using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.GISNetwork.MapService;

namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
    /// <summary>One stored map service in the list of map services.</summary>
    public class MapServiceViewModel : ViewModel
    {
        public MapServiceViewModel(IMapServiceSettings mapServiceSettings)
        {
            MapServiceSettings = mapServiceSettings;
        }

        public IMapServiceSettings MapServiceSettings { get; }

        public string Name => MapServiceSettings.Name;

        public string Url => MapServiceSettings.Url;

        public string ClassDisplayName => MapServiceSettings.ClassDisplayName;
    }
}
